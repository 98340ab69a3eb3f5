/*
 * Lets the user copy one archive folder of one instrument, or the whole archive tree, into an
 * ARHrep folder on a chosen drive or directory. ShowBrowser fills the instrument list from the
 * subfolders of ArhivesDIR and the drive list from the logical drives. It then shows the form
 * modally and returns State after the form closes. Choosing an instrument reloads ArhList and
 * ArhMass through LoadArhList, so list indexes and array indexes stay aligned. OkBtn_Click builds
 * the target path, enlarges the window to show LoadList as a progress log, calls CopyDir and sets
 * State to true only when the copy reports success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace SELVETIX
{
	public class ArhivCopyForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Result returned by ShowBrowser; it is reset to false on each call and set to true only
		/// by a successful copy in OkBtn_Click.
		/// </summary>
		private bool State;
        private System.Windows.Forms.ListBox LoadList;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.GroupBox WhatGB;
        private System.Windows.Forms.CheckBox CopyAllCB;
        private System.Windows.Forms.ListBox ArhList;
        private System.Windows.Forms.Label SelArhLbl;
        private System.Windows.Forms.Label SelDevLbl;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor DeviceNameCombo;
        private System.Windows.Forms.GroupBox WhereGB;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ArhPathEditor;
        private System.Windows.Forms.CheckBox DirCheckBox;
        private System.Windows.Forms.Label DriveListLabel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor DriveListCombo;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        /// <summary>
        /// Instrument folders under ArhivesDIR, in the same order as the DeviceNameCombo items, so
        /// a combo index picks the matching folder.
        /// </summary>
        private DirectoryInfo[] DevMass;
        /// <summary>
        /// Archive folders of the current instrument, in the same order as the ArhList items;
        /// replaced each time LoadArhList runs.
        /// </summary>
        private DirectoryInfo[] ArhMass;

		/// <summary>
		/// Full path of the archive chosen when Ok is pressed; it is the copy source unless all
		/// archives are copied.
		/// </summary>
		public string SelectedPath = "";
		
		public ArhivCopyForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Копирование архивных данных всех приборов", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArhivCopyForm));
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.LoadList = new System.Windows.Forms.ListBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.WhatGB = new System.Windows.Forms.GroupBox();
            this.DeviceNameCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.CopyAllCB = new System.Windows.Forms.CheckBox();
            this.ArhList = new System.Windows.Forms.ListBox();
            this.SelArhLbl = new System.Windows.Forms.Label();
            this.SelDevLbl = new System.Windows.Forms.Label();
            this.WhereGB = new System.Windows.Forms.GroupBox();
            this.DriveListCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ArhPathEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.DirCheckBox = new System.Windows.Forms.CheckBox();
            this.DriveListLabel = new System.Windows.Forms.Label();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.WhatGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceNameCombo)).BeginInit();
            this.WhereGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DriveListCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArhPathEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
            this.OkBtn.Location = new System.Drawing.Point(315, 388);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(135, 20);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "Ok";
            this.OkBtn.UseVisualStyleBackColor = false;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
            this.CancelBtn.Location = new System.Drawing.Point(10, 388);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(134, 20);
            this.CancelBtn.TabIndex = 0;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // LoadList
            // 
            this.LoadList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoadList.Location = new System.Drawing.Point(0, 0);
            this.LoadList.Name = "LoadList";
            this.LoadList.Size = new System.Drawing.Size(454, 420);
            this.LoadList.TabIndex = 27;
            this.LoadList.Visible = false;
            // 
            // WhatGB
            // 
            this.WhatGB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WhatGB.Controls.Add(this.DeviceNameCombo);
            this.WhatGB.Controls.Add(this.CopyAllCB);
            this.WhatGB.Controls.Add(this.ArhList);
            this.WhatGB.Controls.Add(this.SelArhLbl);
            this.WhatGB.Controls.Add(this.SelDevLbl);
            this.WhatGB.Location = new System.Drawing.Point(7, 7);
            this.WhatGB.Name = "WhatGB";
            this.WhatGB.Size = new System.Drawing.Size(443, 286);
            this.WhatGB.TabIndex = 30;
            this.WhatGB.TabStop = false;
            this.WhatGB.Text = "Что копировать";
            // 
            // DeviceNameCombo
            // 
            this.DeviceNameCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DeviceNameCombo.AutoSize = true;
            this.DeviceNameCombo.DisplayMember = "";
            this.DeviceNameCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsForms;
            this.DeviceNameCombo.DropDownListWidth = 250;
            this.DeviceNameCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.DeviceNameCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            appearance3.Image = 0;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem1.Appearance = appearance3;
            valueListItem1.DataValue = ((byte)(0));
            valueListItem1.DisplayText = "Русский (Russian)";
            appearance4.Image = 1;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem2.Appearance = appearance4;
            valueListItem2.DataValue = ((byte)(1));
            valueListItem2.DisplayText = "English";
            this.DeviceNameCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.DeviceNameCombo.Location = new System.Drawing.Point(143, 27);
            this.DeviceNameCombo.MaxLength = 15;
            this.DeviceNameCombo.Name = "DeviceNameCombo";
            this.DeviceNameCombo.Size = new System.Drawing.Size(294, 21);
            this.DeviceNameCombo.TabIndex = 31;
            this.DeviceNameCombo.ValueMember = "";
            this.DeviceNameCombo.ValueChanged += new System.EventHandler(this.DeviceNameCombo_ValueChanged);
            // 
            // CopyAllCB
            // 
            this.CopyAllCB.Location = new System.Drawing.Point(7, 76);
            this.CopyAllCB.Name = "CopyAllCB";
            this.CopyAllCB.Size = new System.Drawing.Size(135, 21);
            this.CopyAllCB.TabIndex = 35;
            this.CopyAllCB.Text = "Копировать всё";
            ultraToolTipInfo1.Enabled = ((Infragistics.Win.DefaultableBoolean)(Infragistics.Win.DefaultableBoolean.True));
            ultraToolTipInfo1.ToolTipText = "Копирование архивных данных всех приборов";
            this.ultraToolTipManager1.SetUltraToolTip(this.CopyAllCB, ultraToolTipInfo1);
            // 
            // ArhList
            // 
            this.ArhList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ArhList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ArhList.Location = new System.Drawing.Point(143, 55);
            this.ArhList.Name = "ArhList";
            this.ArhList.Size = new System.Drawing.Size(294, 210);
            this.ArhList.TabIndex = 34;
            // 
            // SelArhLbl
            // 
            this.SelArhLbl.Location = new System.Drawing.Point(7, 49);
            this.SelArhLbl.Name = "SelArhLbl";
            this.SelArhLbl.Size = new System.Drawing.Size(135, 22);
            this.SelArhLbl.TabIndex = 33;
            this.SelArhLbl.Text = "Выберите архив";
            this.SelArhLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelDevLbl
            // 
            this.SelDevLbl.Location = new System.Drawing.Point(7, 26);
            this.SelDevLbl.Name = "SelDevLbl";
            this.SelDevLbl.Size = new System.Drawing.Size(135, 23);
            this.SelDevLbl.TabIndex = 32;
            this.SelDevLbl.Text = "Выберите прибор ";
            this.SelDevLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WhereGB
            // 
            this.WhereGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WhereGB.Controls.Add(this.DriveListCombo);
            this.WhereGB.Controls.Add(this.ArhPathEditor);
            this.WhereGB.Controls.Add(this.DirCheckBox);
            this.WhereGB.Controls.Add(this.DriveListLabel);
            this.WhereGB.Location = new System.Drawing.Point(7, 293);
            this.WhereGB.Name = "WhereGB";
            this.WhereGB.Size = new System.Drawing.Size(443, 89);
            this.WhereGB.TabIndex = 31;
            this.WhereGB.TabStop = false;
            this.WhereGB.Text = "Куда копировать";
            // 
            // DriveListCombo
            // 
            this.DriveListCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DriveListCombo.AutoSize = true;
            this.DriveListCombo.DisplayMember = "";
            this.DriveListCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsForms;
            this.DriveListCombo.DropDownListWidth = 100;
            this.DriveListCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.DriveListCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            appearance5.Image = 0;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem3.Appearance = appearance5;
            valueListItem3.DataValue = ((byte)(0));
            valueListItem3.DisplayText = "Русский (Russian)";
            appearance6.Image = 1;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem4.Appearance = appearance6;
            valueListItem4.DataValue = ((byte)(1));
            valueListItem4.DisplayText = "English";
            this.DriveListCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
            this.DriveListCombo.Location = new System.Drawing.Point(298, 15);
            this.DriveListCombo.MaxLength = 15;
            this.DriveListCombo.Name = "DriveListCombo";
            this.DriveListCombo.Size = new System.Drawing.Size(137, 21);
            this.DriveListCombo.TabIndex = 31;
            this.DriveListCombo.ValueMember = "";
            // 
            // ArhPathEditor
            // 
            this.ArhPathEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ArhPathEditor.AutoSize = true;
            editorButton1.Text = "...";
            this.ArhPathEditor.ButtonsRight.Add(editorButton1);
            this.ArhPathEditor.Location = new System.Drawing.Point(7, 60);
            this.ArhPathEditor.Name = "ArhPathEditor";
            this.ArhPathEditor.Size = new System.Drawing.Size(430, 21);
            this.ArhPathEditor.TabIndex = 32;
            this.ArhPathEditor.Text = "C:\\";
            this.ArhPathEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.ArhPathEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.ArhPathEditor.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ArhPathEditor_EditorButtonClick);
            // 
            // DirCheckBox
            // 
            this.DirCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DirCheckBox.Location = new System.Drawing.Point(7, 40);
            this.DirCheckBox.Name = "DirCheckBox";
            this.DirCheckBox.Size = new System.Drawing.Size(426, 20);
            this.DirCheckBox.TabIndex = 33;
            this.DirCheckBox.Text = "Скопировать в произвольную директорию";
            this.DirCheckBox.CheckedChanged += new System.EventHandler(this.DirCheckBox_CheckedChanged);
            // 
            // DriveListLabel
            // 
            this.DriveListLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DriveListLabel.Location = new System.Drawing.Point(5, 15);
            this.DriveListLabel.Name = "DriveListLabel";
            this.DriveListLabel.Size = new System.Drawing.Size(337, 22);
            this.DriveListLabel.TabIndex = 30;
            this.DriveListLabel.Text = "Выберите носитель для копирования архива:";
            this.DriveListLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // ArhivCopyForm
            // 
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(454, 420);
            this.Controls.Add(this.WhereGB);
            this.Controls.Add(this.WhatGB);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.LoadList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(383, 388);
            this.Name = "ArhivCopyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy";
            this.WhatGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DeviceNameCombo)).EndInit();
            this.WhereGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DriveListCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArhPathEditor)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public bool ShowBrowser()
		{			
			// Size, State and visibility are reset because an earlier copy enlarges the window and
			// shows LoadList; the designer placeholder items in both combos are replaced further
			// down.
			ClientSize = new Size(452,408);
			State = false;
			LoadList.Visible =false;				
			this.Text = Variables.Constants_Enums.ArhСWindowName;						
			CancelBtn.Text = Variables.Constants_Enums.CancelBtnText;
			OkBtn.Text = Variables.Constants_Enums.CopyBtnText;				
			WhatGB.Text = Variables.Constants_Enums.ArhСWhatLabel; 
			WhereGB.Text = Variables.Constants_Enums.ArhСWhereLabel;
			SelDevLbl.Text = Variables.Constants_Enums.ArhSSelDevLabel;
			SelArhLbl.Text = Variables.Constants_Enums.ArhSSelArhLabel; 
			DriveListLabel.Text = Variables.Constants_Enums.ArhСSelDriveLabel;    
            DirCheckBox.Text = Variables.Constants_Enums.ArhСSelDriveCBLabel;
			CopyAllCB.Text = Variables.Constants_Enums.ArhСSelAllLabel;						
            ArhPathEditor.Enabled = false;
            DriveListLabel.Enabled = true;
            DriveListCombo.Enabled = true;
            DirCheckBox.Checked = false; 
			try
			{
				// CreateDirectory returns the existing folder or makes an empty one, so a missing
				// archive root leads to the no-data warning instead of an exception.
				DirectoryInfo ArhivesDIR = Directory.CreateDirectory(Variables.Constants_Enums.ArhivesDIR);
                DevMass = ArhivesDIR.GetDirectories();
				if(DevMass != null)
				{
					if(DevMass.Length > 0)
					{
                        DeviceNameCombo.Items.Clear();
						for(int i = 0; i < DevMass.Length; i++)
						{
                            DeviceNameCombo.Items.Add(DevMass[i].Name);
						}
						
                        // Selects the first instrument and fills ArhList from its folder before
                        // the dialog appears.
                        DeviceNameCombo.SelectedIndex = 0;
						LoadArhList(DevMass[0]);	

						string[] DrivesNames = Directory.GetLogicalDrives();
						// Index 1 is preselected when there is a second drive; with drives C:\
						// and D:\ the default target is D:\. With a single drive it is
						// preselected, and a folder can be chosen instead. With no drive the
						// dialog is never shown and false is returned.
						if(DrivesNames.Length > 0)
						{							
                            DriveListCombo.Items.Clear();
							foreach(string str in DrivesNames)
							{
                                DriveListCombo.Items.Add(str);
							}
                            DriveListCombo.SelectedIndex = DrivesNames.Length > 1 ? 1 : 0;
						}
						else
						{
							MessageBox.Show(Variables.Constants_Enums.ArhSSelNoDataLabel,Variables.Constants_Enums.WarningCaption);
							return false;
						}
						// Blocks until the user closes the form, so State is read only after the
						// dialog ends.
						this.ShowDialog();
					}
					else
					{
						MessageBox.Show(Variables.Constants_Enums.ArhSSelNoDataLabel,Variables.Constants_Enums.WarningCaption);
					}
				}
				else
				{
					MessageBox.Show(Variables.Constants_Enums.ArhSSelNoDataLabel,Variables.Constants_Enums.WarningCaption);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Variables.Constants_Enums.ErrorCaption);
			}
			return State;
		}
		
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Refills ArhList from the subfolders of Dir and selects the first one; an instrument with
		/// no archives leaves the list empty with no selection.
		/// </summary>
		private void LoadArhList(DirectoryInfo Dir)
		{
			try
			{
				ArhList.Items.Clear();
				
                ArhMass = Dir.GetDirectories();
				if(ArhMass != null && ArhMass.Length > 0)
				{
					for(int i = 0; i < ArhMass.Length; i++)
					{
                        ArhList.Items.Add(ArhMass[i].Name);
					}
					ArhList.SelectedIndex = 0;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Variables.Constants_Enums.ErrorCaption);
			}
		}

		/// <summary>
		/// Builds the target D, creates it, checks that the source still exists and runs the copy
		/// on the UI thread, logging into LoadList; the form stays open afterwards.
		/// </summary>
		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Copying everything takes the whole store as the source, so no archive has to be
				// selected; otherwise SelectedIndex -1 throws and the catch shows the message.
				SelectedPath = CopyAllCB.Checked ? Variables.Constants_Enums.ArhivesDIR : ArhMass[ArhList.SelectedIndex].FullName;

				string D = "";
				if(CopyAllCB.Checked)
				{
                    if (DirCheckBox.Checked)
                    {
                        D = ArhPathEditor.Text + "\\ARHrep\\";
                    }
                    else
                    {
                        D = DriveListCombo.SelectedItem.DisplayText + "\\ARHrep\\";
                    }          
				}
				else
				{
                    if (DirCheckBox.Checked)
                    {
                        // Example: folder C:\Data, instrument Dev1 and archive A1 give
                        // C:\Data\ARHrep\Dev1\A1.
                        D = ArhPathEditor.Text + "\\ARHrep\\" + DeviceNameCombo.SelectedItem.DisplayText + "\\" + (string)ArhList.SelectedItem;
                    }
                    else
                    {
                        D = DriveListCombo.SelectedItem.DisplayText + "\\ARHrep\\" + DeviceNameCombo.SelectedItem.DisplayText + "\\" + (string)ArhList.SelectedItem;
                    }						
				}
				if(!Directory.Exists(D))
					Directory.CreateDirectory(D);
				
				// Checks that the source folder still exists, since it may have been removed
				// after the list was filled.
				if(Directory.Exists(SelectedPath))
				{
					ClientSize = new Size(800,600);
					// The window grows by about 348 by 192 pixels, so moving it left and up keeps
					// it roughly where it was.
					Location = new Point(Location.X - 155, Location.Y - 100);					
					LoadList.Visible = true;
					// LoadList fills the client area and is raised above the group boxes, which
					// turns the form into a progress log.
					LoadList.BringToFront();
					
					LoadList.Items.Clear();					
					LoadList.Items.Add(Variables.Constants_Enums.ArhCSelStartLabel);
					// Paints the log now, because the copy below blocks the UI thread until it
					// finishes.
					this.Refresh();

					/*	Копирование архива	*/
					if(CopyAllCB.Checked)
					{
						// Copying everything uses the whole ArhivesDIR as the source and the
						// ARHrep root as the target.
						if(Variables.Constants_Enums.CopyDir(Variables.Constants_Enums.ArhivesDIR,D,false,false,LoadList))
						{
							// Selecting the added line scrolls the log to its end.
							LoadList.SelectedIndex = LoadList.Items.Add(Variables.Constants_Enums.ArhСSelStopLabel);
							
							State = true;
							MessageBox.Show(Variables.Constants_Enums.ArhСOkDataLabel,"Ok");
						}
						else
						{
							MessageBox.Show(Variables.Constants_Enums.ArhCSelErrorLabel,Variables.Constants_Enums.ErrorCaption);
						}
					}
					else
					{
						if(Variables.Constants_Enums.CopyDir(SelectedPath,D,false,false,LoadList))
						{
							LoadList.SelectedIndex = LoadList.Items.Add(Variables.Constants_Enums.ArhСSelStopLabel);
							
							State = true;
							MessageBox.Show(Variables.Constants_Enums.ArhСOkDataLabel,"Ok");
						}
						else
						{
							MessageBox.Show(Variables.Constants_Enums.ArhCSelErrorLabel,Variables.Constants_Enums.ErrorCaption);
						}
					}
				}
				else
				{
					MessageBox.Show(Variables.Constants_Enums.ArhCSelErrorLabel,Variables.Constants_Enums.WarningCaption);
					State = false;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Variables.Constants_Enums.ErrorCaption);			
			}
		}

		private void DeviceNameCombo_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{				
				// The combo items were added in DevMass order, so the selected index picks the
				// matching folder; an index of -1 throws and is reported by the catch.
				LoadArhList (DevMass[DeviceNameCombo.SelectedIndex]);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,Variables.Constants_Enums.ErrorCaption);			
			}
		}

        private void DirCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The path editor and the drive combo are always enabled in opposite states, so only
            // one target source is active, matching the choice that OkBtn_Click reads.
            ArhPathEditor.Enabled = DirCheckBox.Checked;
            ArhPathEditor.BringToFront();
            DriveListLabel.Enabled = DriveListCombo.Enabled = !DirCheckBox.Checked;
        }

        private void ArhPathEditor_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // A path that does not exist leaves the previous text unchanged.
                if (Directory.Exists(folderBrowserDialog.SelectedPath))
                {
                    ArhPathEditor.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }
	}
}
