/*
 * The splash window that Main shows while the main window is built: a borderless box in the middle
 * of the screen with the program's title and the text Show is given. Main hides and disposes it
 * before Application.Run, so Show paints it at once rather than waiting for a message loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELVETIX
{
	public class LogoForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label TitleLbl;
		private System.Windows.Forms.Label TextLbl;

		public LogoForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.TitleLbl = new System.Windows.Forms.Label();
			this.TextLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// TitleLbl
			// 
			this.TitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
			this.TitleLbl.ForeColor = System.Drawing.Color.White;
			this.TitleLbl.Location = new System.Drawing.Point(10, 30);
			this.TitleLbl.Name = "TitleLbl";
			this.TitleLbl.Size = new System.Drawing.Size(400, 40);
			this.TitleLbl.Text = "Просмотр архивов";
			this.TitleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TextLbl
			// 
			this.TextLbl.ForeColor = System.Drawing.Color.White;
			this.TextLbl.Location = new System.Drawing.Point(10, 90);
			this.TextLbl.Name = "TextLbl";
			this.TextLbl.Size = new System.Drawing.Size(400, 60);
			this.TextLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LogoForm
			// 
			this.BackColor = System.Drawing.Color.CornflowerBlue;
			this.ClientSize = new System.Drawing.Size(420, 180);
			this.Controls.Add(this.TitleLbl);
			this.Controls.Add(this.TextLbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "LogoForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Просмотр архивов";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Показать заставку с текстом text.
		/// </summary>
		public void Show(string text)
		{
			TextLbl.Text = text;
			base.Show();
			this.Refresh();
		}
	}
}
