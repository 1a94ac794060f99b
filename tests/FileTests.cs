/*
 * Drives a real MainForm through its private methods and controls to check File > Open and
 * browsing. Each test writes CSV files into a fresh temp folder and opens them the way the
 * dialog's handler would. It then reads the session grid, the reading grid, the labels and the
 * chart points back. Open answers each message box with OK and returns the boxes' texts, so
 * warnings can be asserted too. Chart checks rest on the charting stub's geometry, in which the
 * point at index i sits at X value i + 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace DCmALink.Tests
{
    /// <summary>
    /// File > Open of session, memo and SD-card files, and browsing what is shown.
    /// </summary>
    public class FileTests
    {
        private static string NewFolder(params string[] nameAndText)
        {
            // A GUID name gives each call its own folder, so tests never see each other's files.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < nameAndText.Length; i += 2)
            {
                // Arguments come in name/text pairs, and \n becomes \r\n so the files get CRLF
                // line ends. An odd count throws at the missing text.
                File.WriteAllText(Path.Combine(dir, nameAndText[i]), nameAndText[i + 1].Replace("\n", "\r\n"));
            }
            return dir;
        }

        /// <summary>
        /// Five timed readings, a blank line, then the summary line. The first test shows this as
        /// session 001, 10 seconds, OneTime and Continue.
        /// </summary>
        private const string Session1 = "2024/05/01 10:00:00, 1.5\n2024/05/01 10:00:10, 2.5\n2024/05/01 10:00:20, 3.0\n2024/05/01 10:00:30, 0.5\n2024/05/01 10:00:40, 2.0\n\n2024/05/01 10:00:00,1,0,0,2\n";
        /// <summary>
        /// Seven readings: LB on the second, OL on the third and -OL on the fifth, so five of them
        /// are numeric.
        /// </summary>
        private const string Session3 = "2024/05/02 09:00:00, 10.0\n2024/05/02 09:01:00, 12.5, LB\n2024/05/02 09:02:00, OL\n2024/05/02 09:03:00, 11.0\n2024/05/02 09:04:00, -OL\n2024/05/02 09:05:00, 9.5\n2024/05/02 09:06:00, 14.0\n\n2024/05/02 09:00:00,3,1,1,4\n";

        /// <summary>
        /// As openClick_common does with the files chosen in the dialog; gives the boxes' texts.
        /// </summary>
        private static string[] Open(MainForm form, string dir, params string[] names)
        {
            string[] paths = names.Select(n => Path.Combine(dir, n)).ToArray();
            // result starts as a copy of the paths, and args[2] is read again after the call. A
            // by-reference third parameter is written back into the array by the reflection call,
            // so whatever the method leaves there is what gets displayed.
            string[] result = (string[])paths.Clone();
            object[] args = { paths, names, result };
            return TestSupport.AnswerMessageBoxes(DialogResult.OK, () =>
            {
                TestSupport.Call(form, "checkSdDataAndConvert", args);
                TestSupport.Call(form, "dispWholeUI", new object[] { (string[])args[2] });
            }).ToArray();
        }

        private static string[][] Rows(MainForm form, string grid)
        {
            // Convert.ToString gives an empty string for a null cell value, so empty cells compare
            // as "".
            return TestSupport.Get<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
        }

        private static string Label(MainForm form, string name)
        {
            return TestSupport.Get<Label>(form, name).Text;
        }

        [Fact]
        public void OpenShowsSessionsMemoLastAndWarnsOfAFileWithoutSummary()
        {
            string dir = NewFolder("Session001.csv", Session1, "Session003.csv", Session3, "Memo.csv", "1.5\n2.25\n-3\n",
                "Bad.csv", "2024/05/01 10:00:00, 1.5\n2024/05/01 10:00:10, 2.5\n", "Empty.csv", "");
            MainForm form = TestSupport.StartMainForm();

            // An empty file is warned of as one without a summary line, with no other box.
            string[] boxes = Open(form, dir, "Empty.csv", "Memo.csv", "Session003.csv", "Bad.csv", "Session001.csv");

            // Each file without a summary gives one warning. Bad comes before Empty here even
            // though Empty was passed first, and the other three files give no box.
            Assert.Equal(new[] { "Bad.csv", "Empty.csv" }.Select(n => TestSupport.Text("InvalidLastRowInfoInFile") + "\n" + Path.Combine(dir, n)), boxes);
            string[][] sessions = Rows(form, "dataGridSession");
            // Columns run number, start, end, max, min, average, count and file. The average is
            // (1.5 + 2.5 + 3.0 + 0.5 + 2.0) / 5 = 9.5 / 5 = 1.9.
            Assert.Equal(new[] { "1", "2024/05/01 10:00:00", "2024/05/01 10:00:40", "3.0", "0.5", "1.9", "5", "Session001.csv" }, sessions[0]);
            // OL and -OL stand for max and min; the average is of the numeric readings only.
            Assert.Equal(new[] { "3", "2024/05/02 09:00:00", "2024/05/02 09:06:00", "OL", "-OL", "11.4", "7", "Session003.csv" }, sessions[1]);
            // The memo file was passed second but is listed after both sessions, with dashes for
            // times and values and its three readings counted.
            Assert.Equal(new[] { "ﾒﾓ", "-", "-", "-", "-", "-", "3", "Memo.csv" }, sessions[2]);
            // The label spans the least and greatest session numbers listed.
            Assert.Equal("Session: 1-3", Label(form, "labelSection"));
            Assert.Equal(TestSupport.Text("Folder") + dir, Label(form, "FolderName"));
            Assert.Equal(new[] { "001", "10 " + TestSupport.Text("Second"), TestSupport.Text("OneTime"), TestSupport.Text("Continue") },
                new[] { Label(form, "labelSelNum"), Label(form, "labelInterval"), Label(form, "labelMemoryMode"), Label(form, "labelRecMode") });

            // The first session is shown without any selection being made.
            Assert.Equal(new[] { "1", "2024/05/01 10:00:00", "1.5" }, Rows(form, "dataGridDataList")[0]);
            Series series = TestSupport.Get<Chart>(form, "chart1").Series[0];
            // The chart holds the first session's readings. Point 2 (3.0, the max) is red, point 3
            // (0.5, the min) is blue, and the label prints 3.0 as 3.
            Assert.Equal(new[] { 1.5, 2.5, 3.0, 0.5, 2.0 }, series.Points.Select(p => p.YValues[0]));
            Assert.Equal(System.Drawing.Color.Red, series.Points[2].MarkerColor);
            Assert.Equal("2024/05/01 10:00:20\n3", series.Points[2].Label);
            Assert.Equal(System.Drawing.Color.Blue, series.Points[3].MarkerColor);
            Assert.Equal("3.0 :2024/05/01 10:00:20", Label(form, "labelMaxValue"));

            // The second session: LB time, OL and -OL in the list and as gaps in the graph.
            DataGridView grid = TestSupport.Get<DataGridView>(form, "dataGridSession");
            // Moving the current cell to row 1 switches the display to Session003.
            grid.CurrentCell = grid[0, 1];
            Assert.Equal("2024/05/02 09:01:00", Label(form, "labelLBDate"));
            Assert.Equal(new[] { "003", "1 " + TestSupport.Text("Minute"), TestSupport.Text("Endless"), TestSupport.Text("Event") },
                new[] { Label(form, "labelSelNum"), Label(form, "labelInterval"), Label(form, "labelMemoryMode"), Label(form, "labelRecMode") });
            // Numbers print without trailing zeros (10.0 as 10), while OL and -OL print as read.
            // The 11.4 above is 57 / 5 over the five numeric readings.
            Assert.Equal(new[] { "10", "12.5", "OL", "11", "-OL", "9.5", "14" }, Rows(form, "dataGridDataList").Select(r => r[2]));
            // The series fetched before the switch is checked again, so the form refills that same
            // series. The OL and -OL readings become empty points, that is, gaps in the line.
            Assert.Equal(new[] { false, false, true, false, true, false, false }, series.Points.Select(p => p.IsEmpty));
            Assert.Equal("OL :2024/05/02 09:02:00", Label(form, "labelMaxValue"));
            Assert.Equal("-OL :2024/05/02 09:04:00", Label(form, "labelMinValue"));
        }

        [Fact]
        public void MaxAndMinStartAtTheFirstNumericReadingWhenTheSessionStartsWithOL()
        {
            // OL comes first, so max is OL, while min and average come from 8.0, 9.5 and 7.5. The
            // average is 25 / 3 = 8.33, shown as 8.3.
            string dir = NewFolder("Session003.csv", "2024/06/03 12:00:00, OL\n2024/06/03 12:00:01, 8.0\n2024/06/03 12:00:02, 9.5\n2024/06/03 12:00:03, 7.5\n\n2024/06/03 12:00:00,3,0,0,1\n");
            MainForm form = TestSupport.StartMainForm();

            // The file has a summary, so no box appears.
            Assert.Empty(Open(form, dir, "Session003.csv"));

            Assert.Equal(new[] { "3", "2024/06/03 12:00:00", "2024/06/03 12:00:03", "OL", "7.5", "8.3", "4", "Session003.csv" }, Rows(form, "dataGridSession")[0]);
            Assert.Equal("7.5 :2024/06/03 12:00:03", Label(form, "labelMinValue"));
            DataPoint min = TestSupport.Get<Chart>(form, "chart1").Series[0].Points[3];
            Assert.Equal(System.Drawing.Color.Blue, min.MarkerColor);

            // Leaving the minimum's row for an OL row gives the minimum back its marker and label.
            DataGridView list = TestSupport.Get<DataGridView>(form, "dataGridDataList");
            // Selecting the min's row marks its point. Row 0 holds an OL reading and so has no
            // point, yet moving there must still restore the min's circle and label.
            list.CurrentCell = list[0, 3];
            list.CurrentCell = list[0, 0];
            Assert.Equal(MarkerStyle.Circle, min.MarkerStyle);
            Assert.Equal("2024/06/03 12:00:03\n7.5", min.Label);
        }

        [Fact]
        public void SdCardFilesAreConvertedWithTimesSteppedByTheInterval()
        {
            // An SD-card file: a header line with start, interval and flags, then bare readings.
            string dir = NewFolder("S_005.CSV", "Start:2024-06-01 08:00:00,Interval:3,Event:0,Endless:1\n4.5\n5.5\n6.0\n");
            MainForm form = TestSupport.StartMainForm();

            Assert.Empty(Open(form, dir, "S_005.CSV"));

            string folder = TestSupport.Get<string>(form, "pathName");
            // The converted file is written to a new folder under Import in the settings folder,
            // and pathName points at that folder.
            Assert.Equal(Path.Combine(TestSupport.SettingDir, "Import"), Path.GetDirectoryName(folder));
            // The readings get times 30 seconds apart from the header's start. They are followed
            // by a blank line and a summary holding session 5 from the file name, then the
            // header's Endless and Event values in that order, then the interval value 3.
            Assert.Equal(new[] { "2024/06/01 08:00:00, 4.5", "2024/06/01 08:00:30, 5.5", "2024/06/01 08:01:00, 6.0", "", "2024/06/01 08:00:00,5,1,0,3" },
                File.ReadAllLines(Path.Combine(folder, "Session005.csv")));
            // The average 16 / 3 = 5.33 shows as 5.3.
            Assert.Equal(new[] { "5", "2024/06/01 08:00:00", "2024/06/01 08:01:00", "6.0", "4.5", "5.3", "3", "Session005.csv" }, Rows(form, "dataGridSession")[0]);
        }

        [Fact]
        public void SdCardFileWithIntervalZeroIsRefusedAndTheOtherFilesAreShown()
        {
            string dir = NewFolder("S_011.CSV", "Start:2024-07-03 07:00:00,Interval:0,Event:0,Endless:0\n1.0\n2.0\n",
                "S_012.CSV", "Start:2024-07-01 09:00:00,Interval:3,Event:0,Endless:0\n1.25\n2.50\n3.75, LB\n0.50\n");
            MainForm form = TestSupport.StartMainForm();

            string[] boxes = Open(form, dir, "S_011.CSV", "S_012.CSV");

            // The empty Session011.csv left by the refused file is warned of and left out.
            Assert.Equal(2, boxes.Length);
            // The interval refusal comes first, and the summary warning for the file it left
            // behind comes second.
            Assert.Contains(TestSupport.Text("IntervalIsZero"), boxes[0]);
            Assert.StartsWith(TestSupport.Text("InvalidLastRowInfoInFile") + "\n", boxes[1]);
            Assert.EndsWith("Session011.csv", boxes[1]);
            // Only S_012 is listed. 3.75 rounds to 3.8, the average is 8 / 4 = 2.0, and three
            // 30-second steps put the end 90 seconds after the start.
            Assert.Equal(new[] { new[] { "12", "2024/07/01 09:00:00", "2024/07/01 09:01:30", "3.8", "0.5", "2.0", "4", "Session012.csv" } }, Rows(form, "dataGridSession"));
            // LB sits on the third reading, so its time is 60 seconds after the start.
            Assert.Equal("2024/07/01 09:01:00", Label(form, "labelLBDate"));
        }

        [Fact]
        public void OpenImportFolderStartsTheDialogInTheImportFolder()
        {
            string importDir = Path.Combine(TestSupport.SettingDir, "Import");
            Directory.CreateDirectory(importDir);
            MainForm form = TestSupport.StartMainForm();
            string shown = null;
            // The open dialog is modal, so the check runs from a WinForms timer. Its ticks still
            // fire inside the dialog's message loop while PerformClick is blocked.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Mono's dialog window; its "Look in" box holds the folder it shows.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToArray())
                {
                    Control lookIn = dialog.Controls.Cast<Control>().Single(c => c.GetType().Name == "DirComboBox");
                    // currentPath is a non-public field read by reflection. If no dialog is ever
                    // found, shown stays null and TrimEnd below throws.
                    shown = (string)lookIn.GetType().GetField("currentPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(lookIn);
                    // Setting DialogResult ends the modal dialog, which lets PerformClick return.
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                TestSupport.Get<ToolStripMenuItem>(form, "OpenImportFolderMenu").PerformClick();
            }
            finally
            {
                // Disposing stops the timer so it cannot tick into later tests.
                timer.Dispose();
            }

            // The path read may end with a slash, so it is trimmed before comparing.
            Assert.Equal(importDir, shown.TrimEnd('/'));
            // A cancelled dialog loads nothing.
            Assert.Empty(Rows(form, "dataGridSession"));
        }

        [Fact]
        public void BrowsingMarksTheChosenReadingAndZoomsAboutTheClickedPoint()
        {
            string dir = NewFolder("Session001.csv", Session1, "Session003.csv", Session3);
            MainForm form = TestSupport.StartMainForm();
            // A fixed form size gives the chart a settled pixel area for PixelOf and the mouse
            // calls.
            form.Size = new System.Drawing.Size(800, 600);
            Open(form, dir, "Session001.csv", "Session003.csv");
            Chart chart = TestSupport.Get<Chart>(form, "chart1");
            DataGridView list = TestSupport.Get<DataGridView>(form, "dataGridDataList");

            // A data row marks its point with its time and value; the max point it leaves keeps its own.
            list.CurrentCell = list[0, 2];
            list.CurrentCell = list[0, 1];
            Assert.Equal(MarkerStyle.Square, chart.Series[0].Points[1].MarkerStyle);
            Assert.Equal("2024/05/01 10:00:10\n2.5", chart.Series[0].Points[1].Label);
            Assert.Equal("2024/05/01 10:00:20\n3", chart.Series[0].Points[2].Label);

            // A click on a point selects its row; the wheel zooms in about it and back out.
            ChartArea area = chart.ChartAreas[0];
            // X value 4 is point index 3, because the stub places index i at i + 1; that point is
            // the 0.5 reading.
            System.Drawing.Point pixel = PixelOf(chart, 4, 0.5);
            TestSupport.Call(form, "chart1_MouseClick", chart, new MouseEventArgs(MouseButtons.Left, 1, pixel.X, pixel.Y, 0));
            Assert.Equal(3, list.CurrentRow.Index);
            TestSupport.Call(form, "chart1_MouseWheel", chart, new MouseEventArgs(MouseButtons.None, 0, pixel.X, pixel.Y, 120));
            // The auto X range is 0 to count + 1 = 6. One wheel step up cuts each side's distance
            // from the point to 90%: 4 − 3.6 = 0.4 and 4 + 1.8 = 5.8.
            Assert.Equal(4 - 4 * 0.9, area.AxisX.ScaleView.ViewMinimum, 6);
            Assert.Equal(4 + (6 - 4) * 0.9, area.AxisX.ScaleView.ViewMaximum, 6);
            // A step down brings back the full 0..6 view.
            TestSupport.Call(form, "chart1_MouseWheel", chart, new MouseEventArgs(MouseButtons.None, 0, pixel.X, pixel.Y, -120));
            Assert.Equal(0, area.AxisX.ScaleView.ViewMinimum);
            Assert.Equal(6, area.AxisX.ScaleView.ViewMaximum);

            // Another session row loads its readings; replacing what is shown asks first.
            DataGridView sessions = TestSupport.Get<DataGridView>(form, "dataGridSession");
            // Row 1 loads Session003's seven readings into the list.
            sessions.CurrentCell = sessions[0, 1];
            Assert.Equal(7, list.RowCount);
            Assert.Equal(new[] { TestSupport.Text("CurrentDataIsClear") },
                TestSupport.AnswerMessageBoxes(DialogResult.Cancel, () => Assert.False((bool)TestSupport.Call(form, "deleteData"))));
            Assert.Equal(2, sessions.RowCount);
        }

        /// <summary>
        /// Scans columns left to right for the first whose X value reaches x, then rows bottom up
        /// for the first whose Y value reaches y. Both scans stop at the first crossing, so the
        /// pixel lies within one pixel of the target, inside HitTest's reach of at least 5. If no
        /// pixel matches, it throws.
        /// </summary>
        private static System.Drawing.Point PixelOf(Chart chart, double x, double y)
        {
            ChartArea area = chart.ChartAreas[0];
            for (int px = 0; px < chart.Width; px++)
            {
                if (area.AxisX.PixelPositionToValue(px) >= x)
                {
                    for (int py = chart.Height; py > 0; py--)
                    {
                        if (area.AxisY.PixelPositionToValue(py) >= y)
                        {
                            return new System.Drawing.Point(px, py);
                        }
                    }
                }
            }
            throw new InvalidOperationException();
        }
    }
}
