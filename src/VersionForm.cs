/*
 * A fixed about box built in code that shows APP.NAME and "Version " plus APP.VERSION. It is
 * closed by the OK button or by Enter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DCmALink
{
	/// <summary>
	/// バージョン情報フォーム
	/// </summary>
	public class VersionForm : Form
	{
		public VersionForm()
		{
			Label labelName = new Label();
			Label labelVersion = new Label();
			Button buttonOk = new Button();

			this.Text = APP.NAME;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(260, 110);

			labelName.SetBounds(20, 16, 220, 20);
			labelName.Text = APP.NAME;
			labelVersion.SetBounds(20, 40, 220, 20);
			labelVersion.Text = "Version " + APP.VERSION;
			buttonOk.SetBounds(165, 72, 75, 25);
			buttonOk.Text = "OK";
			buttonOk.Click += delegate { this.Close(); };
			// AcceptButton makes Enter act as OK, and the OK click handler closes the form.
			this.AcceptButton = buttonOk;
			this.Controls.AddRange(new Control[] { labelName, labelVersion, buttonOk });
		}
	}
}
