/*
 * Scans the logical drives for known archive layouts, lets the user pick one of the drives it
 * finds or browse to a folder, and copies the matching data files into Constants_Enums.ArhivesDIR.
 * ShowBrowser resets the form, fills DevMass and DeviceNameCombo in parallel and shows the form
 * modally. OkBtn_Click then runs every layout block in turn against SelectedPath, so one source
 * can feed several blocks. Each successful copy sets State, which ShowBrowser returns once the
 * dialog closes. LoadList serves as the progress log: it stays hidden until a copy starts, then
 * the form grows to 640x480 and file names are appended between start and stop labels.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using System.IO;

namespace DVlauncher
{
	public class ArhivADDForm : System.Windows.Forms.Form
{
		/// <summary>
		/// Lists the drive roots found by ShowBrowser; the two language items added in
		/// InitializeComponent are cleared before each scan.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor DeviceNameCombo;

		/// <summary>
		/// Shown only when the source holds SLOW_DAT.SELVETIX; its ShowBrowser result decides whether
		/// that copy runs, and its SelectedPath is the base of the new DB folder.
		/// </summary>
		public PMT69SelectForm PMT69SelectDialog = new PMT69SelectForm();
		/// <summary>
		/// Source root for the import, set on each OK click: the chosen drive root in automatic
		/// mode or the editor text in manual mode.
		/// </summary>
		public string SelectedPath="";
		
 

		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Label SelDevLbl;
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True once at least one file or folder was copied during the last OK click; ShowBrowser
		/// returns it after the dialog closes.
		/// </summary>
		bool State;
		/// <summary>
		/// Holds the same drive roots as DeviceNameCombo in the same order, so the combo's
		/// SelectedIndex indexes it directly.
		/// </summary>
		ArrayList DevMass = new ArrayList();
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.RadioButton AutoRB;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton ManualRB;
		private System.Windows.Forms.ListBox LoadList;
		private System.Windows.Forms.Label DirLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ArhPathEditor;

		public ArhivADDForm()
		{
			InitializeComponent();
		}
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

		/// <summary>
		/// LoadList fills the whole client area but starts hidden and is added last, which puts it
		/// behind the other controls; ShowBrowser overwrites the captions set here with
		/// Constants_Enums texts.
		/// </summary>
		private void InitializeComponent()

		{
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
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
			this.OkBtn.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.OkBtn.Location = new System.Drawing.Point(257, 162);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(94, 21);
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "Ok";
			this.OkBtn.UseVisualStyleBackColor = false;
			this.OkBtn.Click += new EventHandler(this.OkBtn_Click);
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
			this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);
			// 
			// DeviceNameCombo
			// 
			this.DeviceNameCombo.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.DeviceNameCombo.AutoSize = true;
			this.DeviceNameCombo.DisplayMember = "";
			this.DeviceNameCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
			this.DeviceNameCombo.DropDownListWidth = 40;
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
			this.ManualRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ManualRB.Location = new System.Drawing.Point(8, 75);
			this.ManualRB.Name = "ManualRB";
			this.ManualRB.Size = new System.Drawing.Size(253, 21);
			this.ManualRB.TabIndex = 24;
			this.ManualRB.Text = "Найти архив ";
			// 
			// AutoRB
			// 
			this.AutoRB.Checked = true;
			this.AutoRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.AutoRB.Location = new System.Drawing.Point(8, 13);
			this.AutoRB.Name = "AutoRB";
			this.AutoRB.Size = new System.Drawing.Size(253, 21);
			this.AutoRB.TabIndex = 25;
			this.AutoRB.TabStop = true;
			this.AutoRB.Text = "Найденные архивы";
			this.AutoRB.CheckedChanged += new EventHandler(this.AutoRB_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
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
			this.ArhPathEditor.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ArhPathEditor.AutoSize = true;
			editorButton2.Text = "...";
			this.ArhPathEditor.ButtonsRight.Add(editorButton2);
			this.ArhPathEditor.Location = new System.Drawing.Point(6, 126);
			this.ArhPathEditor.Name = "ArhPathEditor";
			this.ArhPathEditor.Size = new System.Drawing.Size(335, 21);
			this.ArhPathEditor.TabIndex = 26;
			this.ArhPathEditor.Text = "C:\\";
			this.ArhPathEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			this.ArhPathEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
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
		/// <summary>
		/// Resets the form for a new import, scans every logical drive for a known archive layout,
		/// then blocks in ShowDialog until the user closes the form. Returns false when nothing was
		/// copied, and also when the scan throws; in that case the error is shown and the dialog
		/// never opens.
		/// </summary>
		public bool ShowBrowser() 
		{
			// Restores the compact size after a previous OK click enlarged the form to 640x480.
			ClientSize = new Size(353,215);
			State = false;
			LoadList.Visible = false;

			Text = Constants_Enums.ArhAWindowName;
			CancelBtn.Text = Constants_Enums.CancelBtnText;
			OkBtn.Text = Constants_Enums.LoadBtnText;
			SelDevLbl.Text = Constants_Enums.ArhASelDevLabel;
			AutoRB.Text = Constants_Enums.ArhASelRBAutoLabel;
			ManualRB.Text = Constants_Enums.ArhASelRBManualLabel;
			DirLabel.Text = Constants_Enums.ArhASelDirLabel;

			try
			{
				// Both collections are rebuilt together so their indexes stay aligned.
				DevMass.Clear();
				DeviceNameCombo.Items.Clear();

				string[] Directories = Directory.GetLogicalDrives();

				// Each drive is added at most once: the first layout that matches adds it, and
				// continue skips the remaining checks.
				foreach (string s in Directories)
				{
						if (Directory.Exists(s+"ARHrep")==true)
						{
							
							DevMass.Add(s);
							DeviceNameCombo.Items.Add(s);
							continue;
						}
						if (System.IO.File.Exists(s+"SLOW_DAT.SELVETIX")==true)
						{
							DevMass.Add(s);
							DeviceNameCombo.Items.Add(s);
							continue;
						}


						// The Exists checks above simply return false on a drive without media,
						// but GetDirectories would throw and end the whole scan in the catch
						// below, so such drives are skipped here.
						if (System.IO.Directory.Exists(s)==false)
							continue;
						
						// Each ? matches exactly one character, so a folder such as TM123456.789
						// at the drive root qualifies.
						string[] TMDir = System.IO.Directory.GetDirectories(s, "TM??????.???");
						if (TMDir.Length > 0) 
						{
							DevMass.Add(s);
							DeviceNameCombo.Items.Add(s);
							continue;
						}
						if (System.IO.Directory.Exists(s+"KP140.Arh")==true)
						{
							DevMass.Add(s);
							DeviceNameCombo.Items.Add(s);
							continue;
						}

						TMDir = System.IO.Directory.GetDirectories(s, "MT??????.???");
						if (TMDir.Length > 0) 
						{
							DevMass.Add(s);
							DeviceNameCombo.Items.Add(s);
							continue;
						}
						
						TMDir = System.IO.Directory.GetDirectories(s, "selvetix19-*");
						if (TMDir.Length > 0)
						{
							DevMass.Add(s);
							DeviceNameCombo.Items.Add(s);
							continue;
						}
						TMDir = System.IO.Directory.GetDirectories(s, "selvetix79-*");
						if (TMDir.Length > 0)
						{
							DevMass.Add(s);
							DeviceNameCombo.Items.Add(s);
							continue;
						}
				}
				
				// With at least one hit, automatic mode is preselected on the first drive;
				// otherwise it is disabled and the folder editor becomes the only source.
				if (DevMass.Count > 0)
				{
					DeviceNameCombo.SelectedIndex=0;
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
				

				this.ShowDialog();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, Constants_Enums.ErrorCaption);
			}
			return State;
		}

		/// <summary>
		/// Enables the drive picker when state is true and the folder editor otherwise, so only one
		/// source is editable at a time.
		/// </summary>
		private void reCheck(bool state)
		{
			SelDevLbl.Enabled = DeviceNameCombo.Enabled = state ;
			ArhPathEditor.Enabled= DirLabel.Enabled=!state;

		}
		private	void CancelBtn_Click(object sender, EventArgs e)
		{
			
			Close();
		}

		/// <summary>
		/// Runs every layout block against SelectedPath in a fixed order. The blocks are
		/// independent, so a source that matches several layouts is imported once per layout into
		/// different targets. A file that fails inside the TM, KP140 or MT loops only shows an
		/// error and the loop moves on, while an exception anywhere else aborts the remaining
		/// blocks through the outer catch.
		/// </summary>
		private void OkBtn_Click(object sender, EventArgs e)
		{
			try
			{
				string[] Directories;
				string CountPath = "";

				string GroupPath = "";		
				string MPath = "";
				string FilePath = "";

				if (AutoRB.Checked)
				{
					// Relies on DevMass and the combo items sharing the same order; SelectedIndex
					// is 0 after ShowBrowser finds at least one drive.
					SelectedPath = (string)DevMass[DeviceNameCombo.SelectedIndex];
				}
				else
				{
					SelectedPath=ArhPathEditor.Text;
				}



				// Cleared on every click so the final message reflects only this run.
				State =false;
				
				LoadList.Items.Clear();

				//поиск по формату ИПТМ

				if (Directory.Exists(SelectedPath+"\\ARHrep")==true)
				{
					// Grows the form and shifts it up and left so the enlarged log stays roughly
					// in place; the same shift repeats in later blocks and loop passes, and the
					// Location reset at the end undoes the drift.
					this.ClientSize = new Size(640, 480);
					this.Location = new Point(this.Location.X - 150, this.Location.Y - 200);
					LoadList.Visible = true;
					// Needed because LoadList sits behind the panel and buttons in the z-order.
					LoadList.BringToFront();
					LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);	
					this.Refresh();
					// Copies the whole ARHrep tree into the archive store and passes LoadList
					// along; a false result only shows an error.
					if (Constants_Enums.CopyDir(SelectedPath+"\\ARHrep", Constants_Enums.ArhivesDIR, false, true, LoadList) == true)
					{
						LoadList.SelectedIndex = LoadList.Items.Add(Constants_Enums.ArhASelStopLabel);
						State = true;
					}
					else
					{
						MessageBox.Show(Constants_Enums.ArhASelErrorLabel, Constants_Enums.ErrorCaption);	
					}
				}
				
				//достать из ПТМ-69

				if (System.IO.File.Exists(SelectedPath+"\\SLOW_DAT.SELVETIX")==true)
				{
					// Nothing is copied unless the second dialog returns true.
					if (PMT69SelectDialog.ShowBrowser() != true)
						MessageBox.Show(Constants_Enums.ArhASelErrorLabel, Constants_Enums.ErrorCaption);
					else
					{
						
				this.ClientSize = new Size(640, 480);
				this.Location = new Point(this.Location.X - 150, this.Location.Y - 200);
				LoadList.Visible = true;
				LoadList.BringToFront();
				LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);	
				this.Refresh();
				
						// DateTime.Now.Ticks gives a new folder name on each import, so earlier
						// imports under the same DB folder are not overwritten.
						string dbName = PMT69SelectDialog.SelectedPath+"\\DB\\"+System.DateTime.Now.Ticks.ToString();
						System.IO.Directory.CreateDirectory(dbName);
						System.IO.File.Copy(SelectedPath+"\\SLOW_DAT.SELVETIX", dbName+"\\slow_dat.selvetix",true);
						LoadList.Items.Add("SLOW_DAT.SELVETIX");
						if (System.IO.File.Exists(SelectedPath+"\\FAST_DAT.SELVETIX")==true)
						{
							System.IO.File.Copy(SelectedPath+"\\FAST_DAT.SELVETIX", dbName+"\\fast_dat.selvetix",true);
							LoadList.Items.Add("FAST_DAT.SELVETIX");
						}
						State = true;
					}

				}

				
				//поиск по формату ТМ

				Directories = System.IO.Directory.GetDirectories(SelectedPath, "TM??????.???");
				if (Directories.Length > 0) 
				{
					
					LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);
					
					foreach (String s in Directories) 
					{
						this.ClientSize = new Size(640, 480);
						this.Location = new Point(this.Location.X - 150, this.Location.Y - 200);
						LoadList.Visible = true;
						LoadList.BringToFront();
						this.Refresh();

						// For the folder E:\TM123456.789, the 12-character name at the end of s
						// gives CountPath TM123456 and GroupPath 789.
						CountPath = s.Substring(s.Length-12, 8);
						GroupPath = s.Substring(s.Length-3, 3);
						
						string[] FileDir = System.IO.Directory.GetFiles(s,"*.AR4");
						if (FileDir.Length>0)
						{
							foreach (string s1 in FileDir)
							{
								try
								{
									// For a file ending 123456.AR4, the six characters before the
									// extension are 123456, so the target becomes
									// ArhivesDIR\TM123456\2789.123456\DB\000000\data.AR4; every
									// file needs its own folder because each is renamed data.AR4.
									FilePath = Constants_Enums.ArhivesDIR+"\\"+CountPath+"\\2"+GroupPath+"."+s1.Substring(s1.Length-10,6)+"\\DB\\000000\\";
									if (!Directory.Exists(FilePath))
									{
										Directory.CreateDirectory(FilePath);
									}
									
									FilePath+="data.AR4";
									MPath = s1;
									System.IO.File.Copy(MPath, FilePath, true);
									LoadList.Items.Add(MPath);
									State = true;

								}
								catch
								{
									MessageBox.Show(Constants_Enums.ArhASelErrorLabel, Constants_Enums.ErrorCaption);
								}

							}
						}
					}
					
				}


				// The stop label is appended whether or not any TM folders were found.
				LoadList.SelectedIndex = LoadList.Items.Add(Constants_Enums.ArhASelStopLabel);
				
				// kp140

				if (System.IO.Directory.Exists(SelectedPath+"\\KP140.Arh")==true)
				{
					Directories = System.IO.Directory.GetDirectories(SelectedPath+"\\KP140.Arh");
					if (Directories.Length > 0) 
					{
						LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);
						
						foreach (String s in Directories) 
						{
							this.ClientSize = new Size(640, 480);
							this.Location = new Point(this.Location.X - 150, this.Location.Y - 200);
							LoadList.Visible = true;
							LoadList.BringToFront();
							this.Refresh();
							// Takes the first eight characters of each child folder name.
							CountPath = s.Substring(s.LastIndexOfAny(new char[] { '\\', '/' })+1, 8);
							string[] FileDir = System.IO.Directory.GetFiles(s,"*.AR4");
						
							if (FileDir.Length>0)
							{
								foreach (string s1 in FileDir)
								{
									try
									{
										
										// For a file name ending abcdefgh.AR4, the eight
										// characters before the extension are placed after the
										// literal 20.
										FilePath = Constants_Enums.ArhivesDIR+"\\КП140-"+CountPath+"\\20"+s1.Substring(s1.Length-12,8)+"\\DB\\000000\\";
										// The trailing \DB\000000\ is 11 characters long, so
										// Length-17 lands two characters into that eight-character
										// block and the folder reads 20ab.cdefgh.
										FilePath = FilePath.Insert(FilePath.Length -17,".");
										if (!Directory.Exists(FilePath))
										{
											
											Directory.CreateDirectory(FilePath);
										}
									
										FilePath+="data.AR4";
										MPath = s1;
										System.IO.File.Copy(MPath, FilePath, true);
										LoadList.Items.Add(MPath);
										State = true;

									}
									catch
									{
										MessageBox.Show(Constants_Enums.ArhASelErrorLabel, Constants_Enums.ErrorCaption);
									}

								}
							}
						}
					}
					LoadList.SelectedIndex = LoadList.Items.Add(Constants_Enums.ArhASelStopLabel);
				}
				// поиск в форматах старых

				Directories = System.IO.Directory.GetDirectories(SelectedPath, "MT??????.???");
				if (Directories.Length > 0) 
				{
					
					LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);
					
					foreach (String s in Directories) 
					{
						this.ClientSize = new Size(640, 480);
						this.Location = new Point(this.Location.X - 150, this.Location.Y - 200);
						LoadList.Visible = true;
						LoadList.BringToFront();
						this.Refresh();

						CountPath = s.Substring(s.Length-12, 8);
						GroupPath = s.Substring(s.Length-3, 3);
						
						string[] FileDir = System.IO.Directory.GetFiles(s,"*.AR4");
						if (FileDir.Length>0)
						{
							foreach (string s1 in FileDir)
							{
								try
								{
									FilePath = Constants_Enums.ArhivesDIR+"\\"+CountPath+"\\2"+GroupPath+"."+s1.Substring(s1.Length-10,6)+"\\DB\\000000\\";
									if (!Directory.Exists(FilePath))
									{
										Directory.CreateDirectory(FilePath);
									}
									
									FilePath+="data.AR4";
									MPath = s1;
									System.IO.File.Copy(MPath, FilePath, true);
									LoadList.Items.Add(MPath);
									State = true;

								}
								catch
								{
									MessageBox.Show(Constants_Enums.ArhASelErrorLabel, Constants_Enums.ErrorCaption);
								}

							}
						}
					}
					
				}


				LoadList.SelectedIndex = LoadList.Items.Add(Constants_Enums.ArhASelStopLabel);

				// Expects three levels of folders: selvetix19-* folders, group folders inside them and
				// track folders inside those; each track folder is copied whole.
				Directories = System.IO.Directory.GetDirectories(SelectedPath, "selvetix19-*");
				if (Directories.Length > 0)
				{
					


					LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);
					this.ClientSize = new Size(640, 480);
					this.Location = new Point(this.Location.X - 150, this.Location.Y - 200);
					LoadList.Visible = true;
					LoadList.BringToFront();

					LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);	
					
				
					int index = 0;
					
					string count;
					string group;
					string track;
					
					
					foreach (string d in Directories)
					{

						// Only the last path segment is kept, so E:\selvetix19-5 gives selvetix19-5.
						index = d.LastIndexOfAny(new char[] { '\\', '/' });
						count = d.Substring(index + 1);
						
						this.Refresh();
						string[] groupDirs = System.IO.Directory.GetDirectories(d);
						foreach (string gr in groupDirs)
						{


							index = gr.LastIndexOfAny(new char[] { '\\', '/' });
							group = gr.Substring(index + 1);

							string[] trackDirs = System.IO.Directory.GetDirectories(gr);
							foreach (string tr in trackDirs)
							{

								index = tr.LastIndexOfAny(new char[] { '\\', '/' });
								track = tr.Substring(index + 1);

								string trName = tr;
								// Track 3 in group 2 of selvetix19-5 lands in ArhivesDIR\selvetix19-5\Group
								// 2 - 3\DB.
								string ArcName = Constants_Enums.ArhivesDIR+"\\"+count+"\\Group "+group+" - "+track+"\\DB";
								if (Constants_Enums.CopyDir(trName, ArcName, false, true, LoadList) == true)
								{									
									State = true;
								}
								else
								{
									MessageBox.Show(Constants_Enums.ArhASelErrorLabel, Constants_Enums.ErrorCaption);	
								}

							}
						}

					}

					
				}

				LoadList.SelectedIndex = LoadList.Items.Add(Constants_Enums.ArhASelStopLabel);



				// Same three-level walk and target naming as the selvetix19 block, applied to selvetix79-*
				// folders.
				Directories = System.IO.Directory.GetDirectories(SelectedPath, "selvetix79-*");
				if (Directories.Length > 0)
				{
					
					
					LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);
					this.ClientSize = new Size(640, 480);
					this.Location = new Point(this.Location.X - 150, this.Location.Y - 200);
					LoadList.Visible = true;
					LoadList.BringToFront();

					LoadList.Items.Add(Constants_Enums.ArhASelStartLabel);	
					
				
					int index = 0;
					
					string count;
					string group;
					string track;
					
					
					foreach (string d in Directories)
					{

						index = d.LastIndexOfAny(new char[] { '\\', '/' });
						count = d.Substring(index + 1);
						this.Refresh();
						string[] groupDirs = System.IO.Directory.GetDirectories(d);
						foreach (string gr in groupDirs)
						{


							index = gr.LastIndexOfAny(new char[] { '\\', '/' });
							group = gr.Substring(index + 1);

							string[] trackDirs = System.IO.Directory.GetDirectories(gr);
							foreach (string tr in trackDirs)
							{

								index = tr.LastIndexOfAny(new char[] { '\\', '/' });
								track = tr.Substring(index + 1);

								string trName = tr;
								string ArcName = Constants_Enums.ArhivesDIR+"\\"+count+"\\Group "+group+" - "+track+"\\DB";
								if (Constants_Enums.CopyDir(trName, ArcName, false, true, LoadList) == true)
								{									
									State = true;
								}
								else
								{
									MessageBox.Show(Constants_Enums.ArhASelErrorLabel, Constants_Enums.ErrorCaption);	
								}

							}
						}

					}

					
				}

				LoadList.SelectedIndex = LoadList.Items.Add(Constants_Enums.ArhASelStopLabel);




				// State is true if any block copied anything, even when other files failed with
				// their own error messages.
				if (State==false) 
				{
					MessageBox.Show(Constants_Enums.ArhASelNoDataLabel, Constants_Enums.WarningCaption);
				}
				
				else
				{
					MessageBox.Show(Constants_Enums.ArhAOkDataLabel, "Ok");
				}
				
			}
				
		
			catch (Exception excep)
			{
				MessageBox.Show(excep.Message, Constants_Enums.ErrorCaption);
			}
			// Runs on success and failure alike, undoing the shifts applied per block and per
			// folder.
			this.Location = new Point(300,300);
		}

		/// <summary>
		/// Keeps the enabled controls in step with the selected mode whenever the user switches
		/// radio buttons.
		/// </summary>
		private void AutoRB_CheckedChanged(object sender, EventArgs e)
		{
			reCheck(AutoRB.Checked);
		}

		/// <summary>
		/// Opens the folder browser from the editor's ... button and takes the path only when the
		/// user confirms and the folder exists.
		/// </summary>
		private void ArhPathEditor_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			if (folderBrowserDialog.ShowDialog()==System.Windows.Forms.DialogResult.OK)
				if (Directory.Exists(folderBrowserDialog.SelectedPath))
					ArhPathEditor.Text = folderBrowserDialog.SelectedPath;

		}

	}

}
