/*
 * Lays out a fixed 320x110 dialog in code with an icon, the message lines joined by newlines, and
 * an OK button that closes it. The channel number passed on close is whatever ChNumber holds at
 * that moment, so it should be set before the dialog can close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DCmALink
{
	/// <summary>
	/// 計測エラー通知フォーム。閉じるときに<see cref="MainForm.clearErrorMessage"/>へ知らせる。
	/// </summary>
	public class MessageForm : Form
	{
		private bool bIsError;
		private int chNumber;

		public MessageForm(string[] lines, Icon icon)
		{
			PictureBox pictureIcon = new PictureBox();
			Label labelMessage = new Label();
			Button buttonOk = new Button();

			this.Text = APP.NAME;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(320, 110);

			pictureIcon.SetBounds(16, 16, 32, 32);
			pictureIcon.Image = icon.ToBitmap();
			labelMessage.SetBounds(60, 16, 244, 50);
			labelMessage.Text = String.Join("\n", lines);
			buttonOk.SetBounds(229, 75, 75, 25);
			buttonOk.Text = "OK";
			buttonOk.Click += delegate { this.Close(); };
			// With AcceptButton set, Enter presses OK, which closes the form.
			this.AcceptButton = buttonOk;
			this.Controls.AddRange(new Control[] { pictureIcon, labelMessage, buttonOk });
			// This runs for every way of closing (OK, Enter or the title bar), and it needs
			// FormsInfo.Instance.MainForm to be set by then.
			this.FormClosing += delegate { FormsInfo.Instance.MainForm.clearErrorMessage(chNumber); };
		}

		public bool BIsError
		{
			get { return bIsError; }
			set { bIsError = value; }
		}
		public int ChNumber
		{
			get { return chNumber; }
			set { chNumber = value; }
		}

		public void moveLocation(int dx, int dy)
		{
			// Moves by an offset from the current place: a form at (100, 100) given (20, 20) goes
			// to (120, 120).
			this.Location = new Point(this.Location.X + dx, this.Location.Y + dy);
		}

		/// <summary>
		/// タイトルに文字列を追加
		/// </summary>
		public void titleAddition(string text)
		{
			// Appends to the current title, so two calls add both texts after APP.NAME.
			this.Text += text;
		}
	}
}
