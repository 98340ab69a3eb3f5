/*
 * The "about" window: Show(text) puts up the text it is given with an Ok button beside the main
 * window, which keeps working. Ok or the close box only hide it, so MainForm's one instance
 * serves every call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELVETIX
{
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label TextLbl;
		private System.Windows.Forms.Button OkBtn;

		public AboutForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.TextLbl = new System.Windows.Forms.Label();
			this.OkBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// TextLbl
			// 
			this.TextLbl.Location = new System.Drawing.Point(8, 8);
			this.TextLbl.Name = "TextLbl";
			this.TextLbl.Size = new System.Drawing.Size(360, 80);
			this.TextLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// OkBtn
			// 
			this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.OkBtn.Location = new System.Drawing.Point(120, 96);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(136, 22);
			this.OkBtn.TabIndex = 0;
			this.OkBtn.Text = "Ok";
			this.OkBtn.UseVisualStyleBackColor = false;
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// AboutForm
			// 
			this.AcceptButton = this.OkBtn;
			this.ClientSize = new System.Drawing.Size(376, 128);
			this.Controls.Add(this.TextLbl);
			this.Controls.Add(this.OkBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "О программе";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutForm_FormClosing);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Показать окно с текстом text.
		/// </summary>
		public void Show(string text)
		{
			TextLbl.Text = text;
			base.Show();
			this.Activate();
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void AboutForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}
	}
}
