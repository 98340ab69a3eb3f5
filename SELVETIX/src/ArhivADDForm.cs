/*
 * Scans the logical drives for known recorder archive layouts, lets the user pick one matching
 * drive or browse to a folder, and on Ok copies every archive it recognises into the program's
 * archive store while logging progress in a list. ShowBrowser fills the drive list, sets the
 * captions and shows the form modally. OkBtn_Click does the copying and sets State, which
 * ShowBrowser returns once the form closes. DevMass and the drive combo are filled in the same
 * order, so the combo's selected index picks the drive path. Each folder layout is handled by its
 * own case of a five-step loop, and every layout found under one path is imported in a single
 * click.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;

namespace SELVETIX
{
	/// <summary>
	/// Modal import dialog. Callers use ShowBrowser rather than ShowDialog, so that the controls
	/// are reset and the drive list is rebuilt before the form is shown.
	/// </summary>
	public class ArhivADDForm : System.Windows.Forms.Form
	{
		#region Begin Auto-generated
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor DeviceNameCombo;
		private System.Windows.Forms.Label SelDevLbl;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Result of the import. ShowBrowser clears it, and so does the start of each Ok click. It
		/// becomes true once any file or folder copies successfully, and ShowBrowser returns it
		/// after the form closes.
		/// </summary>
		private bool State=false;
		/// <summary>
		/// Drive or folder that the last Ok click read from. It is public, so a caller can read it
		/// after ShowBrowser returns.
		/// </summary>
		public string SelectedPath="";
		/// <summary>
		/// Second dialog, used only for SLOW_DAT.SELVETIX archives; its SelectedPath is the base of the
		/// destination. It is created once with this form and reused on every import.
		/// </summary>
		public PMT69SelectForm PMT69SelectDialog=new PMT69SelectForm();
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.RadioButton AutoRB;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton ManualRB;
		private System.Windows.Forms.Label DirLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ArhPathEditor;
		/// <summary>
		/// Progress log. It is docked to fill the form and hidden, and it covers the option panel
		/// once it is shown and brought to front during copying.
		/// </summary>
		private System.Windows.Forms.ListBox LoadList;
		/// <summary>
		/// Drive roots that matched an archive layout, kept in the same order as the
		/// DeviceNameCombo items so that SelectedIndex maps straight to a path. ShowBrowser clears
		/// both together.
		/// </summary>
		private System.Collections.ArrayList DevMass=new ArrayList();

		#endregion

		#region Конструктор(ы). Инициализация
		public ArhivADDForm()
		{
			InitializeComponent();
		}
		#endregion
		#region ДЕСТРУКТОР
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
		#endregion
		#region Background Info & Internal/Hidden Methods
		#region Auto-generated Code
		/// <summary>
		/// Designer layout. The two language items placed in DeviceNameCombo here are cleared by
		/// ShowBrowser, which refills the combo with drive roots. AutoRB starts checked and
		/// ArhPathEditor starts at C:\.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArhivADDForm));
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.DeviceNameCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.SelDevLbl = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.LoadList = new System.Windows.Forms.ListBox();
            this.ManualRB = new System.Windows.Forms.RadioButton();
            this.AutoRB = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DirLabel = new System.Windows.Forms.Label();
            this.ArhPathEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceNameCombo)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ArhPathEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
            this.OkBtn.Location = new System.Drawing.Point(257, 162);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(94, 21);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "Ok";
            this.OkBtn.UseVisualStyleBackColor = false;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
            this.CancelBtn.Location = new System.Drawing.Point(5, 162);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(94, 21);
            this.CancelBtn.TabIndex = 0;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // DeviceNameCombo
            // 
            this.DeviceNameCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DeviceNameCombo.AutoSize = true;
            this.DeviceNameCombo.DisplayMember = "";
            this.DeviceNameCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            this.DeviceNameCombo.DropDownListWidth = 40;
            this.DeviceNameCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.DeviceNameCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            ValueListItem valueListItem1 = new ValueListItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            appearance1.Image = ((object)(0));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem1.Appearance = appearance1;
            valueListItem1.DataValue = ((byte)(0));
            valueListItem1.DisplayText = "Русский (Russian)";
            ValueListItem valueListItem2 = new ValueListItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            appearance2.Image = ((object)(1));
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem2.Appearance = appearance2;
            valueListItem2.DataValue = ((byte)(1));
            valueListItem2.DisplayText = "English";
            this.DeviceNameCombo.Items.Add(valueListItem1);
            this.DeviceNameCombo.Items.Add(valueListItem2);
            this.DeviceNameCombo.Location = new System.Drawing.Point(207, 35);
            this.DeviceNameCombo.MaxLength = 15;
            this.DeviceNameCombo.Name = "DeviceNameCombo";
            this.DeviceNameCombo.Size = new System.Drawing.Size(134, 21);
            this.DeviceNameCombo.TabIndex = 21;
            this.DeviceNameCombo.ValueMember = "";
            // 
            // SelDevLbl
            // 
            this.SelDevLbl.Location = new System.Drawing.Point(4, 38);
            this.SelDevLbl.Name = "SelDevLbl";
            this.SelDevLbl.Size = new System.Drawing.Size(200, 14);
            this.SelDevLbl.TabIndex = 22;
            this.SelDevLbl.Text = "Выберите USB-flash диск c архивом";
            this.SelDevLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LoadList
            // 
            this.LoadList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoadList.Location = new System.Drawing.Point(0, 0);
            this.LoadList.Name = "LoadList";
            this.LoadList.Size = new System.Drawing.Size(353, 225);
            this.LoadList.TabIndex = 23;
            this.LoadList.Visible = false;
            // 
            // ManualRB
            // 
            this.ManualRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ManualRB.Location = new System.Drawing.Point(8, 75);
            this.ManualRB.Name = "ManualRB";
            this.ManualRB.Size = new System.Drawing.Size(253, 21);
            this.ManualRB.TabIndex = 24;
            this.ManualRB.Text = "Найти архив ";
            // 
            // AutoRB
            // 
            this.AutoRB.Checked = true;
            this.AutoRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.AutoRB.Location = new System.Drawing.Point(8, 13);
            this.AutoRB.Name = "AutoRB";
            this.AutoRB.Size = new System.Drawing.Size(253, 21);
            this.AutoRB.TabIndex = 25;
            this.AutoRB.TabStop = true;
            this.AutoRB.Text = "Найденные архивы";
            this.AutoRB.CheckedChanged += new System.EventHandler(this.AutoRB_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.DirLabel);
            this.panel1.Controls.Add(this.ArhPathEditor);
            this.panel1.Controls.Add(this.DeviceNameCombo);
            this.panel1.Controls.Add(this.AutoRB);
            this.panel1.Controls.Add(this.SelDevLbl);
            this.panel1.Controls.Add(this.ManualRB);
            this.panel1.Location = new System.Drawing.Point(6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(345, 153);
            this.panel1.TabIndex = 26;
            // 
            // DirLabel
            // 
            this.DirLabel.Location = new System.Drawing.Point(8, 99);
            this.DirLabel.Name = "DirLabel";
            this.DirLabel.Size = new System.Drawing.Size(261, 25);
            this.DirLabel.TabIndex = 27;
            this.DirLabel.Text = "Выберите директорию, где находятся архивы";
            this.DirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ArhPathEditor
            // 
            this.ArhPathEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ArhPathEditor.AutoSize = true;
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            editorButton1.Text = "...";
            this.ArhPathEditor.ButtonsRight.Add(editorButton1);
            this.ArhPathEditor.Location = new System.Drawing.Point(6, 126);
            this.ArhPathEditor.Name = "ArhPathEditor";
            this.ArhPathEditor.Size = new System.Drawing.Size(335, 21);
            this.ArhPathEditor.TabIndex = 26;
            this.ArhPathEditor.Text = "C:\\";
            this.ArhPathEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.ArhPathEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.ArhPathEditor.ValueChanged += new System.EventHandler(this.ArhPathEditor_ValueChanged);
            this.ArhPathEditor.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ArhPathEditor_EditorButtonClick);
            // 
            // ArhivADDForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(353, 225);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.LoadList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(100, 100);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(293, 219);
            this.Name = "ArhivADDForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Загрузка новых данных...";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.DeviceNameCombo)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ArhPathEditor)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region Declarations
		#endregion
        /// <summary>
        /// Resets the form, rebuilds the drive list and shows the form modally. It returns State as
        /// set by the Ok handler, so true means the last Ok click copied something. If drive
        /// scanning throws, it returns false without showing the form.
        /// </summary>
        public bool ShowBrowser()
        {
            // Restores the compact size, since an earlier import enlarges the form to 640x480.
            ClientSize = new System.Drawing.Size(353, 215);
            State = false;
            LoadList.Visible = false;
            // Captions come from Variables.Constants_Enums and are reapplied on every showing.
            this.Text = Variables.Constants_Enums.ArhAWindowName;
            CancelBtn.Text = Variables.Constants_Enums.CancelBtnText;
            OkBtn.Text = Variables.Constants_Enums.LoadBtnText;
            SelDevLbl.Text = Variables.Constants_Enums.ArhASelDevLabel;
            AutoRB.Text = Variables.Constants_Enums.ArhASelRBAutoLabel;
            ManualRB.Text = Variables.Constants_Enums.ArhASelRBManualLabel;
            DirLabel.Text = Variables.Constants_Enums.ArhASelDirLabel;

            try
            {
                // Both lists are cleared together to keep their indexes aligned.
                DevMass.Clear();
                DeviceNameCombo.Items.Clear();
                // Each entry is a root with a trailing backslash, such as E:\, so names are
                // appended to it without a separator.
                string[] Drives = Directory.GetLogicalDrives();
                foreach (string drive in Drives)
                {
                    // The else-if chain checks the layouts in a fixed order and stops at the first
                    // match, so each drive is added at most once even if it holds several layouts.
                    // OkBtn_Click still imports every layout it finds there.
                    if (Directory.Exists(drive + "ARHrep"))
                    {
                        DevMass.Add(drive);
                        DeviceNameCombo.Items.Add(drive);
                    }
                    else if (File.Exists(drive + "SLOW_DAT.SELVETIX"))
                    {
                        DevMass.Add(drive);
                        DeviceNameCombo.Items.Add(drive);
                    }
                    else
                        if (Directory.Exists(drive))
                    {
                        // Reached only when the root itself exists, which a drive that is not
                        // ready fails. The substring offsets in OkBtn_Click assume folder names of
                        // the form TM, six characters, a dot and three characters.
                        string[] tm=Directory.GetDirectories(drive, "TM??????.???");
                        if (tm.Length > 0)
                        {
                            DevMass.Add(drive);
                            DeviceNameCombo.Items.Add(drive);
                        }
                        else
                            if (Directory.Exists(drive + "KP140.Arh"))
                        {
                            DevMass.Add(drive);
                            DeviceNameCombo.Items.Add(drive);
                        }
                        else
                        {
                            string[] mt=Directory.GetDirectories(drive, "MT??????.???");
                            if (mt.Length > 0)
                            {
                                DevMass.Add(drive);
                                DeviceNameCombo.Items.Add(drive);
                            }
                            else
                            {
                                mt=Directory.GetDirectories(drive, "selvetix19-*");
                                if (mt.Length > 0)
                                {
                                    DevMass.Add(drive);
                                    DeviceNameCombo.Items.Add(drive);
                                }
                                else
                                {
                                    mt=Directory.GetDirectories(drive, "selvetix79-*");
                                    if (mt.Length > 0)
                                    {
                                        DevMass.Add(drive);
                                        DeviceNameCombo.Items.Add(drive);
                                    }
                                }
                            }
                        }
                    }

                }
                // When drives match, automatic mode is preselected on the first one. Otherwise the
                // automatic option is disabled and the folder editor is enabled.
                if (DevMass.Count > 0)
                {
                    DeviceNameCombo.SelectedIndex = 0;
                    AutoRB.Enabled = true;
                    AutoRB.Checked = true;
                    reCheck(true);
                }
                else
                {
                    AutoRB.Enabled = false;
                    ManualRB.Checked = true;
                    reCheck(false);
                }

                // Blocks until the form closes, and the Ok handler runs inside this call. The Ok
                // handler never closes the form, so the log stays visible until the user closes
                // it.
                ShowDialog();
            }
            catch (Exception e)
            {
                // An exception during scanning skips ShowDialog, so State stays false.
                MessageBox.Show(e.Message, Variables.Constants_Enums.ErrorCaption);
            }

            return State;
        }
		#region Закладка(1) - ОБЩЕЕ
		#region Классы(1)
			#region TypeVListItem
			#endregion TypeVListItem
		#endregion Классы
		#region Local & Global Variables, Objects & Constants
		#endregion
		#region ADD / UPDATE / DELETE
		#region ADD Buttons - Add, New, Insert, Create, etc.
		#endregion
		#region UPDATE or SAVE Buttons - Apply, Ok, Change, Update, etc.
		#region Screen Update
        /// <summary>
        /// Switches input between the two modes: true enables the drive combo and its label, false
        /// enables the folder editor and its label. The radio buttons are left as they are.
        /// </summary>
        void reCheck(bool state)
        {
            SelDevLbl.Enabled = DeviceNameCombo.Enabled = state;
            ArhPathEditor.Enabled = DirLabel.Enabled = !state;
        }
		#endregion
		#endregion
		#region DELETE Buttons - Delete, Remove, Close, etc.
		/// <summary>
		/// Closing is the only way out of the form. The State reached by the last Ok click in this
		/// showing is kept and returned by ShowBrowser.
		/// </summary>
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion
		#region Save Record
		#endregion 
		#region Validation

        /// <summary>
        /// Imports from SelectedPath every layout found there, in order: an ARHrep folder, a
        /// SLOW_DAT.SELVETIX pair, then the five folder layouts of the switch loop. Each successful copy
        /// sets State. The final message depends only on State, so one success among several
        /// failures still reports Ok.
        /// </summary>
        private void OkBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                string[] TMDir;
                string WorkDev = "";
                string DB_SrcDir = "";
                string DB_Path = "";
                string DB_Dest = "";
                // SelectedIndex indexes DevMass, which ShowBrowser filled in step with the combo.
                // In automatic mode the path is a drive root ending in a backslash; in manual mode
                // it is the editor text, with or without a trailing separator. The folder names
                // below are cut from the end of each listed path, so either form works.
                if (AutoRB.Checked) SelectedPath = (string) DevMass[DeviceNameCombo.SelectedIndex];
                else SelectedPath = ArhPathEditor.Text;

                // State is cleared per click, so ShowBrowser's result reflects only the last Ok
                // click.
                State = false;
                LoadList.Items.Clear();
                // ARHrep is copied as a whole into ArhivesDIR through CopyDir, which is handed
                // LoadList; its boolean result decides success.
                if (Directory.Exists(SelectedPath + "\\ARHrep"))
                {
                    // Enlarges the form for the log and moves it left by 150 and up by 200 pixels.
                    // The last line of the handler puts it at 300,300.
                    ClientSize = new System.Drawing.Size(640, 480);
                    Location = new System.Drawing.Point(Location.X - 150, Location.Y - 200);
                    LoadList.Visible = true;
                    LoadList.BringToFront();
                    LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                    // Repaints before the copy blocks the UI thread, so the start label is visible
                    // during the copy.
                    Refresh();
                    if (Variables.Constants_Enums.CopyDir(SelectedPath + "\\ARHrep", Variables.Constants_Enums.ArhivesDIR, false, true, LoadList))
                    {
                        LoadList.SelectedIndex = LoadList.Items.Add(Variables.Constants_Enums.ArhASelStopLabel);
                        State = true;
                    }
                    else
                    {
                        MessageBox.Show(Variables.Constants_Enums.ArhASelErrorLabel, Variables.Constants_Enums.ErrorCaption);
                    }
                }

                //SELVETIX69
                if (File.Exists(SelectedPath + "\\SLOW_DAT.SELVETIX"))
                {
                    // Asks for the destination through the second dialog. A false result is
                    // reported as an error and nothing is copied.
                    if (PMT69SelectDialog.ShowBrowser())
                    {
                        ClientSize = new System.Drawing.Size(640, 480);
                        Location = new System.Drawing.Point(Location.X - 150, Location.Y - 200);
                        LoadList.Visible = true;
                        LoadList.BringToFront();
                        LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                        Refresh();

                        // The folder is named from DateTime.Now.Ticks, so each import creates a
                        // new folder under DB instead of reusing an earlier one.
                        DB_Dest = PMT69SelectDialog.SelectedPath + "\\DB\\" + DateTime.Now.Ticks.ToString();
                        Directory.CreateDirectory(DB_Dest);
                        // Existing files are overwritten. FAST_DAT.SELVETIX is optional and is copied
                        // only when it is present beside SLOW_DAT.SELVETIX.
                        File.Copy(SelectedPath + "\\SLOW_DAT.SELVETIX", DB_Dest + "\\slow_dat.selvetix", true); 
                        LoadList.Items.Add("SLOW_DAT.SELVETIX");
                        if (File.Exists(SelectedPath + "\\FAST_DAT.SELVETIX"))
                        {
                            File.Copy(SelectedPath + "\\FAST_DAT.SELVETIX", DB_Dest + "\\fast_dat.selvetix", true); 
                            LoadList.Items.Add("FAST_DAT.SELVETIX");
                        }
                        State = true;
                    }
                    else
                    {
                        MessageBox.Show(Variables.Constants_Enums.ArhASelErrorLabel, Variables.Constants_Enums.ErrorCaption);
                    }
                }

                // Runs cases 0 to 4 in turn, one per folder layout. Every case runs whatever the
                // earlier results, so a path holding several layouts imports all of them.
                int i;
                for (i = 0; i < 5; i++)
                    switch (i)
                    {
                        #region Типовой TM
                        case 0:
                            // Folders matching TM??????.??? directly under SelectedPath.
                            TMDir = Directory.GetDirectories(SelectedPath, "TM??????.???");
                            if (TMDir.Length > 0)
                            {
                                LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                        foreach (string TM in TMDir)
                        {
                            ClientSize = new System.Drawing.Size(640, 480);
                            Location = new System.Drawing.Point(Location.X - 150, Location.Y - 200);
                            LoadList.Visible = true;
                            LoadList.BringToFront();
                            Refresh();
                            // Splits the 12-character folder name at the end of TM into device
                            // and extension parts. Example: TM is E:\TM123456.789. WorkDev is
                            // TM123456, and DB_SrcDir is 789.
                            WorkDev = TM.Substring(TM.Length - 12, 8);
                            DB_SrcDir = TM.Substring(TM.Length - 3, 3);
                            // Only .AR4 files directly inside the folder are copied; a folder
                            // without them adds nothing to the log.
                            string[] ARFiles = Directory.GetFiles(TM, "*.AR4");
                            if (ARFiles.Length > 0)
                            {
                                foreach (string ARFile in ARFiles)
                                {
                                    // Per-file try: a failed copy shows an error and the loop goes
                                    // on with the next file.
                                    try
                                    {
                                        // Each file gets its own folder, named from the folder
                                        // extension and the six characters before .AR4. Continuing
                                        // the example with file 123456.AR4: Substring(Length - 10,
                                        // 6) gives 123456, so the target is
                                        // ArhivesDIR\TM123456\2789.123456\DB\000000\.
                                        DB_Path = Variables.Constants_Enums.ArhivesDIR + "\\" + WorkDev + "\\2" + DB_SrcDir + "." + ARFile.Substring(ARFile.Length - 10, 6) + "\\DB\\000000\\";
                                        if (!Directory.Exists(DB_Path))
                                        {
                                            Directory.CreateDirectory(DB_Path);
                                        }
                                        // The file is always stored as data.AR4, so importing the
                                        // same file again overwrites the earlier copy.
                                        DB_Path += "data.AR4";
                                        DB_Dest = ARFile;
                                        File.Copy(DB_Dest, DB_Path, true);
                                        LoadList.Items.Add(DB_Dest);
                                        State = true;
                                    }
                                    catch
                                    {
                                        MessageBox.Show(Variables.Constants_Enums.ArhASelErrorLabel, Variables.Constants_Enums.ErrorCaption);
                                    }

                                }
                            }
                        }
						}
						// Selecting the added stop label scrolls the log to its last line. This
						// runs whether or not any TM folder was found.
						LoadList.SelectedIndex=LoadList.Items.Add(Variables.Constants_Enums.ArhASelStopLabel);
                        break;
                        #endregion
                        #region КП140-ТВМ-11
                        case 1:
                            // continue skips the rest of this case, including the stop label, when
                            // there is no KP140.Arh folder.
                            if (!Directory.Exists(SelectedPath + "\\KP140.Arh")) continue;
                            // Every subfolder of KP140.Arh is taken, with no name pattern.
                            TMDir = Directory.GetDirectories(SelectedPath + "\\KP140.Arh");
                            if (TMDir.Length > 0)
                            {
                                LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                        foreach (string TM in TMDir)
                        {
                            ClientSize = new System.Drawing.Size(640, 480);
                            Location = new System.Drawing.Point(Location.X - 150, Location.Y - 200);
                            LoadList.Visible = true;
                            LoadList.BringToFront();
                            Refresh();
                            // Takes the first 8 characters of the subfolder name. With TM
                            // E:\KP140.Arh\ABCDEFGH, WorkDev is ABCDEFGH. A shorter subfolder name
                            // makes Substring throw, and the outer catch reports it.
                            WorkDev = TM.Substring(TM.LastIndexOfAny(new char[] { '\\', '/' }) + 1, 8);
                            string[] ARFiles = Directory.GetFiles(TM, "*.AR4");
                            if (ARFiles.Length > 0)
                            {
                                foreach (string ARFile in ARFiles)
                                {
                                    try
                                    {

                                        // Builds the folder name from 20 plus the 8 characters
                                        // before .AR4. With file 12345678.AR4 the path ends in
                                        // \2012345678\DB\000000\.
                                        DB_Path = Variables.Constants_Enums.ArhivesDIR + "\\КП140-" + WorkDev + "\\20" + ARFile.Substring(ARFile.Length - 12, 8) + "\\DB\\000000\\";
                                        // The fixed tail \DB\000000\ has 11 characters, so Length
                                        // - 17 lands 6 characters before it. The dot therefore
                                        // splits the name into 2012.345678.
                                        DB_Path = DB_Path.Insert(DB_Path.Length - 17, ".");

                                        if (!Directory.Exists(DB_Path))
                                        {
                                            Directory.CreateDirectory(DB_Path);
                                        }
                                        DB_Path += "data.AR4";
                                        DB_Dest = ARFile;
                                        File.Copy(DB_Dest, DB_Path, true);
                                        LoadList.Items.Add(DB_Dest);
                                        State = true;
                                    }
                                    catch
                                    {
                                        MessageBox.Show(Variables.Constants_Enums.ArhASelErrorLabel, Variables.Constants_Enums.ErrorCaption);
                                    }

                                }
                            }
                        }
						}
						LoadList.SelectedIndex=LoadList.Items.Add(Variables.Constants_Enums.ArhASelStopLabel);
                        break;
                        #endregion

                        #region Типовой MT
                        case 2:
                            // Same scheme as case 0, for MT??????.??? folders. With
                            // E:\MT123456.789 and file 123456.AR4, the target is
                            // ArhivesDIR\MT123456\2789.123456\DB\000000\data.AR4.
                            TMDir = Directory.GetDirectories(SelectedPath, "MT??????.???");
                            if (TMDir.Length > 0)
                            {
                                LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                        foreach (string TM in TMDir)
                        {
                            ClientSize = new System.Drawing.Size(640, 480);
                            Location = new System.Drawing.Point(Location.X - 150, Location.Y - 200);
                            LoadList.Visible = true;
                            LoadList.BringToFront();
                            Refresh();
                            WorkDev = TM.Substring(TM.Length - 12, 8);
                            DB_SrcDir = TM.Substring(TM.Length - 3, 3);
                            string[] ARFiles = Directory.GetFiles(TM, "*.AR4");
                            if (ARFiles.Length > 0)
                            {
                                foreach (string ARFile in ARFiles)
                                {
                                    try
                                    {
                                        DB_Path = Variables.Constants_Enums.ArhivesDIR + "\\" + WorkDev + "\\2" + DB_SrcDir + "." + ARFile.Substring(ARFile.Length - 10, 6) + "\\DB\\000000\\";
                                        if (!Directory.Exists(DB_Path))
                                        {
                                            Directory.CreateDirectory(DB_Path);
                                        }
                                        DB_Path += "data.AR4";
                                        DB_Dest = ARFile;
                                        File.Copy(DB_Dest, DB_Path, true);
                                        LoadList.Items.Add(DB_Dest);
                                        State = true;
                                    }
                                    catch
                                    {
                                        MessageBox.Show(Variables.Constants_Enums.ArhASelErrorLabel, Variables.Constants_Enums.ErrorCaption);
                                    }

                                }
                            }

                        }
						}
						LoadList.SelectedIndex=LoadList.Items.Add(Variables.Constants_Enums.ArhASelStopLabel);
                        break;
                        #endregion
                        #region группоный СНД
                        case 3:
                            // Three-level layout: an selvetix19-* folder, group folders inside it, and
                            // block folders inside those. Each block folder is copied whole with
                            // CopyDir.
                            TMDir = Directory.GetDirectories(SelectedPath, "selvetix19-*");
                            if (TMDir.Length > 0)
                            {
                                LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                                ClientSize = new System.Drawing.Size(640, 480);
                                Location = new System.Drawing.Point(Location.X - 150, Location.Y - 200);
                                LoadList.Visible = true;
                                LoadList.BringToFront();
                                LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                                int start_i = 0;
                                string ArhDir = "", GroupT = "", BlockT = "";
                                foreach (string tdir in TMDir)
                                {
                                    // The text after the last '\' or '/' is the folder's own name.
                                    start_i = tdir.LastIndexOfAny(new char[] { '\\', '/' });
                                    ArhDir = tdir.Substring(start_i + 1);
                                    Refresh();
                                    string[] tdir1 = Directory.GetDirectories(tdir);
                                    foreach (string tdir2 in tdir1)
                                    {
                                        start_i = tdir2.LastIndexOfAny(new char[] { '\\', '/' });
                                        GroupT = tdir2.Substring(start_i + 1);
                                        string[] tdir3 = Directory.GetDirectories(tdir2);
                                        foreach (string tdir4 in tdir3)
                                        {
                                            start_i = tdir4.LastIndexOfAny(new char[] { '\\', '/' });
                                            BlockT = tdir4.Substring(start_i + 1);

                                            // The target is ArhivesDIR, then the selvetix folder name,
                                            // then Group, the group name, a dash and the block
                                            // name, then DB. Example: E:\selvetix19-A\1\2 is copied to
                                            // ArhivesDIR\selvetix19-A\Group 1 - 2\DB. A failed block
                                            // shows an error and the loops go on.
                                            if (Variables.Constants_Enums.CopyDir(tdir4,
                                                                            (Variables.Constants_Enums.ArhivesDIR + "\\" + ArhDir + "\\Group " + GroupT + " - " + BlockT + "\\DB"),
                                                                            false,
                                                                            true,
                                                                            LoadList))
                                            {
                                                State = true;
                                            }
                                            else
                                            {
                                                MessageBox.Show(Variables.Constants_Enums.ArhASelErrorLabel, Variables.Constants_Enums.ErrorCaption);
                                            }
                                        }
                                    }
                                }
                            }
                            LoadList.SelectedIndex = LoadList.Items.Add(Variables.Constants_Enums.ArhASelStopLabel);
                            break;
                        #endregion
                        #region группоный ТСПД
                        case 4:
                            // Same three-level scheme as case 3, for selvetix79-* folders.
                            TMDir = Directory.GetDirectories(SelectedPath, "selvetix79-*");
                            if (TMDir.Length > 0)
                            {
                                LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                                ClientSize = new System.Drawing.Size(640, 480);
                                Location = new System.Drawing.Point(Location.X - 150, Location.Y - 200);
                                LoadList.Visible = true;
                                LoadList.BringToFront();
                                LoadList.Items.Add(Variables.Constants_Enums.ArhASelStartLabel);
                                int start_i = 0;
                                string ArhDir = "", GroupT = "", BlockT = "";
                                foreach (string tdir in TMDir)
                                {
                                    start_i = tdir.LastIndexOfAny(new char[] { '\\', '/' });
                                    ArhDir = tdir.Substring(start_i + 1);
                                    Refresh();
                                    string[] tdir1 = Directory.GetDirectories(tdir);
                                    foreach (string tdir2 in tdir1)
                                    {
                                        start_i = tdir2.LastIndexOfAny(new char[] { '\\', '/' });
                                        GroupT = tdir2.Substring(start_i + 1);
                                        string[] tdir3 = Directory.GetDirectories(tdir2);
                                        foreach (string tdir4 in tdir3)
                                        {
                                            start_i = tdir4.LastIndexOfAny(new char[] { '\\', '/' });
                                            BlockT = tdir4.Substring(start_i + 1);

                                            // Example: E:\selvetix79-A\1\2 goes to
                                            // ArhivesDIR\selvetix79-A\Group 1 - 2\DB.
                                            if (Variables.Constants_Enums.CopyDir(tdir4,
                                                                            (Variables.Constants_Enums.ArhivesDIR + "\\" + ArhDir + "\\Group " + GroupT + " - " + BlockT + "\\DB"),
                                                                            false,
                                                                            true,
                                                                            LoadList))
                                            {
                                                State = true;
                                            }
                                            else
                                            {
                                                MessageBox.Show(Variables.Constants_Enums.ArhASelErrorLabel, Variables.Constants_Enums.ErrorCaption);
                                            }
                                        }
                                    }
                                }
                            }
                            LoadList.SelectedIndex = LoadList.Items.Add(Variables.Constants_Enums.ArhASelStopLabel);
                            break;
                        #endregion
                    }

                #region Вывод Сообщения

                // Summary message: a warning when nothing was copied, Ok otherwise.
                if (!State)
                {
                    MessageBox.Show(Variables.Constants_Enums.ArhASelNoDataLabel, Variables.Constants_Enums.WarningCaption);
                }
                else
                {
                    MessageBox.Show(Variables.Constants_Enums.ArhAOkDataLabel, "Ok");
                }
                #endregion
            }
            catch (Exception exp)
            {
                // An exception outside the per-file catches, such as a failed directory listing or
                // substring, ends the import at that point. State keeps whatever the earlier steps
                // set.
                MessageBox.Show(exp.Message, Variables.Constants_Enums.ErrorCaption);
            }
            // Runs after success or failure and puts the form at a fixed position, whatever shifts
            // were made while copying.
            Location = new System.Drawing.Point(300, 300);
        }
		#endregion
		#endregion
		#region Grid - 

        /// <summary>
        /// Only AutoRB is wired. The two radio buttons share panel1, so choosing ManualRB unchecks
        /// AutoRB and also raises this event.
        /// </summary>
        private void AutoRB_CheckedChanged(object sender, System.EventArgs e)
        {
            reCheck(AutoRB.Checked);
        }

        /// <summary>
        /// The editor text changes only when the user confirms the browser and the chosen folder
        /// exists.
        /// </summary>
        private void ArhPathEditor_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            if ((folderBrowserDialog.ShowDialog() == DialogResult.OK) && Directory.Exists(folderBrowserDialog.SelectedPath))
            {
                ArhPathEditor.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void ArhPathEditor_ValueChanged(object sender, System.EventArgs e)
        {
        }
        #endregion
        #endregion
    }
}
