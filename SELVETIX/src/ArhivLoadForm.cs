/*
 * Shows a topmost progress window while archived data loads channel by channel. Show resets the
 * window for a new interval and starts the timer. The loader then calls SetNewPos as each pen
 * starts and AddListItems when it finishes. The timer copies the current pen's counts into the
 * label, sharing CurPen with SetNewPos under a lock. EndLoad switches the button to Ok and shows
 * the window modally, while OFF just hides it.
 */
namespace SELVETIX
{
    using SELVETIX.Variables;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class ArhivLoadForm : Form
    {
        private Button CancelBtn;
        private IContainer components;
        private PenClass CurPen;
        private DeviceVariables Device;
        public ListBox ListBox;
        private ProgressBar progressBr;
        private Label ProgressLabel;
        private System.Windows.Forms.Timer timer1;
        private Label UpLabel;

        public ArhivLoadForm()
        {
            this.InitializeComponent();
            // Mono brings a form shown and hidden before up under ShowDialog disabled
            this.VisibleChanged += delegate { if (this.Visible && this.Modal) this.Enabled = true; };
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The button text is the form's only state flag. EndLoad sets it to "Ok", so any other
            // text means a load is running and a click asks the loader to stop through
            // Device.LoadBreakFlag.
            if (this.CancelBtn.Text != "Ok")
            {
                if (this.Device != null)
                {
                    this.Device.LoadBreakFlag = true;
                }
            }
            else
            {
                // Mono keeps a form that was shown and hidden before up under ShowDialog on Hide alone
                this.DialogResult = DialogResult.OK;
                base.Hide();
            }
        }

        public void EndLoad()
        {
            this.timer1.Enabled = false;
            base.Text = Constants_Enums.ArhLWindowEndName;
            this.CancelBtn.Text = "Ok";
            // Blocks until the user presses Ok, which hides the form.
            base.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.UpLabel = new Label();
            this.ListBox = new ListBox();
            this.CancelBtn = new Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ProgressLabel = new Label();
            this.progressBr = new ProgressBar();
            base.SuspendLayout();
            this.UpLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.UpLabel.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            this.UpLabel.ForeColor = Color.Maroon;
            this.UpLabel.Location = new Point(0, 0);
            this.UpLabel.Name = "UpLabel";
            this.UpLabel.Size = new Size(0x1e8, 40);
            this.UpLabel.TabIndex = 0;
            this.UpLabel.Text = "Выбранный интервал: 06.09.2006 12:12:12  16.10.2006 13:13:13";
            this.UpLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.ListBox.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.ListBox.BackColor = Color.Lavender;
            this.ListBox.Font = new Font("Microsoft Sans Serif", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.ListBox.ForeColor = Color.Black;
            this.ListBox.ItemHeight = 0x10;
            this.ListBox.Location = new Point(0, 0x66);
            this.ListBox.Name = "ListBox";
            this.ListBox.SelectionMode = SelectionMode.None;
            this.ListBox.Size = new Size(0x1e2, 340);
            this.ListBox.TabIndex = 1;
            this.CancelBtn.Location = new Point(0xc0, 0x1f2);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(90, 0x1b);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.Click += new EventHandler(this.button1_Click);
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.ProgressLabel.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            this.ProgressLabel.ForeColor = Color.MediumBlue;
            this.ProgressLabel.Location = new Point(0, 0x2e);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new Size(490, 0x1b);
            this.ProgressLabel.TabIndex = 3;
            this.ProgressLabel.Text = "Перо1: 8123 ( 1/2 )";
            this.ProgressLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.progressBr.Location = new Point(2, 0x4a);
            this.progressBr.Name = "progressBr";
            this.progressBr.Size = new Size(0x1de, 0x1a);
            this.progressBr.TabIndex = 0;
            this.progressBr.Value = 10;
            base.AutoScale = false;
            base.AutoScaleBaseSize = new Size(6, 15);
            this.Text = "ArhivLoadForm";
            base.ClientSize = new Size(0x1e2, 0x212);
            base.ControlBox = false;
            base.Controls.Add(this.progressBr);
            base.Controls.Add(this.ProgressLabel);
            base.Controls.Add(this.CancelBtn);
            base.Controls.Add(this.ListBox);
            base.Controls.Add(this.UpLabel);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ArhivLoadForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.TopMost = true;
            base.ResumeLayout(false);
        }

        public void OFF()
        {
            this.timer1.Enabled = false;
            base.Hide();
        }

        public void Show(DateTime MinT, DateTime MaxT, DeviceVariables Device)
        {
            this.Device = Device;
            // Until SetNewPos names a pen, the timer leaves ProgressLabel alone, so nothing from a
            // previous load shows.
            this.CurPen = null;
            this.Text = Constants_Enums.ArhLWindowName;
            this.UpLabel.Text = Constants_Enums.ArhLUpLabel + "\n" + MinT.ToString("dd.MM.yyyy HH:mm:ss") + "  ...  " + MaxT.ToString("dd.MM.yyyy HH:mm:ss");
            this.CancelBtn.Text = Constants_Enums.CancelBtnText;
            this.ListBox.Items.Clear();
            // The bar tracks pen indices, so with 3 pens Maximum is 2 and the last pen fills it.
            this.progressBr.Maximum = Device.Pen.Count - 1;
            this.progressBr.Value = 0;
            this.timer1.Enabled = true;
            base.Show();
        }

        public void SetNewPos(PenClass sPen)
        {
            // The lock pairs with timer1_Tick so the label never reads CurPen while it is being
            // replaced.
            lock (this)
            {
                this.CurPen = sPen;
                this.progressBr.Value = this.Device.Pen.IndexOf(sPen);
                this.progressBr.Refresh();
            }
        }

        public void AddListItems(PenClass sPen)
        {
            this.ListBox.Items.Add("---------------------------------------------------------------------------");
            this.ListBox.Items.Add(sPen.Name + " " + Constants_Enums.ArhLListLoaded + ":");
            this.ListBox.Items.Add("     " + Constants_Enums.ArhLListPoint + sPen.CurPointCount.ToString() + " ;");
            // The ratio is half of FilterStep: a FilterStep of 8 prints "1/4".
            this.ListBox.Items.Add("     " + Constants_Enums.ArhLListFilter + "1/" + (sPen.FilterStep >> 1).ToString() + " ;");
            this.ListBox.Refresh();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            lock (this)
            {
                if (this.CurPen != null)
                {
                    this.ProgressLabel.Text = this.CurPen.Name + ": " + this.CurPen.CurPointCount.ToString() + "( 1/" + (this.CurPen.FilterStep >> 1).ToString() + " )";
                    this.ProgressLabel.Refresh();
                }
            }
        }
    }
}
