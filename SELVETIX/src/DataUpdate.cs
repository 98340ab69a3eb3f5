/*
 * The "please wait" window shown while the program loads, recalculates or exports data without
 * going back to its message loop. Show(caption, text, n) puts it up with a progress bar of n steps
 * (none when n is 0), SetProgress moves the bar, Hide takes it down. Since the caller keeps the
 * thread busy, Show and SetProgress paint at once. The user can't close the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELVETIX
{
	public class DataUpdate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label TextLbl;
		private System.Windows.Forms.ProgressBar ProgressBar;

		public DataUpdate()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.TextLbl = new System.Windows.Forms.Label();
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// TextLbl
			// 
			this.TextLbl.Location = new System.Drawing.Point(8, 8);
			this.TextLbl.Name = "TextLbl";
			this.TextLbl.Size = new System.Drawing.Size(300, 36);
			this.TextLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ProgressBar
			// 
			this.ProgressBar.Location = new System.Drawing.Point(8, 50);
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(300, 18);
			// 
			// DataUpdate
			// 
			this.Text = "DataUpdate";
			this.ClientSize = new System.Drawing.Size(316, 78);
			this.ControlBox = false;
			this.Controls.Add(this.TextLbl);
			this.Controls.Add(this.ProgressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DataUpdate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Показать окно с заголовком caption и текстом text; n - число шагов полосы (0 - без полосы).
		/// </summary>
		public void Show(string caption, string text, int n)
		{
			this.Text = caption;
			TextLbl.Text = text;
			ProgressBar.Minimum = 0;
			ProgressBar.Maximum = Math.Max(n, 1);
			ProgressBar.Value = 0;
			ProgressBar.Visible = n > 0;
			base.Show();
			this.BringToFront();
			this.Refresh();
		}

		/// <summary>
		/// Передвинуть полосу на шаг value (вне 0..n - к ближайшему краю).
		/// </summary>
		public void SetProgress(int value)
		{
			ProgressBar.Value = Math.Max(ProgressBar.Minimum, Math.Min(ProgressBar.Maximum, value));
			ProgressBar.Refresh();
		}
	}
}
