/*
 * Checks that a fresh start shows the Japanese menu texts, the session list's column names set
 * from the text table, and the Japanese language item checked.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCmALink.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheJapaneseTextsOnItsMenus()
        {
            MainForm form = TestSupport.StartMainForm();

            // The window has exactly one menu strip; its items are File, Settings and Help.
            MenuStrip menu = form.Controls.OfType<MenuStrip>().Single();
            ToolStripMenuItem file = (ToolStripMenuItem)menu.Items[0];
            Assert.Equal("ファイル(&F)", file.Text);
            Assert.Equal(new[] { "開く(&O)", "インポート(&I)", "ｲﾝﾎﾟｰﾄﾌｫﾙﾀﾞｰで開く(&F)", "終了(&X)" },
                file.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(new[] { "設定(&S)", "ヘルプ(&H)" }, new[] { menu.Items[1].Text, menu.Items[2].Text });
            // setTexts names the session list's columns from the table ("Min" where the Designer has "Avr").
            DataGridView sessions = TestSupport.Get<DataGridView>(form, "dataGridSession");
            Assert.Equal("Min", sessions.Columns[4].HeaderText);
            Assert.True(TestSupport.Get<ToolStripMenuItem>(form, "JpnToolStripMenuItem").Checked);
        }
    }
}
