/*
 * A modal dialog for picking one archive folder. It lists the device subfolders of the archives
 * root in a combo box and, for the chosen device, lists that device's archive subfolders.
 * ShowBrowser is the entry point: it sets the captions, fills the combo, loads the first device's
 * archives, shows the dialog and returns whether an archive was chosen. DevMass and ArhMass are
 * shared with the handlers, and each control's SelectedIndex is used directly as an index into
 * them. OK stores the chosen folder's full path in SelectedPath, and Delete removes a folder and
 * reloads the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace SELVETIX
{
	/// <summary>
	/// Форма выбора архива
	/// </summary>
	public class ArhivSelectForm : System.Windows.Forms.Form
	{
		#region Поля

		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;
		/// <summary>
		/// At runtime the items become device folder names, and item i matches DevMass[i].
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor DeviceNameCombo;
		private System.Windows.Forms.Label SelDevLbl;
		private System.Windows.Forms.Label SelArhLbl;
		/// <summary>
		/// Item i matches ArhMass[i]; OK and Delete rely on that order.
		/// </summary>
		private System.Windows.Forms.ListBox ArhList;
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// Фиксация того, что были данные
		/// </summary>
		private bool State;
		private System.Windows.Forms.Button DelBtn;


		/// <summary>
		/// Массив директорий -приборов
		/// </summary>
		private DirectoryInfo[] DevMass;

		/// <summary>
		/// Массив директорий - архивов
		/// </summary>
		private DirectoryInfo[] ArhMass;


		/// <summary>
		/// !!! Выбранный путь !!!
		/// </summary>
		public string SelectedPath = "";
		#endregion

		#region Конструктор

		/// <summary>
		/// Конструктор
		/// </summary>
		public ArhivSelectForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region Освобождение
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArhivSelectForm));
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.DeviceNameCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.SelDevLbl = new System.Windows.Forms.Label();
			this.SelArhLbl = new System.Windows.Forms.Label();
			this.ArhList = new System.Windows.Forms.ListBox();
			this.DelBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.DeviceNameCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// OkBtn
			// 
			this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.OkBtn.Location = new System.Drawing.Point(8, 115);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(136, 23);
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "Ok";
			this.OkBtn.UseVisualStyleBackColor = false;
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CancelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.CancelBtn.Location = new System.Drawing.Point(8, 144);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(136, 23);
			this.CancelBtn.TabIndex = 0;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = false;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// DeviceNameCombo
			// 
			this.DeviceNameCombo.AutoSize = true;
			this.DeviceNameCombo.DisplayMember = "";
			this.DeviceNameCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
			this.DeviceNameCombo.DropDownListWidth = 250;
			this.DeviceNameCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.DeviceNameCombo.ImageTransparentColor = System.Drawing.Color.Silver;
			appearance1.Image = 0;
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem1.Appearance = appearance1;
			valueListItem1.DataValue = ((byte)(0));
			valueListItem1.DisplayText = "Русский (Russian)";
			appearance2.Image = 1;
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem2.Appearance = appearance2;
			valueListItem2.DataValue = ((byte)(1));
			valueListItem2.DisplayText = "English";
			this.DeviceNameCombo.Items.Add(valueListItem1);
			this.DeviceNameCombo.Items.Add(valueListItem2);
			this.DeviceNameCombo.Location = new System.Drawing.Point(152, 8);
			this.DeviceNameCombo.MaxLength = 15;
			this.DeviceNameCombo.Name = "DeviceNameCombo";
			this.DeviceNameCombo.Size = new System.Drawing.Size(216, 21);
			this.DeviceNameCombo.TabIndex = 21;
			this.DeviceNameCombo.ValueMember = "";
			this.DeviceNameCombo.ValueChanged += new System.EventHandler(this.DeviceNameCombo_ValueChanged);
			// 
			// SelDevLbl
			// 
			this.SelDevLbl.Location = new System.Drawing.Point(8, 8);
			this.SelDevLbl.Name = "SelDevLbl";
			this.SelDevLbl.Size = new System.Drawing.Size(136, 23);
			this.SelDevLbl.TabIndex = 22;
			this.SelDevLbl.Text = "Выберите прибор ";
			this.SelDevLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SelArhLbl
			// 
			this.SelArhLbl.Location = new System.Drawing.Point(8, 32);
			this.SelArhLbl.Name = "SelArhLbl";
			this.SelArhLbl.Size = new System.Drawing.Size(136, 23);
			this.SelArhLbl.TabIndex = 23;
			this.SelArhLbl.Text = "Выберите архив";
			this.SelArhLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ArhList
			// 
			this.ArhList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ArhList.Location = new System.Drawing.Point(152, 40);
			this.ArhList.Name = "ArhList";
			this.ArhList.Size = new System.Drawing.Size(216, 132);
			this.ArhList.TabIndex = 24;
			// 
			// DelBtn
			// 
			this.DelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.DelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.DelBtn.Location = new System.Drawing.Point(8, 58);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(136, 23);
			this.DelBtn.TabIndex = 25;
			this.DelBtn.Text = "Удалить";
			this.DelBtn.UseVisualStyleBackColor = false;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// ArhivSelectForm
			// 
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(370, 174);
			this.Controls.Add(this.DelBtn);
			this.Controls.Add(this.ArhList);
			this.Controls.Add(this.SelArhLbl);
			this.Controls.Add(this.SelDevLbl);
			this.Controls.Add(this.DeviceNameCombo);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OkBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArhivSelectForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select";
			((System.ComponentModel.ISupportInitialize)(this.DeviceNameCombo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Основной вывод
		/// <summary>
		/// Вывести список архивов и дать выбрать
		/// 
		/// Возвращает истину, если что-то выбрали
		/// </summary>
		/// <returns></returns>
		public bool ShowBrowser()
		{
			//
			// Инициализация
			//
			State = false;

			// Captions are read from Variables.Constants_Enums on every call, replacing the
			// designer texts.
			this.Text = Variables.Constants_Enums.ArhSWindowName;
			CancelBtn.Text = Variables.Constants_Enums.CancelBtnText;
			OkBtn.Text = Variables.Constants_Enums.OpenBtnText;
			DelBtn.Text = Variables.Constants_Enums.DelBtnText;
			SelDevLbl.Text = Variables.Constants_Enums.ArhSSelDevLabel;
			SelArhLbl.Text = Variables.Constants_Enums.ArhSSelArhLabel;

			// Any exception here, such as failing to create the root folder, is shown as a
			// message, and the method returns false without opening the dialog.
			try
			{

				//
				// Создать директорию (если её нет).
				//
				DirectoryInfo MainDir = Directory.CreateDirectory(Variables.Constants_Enums.ArhivesDIR);

				//
				// Получить приборы
				//
				DevMass = MainDir.GetDirectories();

				if (DevMass != null)
				{
					// With no device folders, a warning is shown and the dialog never opens.
					if (DevMass.Length > 0)
					{
						//
						// Перебор
						//
						DeviceNameCombo.Items.Clear();
		
						for (int i = 0; i < DevMass.Length; i++)
						{
							// Names are added in array order, keeping combo indexes aligned with
							// DevMass.
							DeviceNameCombo.Items.Add(DevMass[i].Name);
						}

						//
						// Выбор
						//
						DeviceNameCombo.SelectedIndex = 0;

						//
						// Вывести инфо
						//
						LoadArhList(DevMass[0]);

						//
						// Вести диалоговое окно
						//
						ShowDialog();

					}
					else
					{
						MessageBox.Show(Variables.Constants_Enums.ArhSSelNoDataLabel, Variables.Constants_Enums.WarningCaption);
					}
				}
				else
				{
					MessageBox.Show(Variables.Constants_Enums.ArhSSelNoDataLabel, Variables.Constants_Enums.WarningCaption);
				}
			
			}
			catch(Exception Ox)
			{
				MessageBox.Show(Ox.Message, Variables.Constants_Enums.ErrorCaption);
			}

			// Only OkBtn_Click sets State to true, so Cancel, closing the window or any failure
			// returns false.
			return State;

		}



		#endregion

		#region Отмена

		/// <summary>
		/// Closes without touching State or SelectedPath, so ShowBrowser returns false.
		/// </summary>
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			//
			// Закрыть форму
			//
			Close();
		}

		#endregion

		#region Загрузить список архивов каталога
		/// <summary>
		/// Загрузить список архивов каталога
		/// </summary>
		private void LoadArhList(DirectoryInfo Dir)
		{

			try
			{

				// The list is cleared first so it never mixes archives of two devices, even when
				// the new folder has none.
				ArhList.Items.Clear();

				ArhMass = Dir.GetDirectories();

				if (ArhMass != null && ArhMass.Length > 0)
				{
					for (int i = 0; i < ArhMass.Length; i++)
					{
						ArhList.Items.Add(ArhMass[i].Name);
					}

					// The first archive is preselected so OK and Delete have a valid index; an
					// empty device leaves SelectedIndex at -1.
					ArhList.SelectedIndex = 0;

				
				}
			
			}
			catch(Exception Ox)
			{
				MessageBox.Show(Ox.Message, Variables.Constants_Enums.ErrorCaption);
			}

		}

		#endregion

		#region Выбор путя
		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			try
			{

				// For example, choosing the third list entry gives ArhMass[2].FullName. An index
				// of -1 throws, the message is shown and State stays false.
				SelectedPath = ArhMass[ArhList.SelectedIndex].FullName;
				State = true;


			}
			catch(Exception Ox)
			{
				MessageBox.Show(Ox.Message, Variables.Constants_Enums.ErrorCaption);
			}

			// The dialog closes after both success and failure.
			Close();
		}

		#endregion

		#region При выборе имени прибора
		private void DeviceNameCombo_ValueChanged(object sender, System.EventArgs e)
		{
			
			try
			{

				// Typed text that matches no item gives index -1; the resulting exception is shown
				// as a message.
				LoadArhList(DevMass[DeviceNameCombo.SelectedIndex]);
			
			}
			catch(Exception Ox)
			{
				MessageBox.Show(Ox.Message, Variables.Constants_Enums.ErrorCaption);
			}

		}

		#endregion

		#region При нажатии кнопки "Удалить" 
		private void DelBtn_Click(object sender, System.EventArgs e)
		{
			
			try
			{
			
				// Nothing is deleted unless the user answers Yes.
				if(MessageBox.Show(Variables.Constants_Enums.AreUSureDelArhCaption, Variables.Constants_Enums.WarningCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Recursive deletion removes the archive folder with all its contents.
					Directory.Delete(ArhMass[ArhList.SelectedIndex].FullName, true);
					// Reloading rebuilds ArhMass and the list together, so their indexes stay
					// aligned after the removal.
					LoadArhList(DevMass[DeviceNameCombo.SelectedIndex]);
				}

			}
			catch(Exception Ox)
			{
				MessageBox.Show(Ox.Message, Variables.Constants_Enums.ErrorCaption);
			}

		}

		#endregion
	}
}
