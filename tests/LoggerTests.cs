/*
 * Tests MainForm's logger features against a logger whose presence and memory come from a
 * temporary file named in DL10MA_MEMORY: writing the file plugs the logger in and deleting it
 * unplugs it. Helpers build a 65536-byte memory image of 128-byte records filled with 0xFF, write
 * session records and memos into it, and start the shared window plugged in. Each test drives
 * menus or private handlers, answers the message boxes they raise, and checks the texts shown, the
 * CSV files written by import and the detection icon. Dispose unplugs the logger and waits for the
 * window to notice, so the next test starts unplugged.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCmALink.Tests
{
    /// <summary>
    /// The logger jobs through the HID stand-in (libHidApi.so beside the program): the logger is
    /// plugged in while the file named by DL10MA_MEMORY exists.
    /// </summary>
    public class LoggerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own memory file.
        /// </summary>
        private readonly string memoryFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
        private static readonly string ImportDir = Path.Combine(TestSupport.SettingDir, "Import");

        public LoggerTests()
        {
            Environment.SetEnvironmentVariable("DL10MA_MEMORY", memoryFile);
        }

        /// <summary>
        /// Unplugs the logger and waits until the window has seen it.
        /// </summary>
        public void Dispose()
        {
            // The file must go before the wait, or the icon would never hide and the wait would
            // run its full 5 s.
            File.Delete(memoryFile);
            TestSupport.PumpUntil(() => !TestSupport.Get<PictureBox>(TestSupport.StartMainForm(), "pictureBoxConnect").Visible, 5);
            Environment.SetEnvironmentVariable("DL10MA_MEMORY", null);
        }

        /// <summary>
        /// Packs two decimal digits into one byte, so 59 gives 5 &lt;&lt; 4 | 9 = 0x59; it only
        /// holds for values 0 to 99.
        /// </summary>
        private static byte Bcd(int value)
        {
            return (byte)((value / 10) << 4 | value % 10);
        }

        /// <summary>
        /// One session record: flags, number, BCD start, then the readings (3 bytes each).
        /// </summary>
        private static void Record(byte[] memory, int record, int flags, int number, int[] start, params byte[] readings)
        {
            // Records are 128 bytes, so record 498 starts at 63744; readings start at byte 8 and
            // fit while they are at most 120 bytes (40 readings).
            int offset = record * 128;
            memory[offset] = (byte)flags;
            memory[offset + 1] = (byte)number;
            // The six bytes are year, month, day, hour, minute and second; {24, 12, 31, 23, 59,
            // 50} is expected back as 2024/12/31 23:59:50.
            for (int i = 0; i < 6; i++)
            {
                memory[offset + 2 + i] = Bcd(start[i]);
            }
            Array.Copy(readings, 0, memory, offset + 8, readings.Length);
        }

        private static byte[] Empty()
        {
            // 0xFF marks unused memory; a memory image holding nothing else is refused as empty on
            // conversion.
            return Enumerable.Repeat((byte)0xFF, 65536).ToArray();
        }

        /// <summary>
        /// Session 7 (interval 10 s) starts in record 498 and goes on in records 0 and 1; session 8
        /// (1 min, memory mode, event) follows in record 2; two memos in record 500.
        /// </summary>
        private static byte[] TwoSessionsAndMemos()
        {
            byte[] memory = Empty();
            int[] start7 = { 24, 12, 31, 23, 59, 50 };
            // Only the first record of a session carries 0x80; records 499, 0 and 1 carry just the
            // interval code 2, so session 7 wraps from record 499 back to record 0.
            Record(memory, 498, 0x80 | 2, 7, start7, 0x01, 0x00, 0x0F);
            Record(memory, 499, 2, 7, start7, 0x01, 0x00, 0x10, 0x41, 0x00, 0x00);
            Record(memory, 0, 2, 7, start7, 0x11, 0x00, 0x11);
            Record(memory, 1, 2, 7, start7, 0x09, 0x00, 0x12);
            // Record 2 holds two readings: 5, then 0x02 with 0x012C = 300, which gives "3.00" with
            // two decimals.
            Record(memory, 2, 0x80 | 0x10 | 0x08 | 4, 8, new[] { 25, 1, 2, 3, 4, 5 }, 0x00, 0x00, 0x05, 0x02, 0x01, 0x2C);
            // Memos are 3-byte readings: 0x01 with 25 gives 2.5, and 0x0A (sign 0x08, two
            // decimals) with 72 gives -0.72.
            Array.Copy(new byte[] { 0x01, 0x00, 0x19, 0x0A, 0x00, 0x48 }, 0, memory, 500 * 128, 6);
            return memory;
        }

        private MainForm StartPlugged(byte[] memory)
        {
            // The file is written before the window starts, so the window finds the logger plugged
            // in.
            File.WriteAllBytes(memoryFile, memory);
            MainForm form = TestSupport.StartMainForm();
            Assert.True(TestSupport.PumpUntil(() => TestSupport.Get<PictureBox>(form, "pictureBoxConnect").Visible, 5));
            return form;
        }

        [Fact]
        public void DetectionFollowsThePluggedLogger()
        {
            MainForm form = StartPlugged(Empty());
            PictureBox icon = TestSupport.Get<PictureBox>(form, "pictureBoxConnect");
            // Being plugged in means both menu items are enabled and the label is shown.
            Func<bool> enabled = () => TestSupport.Get<ToolStripMenuItem>(form, "ImportToolStripMenuItem").Enabled
                && TestSupport.Get<ToolStripMenuItem>(form, "SetDateToolStripMenuItem").Enabled
                && TestSupport.Get<Label>(form, "labelConnect").Visible;
            Assert.True(enabled());

            File.Delete(memoryFile);
            Assert.True(TestSupport.PumpUntil(() => !icon.Visible, 5));
            Assert.False(TestSupport.Get<ToolStripMenuItem>(form, "ImportToolStripMenuItem").Enabled);

            File.WriteAllBytes(memoryFile, Empty());
            Assert.True(TestSupport.PumpUntil(() => icon.Visible, 5));
            Assert.True(enabled());
        }

        [Fact]
        public void ImportWritesOneFilePerSessionAndTheMemosAndShowsThem()
        {
            MainForm form = StartPlugged(TwoSessionsAndMemos());
            DataGridView sessions = TestSupport.Get<DataGridView>(form, "dataGridSession");

            // An empty list shows that import raised no message box; three rows are the two
            // sessions and the memo row.
            Assert.Empty(TestSupport.AnswerMessageBoxes(DialogResult.OK, () =>
            {
                TestSupport.Get<ToolStripMenuItem>(form, "ImportToolStripMenuItem").PerformClick();
                TestSupport.PumpUntil(() => sessions.RowCount == 3, 10);
            }));

            string folder = TestSupport.Get<string>(form, "importPathDate");
            // Each import goes into its own folder directly under the import folder.
            Assert.Equal(ImportDir, Path.GetDirectoryName(folder));
            // The wrapping session keeps its order: records 498, 499, then 0 and 1; the BCD start
            // 24/12/31 23:59:50 steps by 10 s into the next year.
            Assert.Equal(new[] { "2024/12/31 23:59:50, 1.5", "2025/01/01 00:00:00, 1.6", "2025/01/01 00:00:10, OL",
                "2025/01/01 00:00:20, 1.7, LB", "2025/01/01 00:00:30, -1.8", "", "2024/12/31 23:59:50,7,0,0,2" },
                File.ReadAllLines(Path.Combine(folder, "Session007.csv")));
            // Session 8 steps by one minute; its last line ends in 8,1,1,4 where session 7 has
            // 7,0,0,2.
            Assert.Equal(new[] { "2025/01/02 03:04:05, 5", "2025/01/02 03:05:05, 3.00", "", "2025/01/02 03:04:05,8,1,1,4" },
                File.ReadAllLines(Path.Combine(folder, "Session008.csv")));
            Assert.Equal(new[] { "2.5", "-0.72" }, File.ReadAllLines(Path.Combine(folder, "Memo.csv")));
            // The raw memory file is not left in the import folder.
            Assert.False(File.Exists(Path.Combine(ImportDir, "Log.bin")));
            Assert.Equal(new[] { "7", "8", "ﾒﾓ" }, sessions.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
        }

        [Fact]
        public void ImportFromAnUnpluggedLoggerFailsAfterTheTimerRunsOut()
        {
            // No memory file is written, so the logger is absent.
            MainForm form = TestSupport.StartMainForm();
            DateTime start = DateTime.Now;

            string[] boxes = TestSupport.AnswerMessageBoxes(DialogResult.OK, () =>
            {
                // The handler is called directly, since the Import item is disabled while the
                // logger is unplugged.
                TestSupport.Call(form, "ImportToolStripMenuItem_Click", form, EventArgs.Empty);
                TestSupport.PumpUntil(() => MeasureState.Instance.State != 5, 5);
            }).ToArray();

            Assert.Equal(new[] { TestSupport.Text("ImportFailure1") + "0" + TestSupport.Text("ImportFailure2") }, boxes);
            // The failure comes only once the timer runs out, so between 2 and 4 seconds.
            Assert.InRange((DateTime.Now - start).TotalSeconds, 2.0, 4.0);
        }

        [Fact]
        public void ConvertingRefusesAnEmptyMemoryAndASessionWithIntervalZero()
        {
            MainForm form = TestSupport.StartMainForm();
            Directory.CreateDirectory(ImportDir);
            string log = Path.Combine(ImportDir, "Log.bin");

            File.WriteAllBytes(log, Empty());
            Assert.Equal(new[] { TestSupport.Text("ImportDataIsNothing") },
                TestSupport.AnswerMessageBoxes(DialogResult.OK, () => Assert.False(form.convertBinToCsv())));

            byte[] memory = Empty();
            // A session start with interval code 0.
            Record(memory, 0, 0x80, 9, new[] { 24, 1, 1, 0, 0, 0 }, 0x00, 0x00, 0x01);
            File.WriteAllBytes(log, memory);
            string[] boxes = TestSupport.AnswerMessageBoxes(DialogResult.OK, () => Assert.False(form.convertBinToCsv())).ToArray();
            Assert.Contains(TestSupport.Text("IntervalIsZero"), boxes.Single());
            // A refused conversion leaves no import folder chosen.
            Assert.Null(TestSupport.Get<string>(form, "importPathDate"));
        }

        [Fact]
        public void ReadingsAreDecodedWithSignOverloadBatteryAndDecimalPlaces()
        {
            MainForm form = TestSupport.StartMainForm();
            Func<byte, int, string> decode = (flags, value) =>
            {
                // A reading is the flags byte, then the value high byte first: 1234 = 0x04D2 gives
                // 0x04, 0xD2.
                byte[] reading = { flags, (byte)(value >> 8), (byte)value };
                return form.chgValueToStr(ref reading);
            };

            Assert.Equal("1234", decode(0x00, 1234));
            // 0x08 is the minus sign and the low bits give the number of decimal places.
            Assert.Equal("-123.4", decode(0x09, 1234));
            Assert.Equal("12.34, LB", decode(0x12, 1234));
            Assert.Equal("OL", decode(0x40, 0));
            Assert.Equal("-OL, LB", decode(0x58, 0));
            // The value is read as unsigned, so 0xFFFF gives 65535.
            Assert.Equal("65535", decode(0x00, 0xFFFF));
            string result = "";
            Assert.Equal(new[] { TestSupport.Text("ImportDataDecPoint1") + "3" + TestSupport.Text("ImportDataDecPoint2") },
                TestSupport.AnswerMessageBoxes(DialogResult.OK, () => result = decode(0x03, 1234)));
            Assert.Null(result);
        }

        [Fact]
        public void SetDateSendsThePcTimeAndShowsTheLoggersAnswer()
        {
            MainForm form = StartPlugged(Empty());

            string[] boxes = TestSupport.AnswerMessageBoxes(DialogResult.OK, () =>
            {
                TestSupport.Call(form, "SetDateToolStripMenuItem_Click", form, EventArgs.Empty);
                TestSupport.PumpUntil(() => MeasureState.Instance.State == 1, 3);
            }).ToArray();
            Assert.Equal(new[] { TestSupport.Text("DoYouSetDataToDevice"), TestSupport.Text("SetDateToDeviceOK") }, boxes);

            // A NAK (kind 21) and no answer within the timer's count.
            ValueInfo nak = new ValueInfo();
            nak.kindData = 21;
            // Puts the window back in the state it is in after sending the date, so the answer is
            // taken up.
            MeasureState.Instance.State = 6;
            Assert.Equal(new[] { TestSupport.Text("SetDateToDeviceNG") },
                TestSupport.AnswerMessageBoxes(DialogResult.OK, () => TestSupport.Call(form, "getDataOnInterval", nak, 0)));
            MeasureState.Instance.State = 6;
            Assert.Equal(new[] { TestSupport.Text("NotResponseForDateInfo") }, TestSupport.AnswerMessageBoxes(DialogResult.OK, () =>
            {
                // Five ticks run out the timer's count, with no answer arriving.
                for (int tick = 0; tick < 5; tick++)
                {
                    TestSupport.Call(form, "MainFormTimer_Tick", form, EventArgs.Empty);
                }
            }));
            // Both outcomes bring the state back to 1.
            Assert.Equal(1, MeasureState.Instance.State);
        }
    }
}
