/*
 * Shows a modal dialog that lists the subfolders of one fixed archive folder, lets the user pick
 * one or type a name, and on confirmation creates that subfolder and exposes its path. The caller
 * invokes ShowBrowser, which fills the list and blocks in ShowDialog. The button handlers then set
 * SelectedPath and the private State flag, which ShowBrowser returns once the dialog closes.
 * Choosing a list item copies its name into the text box, which is what confirmation reads.
 */
using System;
using System.Windows.Forms;

namespace DVlauncher
{
    public partial class PMT69SelectForm : Form
    {
        /// <summary>
        /// Assigned before the folder is created, so it can hold a path even when ShowBrowser
        /// returns false; read it only after a true result.
        /// </summary>
        public string SelectedPath = "";

        /// <summary>
        /// Reset to false at the start of each ShowBrowser call and set true only after the folder
        /// exists.
        /// </summary>
        private bool State;
        private System.IO.DirectoryInfo[] DevMass;

        #region Constructor of Form

        public PMT69SelectForm()
        {
          
            InitializeComponent();
        }

        #endregion

        #region Обработчики событий диаболга
        public bool ShowBrowser()
        {
            this.State = false;
            this.Text = Constants_Enums.ArhSWindowName;
            
            this.CancelBtn.Text = Constants_Enums.CancelBtnText;
            this.OkBtn.Text = Constants_Enums.OpenBtnText;
            this.DelBtn.Text = Constants_Enums.DelBtnText;

            this.SelDevLbl.Text = Constants_Enums.ArhSSelDev69Label;
            this.SelArhLbl.Text = Constants_Enums.ArhSSelNewLabel;

            try 
            {
                ArhList.Items.Clear();
                // CreateDirectory returns the folder whether or not it already existed, so listing
                // also works on a first run.
                System.IO.DirectoryInfo dir = System.IO.Directory.CreateDirectory(Constants_Enums.ArhivesDIR + "\\" + Constants_Enums.SELVETIX69DIRname);
                DevMass = dir.GetDirectories();
                if (DevMass != null && DevMass.Length > 0)
                {
                    for (int i = 0; i < DevMass.Length; i++)
                        ArhList.Items.Add(DevMass[i].Name);

                    // This raises SelectedIndexChanged, whose handler already copies the first
                    // name into NameBox.
                    ArhList.SelectedIndex = 0;
                }
                if (ArhList.SelectedIndex >= 0)
                {
                    NameBox.Text = ArhList.Text;
                    ArhList.Focus();
                }
                else
                {
                    NameBox.Text = "РМТ69_1";
                    NameBox.Focus();
                }
                // Blocks until a handler closes the form; only then is State returned.
                ShowDialog();
            }
            catch (Exception ex)
            {
                // If the folder cannot be created or listed, the dialog never opens and false is
                // returned.
                MessageBox.Show(ex.Message, Constants_Enums.ErrorCaption);
            }

            return State;
        }

        private void CancelBtn_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void OkBtn_Click(object sender, System.EventArgs e)
        {
            if (NameBox.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show(Constants_Enums.ArhSSelErrDIRnameLabel, Constants_Enums.ErrorCaption);
                return;
            }
            try
            {
                SelectedPath = Constants_Enums.ArhivesDIR + "\\" + Constants_Enums.SELVETIX69DIRname + "\\" + NameBox.Text;
                // Succeeds for an existing folder as well, so confirming a listed archive simply
                // reopens it.
                System.IO.Directory.CreateDirectory(SelectedPath);

                this.State = true;
                this.Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open after a bad name or access error so the user can try
                // another.
                MessageBox.Show(Constants_Enums.ArhSSelErrDIRnameLabel + ". " + ex.Message, Constants_Enums.ErrorCaption);
            }
        }

        private void DelBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (ArhList.SelectedIndex < 0)
                    return;
                if (MessageBox.Show(Constants_Enums.AreUSureDelArhCaption, Constants_Enums.WarningCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Recursive, so the archive goes with all its contents.
                    System.IO.Directory.Delete(Constants_Enums.ArhivesDIR + "\\" + Constants_Enums.SELVETIX69DIRname + "\\" + ArhList.Text, true);

                    ArhList.Items.RemoveAt(ArhList.SelectedIndex);
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Constants_Enums.ErrorCaption);
            }
        }

        private void ArhList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                NameBox.Text = ArhList.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Constants_Enums.ErrorCaption);
            }
        }
        #endregion
     
    }
}
