/*
 * Collects a recorded channel, a time window, value limits and an error flag, then searches the
 * device's archive on a worker thread. Meanwhile the UI thread polls every 200 ms, copying the
 * device's progress counter to the progress bar and pumping messages. ShowFindForm fills the
 * controls, shows the form modally and returns the accepted match time, or DateTime.MinValue if
 * none was accepted. FindBtn_Click starts ThWork, which sets OkSearch and fPen and then clears
 * ThSearch to signal completion. NextSearch switches Find between first-match and next-match mode,
 * and any edit to the criteria turns it off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using SELVETIX.Variables;

namespace SELVETIX
{
	/// <summary>
	/// Сводное описание для ArhiveFind
	/// </summary>
	public class ArhiveFind : System.Windows.Forms.Form
	{
		#region Описание переменных
		/// <summary>
		/// Supplies the pen list, the DataBase used by Search and the DBDevice.CopyValue counter
		/// read for progress.
		/// </summary>
		private	SELVETIX.Variables.DeviceVariables Device;							// Доступ к БД
		private System.Windows.Forms.Label MaxTimeLabel;
		private System.Windows.Forms.Label MaxValLabel;
		private System.Windows.Forms.Label MinValLabel;
		private System.Windows.Forms.Label ErrLabel;
		private System.Windows.Forms.Label MinTimeLabel;
		private System.Windows.Forms.Label PenLabel;
		private System.Windows.Forms.ComboBox valPenCombo;
		private System.Windows.Forms.DateTimePicker valMaxTimeCombo;
		private System.Windows.Forms.DateTimePicker valMinTimeCombo;
		private C1.Win.C1Input.C1NumericEdit valMaxValEdit;
		private C1.Win.C1Input.C1NumericEdit valMinValEdit;
		private System.Windows.Forms.CheckBox valErrCheck;
		private System.Windows.Forms.Button FindBtn;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ProgressBar1;
		private System.Windows.Forms.Button CancelBtn;
		/// <summary> 
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//-------------------
		private Thread ThSearch;													// Поток для поиска
		/// <summary>
		/// Written by the worker thread and read by the UI thread only after ThSearch becomes null.
		/// </summary>
		private bool OkSearch;													// если найдено, то true
		/// <summary>
		/// Device.Pen index of the pen selected in valPenCombo, used by both FindBtn_Click and
		/// ThWork.
		/// </summary>
		private int PenID;													// номер пера в Device.Pen
		/// <summary>
		/// Filled by reference by Search; set to null before each search so an earlier match is
		/// never reported again.
		/// </summary>
		private DB.PenData fPen;
		private DateTime FindedTime;											// найденное время
		/// <summary>
		/// True after a match is shown; passed to Search so the next call continues past that
		/// match.
		/// </summary>
		private bool NextSearch;

		#endregion



        #region -----  Окно поиска  -----
        //==========================================
		/// <summary>
		/// Конструктор
		/// </summary>
		public ArhiveFind()
		{
			InitializeComponent();
		}

        //==========================================
		/// <summary>
		/// Очищает занятые под ресурсы память.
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

        //==========================================
		#region Код, автоматически созданный конструктором форм Windows
		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArhiveFind));
            this.MaxTimeLabel = new System.Windows.Forms.Label();
            this.MaxValLabel = new System.Windows.Forms.Label();
            this.MinValLabel = new System.Windows.Forms.Label();
            this.ErrLabel = new System.Windows.Forms.Label();
            this.MinTimeLabel = new System.Windows.Forms.Label();
            this.PenLabel = new System.Windows.Forms.Label();
            this.valPenCombo = new System.Windows.Forms.ComboBox();
            this.valMaxTimeCombo = new System.Windows.Forms.DateTimePicker();
            this.valMinTimeCombo = new System.Windows.Forms.DateTimePicker();
            this.valMaxValEdit = new C1.Win.C1Input.C1NumericEdit();
            this.valMinValEdit = new C1.Win.C1Input.C1NumericEdit();
            this.valErrCheck = new System.Windows.Forms.CheckBox();
            this.FindBtn = new System.Windows.Forms.Button();
            this.ProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.valMaxValEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valMinValEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // MaxTimeLabel
            // 
            this.MaxTimeLabel.ForeColor = System.Drawing.Color.Black;
            this.MaxTimeLabel.Location = new System.Drawing.Point(4, 42);
            this.MaxTimeLabel.Name = "MaxTimeLabel";
            this.MaxTimeLabel.Size = new System.Drawing.Size(116, 14);
            this.MaxTimeLabel.TabIndex = 7;
            this.MaxTimeLabel.Text = "Время Max:";
            // 
            // MaxValLabel
            // 
            this.MaxValLabel.ForeColor = System.Drawing.Color.Black;
            this.MaxValLabel.Location = new System.Drawing.Point(4, 83);
            this.MaxValLabel.Name = "MaxValLabel";
            this.MaxValLabel.Size = new System.Drawing.Size(116, 15);
            this.MaxValLabel.TabIndex = 6;
            this.MaxValLabel.Text = "Значение Max:";
            // 
            // MinValLabel
            // 
            this.MinValLabel.ForeColor = System.Drawing.Color.Black;
            this.MinValLabel.Location = new System.Drawing.Point(4, 104);
            this.MinValLabel.Name = "MinValLabel";
            this.MinValLabel.Size = new System.Drawing.Size(116, 15);
            this.MinValLabel.TabIndex = 9;
            this.MinValLabel.Text = "Значение Min:";
            // 
            // ErrLabel
            // 
            this.ErrLabel.ForeColor = System.Drawing.Color.Black;
            this.ErrLabel.Location = new System.Drawing.Point(4, 125);
            this.ErrLabel.Name = "ErrLabel";
            this.ErrLabel.Size = new System.Drawing.Size(116, 15);
            this.ErrLabel.TabIndex = 8;
            this.ErrLabel.Text = "Ошибка:";
            // 
            // MinTimeLabel
            // 
            this.MinTimeLabel.ForeColor = System.Drawing.Color.Black;
            this.MinTimeLabel.Location = new System.Drawing.Point(4, 62);
            this.MinTimeLabel.Name = "MinTimeLabel";
            this.MinTimeLabel.Size = new System.Drawing.Size(116, 15);
            this.MinTimeLabel.TabIndex = 4;
            this.MinTimeLabel.Text = "Время Min:";
            // 
            // PenLabel
            // 
            this.PenLabel.BackColor = System.Drawing.Color.Transparent;
            this.PenLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.PenLabel.ForeColor = System.Drawing.Color.Black;
            this.PenLabel.Location = new System.Drawing.Point(4, 7);
            this.PenLabel.Name = "PenLabel";
            this.PenLabel.Size = new System.Drawing.Size(116, 15);
            this.PenLabel.TabIndex = 5;
            this.PenLabel.Text = "Объект поиска";
            // 
            // valPenCombo
            // 
            this.valPenCombo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.valPenCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.valPenCombo.Items.AddRange(new object[] {
            "sf",
            "sf1"});
            this.valPenCombo.Location = new System.Drawing.Point(127, 5);
            this.valPenCombo.Name = "valPenCombo";
            this.valPenCombo.Size = new System.Drawing.Size(186, 21);
            this.valPenCombo.TabIndex = 10;
            this.valPenCombo.SelectedIndexChanged += new System.EventHandler(this.valPenCombo_SelectedIndexChanged);
            // 
            // valMaxTimeCombo
            // 
            this.valMaxTimeCombo.CustomFormat = "dd.MM.yyyy   HH:mm:ss";
            this.valMaxTimeCombo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.valMaxTimeCombo.Location = new System.Drawing.Point(127, 40);
            this.valMaxTimeCombo.Name = "valMaxTimeCombo";
            this.valMaxTimeCombo.Size = new System.Drawing.Size(186, 20);
            this.valMaxTimeCombo.TabIndex = 26;
            this.valMaxTimeCombo.ValueChanged += new System.EventHandler(this.valPenCombo_SelectedIndexChanged);
            // 
            // valMinTimeCombo
            // 
            this.valMinTimeCombo.CustomFormat = "dd.MM.yyyy   HH:mm:ss";
            this.valMinTimeCombo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.valMinTimeCombo.Location = new System.Drawing.Point(127, 61);
            this.valMinTimeCombo.Name = "valMinTimeCombo";
            this.valMinTimeCombo.Size = new System.Drawing.Size(186, 20);
            this.valMinTimeCombo.TabIndex = 27;
            this.valMinTimeCombo.ValueChanged += new System.EventHandler(this.valPenCombo_SelectedIndexChanged);
            // 
            // valMaxValEdit
            // 
            this.valMaxValEdit.DataType = typeof(double);
            this.valMaxValEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.ExtendedNumeric;
            this.valMaxValEdit.Location = new System.Drawing.Point(127, 83);
            this.valMaxValEdit.MaxLength = 16;
            this.valMaxValEdit.Name = "valMaxValEdit";
            this.valMaxValEdit.NumericInputKeys = C1.Win.C1Input.NumericInputKeyFlags.E;
            this.valMaxValEdit.Size = new System.Drawing.Size(187, 20);
            this.valMaxValEdit.TabIndex = 28;
            this.valMaxValEdit.Tag = null;
            this.valMaxValEdit.Value = 0;
            this.valMaxValEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.valMaxValEdit.ValueChanged += new System.EventHandler(this.valPenCombo_SelectedIndexChanged);
            // 
            // valMinValEdit
            // 
            this.valMinValEdit.DataType = typeof(double);
            this.valMinValEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.ExtendedNumeric;
            this.valMinValEdit.Location = new System.Drawing.Point(127, 104);
            this.valMinValEdit.MaxLength = 16;
            this.valMinValEdit.Name = "valMinValEdit";
            this.valMinValEdit.NumericInputKeys = C1.Win.C1Input.NumericInputKeyFlags.E;
            this.valMinValEdit.Size = new System.Drawing.Size(186, 20);
            this.valMinValEdit.TabIndex = 29;
            this.valMinValEdit.Tag = null;
            this.valMinValEdit.Value = 0;
            this.valMinValEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.valMinValEdit.ValueChanged += new System.EventHandler(this.valPenCombo_SelectedIndexChanged);
            // 
            // valErrCheck
            // 
            this.valErrCheck.Location = new System.Drawing.Point(127, 125);
            this.valErrCheck.Name = "valErrCheck";
            this.valErrCheck.Size = new System.Drawing.Size(86, 21);
            this.valErrCheck.TabIndex = 30;
            this.valErrCheck.CheckedChanged += new System.EventHandler(this.valPenCombo_SelectedIndexChanged);
            // 
            // FindBtn
            // 
            this.FindBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FindBtn.BackColor = System.Drawing.Color.Silver;
            this.FindBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FindBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.FindBtn.ForeColor = System.Drawing.Color.Green;
            this.FindBtn.Image = ((System.Drawing.Image)(resources.GetObject("FindBtn.Image")));
            this.FindBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FindBtn.Location = new System.Drawing.Point(180, 146);
            this.FindBtn.Name = "FindBtn";
            this.FindBtn.Size = new System.Drawing.Size(133, 24);
            this.FindBtn.TabIndex = 31;
            this.FindBtn.Text = "Найти...";
            this.FindBtn.UseVisualStyleBackColor = false;
            this.FindBtn.Paint += new System.Windows.Forms.PaintEventHandler(this.CancelBtn_Paint);
            this.FindBtn.Click += new System.EventHandler(this.FindBtn_Click);
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ProgressBar1.Location = new System.Drawing.Point(319, 5);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.ProgressBar1.Size = new System.Drawing.Size(21, 164);
            this.ProgressBar1.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.ProgressBar1.TabIndex = 33;
            this.ProgressBar1.Text = "[Formatted]";
            this.ProgressBar1.Value = 35;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelBtn.BackColor = System.Drawing.Color.Silver;
            this.CancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.CancelBtn.ForeColor = System.Drawing.Color.Brown;
            this.CancelBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CancelBtn.ImageIndex = 1;
            this.CancelBtn.Location = new System.Drawing.Point(7, 145);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(133, 24);
            this.CancelBtn.TabIndex = 34;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // ArhiveFind
            // 
            this.BackColor = System.Drawing.Color.Lavender;
            this.Text = "Поиск в архиве";
            this.ClientSize = new System.Drawing.Size(344, 172);
            this.ControlBox = false;
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.FindBtn);
            this.Controls.Add(this.valErrCheck);
            this.Controls.Add(this.valMinValEdit);
            this.Controls.Add(this.valMaxValEdit);
            this.Controls.Add(this.valMinTimeCombo);
            this.Controls.Add(this.valMaxTimeCombo);
            this.Controls.Add(this.valPenCombo);
            this.Controls.Add(this.MaxTimeLabel);
            this.Controls.Add(this.MaxValLabel);
            this.Controls.Add(this.MinValLabel);
            this.Controls.Add(this.ErrLabel);
            this.Controls.Add(this.MinTimeLabel);
            this.Controls.Add(this.PenLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArhiveFind";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.valMaxValEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valMinValEdit)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        //============================================
		public DateTime ShowFindForm( SELVETIX.Variables.DeviceVariables Device, Form OwnerForm )
		{
			// Установка доступа к БД
			this.Device					= Device;
			NextSearch					= false;

			// Stays MinValue unless the user accepts a match, so cancel, no match or no pens all
			// return MinValue.
			FindedTime					= DateTime.MinValue;											

			this.Text					= SELVETIX.Variables.Constants_Enums.ArhFWindowName;
			PenLabel.Text				= SELVETIX.Variables.Constants_Enums.ArhFObject;
			MaxTimeLabel.Text			= SELVETIX.Variables.Constants_Enums.ArhFTimeMAX;
			MinTimeLabel.Text			= SELVETIX.Variables.Constants_Enums.ArhFTimeMIN;
			MaxValLabel.Text			= SELVETIX.Variables.Constants_Enums.ArhFValMAX;
			MinValLabel.Text			= SELVETIX.Variables.Constants_Enums.ArhFValMIN;
			ErrLabel.Text				= SELVETIX.Variables.Constants_Enums.ErrorCaption;

			FindBtn.Text				= SELVETIX.Variables.Constants_Enums.ArhFind;

			ProgressBar1.Value			= 0;

			// список перьев в регистраторе
			valPenCombo.Items.Clear();

			// Only pens that have a DBPen are offered for searching.
			foreach	( SELVETIX.Variables.PenClass fPen in Device.Pen )
				if (fPen.DBPen != null )
					valPenCombo.Items.Add( fPen.Name );

			if ( valPenCombo.Items.Count > 0 )
			{
				// установка данных
				valPenCombo.SelectedIndex	= 0;
				// The initial time window comes from the first listed pen.
				SELVETIX.Variables.PenClass firstPen = (SELVETIX.Variables.PenClass)Device.Pen[ListToPenIndex( 0 )];
				valMaxTimeCombo.Value		= firstPen.EndTime;
				valMinTimeCombo.Value		= firstPen.StartTime;
				valMaxValEdit.Value			= 111111;
				valMinValEdit.Value			= -111111;
				valErrCheck.Checked			= false;

				// Запуск окна
				ShowDialog( OwnerForm );
			}
			else
			{
				// With no searchable pens the dialog is never shown.
				MessageBox.Show( SELVETIX.Variables.Constants_Enums.ArhFindWarning, SELVETIX.Variables.Constants_Enums.WarningCaption);
			}

			// Reached after the modal dialog closes, because ShowDialog blocks until then.
			return FindedTime;
		}
		//================================
		#region Обработчики событий
		private void FindBtn_Click(object sender, System.EventArgs e)
		{
			if ( ThSearch != null ) return;
			PenID = ListToPenIndex( valPenCombo.SelectedIndex );
			if ( PenID < Device.Pen.Count)
			{
				if ( ((SELVETIX.Variables.PenClass)Device.Pen[PenID]).DBPen != null )
				{
					OkSearch		= false;
					fPen			= null;

					// поиск в отдельном потоке
					ThSearch = new Thread( new ThreadStart( ThWork ) );
					ThSearch.Start();

					// ждем результата
					while ( ThSearch != null )
					{
						// Waits until ThWork clears ThSearch; DoEvents below lets clicks and edits
						// run during the search.
						Thread.Sleep( 200 );

						// The bar is redrawn only when the counter has changed, which saves
						// repaints on idle polls.
						if ( ProgressBar1.Value != Device.DBDevice.CopyValue )
						{
							ProgressBar1.Value  = (Int32)Device.DBDevice.CopyValue;				// показываем ход процесса
							ProgressBar1.Refresh();
						}

						Application.DoEvents();
					}

					// результат получен - если найдено, то спрашиваем и закрываем окно
					if ( OkSearch && (fPen != null) )
					{
						try
						{
							// Set before the question is asked, so pressing Find again searches
							// for the next match; answering No keeps the dialog open in this mode.
							NextSearch = true;
							// Измение этикетки FindBtn
							FindBtn.Text = SELVETIX.Variables.Constants_Enums.ArhFindNext;
							DateTime fs = fPen.DT;

							// Example: a value of 12.3456789 is shown as 12.34568 after rounding
							// to five places; Yes stores the time and closes the dialog.
							if ( MessageBox.Show( SELVETIX.Variables.Constants_Enums.TimeText + ": " + fs.ToString("dd.MM.yyyy HH:mm:ss") + ";\n" +
								SELVETIX.Variables.Constants_Enums.ValueText + ": "+
								Math.Round(fPen.Value, 5) + "; " +
								SELVETIX.Variables.Constants_Enums.ShowArhText, SELVETIX.Variables.Constants_Enums.ShowArhCaption, MessageBoxButtons.YesNo) == DialogResult.Yes )
								{
									FindedTime = fs;
									Close();
								}
						}
						catch(Exception ex)
						{
							MessageBox.Show("Search out exception: " + ex.Message, SELVETIX.Variables.Constants_Enums.WarningCaption);
						}
					}
					else
					{
						// A failed search switches back to first-match mode.
						MessageBox.Show( SELVETIX.Variables.Constants_Enums.ArhNoFindText, SELVETIX.Variables.Constants_Enums.ArhNoFindCaption);
						FindBtn.Text = SELVETIX.Variables.Constants_Enums.ArhFind;
						NextSearch	= false;
						return;
					}
				}
				else
				{
					MessageBox.Show(SELVETIX.Variables.Constants_Enums.ArhNoArhPenCaption, SELVETIX.Variables.Constants_Enums.WarningCaption);
					return;
				}
			}
			else
			{
				MessageBox.Show( SELVETIX.Variables.Constants_Enums.ErrorCaption + "!!!", SELVETIX.Variables.Constants_Enums.ErrorCaption + "!");
			}
		}

		// Индекс пера в Device.Pen по номеру в списке записанных перьев
		private int ListToPenIndex( int listIndex )
		{
			int n = 0;
			for ( int i = 0; i < Device.Pen.Count; i++ )
				if ( ((SELVETIX.Variables.PenClass)Device.Pen[i]).DBPen != null )
					if ( n++ == listIndex ) return i;
			return Device.Pen.Count;
		}

		// Поток для осуществления поиска
		private void ThWork()																
		{
			Byte Hst;
			// The error checkbox is passed to Search as the byte 1 or 0.
			if ( valErrCheck.Checked == true ) Hst = 1; else Hst = 0;

			// Control values are read here on the worker thread; Search gets the current
			// NextSearch flag and writes its result into fPen.
			try
			{
				OkSearch = Device.DataBase.Search(
					((SELVETIX.Variables.PenClass)Device.Pen[PenID]).DBPen,
					valMinTimeCombo.Value, 
					valMaxTimeCombo.Value,
					(Double)valMinValEdit.Value, 
					(Double)valMaxValEdit.Value,
					Hst,
					NextSearch,
					ref fPen
					);																	// сам поиск
			}
			catch ( Exception )
			{
				OkSearch = false;
			}

			// This is the completion signal for the polling loop, so it must stay after OkSearch
			// and fPen are set.
			ThSearch = null;
		}

		//=======================================================
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		// Перерисовка кнопки при NextSearch == true
		private void CancelBtn_Paint(object sender, PaintEventArgs e)
		{
			// Wired to FindBtn.Paint, so every repaint keeps the button text in step with
			// NextSearch; first-match mode also zeroes the bar.
			if (NextSearch == true)
			{
				FindBtn.Text = SELVETIX.Variables.Constants_Enums.ArhFindNext;
			}
			else
			{
				FindBtn.Text = SELVETIX.Variables.Constants_Enums.ArhFind;
				ProgressBar1.Value = 0;
			}
		}
		// Установка NextSearch в false
		private void valPenCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Shared by all criteria controls: any change drops next-match mode so the following
			// search starts from the beginning.
			if (this.NextSearch == true)
			{
				this.NextSearch = false;
				this.FindBtn.Text = SELVETIX.Variables.Constants_Enums.ArhFind;
				this.ProgressBar1.Value = 0;
				this.Refresh();
			}
		}


		#endregion

		#endregion
	}
}
