/*
 * Shows a modal dialog listing the subfolders of the device's archive folder and reports whether
 * the user confirmed a choice. ShowBrowser sets the captions, creates the archive folder if
 * absent, fills the list and blocks in ShowDialog. The button handlers set the shared State and
 * SelectedPath fields and close the form, so both are meaningful only after ShowBrowser returns.
 * Picking a list entry copies its name into the name box, so picked and typed names take the same
 * path through OkBtn_Click.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using SELVETIX.Variables;

namespace SELVETIX
{
	/// <summary>
	/// Summary description for PMT69SelectForm.
	/// </summary>
	public class PMT69SelectForm : System.Windows.Forms.Form
	{
		//Внутренние переменные ---------------
		//-------------------------------------
		private bool State;	//статус формы, false - выход с кнопки "Отмена", true - выход с кнопки "ОК"
		/// <summary>
		/// Only OkBtn_Click assigns this, so after a cancel it keeps its previous value; check
		/// ShowBrowser's result first.
		/// </summary>
		public string SelectedPath="";	//путь к папке архива, выбранный в результате работы формы
		/// <summary>
		/// Used only to fill the list; deleting a folder removes the list entry but leaves this
		/// array unchanged.
		/// </summary>
		private DirectoryInfo[] DevMass;	//приборы
		//----------------------------------------
		//----------------------------------------
		//Свои элементы управления ---------------
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Label SelDevLbl;
		private System.Windows.Forms.Label SelArhLbl;
		private System.Windows.Forms.ListBox ArhList;
		//----------------------------------------
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button DelBtn;
		private System.Windows.Forms.TextBox NameBox;
		//----------------------------------------

		public PMT69SelectForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PMT69SelectForm));
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SelDevLbl = new System.Windows.Forms.Label();
			this.SelArhLbl = new System.Windows.Forms.Label();
			this.ArhList = new System.Windows.Forms.ListBox();
			this.DelBtn = new System.Windows.Forms.Button();
			this.NameBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// OkBtn
			// 
			this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.OkBtn.Location = new System.Drawing.Point(149, 235);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(136, 22);
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "Ok";
			this.OkBtn.UseVisualStyleBackColor = false;
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CancelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.CancelBtn.Location = new System.Drawing.Point(8, 235);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(136, 22);
			this.CancelBtn.TabIndex = 0;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = false;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// SelDevLbl
			// 
			this.SelDevLbl.Location = new System.Drawing.Point(7, 8);
			this.SelDevLbl.Name = "SelDevLbl";
			this.SelDevLbl.Size = new System.Drawing.Size(280, 23);
			this.SelDevLbl.TabIndex = 22;
			this.SelDevLbl.Text = "Выберите прибор или задайте новое имя";
			this.SelDevLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SelArhLbl
			// 
			this.SelArhLbl.Location = new System.Drawing.Point(7, 208);
			this.SelArhLbl.Name = "SelArhLbl";
			this.SelArhLbl.Size = new System.Drawing.Size(86, 23);
			this.SelArhLbl.TabIndex = 23;
			this.SelArhLbl.Text = "Новое имя";
			this.SelArhLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ArhList
			// 
			this.ArhList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ArhList.Location = new System.Drawing.Point(7, 35);
			this.ArhList.Name = "ArhList";
			this.ArhList.Size = new System.Drawing.Size(280, 132);
			this.ArhList.TabIndex = 24;
			this.ArhList.SelectedIndexChanged += new System.EventHandler(this.ArhList_SelectedIndexChanged);
			// 
			// DelBtn
			// 
			this.DelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.DelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.DelBtn.Location = new System.Drawing.Point(4, 179);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(135, 23);
			this.DelBtn.TabIndex = 25;
			this.DelBtn.Text = "Удалить";
			this.DelBtn.UseVisualStyleBackColor = false;
			this.DelBtn.Visible = false;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// NameBox
			// 
			this.NameBox.Location = new System.Drawing.Point(93, 208);
			this.NameBox.Name = "NameBox";
			this.NameBox.Size = new System.Drawing.Size(194, 20);
			this.NameBox.TabIndex = 26;
			// 
			// PMT69SelectForm
			// 
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(292, 264);
			this.Controls.Add(this.NameBox);
			this.Controls.Add(this.DelBtn);
			this.Controls.Add(this.ArhList);
			this.Controls.Add(this.SelArhLbl);
			this.Controls.Add(this.SelDevLbl);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OkBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PMT69SelectForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		//*****************************************************************************
		// функция заполняет список папок приборов, показывает окно и возвращает результат выбора
		//*****************************************************************************
		public bool ShowBrowser()
		{
			// Reset on every call so that Cancel or the window's close box returns false.
			State=false;
			//задание видимых текстов
			this.Text=Constants_Enums.ArhSWindowName;
			CancelBtn.Text=Constants_Enums.CancelBtnText;
			OkBtn.Text=Constants_Enums.OpenBtnText;
			DelBtn.Text=Constants_Enums.DelBtnText;
			SelDevLbl.Text=Constants_Enums.ArhSSelDev69Label;
			SelArhLbl.Text=Constants_Enums.ArhSSelNewLabel;

			//заполнение списка
			try
			{
				ArhList.Items.Clear();
				// CreateDirectory does not fail when the folder already exists, so the listing
				// works on the first run and on later runs.
				DirectoryInfo DIR=Directory.CreateDirectory(Constants_Enums.ArhivesDIR+"\\"+Constants_Enums.SELVETIX69DIRname);
				DevMass=DIR.GetDirectories();
				if((DevMass!=null)&&(DevMass.Length>0))
				{
					for(int i=0;i<DevMass.Length;i++)ArhList.Items.Add(DevMass[i].Name);
					// Raises SelectedIndexChanged, which copies the first name into NameBox.
					ArhList.SelectedIndex=0;
				}
				//выбор позиции
				if(ArhList.SelectedIndex>=0)
				{
					NameBox.Text=ArhList.Text;
					ArhList.Focus();
				}
				else
				{
					// With no subfolders the selection stays at -1, so a default new name is
					// proposed.
					NameBox.Text="РМТ69_1";
					NameBox.Focus();
				}
				//запуск окна, блокировка до выбора
				this.ShowDialog();
			}
			catch(Exception ex)
			{
				// A failure here skips ShowDialog, and the method returns false.
				MessageBox.Show(ex.Message,Constants_Enums.ErrorCaption);
			}
			//выход

			return State;
		}
		//************************************************
		// нажатие кнопки выхода
		//************************************************
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		//************************************************
		//нажатие кнопки ОК
		//************************************************
		private void OkBtn_Click(object sender, System.EventArgs e)
		{
            // Rejects a name made only of spaces, but the untrimmed text goes into the path below.
            if (NameBox.Text.Trim() == "")//проверка ввода имени
            {
				MessageBox.Show(Constants_Enums.ArhSSelErrDIRnameLabel,Constants_Enums.ErrorCaption);
				return;
			}

            try
            {//если корректный ввод
                SelectedPath = Constants_Enums.ArhivesDIR + "\\" + Constants_Enums.SELVETIX69DIRname + "\\" + NameBox.Text;

				// An existing folder is not an error here; an invalid name throws, and the dialog
				// stays open with State still false.
				Directory.CreateDirectory(SelectedPath);
				State=true;
				this.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show(Constants_Enums.ArhSSelErrDIRnameLabel+". "+ex.Message,Constants_Enums.ErrorCaption);
			}
		}
		//************************************************
		private void DelBtn_Click(object sender, System.EventArgs e)
		{

			try
			{
				if(ArhList.SelectedIndex<0)
					return;
				if(MessageBox.Show(Constants_Enums.AreUSureDelArhCaption,Constants_Enums.WarningCaption,MessageBoxButtons.YesNo)==DialogResult.Yes)
				{					
					// The delete is recursive, so the folder's files and subfolders go too; if it
					// throws, the list entry is kept.
					Directory.Delete(Constants_Enums.ArhivesDIR+"\\"+Constants_Enums.SELVETIX69DIRname+"\\"+ArhList.Text,true);
					ArhList.Items.RemoveAt(ArhList.SelectedIndex);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants_Enums.ErrorCaption);
			}
		}
		//************************************************
		private void ArhList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// OK opens the selected folder unless the name is edited after selecting it.
				NameBox.Text=ArhList.Text;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants_Enums.ErrorCaption);
			}
		}
		//************************************************
	}
}
