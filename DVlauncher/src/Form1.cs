/*
 * Main window of the launcher. It points Constants_Enums.ArhivesDIR at the archive store that
 * SELVETIX reads (the same folder MainForm.Main of the viewer sets) and loads new archives into
 * it through ArhivADDForm.ShowBrowser.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DVlauncher
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Окно загрузки новых архивов с USB-диска или из выбранной папки.
		/// </summary>
		public ArhivADDForm ArhAddDialog = new ArhivADDForm();
		private System.Windows.Forms.Button LoadBtn;

		public Form1()
		{
			// Хранилище архивов задаётся так же, как в MainForm.Main программы SELVETIX.
			Constants_Enums.ApplicationDIR = @"C:\Zalvorio\DataViewStudio";
			Constants_Enums.ArhivesDIR = Constants_Enums.ApplicationDIR + "\\Arhives";
			if (!Directory.Exists(Constants_Enums.ArhivesDIR))
			{
				Directory.CreateDirectory(Constants_Enums.ArhivesDIR);
			}
			Constants_Enums.ApplicationDIR = Application.StartupPath;

			this.LoadBtn = new System.Windows.Forms.Button();
			this.LoadBtn.Location = new System.Drawing.Point(12, 12);
			this.LoadBtn.Name = "LoadBtn";
			this.LoadBtn.Size = new System.Drawing.Size(260, 40);
			this.LoadBtn.Text = Constants_Enums.LoadBtnText;
			this.LoadBtn.Click += new System.EventHandler(this.LoadBtn_Click);
			this.ClientSize = new System.Drawing.Size(284, 64);
			this.Controls.Add(this.LoadBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = Constants_Enums.ArhAWindowName;
		}

		private void LoadBtn_Click(object sender, EventArgs e)
		{
			ArhAddDialog.ShowBrowser();
		}
	}
}
