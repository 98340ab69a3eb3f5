/*
 * The program settings that MainForm.LoadSettings reads from Settings.ini and SaveSettings writes
 * there: the archive folder (Constants_Enums.ArhivesDIR), the language (LanguageID) and whether
 * times show milliseconds (ShowMilliseconds). ShowSettings shows them in a modal dialog; Ok, with
 * an existing folder, puts the edited values back into Constants_Enums, Cancel leaves them. The
 * caller writes Settings.ini afterwards either way.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using SELVETIX.Variables;

namespace SELVETIX
{
	public class SettingsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label DirLbl;
		private System.Windows.Forms.TextBox DirBox;
		private System.Windows.Forms.Button DirBtn;
		private System.Windows.Forms.Label LangLbl;
		private System.Windows.Forms.ComboBox LangBox;
		private System.Windows.Forms.CheckBox MsecChk;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;

		public SettingsForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.DirLbl = new System.Windows.Forms.Label();
			this.DirBox = new System.Windows.Forms.TextBox();
			this.DirBtn = new System.Windows.Forms.Button();
			this.LangLbl = new System.Windows.Forms.Label();
			this.LangBox = new System.Windows.Forms.ComboBox();
			this.MsecChk = new System.Windows.Forms.CheckBox();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// DirLbl
			// 
			this.DirLbl.Location = new System.Drawing.Point(8, 8);
			this.DirLbl.Name = "DirLbl";
			this.DirLbl.Size = new System.Drawing.Size(360, 20);
			this.DirLbl.Text = "Каталог архивов";
			this.DirLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DirBox
			// 
			this.DirBox.Location = new System.Drawing.Point(8, 30);
			this.DirBox.Name = "DirBox";
			this.DirBox.Size = new System.Drawing.Size(324, 20);
			this.DirBox.TabIndex = 0;
			// 
			// DirBtn
			// 
			this.DirBtn.Location = new System.Drawing.Point(336, 29);
			this.DirBtn.Name = "DirBtn";
			this.DirBtn.Size = new System.Drawing.Size(32, 22);
			this.DirBtn.TabIndex = 1;
			this.DirBtn.Text = "...";
			this.DirBtn.Click += new System.EventHandler(this.DirBtn_Click);
			// 
			// LangLbl
			// 
			this.LangLbl.Location = new System.Drawing.Point(8, 62);
			this.LangLbl.Name = "LangLbl";
			this.LangLbl.Size = new System.Drawing.Size(100, 21);
			this.LangLbl.Text = "Язык";
			this.LangLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LangBox
			// 
			this.LangBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LangBox.Items.AddRange(new object[] { "Русский", "English" });
			this.LangBox.Location = new System.Drawing.Point(112, 62);
			this.LangBox.Name = "LangBox";
			this.LangBox.Size = new System.Drawing.Size(256, 21);
			this.LangBox.TabIndex = 2;
			// 
			// MsecChk
			// 
			this.MsecChk.Location = new System.Drawing.Point(8, 92);
			this.MsecChk.Name = "MsecChk";
			this.MsecChk.Size = new System.Drawing.Size(360, 22);
			this.MsecChk.TabIndex = 3;
			this.MsecChk.Text = "Показывать миллисекунды";
			// 
			// OkBtn
			// 
			this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.OkBtn.Location = new System.Drawing.Point(232, 126);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(136, 22);
			this.OkBtn.TabIndex = 4;
			this.OkBtn.Text = "Ok";
			this.OkBtn.UseVisualStyleBackColor = false;
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(8, 126);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(136, 22);
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = false;
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(376, 156);
			this.Controls.Add(this.DirLbl);
			this.Controls.Add(this.DirBox);
			this.Controls.Add(this.DirBtn);
			this.Controls.Add(this.LangLbl);
			this.Controls.Add(this.LangBox);
			this.Controls.Add(this.MsecChk);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Настройки";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Показать настройки; по Ok они сохраняются в Constants_Enums.
		/// </summary>
		public void ShowSettings()
		{
			DirBox.Text = Constants_Enums.ArhivesDIR;
			// Номер языка вне списка не выбирается и по Ok остаётся прежним.
			LangBox.SelectedIndex = Constants_Enums.LanguageID < LangBox.Items.Count ? Constants_Enums.LanguageID : -1;
			MsecChk.Checked = Constants_Enums.ShowMilliseconds;
			if (this.ShowDialog() == DialogResult.OK)
			{
				// The trimmed text is stored; OkBtn_Click has already checked that this trimmed
				// path exists.
				Constants_Enums.ArhivesDIR = DirBox.Text.Trim();
				if (LangBox.SelectedIndex >= 0)
				{
					// Only indexes 0 and 1 can be selected here.
					Constants_Enums.LanguageID = (byte)LangBox.SelectedIndex;
				}
				Constants_Enums.ShowMilliseconds = MsecChk.Checked;
			}
		}

		private void DirBtn_Click(object sender, System.EventArgs e)
		{
			// The browser starts at the folder typed in DirBox. If it is cancelled, DirBox keeps
			// its text.
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = DirLbl.Text;
				dialog.SelectedPath = DirBox.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					DirBox.Text = dialog.SelectedPath;
				}
			}
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			// Only existence is checked. The dialog stays open until an existing folder is given
			// or Cancel is pressed; Cancel closes through CancelButton without this check.
			if (!Directory.Exists(DirBox.Text.Trim()))
			{
				MessageBox.Show("Каталог архивов не найден: " + DirBox.Text, Constants_Enums.WarningCaption);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
