/*
 * Tests the main window's settings: the language menu and the XML, binary and registry stores that
 * keep the language, how the user's settings file and the default file stand in for each other,
 * closing, resetting the window size, help and the version window. Every test works on the single
 * shared window from TestSupport and on the static SettingData.Instance. Tests that change the
 * language restore Japanese in finally blocks, since the other tests expect the Japanese texts and
 * the saved settings outlive each test.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCmALink.Tests
{
    /// <summary>
    /// Language, the settings stores, the window's size, help and the version window.
    /// </summary>
    public class SettingsTests
    {
        private static readonly string ConfigFile = Path.Combine(TestSupport.SettingDir, "DCmALink_config");
        private static readonly string DefaultFile = Path.Combine(TestSupport.SettingDir, "DCmALink_default");

        private static int SavedLanguage(string file)
        {
            // Reads the Language element under the XML root as a number.
            return int.Parse(System.Xml.Linq.XDocument.Load(file).Root.Element("Language").Value);
        }

        [Fact]
        public void LanguageMenuChangesTheTextsAndIsKeptForTheNextStart()
        {
            MainForm form = TestSupport.StartMainForm();
            ToolStripMenuItem english = TestSupport.Get<ToolStripMenuItem>(form, "USToolStripMenuItem");
            ToolStripMenuItem japanese = TestSupport.Get<ToolStripMenuItem>(form, "JpnToolStripMenuItem");
            try
            {
                english.PerformClick();

                Assert.Equal("File(&F)", TestSupport.Get<ToolStripMenuItem>(form, "toolStripMenuItemFile").Text);
                Assert.Equal("Selected session", TestSupport.Get<GroupBox>(form, "groupBox1").Text);
                Assert.Equal("Date", TestSupport.Get<DataGridView>(form, "dataGridDataList").Columns[1].HeaderText);
                Assert.True(english.Checked);
                Assert.False(japanese.Checked);
                Assert.Equal(LANGUAGE.ENGLISH, SavedLanguage(ConfigFile));
                // A fresh instance before loading shows that the value comes from the file and not
                // from memory.
                SettingData.Instance = new SettingData();
                SettingData.LoadFromXmlFile();
                Assert.Equal(LANGUAGE.ENGLISH, SettingData.Instance.Language);
            }
            finally
            {
                // Restores Japanese even when an assertion fails, so later tests see the texts
                // they expect.
                japanese.PerformClick();
            }
            Assert.Equal("ファイル(&F)", TestSupport.Get<ToolStripMenuItem>(form, "toolStripMenuItemFile").Text);
            Assert.True(japanese.Checked);
            Assert.Equal(LANGUAGE.JAPANESE, SavedLanguage(ConfigFile));
        }

        [Fact]
        public void SettingsAreReadFromTheUsersFileElseTheDefaultElseBothAreWritten()
        {
            TestSupport.StartMainForm();
            try
            {
                // With both files gone, loading writes both with the default language.
                File.Delete(ConfigFile);
                File.Delete(DefaultFile);
                SettingData.LoadFromXmlFile();
                Assert.Equal(LANGUAGE.JAPANESE, SavedLanguage(DefaultFile));
                Assert.Equal(LANGUAGE.JAPANESE, SavedLanguage(ConfigFile));

                // With only the user's file gone, the default file is the one read.
                File.Delete(ConfigFile);
                // The test relies on Japanese being stored as 1 and English as 2; if the text were
                // not found, the language would stay Japanese and the assertion would fail.
                File.WriteAllText(DefaultFile, File.ReadAllText(DefaultFile).Replace("<Language>1<", "<Language>2<"));
                SettingData.LoadFromXmlFile();
                Assert.Equal(LANGUAGE.ENGLISH, SettingData.Instance.Language);

                // Saving and loading again shows that the user's file now holds Japanese.
                SettingData.Instance.Language = LANGUAGE.JAPANESE;
                SettingData.SaveToXmlFile();
                SettingData.LoadFromXmlFile();
                Assert.Equal(LANGUAGE.JAPANESE, SettingData.Instance.Language);
            }
            finally
            {
                SettingData.Instance.Language = LANGUAGE.JAPANESE;
                SettingData.SaveToXmlFile();
            }
        }

        [Fact]
        public void BinaryFileAndRegistryKeepTheLanguage()
        {
            TestSupport.StartMainForm();
            try
            {
                SettingData.Instance.Language = LANGUAGE.ENGLISH;
                // Each store is written and read back into a fresh instance, so only the store can
                // supply English.
                SettingData.SaveToBinaryFile();
                SettingData.Instance = new SettingData();
                SettingData.LoadFromBinaryFile();
                Assert.Equal(LANGUAGE.ENGLISH, SettingData.Instance.Language);

                SettingData.SaveToRegistry();
                SettingData.Instance = new SettingData();
                SettingData.LoadFromRegistry();
                Assert.Equal(LANGUAGE.ENGLISH, SettingData.Instance.Language);
            }
            finally
            {
                // The binary file takes the place of the XML one.
                SettingData.Instance.Language = LANGUAGE.JAPANESE;
                SettingData.SaveToXmlFile();
            }
        }

        [Fact]
        public void ClosingTheWindowIsLeftToTheExitQuestion()
        {
            MainForm form = TestSupport.StartMainForm();

            // The close request is turned into the exit question and cancelled, so the window
            // stays shown.
            form.Close();

            Assert.True(form.Visible);
            Assert.False(form.BIsClosing);
        }

        [Fact]
        public void InitialWindowSizeGivesBackTheStartSizeAndPlace()
        {
            MainForm form = TestSupport.StartMainForm();
            // The window is moved and resized first, so the check proves that the start bounds are
            // restored.
            form.Location = new System.Drawing.Point(3, 4);
            form.Size = new System.Drawing.Size(500, 400);

            TestSupport.Get<ToolStripMenuItem>(form, "initUiSizeToolStripMenuItem").PerformClick();

            Assert.Equal(TestSupport.StartBounds, form.Bounds);
        }

        [Fact]
        public void HelpGivesTheDesktopOpenerTheHelpFileOfTheLanguageAndTheWebAddress()
        {
            MainForm form = TestSupport.StartMainForm();
            string bin = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            string log = Path.Combine(bin, "opened");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s\\n' \"$@\" >> '" + log + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = System.Environment.GetEnvironmentVariable("PATH");
            System.Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            int count = 0;
            System.Action<string> click = name =>
            {
                TestSupport.Get<ToolStripMenuItem>(form, name).PerformClick();
                count++;
                // The opener runs as its own process, so the test waits until the log has one line
                // per click.
                Assert.True(TestSupport.PumpUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == count, 5));
            };
            try
            {
                click("HelpDocToolStripMenuItem");
                // After switching to English the help item names the English help file.
                TestSupport.Get<ToolStripMenuItem>(form, "USToolStripMenuItem").PerformClick();
                click("HelpDocToolStripMenuItem");
                click("WebToolStripMenuItem");
            }
            finally
            {
                // PATH and the language are restored even when a click's wait fails.
                System.Environment.SetEnvironmentVariable("PATH", path);
                TestSupport.Get<ToolStripMenuItem>(form, "JpnToolStripMenuItem").PerformClick();
            }

            Assert.Equal(new[] { "./Help/DCmA Link Help.chm", "./Help/DCmA Link Help_US.chm", "http://www.meter-vendor.example/" }, File.ReadAllLines(log));
        }

        [Fact]
        public void VersionWindowShowsTheProgramsNameAndVersion()
        {
            MainForm form = TestSupport.StartMainForm();

            TestSupport.Get<ToolStripMenuItem>(form, "VersionToolStripMenuItem").PerformClick();

            VersionForm version = Application.OpenForms.OfType<VersionForm>().Single();
            // The version window's controls are expected in this order: name, version, then the OK
            // button.
            Assert.Equal(new[] { APP.NAME, "Version " + APP.VERSION, "OK" }, version.Controls.Cast<Control>().Select(c => c.Text));
            version.Close();
        }
    }
}
