/*
 * Lets the user pick a device folder under the archives directory, then one of that device's
 * archive subfolders. ShowBrowser sets the localized texts and fills the combo with device folders
 * and the list with the first device's archives. It then shows the form modally and returns State.
 * DevMass and ArhMass are the directory arrays behind the combo and the list, matched by index,
 * and OK stores the chosen archive's full path in SelectedPath.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using System.IO;
using SELVETIX.Variables;

using SELVETIX.Variables;

namespace SELVETIX
{
	/// <summary>
	/// Callers create the form and call ShowBrowser, then read SelectedPath only when it returns
	/// true, because a failed OK can leave SelectedPath holding a folder that no longer exists.
	/// </summary>
	public class ArhivDelForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This is the dialog's only result flag. Only OkBtn_Click sets it to true, and only after
		/// confirming that the chosen archive folder exists. Cancel or closing the window leaves it
		/// false.
		/// </summary>
		private bool State;
		private System.Windows.Forms.ListBox PartList;
		private System.Windows.Forms.Label PartLabel;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor DeviceNameCombo;
		private System.Windows.Forms.ListBox ArhList;
		private System.Windows.Forms.Label SelArhLbl;
		private System.Windows.Forms.Label SelDevLbl;
		/// <summary>
		/// Kept in the same order as the combo items, so the combo's SelectedIndex indexes this
		/// array.
		/// </summary>
		private System.IO.DirectoryInfo[] DevMass;
		/// <summary>
		/// Refilled by LoadArhList for the current device, in the same order as the ArhList items.
		/// </summary>
		private System.IO.DirectoryInfo[] ArhMass;
		/// <summary>
		/// Stays empty until OK resolves an archive.
		/// </summary>
		public string SelectedPath="";

		public ArhivDelForm()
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
		private void InitializeComponent()
		{
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ArhivDelForm));
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.PartList = new System.Windows.Forms.ListBox();
            this.PartLabel = new System.Windows.Forms.Label();
            this.DeviceNameCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ArhList = new System.Windows.Forms.ListBox();
            this.SelArhLbl = new System.Windows.Forms.Label();
            this.SelDevLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceNameCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
            this.OkBtn.Location = new System.Drawing.Point(224, 280);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(135, 20);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "Ok";
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
            this.CancelBtn.Location = new System.Drawing.Point(8, 280);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(134, 20);
            this.CancelBtn.TabIndex = 0;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // PartList
            // 
            this.PartList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PartList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartList.Location = new System.Drawing.Point(120, 152);
            this.PartList.Name = "PartList";
            this.PartList.Size = new System.Drawing.Size(240, 119);
            this.PartList.TabIndex = 42;
            // 
            // PartLabel
            // 
            this.PartLabel.Location = new System.Drawing.Point(8, 152);
            this.PartLabel.Name = "PartLabel";
            this.PartLabel.Size = new System.Drawing.Size(113, 22);
            this.PartLabel.TabIndex = 41;
            this.PartLabel.Text = "Выберите часть";
            this.PartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DeviceNameCombo
            // 
            this.DeviceNameCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DeviceNameCombo.DisplayMember = "";
            this.DeviceNameCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            this.DeviceNameCombo.DropDownListWidth = 250;
            this.DeviceNameCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.DeviceNameCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            appearance5.Image = 0;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem1.Appearance = appearance5;
            valueListItem1.DataValue = ((byte)(0));
            valueListItem1.DisplayText = "Русский (Russian)";
            appearance6.Image = 1;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem2.Appearance = appearance6;
            valueListItem2.DataValue = ((byte)(1));
            valueListItem2.DisplayText = "English";
            this.DeviceNameCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.DeviceNameCombo.Location = new System.Drawing.Point(120, 8);
            this.DeviceNameCombo.MaxLength = 15;
            this.DeviceNameCombo.Name = "DeviceNameCombo";
            this.DeviceNameCombo.Size = new System.Drawing.Size(240, 21);
            this.DeviceNameCombo.TabIndex = 37;
            this.DeviceNameCombo.ValueMember = "";
            this.DeviceNameCombo.ValueChanged += new System.EventHandler(this.DeviceNameCombo_ValueChanged);
            // 
            // ArhList
            // 
            this.ArhList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ArhList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ArhList.Location = new System.Drawing.Point(120, 40);
            this.ArhList.Name = "ArhList";
            this.ArhList.Size = new System.Drawing.Size(240, 106);
            this.ArhList.TabIndex = 40;
            // 
            // SelArhLbl
            // 
            this.SelArhLbl.Location = new System.Drawing.Point(8, 32);
            this.SelArhLbl.Name = "SelArhLbl";
            this.SelArhLbl.Size = new System.Drawing.Size(113, 22);
            this.SelArhLbl.TabIndex = 39;
            this.SelArhLbl.Text = "Выберите архив";
            this.SelArhLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelDevLbl
            // 
            this.SelDevLbl.Location = new System.Drawing.Point(8, 8);
            this.SelDevLbl.Name = "SelDevLbl";
            this.SelDevLbl.Size = new System.Drawing.Size(113, 23);
            this.SelDevLbl.TabIndex = 38;
            this.SelDevLbl.Text = "Выберите прибор ";
            this.SelDevLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ArhivDelForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(368, 302);
            this.Controls.Add(this.PartList);
            this.Controls.Add(this.PartLabel);
            this.Controls.Add(this.DeviceNameCombo);
            this.Controls.Add(this.ArhList);
            this.Controls.Add(this.SelArhLbl);
            this.Controls.Add(this.SelDevLbl);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArhivDelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy";
            ((System.ComponentModel.ISupportInitialize)(this.DeviceNameCombo)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public bool ShowBrowser()
		{
			// Reset on every call so that a reused form does not return true left over from an
			// earlier successful OK.
			State = false;
			this.Text = Constants_Enums.ArhDelWindowName;
			CancelBtn.Text = Constants_Enums.CancelBtnText;
			OkBtn.Text = Constants_Enums.DelBtnText;
			SelDevLbl.Text = Constants_Enums.ArhSSelDevLabel;
			SelArhLbl.Text = Constants_Enums.ArhSSelArhLabel;
			PartLabel.Text = Constants_Enums.ArhDelPartLabel;
			try
			{
				// CreateDirectory returns the directory whether or not it already existed. A
				// missing archives folder therefore gives an empty device list and the no-data
				// message rather than an exception.
				DirectoryInfo dir = Directory.CreateDirectory(Constants_Enums.ArhivesDIR);
				DevMass = dir.GetDirectories();
				if(DevMass!=null)
				{
					if(DevMass.Length>0)
					{
						// Removes the two items set up in InitializeComponent before the device
						// names are added.
						DeviceNameCombo.Items.Clear();
						for(int i=0;i<DevMass.Length;i++)
						{
							DeviceNameCombo.Items.Add(DevMass[i].Name);
						}
						DeviceNameCombo.SelectedIndex = 0;
						// Called directly so the list shows the first device's archives before the
						// form appears, without depending on the combo raising ValueChanged.
						LoadArhList(DevMass[0]);
						// Blocks until the form closes. The DialogResult is ignored and the
						// outcome is read from State afterwards.
						this.ShowDialog();
					}
					else
					{
						MessageBox.Show(Constants_Enums.ArhSSelNoDataLabel, Constants_Enums.WarningCaption);
					}
				}
				else
				{
					MessageBox.Show(Constants_Enums.ArhSSelNoDataLabel, Constants_Enums.WarningCaption);
				}
			}
			catch(Exception e)
			{
				// Errors from creating or listing the archives folder end here before the dialog
				// is shown, so ShowBrowser returns false.
				System.Windows.Forms.MessageBox.Show(e.Message, Constants_Enums.ErrorCaption);
			}
			return State;
		}

		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			// Closes without touching State, so ShowBrowser returns false.
			this.Close();
		}

		/// <summary>
		/// Lists one device's archive subfolders and selects the first. A device with no subfolders
		/// leaves the list empty and with nothing selected.
		/// </summary>
		private void LoadArhList(DirectoryInfo Dir)
		{
			try
			{
				ArhList.Items.Clear();
				// Replaced on every device change, so OK always indexes the archives of the device
				// currently in the combo.
				ArhMass = Dir.GetDirectories();
				if(ArhMass!=null)
					if(ArhMass.Length>0)
					{
						for(int i=0;i<ArhMass.Length;i++)
						{
							ArhList.Items.Add(ArhMass[i].Name);
						}
						ArhList.SelectedIndex = 0;
					}
			}
			catch(Exception e)
			{
				// If listing fails, for example because the device folder was removed after
				// ShowBrowser listed it, the list stays cleared and nothing is selected.
				System.Windows.Forms.MessageBox.Show(e.Message, Constants_Enums.ErrorCaption);
			}
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With nothing selected, SelectedIndex is -1, so this line throws and the catch
				// below reports it.
				SelectedPath = ArhMass[ArhList.SelectedIndex].FullName;
				// The folder may have been deleted since it was listed. The form then stays open
				// so the user can pick another archive, and SelectedPath keeps the missing path.
				if(!Directory.Exists(SelectedPath))
				{
					MessageBox.Show(Constants_Enums.ArhDelErrorLabel,Constants_Enums.WarningCaption);
					State = false;
				}
				else
				{
					State = true;
					// Closing here ends ShowDialog, so ShowBrowser returns true with SelectedPath
					// set.
					this.Close();
				}
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message, Constants_Enums.ErrorCaption);
			}
		}

		private void DeviceNameCombo_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Combo items were added in DevMass order, so the index maps straight to the
				// array. With devices A and B, choosing index 1 loads B's subfolders. An index of
				// -1 throws and is reported below.
				LoadArhList(DevMass[DeviceNameCombo.SelectedIndex]);
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message, Constants_Enums.ErrorCaption);
			}
		}
	}
}
