/*
 * Builds a small modeless progress window in code, with no control box and no taskbar entry,
 * centred over its owner. It has two text lines and a bar from 0 to 100 whose value callers set
 * directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DCmALink
{
	/// <summary>
	/// 進捗表示フォーム (CSV読込み、インポート)。Show() で開くモードレスのウィンドウ。
	/// </summary>
	public class ProgressForm : Form
	{
		private Label labelText = new Label();
		private Label label2ndText = new Label();
		private ProgressBar progressBar = new ProgressBar();

		public ProgressForm(string text, MainForm owner)
		{
			this.Text = APP.NAME;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(320, 90);
			this.Owner = owner;
			this.StartPosition = FormStartPosition.Manual;
			// StartPosition is Manual, so the window is centred by hand on the owner's outer
			// bounds. An owner at Left 100 and 800 wide, with this window W wide, gives Left = 100
			// + (800 − W) / 2.
			this.Location = new Point(owner.Left + (owner.Width - this.Width) / 2, owner.Top + (owner.Height - this.Height) / 2);

			// The second text sits above the first (y 8 against 30), so create2ndText fills the
			// top line.
			label2ndText.SetBounds(12, 8, 296, 18);
			labelText.SetBounds(12, 30, 296, 18);
			labelText.Text = text;
			progressBar.SetBounds(12, 56, 296, 20);
			progressBar.Maximum = 100;
			this.Controls.AddRange(new Control[] { label2ndText, labelText, progressBar });
		}

		/// <summary>
		/// 進捗の最大値
		/// </summary>
		public int ProgressMaxValue
		{
			get { return progressBar.Maximum; }
		}

		public void changeValue(int value)
		{
			// ProgressBar throws ArgumentOutOfRangeException for a value outside 0..Maximum, so
			// callers scale their counts to ProgressMaxValue (100).
			progressBar.Value = value;
		}

		public void setText(string text)
		{
			labelText.Text = text;
		}

		/// <summary>
		/// 2行目のテキスト (上段に表示)
		/// </summary>
		public void create2ndText(string text)
		{
			label2ndText.Text = text;
		}
	}
}
