/*
 * A resizable, read-only monospace text window that gets one appended line for each received
 * report.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DCmALink
{
	/// <summary>
	/// USBテスト画面。受信したレポートを1行ずつ16進で表示する。
	/// </summary>
	public class USBTestForm : Form
	{
		private TextBox textRcv = new TextBox();

		public USBTestForm()
		{
			this.Text = "USB Test";
			this.ClientSize = new Size(600, 300);
			textRcv.Multiline = true;
			textRcv.ReadOnly = true;
			textRcv.ScrollBars = ScrollBars.Vertical;
			textRcv.Font = new Font(FontFamily.GenericMonospace, 9F);
			textRcv.Dock = DockStyle.Fill;
			this.Controls.Add(textRcv);
		}

		public void addRcvData(ref byte[] data)
		{
			// BitConverter gives "0A-1F"; the dashes become spaces, so {0x0A, 0x1F} shows as "0A
			// 1F" followed by a CRLF.
			textRcv.AppendText(BitConverter.ToString(data).Replace('-', ' ') + CODE.CRLF);
		}
	}
}
