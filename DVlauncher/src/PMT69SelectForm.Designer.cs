namespace DVlauncher
{
    partial class PMT69SelectForm
    {
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label SelDevLbl;
        private System.Windows.Forms.Label SelArhLbl;
        private System.Windows.Forms.ListBox ArhList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button DelBtn;
        private System.Windows.Forms.TextBox NameBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
            this.OkBtn.Location = new System.Drawing.Point(211, 277);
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
            this.CancelBtn.Location = new System.Drawing.Point(8, 277);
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
            this.DelBtn.Location = new System.Drawing.Point(66, 221);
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
            this.ClientSize = new System.Drawing.Size(354, 306);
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
    }
}
