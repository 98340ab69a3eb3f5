/*
 * The confirmation ArhivOpenForm asks before it loads an archive window: ShowWindow shows the
 * analysis text (each pen with the number of points it would load) under the given caption, modal
 * over the owner, and returns OK for "Ok" and Cancel for "Отмена" or the close box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELVETIX
{
	public class ArhivAnalizeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox InfoBox;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;

		public ArhivAnalizeForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.InfoBox = new System.Windows.Forms.TextBox();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// InfoBox
			// 
			this.InfoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.InfoBox.Location = new System.Drawing.Point(8, 8);
			this.InfoBox.Multiline = true;
			this.InfoBox.Name = "InfoBox";
			this.InfoBox.ReadOnly = true;
			this.InfoBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.InfoBox.Size = new System.Drawing.Size(360, 220);
			this.InfoBox.TabStop = false;
			// 
			// OkBtn
			// 
			this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(232, 236);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(136, 22);
			this.OkBtn.TabIndex = 0;
			this.OkBtn.Text = "Ok";
			this.OkBtn.UseVisualStyleBackColor = false;
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CancelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(8, 236);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(136, 22);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = false;
			// 
			// ArhivAnalizeForm
			// 
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(376, 266);
			this.Controls.Add(this.InfoBox);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.CancelBtn);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArhivAnalizeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Показать текст text с заголовком caption и дождаться ответа: OK или Cancel.
		/// </summary>
		public DialogResult ShowWindow(ArhivOpenForm owner, string text, string caption)
		{
			this.Text = caption;
			InfoBox.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
			InfoBox.Select(0, 0);
			return this.ShowDialog(owner);
		}
	}
}
