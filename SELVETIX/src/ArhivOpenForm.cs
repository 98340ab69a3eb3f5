/*
 * Lets the user pick a time window from a device's archive and then loads every channel, limit
 * line, trend line and event for that window. ShowDialog fills the channel grid and the event
 * grid, and builds one Gantt bar per listed pen. It sets the "min" and "max" value labels on the Y
 * axis and the "ViewZone" alarm zone between them, then shows the form modally. Dragging a label,
 * typing in a date edit or using the shift buttons all update the same labels, the zone, the
 * edits' calendar limits and where the edits sit. OldMIN and OldMAX hold the last accepted bounds
 * for all of these paths. OpenBtn_Click estimates point counts, asks for confirmation, loads the
 * data and sets the result that ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using C1.Win.C1Input.Localization;
using SELVETIX;

namespace SELVETIX
{
	public class ArhivOpenForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OpenBtn;
		private System.Windows.Forms.ImageList ToolBarImageList;
		private System.Windows.Forms.Button CancelBtn;
		private System.ComponentModel.IContainer components;
		private C1.Win.C1Chart.C1Chart GanttChart;
		private System.Windows.Forms.CheckBox OnTopChBx;
		private C1.Win.C1FlexGrid.C1FlexGrid EventGrid;
		private C1.Win.C1FlexGrid.C1FlexGrid PenGrid;
		private C1.Win.C1Input.C1DateEdit minDateEdit;
		private C1.Win.C1Input.C1DateEdit maxDateEdit;

		/// <summary>
		/// Cleared just before the modal show and set to true only in OpenBtn_Click after a load
		/// that was not broken; ShowDialog returns it once the form closes.
		/// </summary>
		private bool ArhDialogResult = false;
		/// <summary>
		/// Set by ShowDialog; every handler reads it, so the form must be opened through that
		/// overload and not the plain ShowDialog().
		/// </summary>
		private SELVETIX.Variables.DeviceVariables Device;

		/// <summary>
		/// Helper forms are created once with this dialog and reused each time it opens.
		/// </summary>
		ArhivLoadForm ArhLoadForm = new ArhivLoadForm();
		private System.Windows.Forms.Button FindBtn;
		ArhiveFind ArhFindForm = new ArhiveFind();

		private System.Windows.Forms.Button LeftShiftBtn;
		private System.Windows.Forms.Button RightShiftBtn;
		ArhivAnalizeForm ArhAnalizeForm = new ArhivAnalizeForm();

		/// <summary>
		/// Last accepted window bounds as OLE Automation date numbers; ValueLabelChangedHandler
		/// restores them when a drag would make min reach or pass max.
		/// </summary>
		double OldMIN = 0.0;
		double OldMAX = 0.0;

		public ArhivOpenForm()
		{
			InitializeComponent();
			// the load summary stays above this dialog, which the window manager keeps above the main window
			ArhLoadForm.Owner = this;

			ValueLabel valueLabel;

			// Both bound labels share one handler, which tells them apart by the label's Text.
			valueLabel = GanttChart.ChartArea.AxisY.ValueLabels["min"];
			valueLabel.ValueChanged += new EventHandler(ValueLabelChangedHandler);

			valueLabel = GanttChart.ChartArea.AxisY.ValueLabels["max"];
			valueLabel.ValueChanged += new EventHandler(ValueLabelChangedHandler);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArhivOpenForm));
			this.OpenBtn = new System.Windows.Forms.Button();
			this.ToolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this.CancelBtn = new System.Windows.Forms.Button();
			this.GanttChart = new C1.Win.C1Chart.C1Chart();
			this.OnTopChBx = new System.Windows.Forms.CheckBox();
			this.EventGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.PenGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.minDateEdit = new C1.Win.C1Input.C1DateEdit();
			this.maxDateEdit = new C1.Win.C1Input.C1DateEdit();
			this.FindBtn = new System.Windows.Forms.Button();
			this.LeftShiftBtn = new System.Windows.Forms.Button();
			this.RightShiftBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.GanttChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EventGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PenGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minDateEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxDateEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// OpenBtn
			// 
			this.OpenBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.OpenBtn.BackColor = System.Drawing.Color.Silver;
			this.OpenBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.OpenBtn.ForeColor = System.Drawing.Color.DarkGreen;
			this.OpenBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.OpenBtn.ImageIndex = 2;
			this.OpenBtn.ImageList = this.ToolBarImageList;
			this.OpenBtn.Location = new System.Drawing.Point(682, 680);
			this.OpenBtn.Name = "OpenBtn";
			this.OpenBtn.Size = new System.Drawing.Size(110, 27);
			this.OpenBtn.TabIndex = 1;
			this.OpenBtn.Text = "Открыть";
			this.OpenBtn.UseVisualStyleBackColor = false;
			this.OpenBtn.Click += new System.EventHandler(this.OpenBtn_Click);
			// 
			// ToolBarImageList
			// 
			this.ToolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolBarImageList.ImageStream")));
			this.ToolBarImageList.TransparentColor = System.Drawing.Color.Silver;
			this.ToolBarImageList.Images.SetKeyName(0, "");
			this.ToolBarImageList.Images.SetKeyName(1, "");
			this.ToolBarImageList.Images.SetKeyName(2, "");
			this.ToolBarImageList.Images.SetKeyName(3, "");
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.CancelBtn.BackColor = System.Drawing.Color.Silver;
			this.CancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.CancelBtn.ForeColor = System.Drawing.Color.Brown;
			this.CancelBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CancelBtn.ImageIndex = 1;
			this.CancelBtn.ImageList = this.ToolBarImageList;
			this.CancelBtn.Location = new System.Drawing.Point(4, 680);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(110, 27);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = false;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// GanttChart
			// 
			this.GanttChart.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.GanttChart.BackColor = System.Drawing.Color.Transparent;
			this.GanttChart.Cursor = System.Windows.Forms.Cursors.Hand;
			this.GanttChart.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.GanttChart.Location = new System.Drawing.Point(0, 290);
			this.GanttChart.Name = "GanttChart";
			this.GanttChart.PropBag = resources.GetString("GanttChart.PropBag");
			this.GanttChart.Size = new System.Drawing.Size(801, 376);
			this.GanttChart.TabIndex = 4;
			// 
			// OnTopChBx
			// 
			this.OnTopChBx.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.OnTopChBx.Image = ((System.Drawing.Image)(resources.GetObject("OnTopChBx.Image")));
			this.OnTopChBx.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.OnTopChBx.Location = new System.Drawing.Point(236, 684);
			this.OnTopChBx.Name = "OnTopChBx";
			this.OnTopChBx.Size = new System.Drawing.Size(40, 20);
			this.OnTopChBx.TabIndex = 5;
			this.OnTopChBx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.OnTopChBx.CheckedChanged += new System.EventHandler(this.OnTopChBx_CheckedChanged);
			// 
			// EventGrid
			// 
			this.EventGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.EventGrid.AllowEditing = false;
			this.EventGrid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.EventGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			this.EventGrid.ColumnInfo = "1,0,1,0,0,85,Columns:";
			this.EventGrid.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
			this.EventGrid.ExtendLastCol = true;
			this.EventGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this.EventGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.EventGrid.ForeColor = System.Drawing.Color.Black;
			this.EventGrid.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.EventGrid.Location = new System.Drawing.Point(617, 4);
			this.EventGrid.Name = "EventGrid";
			this.EventGrid.Rows.Count = 10;
			this.EventGrid.Rows.DefaultSize = 17;
			this.EventGrid.Rows.MaxSize = 20;
			this.EventGrid.Rows.MinSize = 19;
			this.EventGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.EventGrid.Size = new System.Drawing.Size(175, 280);
			this.EventGrid.StyleInfo = resources.GetString("EventGrid.StyleInfo");
			this.EventGrid.TabIndex = 6;
			this.EventGrid.TabStop = false;
			// 
			// PenGrid
			// 
			this.PenGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.PenGrid.AllowEditing = false;
			this.PenGrid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.PenGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			this.PenGrid.ColumnInfo = "4,0,1,0,0,85,Columns:1{AllowDragging:False;AllowResizing:False;AllowEditing:False;}\t";
			this.PenGrid.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
			this.PenGrid.ExtendLastCol = true;
			this.PenGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this.PenGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.PenGrid.ForeColor = System.Drawing.Color.Black;
			this.PenGrid.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.PenGrid.Location = new System.Drawing.Point(4, 4);
			this.PenGrid.Name = "PenGrid";
			this.PenGrid.Rows.Count = 10;
			this.PenGrid.Rows.DefaultSize = 17;
			this.PenGrid.Rows.MaxSize = 20;
			this.PenGrid.Rows.MinSize = 19;
			this.PenGrid.Size = new System.Drawing.Size(607, 280);
			this.PenGrid.StyleInfo = resources.GetString("PenGrid.StyleInfo");
			this.PenGrid.TabIndex = 7;
			this.PenGrid.TabStop = false;
			// 
			// minDateEdit
			// 
			this.minDateEdit.AllowDbNull = false;
			this.minDateEdit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.minDateEdit.BackColor = System.Drawing.Color.DarkGray;
			this.minDateEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.minDateEdit.Calendar.ShowClearButton = false;
			this.minDateEdit.Calendar.ShowToday = true;
			this.minDateEdit.Calendar.ShowTodayButton = false;
			this.minDateEdit.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.minDateEdit.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.minDateEdit.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.FormatType)));
			this.minDateEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.minDateEdit.ForeColor = System.Drawing.Color.Blue;
			this.minDateEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.minDateEdit.Location = new System.Drawing.Point(403, 656);
			this.minDateEdit.Name = "minDateEdit";
			this.minDateEdit.ShowContextMenu = false;
			this.minDateEdit.Size = new System.Drawing.Size(160, 18);
			this.minDateEdit.TabIndex = 9;
			this.minDateEdit.Tag = null;
			this.minDateEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.minDateEdit.TrimStart = true;
			this.minDateEdit.Value = new System.DateTime(2006, 9, 8, 17, 50, 0, 0);
			this.minDateEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDownCalendar;
			this.minDateEdit.Leave += new System.EventHandler(this.minDateEdit_Leave);
			this.minDateEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.minDateEdit_KeyUp);
			// 
			// maxDateEdit
			// 
			this.maxDateEdit.AllowDbNull = false;
			this.maxDateEdit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.maxDateEdit.BackColor = System.Drawing.Color.DarkGray;
			this.maxDateEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.maxDateEdit.Calendar.ShowClearButton = false;
			this.maxDateEdit.Calendar.ShowToday = true;
			this.maxDateEdit.Calendar.ShowTodayButton = false;
			this.maxDateEdit.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.maxDateEdit.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.maxDateEdit.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((C1.Win.C1Input.FormatInfoInheritFlags.CustomFormat | C1.Win.C1Input.FormatInfoInheritFlags.FormatType)));
			this.maxDateEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.maxDateEdit.ForeColor = System.Drawing.Color.Brown;
			this.maxDateEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.maxDateEdit.Location = new System.Drawing.Point(569, 656);
			this.maxDateEdit.Name = "maxDateEdit";
			this.maxDateEdit.ShowContextMenu = false;
			this.maxDateEdit.Size = new System.Drawing.Size(160, 18);
			this.maxDateEdit.TabIndex = 10;
			this.maxDateEdit.Tag = null;
			this.maxDateEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.maxDateEdit.TrimStart = true;
			this.maxDateEdit.Value = new System.DateTime(2006, 9, 8, 17, 50, 0, 0);
			this.maxDateEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDownCalendar;
			this.maxDateEdit.Leave += new System.EventHandler(this.maxDateEdit_Leave);
			this.maxDateEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.maxDateEdit_KeyUp);
			// 
			// FindBtn
			// 
			this.FindBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.FindBtn.BackColor = System.Drawing.Color.Silver;
			this.FindBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FindBtn.ForeColor = System.Drawing.Color.Black;
			this.FindBtn.Image = ((System.Drawing.Image)(resources.GetObject("FindBtn.Image")));
			this.FindBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.FindBtn.Location = new System.Drawing.Point(120, 680);
			this.FindBtn.Name = "FindBtn";
			this.FindBtn.Size = new System.Drawing.Size(110, 27);
			this.FindBtn.TabIndex = 11;
			this.FindBtn.Text = "Поиск";
			this.FindBtn.UseVisualStyleBackColor = false;
			this.FindBtn.Click += new System.EventHandler(this.FindBtn_Click);
			// 
			// LeftShiftBtn
			// 
			this.LeftShiftBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.LeftShiftBtn.BackColor = System.Drawing.Color.Silver;
			this.LeftShiftBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LeftShiftBtn.ForeColor = System.Drawing.Color.Black;
			this.LeftShiftBtn.Location = new System.Drawing.Point(548, 680);
			this.LeftShiftBtn.Name = "LeftShiftBtn";
			this.LeftShiftBtn.Size = new System.Drawing.Size(63, 27);
			this.LeftShiftBtn.TabIndex = 12;
			this.LeftShiftBtn.Text = "<<";
			this.LeftShiftBtn.UseVisualStyleBackColor = false;
			this.LeftShiftBtn.Click += new System.EventHandler(this.LeftShiftBtn_Click);
			// 
			// RightShiftBtn
			// 
			this.RightShiftBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.RightShiftBtn.BackColor = System.Drawing.Color.Silver;
			this.RightShiftBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.RightShiftBtn.ForeColor = System.Drawing.Color.Black;
			this.RightShiftBtn.Location = new System.Drawing.Point(613, 680);
			this.RightShiftBtn.Name = "RightShiftBtn";
			this.RightShiftBtn.Size = new System.Drawing.Size(63, 27);
			this.RightShiftBtn.TabIndex = 13;
			this.RightShiftBtn.Text = ">>";
			this.RightShiftBtn.UseVisualStyleBackColor = false;
			this.RightShiftBtn.Click += new System.EventHandler(this.RightShiftBtn_Click);
			// 
			// ArhivOpenForm
			// 
			this.BackColor = System.Drawing.Color.DarkGray;
			this.Text = "Архив";
			this.ClientSize = new System.Drawing.Size(794, 709);
			this.ControlBox = false;
			this.Controls.Add(this.RightShiftBtn);
			this.Controls.Add(this.LeftShiftBtn);
			this.Controls.Add(this.FindBtn);
			this.Controls.Add(this.maxDateEdit);
			this.Controls.Add(this.minDateEdit);
			this.Controls.Add(this.PenGrid);
			this.Controls.Add(this.EventGrid);
			this.Controls.Add(this.OnTopChBx);
			this.Controls.Add(this.GanttChart);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OpenBtn);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArhivOpenForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.GanttChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EventGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PenGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minDateEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxDateEdit)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// NewVLS true places the window at 80%–90% of the overall archive span; false restores the
		/// selected screen's CurMinTime and CurMaxTime.
		/// </summary>
		public bool ShowDialog(SELVETIX.Variables.DeviceVariables Device, bool NewVLS)
		{
			this.Device = Device;
			this.Text = SELVETIX.Variables.Constants_Enums.ArhOWindowName + Device.Name;
			CancelBtn.Text = SELVETIX.Variables.Constants_Enums.CancelBtnText;
			OpenBtn.Text = SELVETIX.Variables.Constants_Enums.OpenBtnText;
			FindBtn.Text = SELVETIX.Variables.Constants_Enums.FindBtnText;
			FindBtn.Visible = Device.DBDevice.FindEnable;
			// The wait dialog stays up while grids and chart are filled and is hidden just before
			// the modal show.
			MainForm.MForm.UpdateDialog.Show(SELVETIX.Variables.Constants_Enums.DataUdateCaptionLabel, SELVETIX.Variables.Constants_Enums.PleaseWaitText, 0);

			// Заполнение таблицы
			PenGrid.Clear();
			// Row 0 holds the headers; data rows are added one at a time, and Line tracks the row
			// being written.
			PenGrid.Rows.Count = 1;
			int Line = 0;
			PenGrid[Line, 0] = SELVETIX.Variables.Constants_Enums.ArhOPenNameLabel;
			PenGrid[Line, 1] = SELVETIX.Variables.Constants_Enums.ArhOStartTimeLabel;
			PenGrid[Line, 2] = SELVETIX.Variables.Constants_Enums.ArhOEndTimeLabel;
			PenGrid[Line, 3] = SELVETIX.Variables.Constants_Enums.ArhOPointCountLabel;

			Line++;
			foreach(SELVETIX.Variables.PenClass ThisPen in Device.Pen)
			{
				// The same filter (has a DBPen or DataType 1) is used for grid rows, chart series
				// and the overall span, so the three stay consistent.
				if (ThisPen.DBPen!=null || ThisPen.DataType==1)
				{
					PenGrid.Rows.Add();
					PenGrid[Line, 0] = ThisPen.Name;
					// Dates use invariant culture; the invariant "T" pattern gives HH:mm:ss, so a
					// row reads e.g. "08.09.2006   17:50:00".
					PenGrid[Line, 1] = ThisPen.StartTime.ToString("dd.MM.yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "   " +
						ThisPen.StartTime.ToString("T", System.Globalization.DateTimeFormatInfo.InvariantInfo);
					PenGrid[Line, 2] = ThisPen.EndTime.ToString("dd.MM.yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "   " +
						ThisPen.EndTime.ToString("T", System.Globalization.DateTimeFormatInfo.InvariantInfo);
					PenGrid[Line, 3] = ThisPen.PointCount.ToString();
					Line++;
				}
			}
			PenGrid.Cols[0].Width = 170;
			PenGrid.Cols[1].Width = 150;
			PenGrid.Cols[1].TextAlign = TextAlignEnum.CenterCenter;
			PenGrid.Cols[2].Width = 150;
			PenGrid.Cols[2].TextAlign = TextAlignEnum.CenterCenter;
			PenGrid.Cols[3].TextAlign = TextAlignEnum.CenterCenter;

			GanttChart.Header.Text = SELVETIX.Variables.Constants_Enums.ArhOGraphHeader;
			ChartDataSeriesCollection SeriesList = GanttChart.ChartGroups[0].ChartData.SeriesList;
			SeriesList.RemoveAll();
			GanttChart.ChartArea.AxisX.ValueLabels.Clear();

			ChartDataSeries aSeries;
			int NumberOfSerie=0;
			foreach(SELVETIX.Variables.PenClass ThisPen in Device.Pen)
			{
				if (ThisPen.DBPen!=null || ThisPen.DataType==1)
				{
					// Each listed pen becomes one Gantt bar whose Y is its StartTime and Y1 its
					// EndTime, drawn in the pen's colour.
					aSeries=SeriesList.AddNewSeries();
					aSeries.Label=ThisPen.Name;
					aSeries.LineStyle.Color = ThisPen.wPen.Color;
					aSeries.Y.Add(ThisPen.StartTime);
					aSeries.Y1.Add(ThisPen.EndTime);
					NumberOfSerie++;
				}
			}
			// The X axis and its scrollbar both span -1 through the series count.
			GanttChart.ChartArea.AxisX.Min=-1;
			GanttChart.ChartArea.AxisX.Max=NumberOfSerie;
			GanttChart.ChartArea.AxisX.ScrollBar.Min=-1;
			GanttChart.ChartArea.AxisX.ScrollBar.Max=NumberOfSerie;

			// With more than 13 bars the scrollbar shows 13 at a time; for 26 series the Scale is
			// 13/26 = 0.5.
			if (NumberOfSerie>13)
			{
				GanttChart.ChartArea.AxisX.ScrollBar.Scale=(double)13/NumberOfSerie;
				GanttChart.ChartArea.AxisX.ScrollBar.Value=0;
				GanttChart.ChartArea.AxisX.ScrollBar.Visible=true;
			}
			else
			{
				GanttChart.ChartArea.AxisX.ScrollBar.Visible=false;
			}

			DateTime MinDate,MaxDate;
			// When no pen is listed, the span labels, bounds, zone and date edits are left as they
			// were.
			if (NumberOfSerie>0)
			{
				// The overall span is the earliest StartTime and latest EndTime found while
				// walking the pens.
				MinDate = DateTime.MaxValue;
				MaxDate = DateTime.MinValue;
				foreach(SELVETIX.Variables.PenClass ThisPen in Device.Pen)
				{
					if (ThisPen.DBPen!=null || ThisPen.DataType==1)
					{
						if (ThisPen.StartTime < MinDate) MinDate = ThisPen.StartTime;
						if (ThisPen.EndTime > MaxDate) MaxDate = ThisPen.EndTime;
					}
				}

				GanttChart.ChartLabels["MinLbl"].Text = MinDate.ToString("dd.MM.yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo) + " " +
					MinDate.ToString("T", System.Globalization.DateTimeFormatInfo.InvariantInfo) + " >>";
				GanttChart.ChartLabels["MaxLbl"].Text = "<< " + MaxDate.ToString("dd.MM.yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo) + " " +
					MaxDate.ToString("T", System.Globalization.DateTimeFormatInfo.InvariantInfo);

				ValueLabelsCollection vlsCollection = GanttChart.ChartArea.AxisY.ValueLabels;
				// Value label 2 marks the current time; FindBtn_Click later moves this same label.
				vlsCollection[2].NumericValue = System.DateTime.Now.ToOADate();

				if (NewVLS)
				{
					// For a 10-hour span, min goes 8 hours and max 9 hours after MinDate.
					double totalSeconds = MaxDate.Subtract(MinDate).TotalSeconds;
					TimeSpan td1 = TimeSpan.FromSeconds(totalSeconds * 0.8);
					TimeSpan td2 = TimeSpan.FromSeconds(totalSeconds * 0.9);
					// The chained assignment sets the label and the fallback value together, so a
					// later rejected drag returns to this bound.
					OldMIN = vlsCollection["min"].NumericValue = MinDate.Add(td1).ToOADate();
					OldMAX = vlsCollection["max"].NumericValue = MinDate.Add(td2).ToOADate();
				}
				else
				{
					OldMIN = vlsCollection["min"].NumericValue = Device.SelectedScreen().CurMinTime.ToOADate();
					OldMAX = vlsCollection["max"].NumericValue = Device.SelectedScreen().CurMaxTime.ToOADate();
				}

				// The alarm zone shades the chosen window between the two bounds.
				AlarmZone az = GanttChart.ChartArea.PlotArea.AlarmZones["ViewZone"];
				az.LowerExtent = OldMIN;
				az.UpperExtent = OldMAX;

				// Calendar limits are widened first so that limits left from an earlier opening
				// cannot conflict with the new Value, and then narrowed.
				minDateEdit.Calendar.MinDate = new DateTime(1753,1,2);
				minDateEdit.Calendar.MaxDate = new DateTime(9998,12,30);
				maxDateEdit.Calendar.MinDate = new DateTime(1753,1,2);
				maxDateEdit.Calendar.MaxDate = new DateTime(9998,12,30);
				minDateEdit.Value = vlsCollection["min"].DateTimeValue;
				// The min edit is limited to overall start through current max; the max edit to
				// current min through overall end.
				minDateEdit.Calendar.MinDate = MinDate;
				minDateEdit.Calendar.MaxDate = vlsCollection["max"].DateTimeValue;
				maxDateEdit.Value = vlsCollection["max"].DateTimeValue;
				maxDateEdit.Calendar.MinDate = vlsCollection["min"].DateTimeValue;
				maxDateEdit.Calendar.MaxDate = MaxDate;

				if (NewVLS)
				{
					// A new window uses fixed edit positions; a restored window centres the edits
					// under the label markers.
					minDateEdit.Location = new Point(470,minDateEdit.Location.Y);
					maxDateEdit.Location = new Point(635,maxDateEdit.Location.Y);
				}
				else
				{
					const int Width = 800;
					// A marker's centre is its Left plus half its Width (>> 1 halves).
					int LowPos = vlsCollection["min"].MarkerRectangle.Left + (vlsCollection["min"].MarkerRectangle.Width >> 1);
					int HighPos = vlsCollection["max"].MarkerRectangle.Left + (vlsCollection["max"].MarkerRectangle.Width >> 1);
					int MidPos = LowPos + ((HighPos - LowPos) >> 1);
					int newLoc1=0;
					int newLoc2=0;
					int NewMargin;

					// Each edit is centred under its marker unless that would cross the midpoint,
					// in which case it sits 2 px from the midpoint. With LowPos 300, HighPos 400
					// and width 160, MidPos is 350; 300+80+2 ≥ 350 gives newLoc1 = 188, and
					// 400−80−2 ≤ 350 gives newLoc2 = 352.
					if (LowPos + (minDateEdit.Width >> 1) + 2 >= MidPos) newLoc1 = MidPos - minDateEdit.Width - 2;
					else newLoc1 = LowPos - (minDateEdit.Width >> 1);

					if (HighPos - (maxDateEdit.Width >> 1) - 2 <= MidPos) newLoc2 = MidPos + 2;
					else newLoc2 = HighPos - (maxDateEdit.Width >> 1);

					// Both edits move by one shared offset so they stay within 5 px of the left
					// and 2 px of the 800-px right edge. newLoc1 = −20 gives a shift of 25; if
					// both limits are hit, the right-edge rule is the one applied.
					NewMargin=0;
					if (newLoc1 <5) NewMargin = 5 - newLoc1;
					if (newLoc2 > Width -maxDateEdit.Width - 2) NewMargin = Width - maxDateEdit.Width - 2 - newLoc2;

					minDateEdit.Location = new Point(newLoc1+NewMargin,minDateEdit.Location.Y);
					maxDateEdit.Location = new Point(newLoc2+NewMargin,maxDateEdit.Location.Y);
				}
			}
			// The check box shows the chart's current AxisY.OnTop state.
			OnTopChBx.Checked = GanttChart.ChartArea.AxisY.OnTop;

			//Заполнение таблицы событий
			EventGrid.Clear();
			EventGrid.Rows.Count = 1;
			Line = 0;
			EventGrid[Line,0] = SELVETIX.Variables.Constants_Enums.ArhOEventNameLabel;
			Line++;
			// Every event is listed, with no filter, one row each under the header.
			foreach(SELVETIX.Variables.EventClass ThisEvent in Device.Event)
			{
				EventGrid.Rows.Add();
				EventGrid[Line,0] = ThisEvent.Name;
				Line++;
			}
			EventGrid.Cols[0].TextAlign = TextAlignEnum.CenterCenter;

			MainForm.MForm.UpdateDialog.Hide();
			ArhDialogResult=false;
			// Blocks until the form is closed by Cancel or by a completed load.
			this.ShowDialog();
			return ArhDialogResult;
		}


		/// <summary>
		/// Runs in two phases: estimate point counts and ask for confirmation, then load everything
		/// for the chosen window.
		/// </summary>
		private void OpenBtn_Click(object sender, System.EventArgs e)
		{
			//Составить информационную строку
			ValueLabelsCollection carousel = GanttChart.ChartArea.AxisY.ValueLabels;
			string StrAnalize = SELVETIX.Variables.Constants_Enums.ArhOAnalizeTextUp + "\n";

			// Only pens whose Index is 1 query the database; the pens after one reuse its count
			// and thinning ratio until the next Index-1 pen. The count halves until it is at most
			// MaxSerPointCount: 10,000 against 4,000 becomes 2,500 with ThinCount 4, shown as
			// "(1/4)".
			long CurPcount=0;
			uint ThinCount=1;

			foreach (SELVETIX.Variables.PenClass ThisPen in Device.Pen)
			{
				if (ThisPen.DBPen != null)
				{
					if (ThisPen.Index == 1)
					{
						CurPcount = Device.DataBase.GetPointCount(ThisPen.DBPen, carousel["min"].DateTimeValue, carousel["max"].DateTimeValue);
						ThinCount = 1;
						while (CurPcount > SELVETIX.Variables.Constants_Enums.MaxSerPointCount)
						{
							CurPcount >>= 1;
							ThinCount <<= 1;
						}
					}
					ThisPen.Pcount = CurPcount;
					StrAnalize += ThisPen.Name + ": " + ThisPen.Pcount.ToString() + " (1/" + ThinCount.ToString() + ");\n";
				}
			}
			StrAnalize += SELVETIX.Variables.Constants_Enums.ArhOAnalizeTextDown + "\n";
			// Cancelling the analysis window leaves this dialog open, with nothing loaded and the
			// screen's state unchanged.
			if (ArhAnalizeForm.ShowWindow(this, StrAnalize, SELVETIX.Variables.Constants_Enums.ArhOAnalizeCaption) == DialogResult.Cancel) return;
			
			//Загрузка
			uint ErrNumber=0;
			string ret = "";
			// Cleared before loading and checked at the end to decide whether the dialog closes.
			Device.LoadBreakFlag = false;
			// The selected screen gets the new window before loading starts, so it is stored even
			// if the load is broken.
			Device.SelectedScreen().CurMinTime = carousel["min"].DateTimeValue;
			Device.SelectedScreen().CurMaxTime = carousel["max"].DateTimeValue;
			Device.SelectedScreen().TimeToShow = carousel["max"].DateTimeValue;
			Device.SelectedScreen().dMin = 0;
			Device.SelectedScreen().dMax = 0;

			// The progress form is opened with the window, then advanced once per pen.
			ArhLoadForm.Show(carousel["min"].DateTimeValue, carousel["max"].DateTimeValue, Device);

			foreach(SELVETIX.Variables.PenClass ThisPen in Device.Pen)
			{
				ArhLoadForm.SetNewPos(ThisPen);
				ret = "";
				// Archive pens read the window from the database; other pens with DataType 0 are
				// computed by CalcFunc, and their series is rebuilt from SerieArray.
				if (ThisPen.DBPen != null)
				{
					ret = ThisPen.FromArhToSeries(carousel["min"].DateTimeValue, carousel["max"].DateTimeValue);
				}
				else
				{
					if (ThisPen.DataType == 0)
					{
						ret = ThisPen.CalcFunc();
						ThisPen.Serie.PointData.Clear();
						foreach (DB.PenData PDElement in ThisPen.SerieArray)
						{
							ThisPen.Serie.X.Add(PDElement.DT);
							ThisPen.Serie.Y.Add(PDElement.Value);
						}
					}
					// проинициализировать StartTime, EndTime, PointCount, Pcount, CurPointCount

					if (ThisPen.SerieArray.Count > 0)
					{
						// The first and last SerieArray entries are taken as the pen's start and
						// end; the counts come from the array size. An empty array leaves the old
						// statistics.
						ThisPen.StartTime = (ThisPen.SerieArray[0] as DB.PenData).DT;
						ThisPen.EndTime = (ThisPen.SerieArray[ThisPen.SerieArray.Count - 1] as DB.PenData).DT;
						ThisPen.PointCount = ThisPen.SerieArray.Count;
						ThisPen.Pcount=(uint)ThisPen.SerieArray.Count;
						ThisPen.CurPointCount = ThisPen.SerieArray.Count;
					}
				}

				ArhLoadForm.AddListItems(ThisPen);

				// A non-empty string returned by a load call is an error message; it is counted
				// and listed with a "- " prefix.
				if (ret.Length>0)
				{
					ErrNumber++;
					ArhLoadForm.ListBox.Items.Add("- " + ret);
				}

				// Each pen's Ust and Trend series are loaded for the same window, and their errors
				// are counted the same way.
				foreach(SELVETIX.Variables.PenClass.UstClass ThisUst in ThisPen.Ust)
				{
					ret=ThisUst.FromArhToSeries(carousel["min"].DateTimeValue,carousel["max"].DateTimeValue);
					if (ret.Length>0)
					{
						ErrNumber++;
						ArhLoadForm.ListBox.Items.Add("- " + ret);
					}
				}
				
				foreach(SELVETIX.Variables.PenClass.TrendClass ThisTrend in ThisPen.Trend)
				{
					ret=ThisTrend.FromArhToSeries(carousel["min"].DateTimeValue,carousel["max"].DateTimeValue);
					if (ret.Length>0)
					{
						ErrNumber++;
						ArhLoadForm.ListBox.Items.Add("- " + ret);
					}
				}
			}
			// A blank line and a heading separate the events; event errors are listed without the
			// prefix, and successes show how many records were loaded.
			ArhLoadForm.ListBox.Items.Add(" ");
			ArhLoadForm.ListBox.Items.Add(SELVETIX.Variables.Constants_Enums.EventText);
			foreach(SELVETIX.Variables.EventClass ThisEvent in Device.Event)
			{
				ret=ThisEvent.FromArhToSeries(carousel["min"].DateTimeValue,carousel["max"].DateTimeValue);

				if (ret.Length>0)
				{
					ErrNumber++;
					ArhLoadForm.ListBox.Items.Add(ret);
				}
				else
				{
					ArhLoadForm.ListBox.Items.Add(ThisEvent.Name + " " + SELVETIX.Variables.Constants_Enums.ArhLListLoaded + ": " + ThisEvent.SerieArray.Count.ToString());
				}
				
			}

			// The error count is shown even after a break, but only an unbroken load sets the
			// result to true and closes the dialog.
			ArhLoadForm.OFF();
			if (!Device.LoadBreakFlag) ArhLoadForm.EndLoad();
			if (ErrNumber>0) MessageBox.Show(SELVETIX.Variables.Constants_Enums.ErrorCountText + ErrNumber.ToString(), SELVETIX.Variables.Constants_Enums.WarningCaption);
			if (Device.LoadBreakFlag) return;
			ArhDialogResult=true;
			this.Close();
		}


		/// <summary>
		/// Closes with a false result; nothing is loaded.
		/// </summary>
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			ArhDialogResult=false;
			this.Close();
		}
		/// <summary>
		/// A drag that would put min at or after max (or max at or before min) is undone by
		/// restoring the stored bound. Otherwise the bound is accepted, the zone edge follows it,
		/// and the edits are refreshed and repositioned.
		/// </summary>
		private void ValueLabelChangedHandler(object sender, EventArgs e)
		{
			if (sender is ValueLabel)
			{
				ValueLabelsCollection vlsCollection = GanttChart.ChartArea.AxisY.ValueLabels;
				double MinV = vlsCollection["min"].NumericValue;
				double MaxV = vlsCollection["max"].NumericValue;

				AlarmZone az = GanttChart.ChartArea.PlotArea.AlarmZones["ViewZone"];

				if ((sender as ValueLabel).Text == "min")
				{
					if (MinV >= MaxV)
					{
						vlsCollection["min"].NumericValue = OldMIN;
						return;
					}
					OldMIN=MinV;
					az.LowerExtent = MinV;
				}
				else
				{
					if (MaxV <= MinV)
					{
						vlsCollection["max"].NumericValue = OldMAX;
						return;
					}
					OldMAX=MaxV;
					az.UpperExtent = MaxV;
				}

				// The calendar limits are cross-linked so that neither edit's calendar offers a
				// date past the other bound.
				minDateEdit.Calendar.MaxDate = vlsCollection["max"].DateTimeValue;
				maxDateEdit.Calendar.MinDate = vlsCollection["min"].DateTimeValue;
				minDateEdit.Value = vlsCollection["min"].DateTimeValue;
				maxDateEdit.Value = vlsCollection["max"].DateTimeValue;

				// The right limit and gaps are the same as in ShowDialog, so edits land in the
				// same places whichever path moved a bound.
				const int W = 800;
				int LowPos = vlsCollection["min"].MarkerRectangle.Left + (vlsCollection["min"].MarkerRectangle.Width >> 1);
				int HighPos = vlsCollection["max"].MarkerRectangle.Left + (vlsCollection["max"].MarkerRectangle.Width >> 1);
				int MidPos = LowPos + ((HighPos - LowPos) >> 1);
				int newLoc1=0;
				int newLoc2=0;
				int NewMargin;

				if (LowPos + (minDateEdit.Width >> 1) + 2 >= MidPos) newLoc1 = MidPos - minDateEdit.Width - 2;
				else newLoc1 = LowPos - (minDateEdit.Width >> 1);

				if (HighPos - (maxDateEdit.Width >> 1) - 2 <= MidPos) newLoc2 = MidPos + 2;
				else newLoc2 = HighPos - (maxDateEdit.Width >> 1);

				NewMargin=0;
				if (newLoc1 <5) NewMargin = 5 - newLoc1;
				if (newLoc2 > W -maxDateEdit.Width - 2) NewMargin = W - maxDateEdit.Width - 2 - newLoc2;

				minDateEdit.Location = new Point(newLoc1+NewMargin,minDateEdit.Location.Y);
				maxDateEdit.Location = new Point(newLoc2+NewMargin,maxDateEdit.Location.Y);
			}
		}

		// Reads the edit text in the edits' own pattern first, then as the current culture reads it.
		private static DateTime ParseEditText(string text)
		{
			DateTime dt;
			if (DateTime.TryParseExact(text, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out dt)) return dt;
			return Convert.ToDateTime(text);
		}

		private void OnTopChBx_CheckedChanged(object sender, System.EventArgs e)
		{
			// Controls whether the Y axis, with its draggable labels, is drawn above the chart.
			GanttChart.ChartArea.AxisY.OnTop = OnTopChBx.Checked;
		}

		/// <summary>
		/// Enter parses the typed text, in the pattern the shift buttons write or else as the current
		/// culture reads it, and accepts it only from the axis minimum up to, but not including, the
		/// current max; otherwise the edit reverts. A parse failure is swallowed by the catch, and
		/// the typed text stays until Leave restores it. Escape reverts.
		/// </summary>
		private void minDateEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				ValueLabelsCollection vlsCollection = GanttChart.ChartArea.AxisY.ValueLabels;

				if (e.KeyCode == Keys.Return)
				{
					DateTime newTime = ParseEditText(minDateEdit.Text);
					if (newTime.ToOADate() >= GanttChart.ChartArea.AxisY.Min && newTime < vlsCollection["max"].DateTimeValue)
					{
						vlsCollection["min"].DateTimeValue = newTime;
					}
					else
					{
						minDateEdit.Value = vlsCollection["min"].DateTimeValue;
						minDateEdit.Refresh();
						return;
					}

					double MinV = vlsCollection["min"].NumericValue;

					AlarmZone az = GanttChart.ChartArea.PlotArea.AlarmZones["ViewZone"];

					// The accepted bound becomes the fallback for drags, and the zone's lower edge
					// follows it.
					OldMIN=MinV;
					az.LowerExtent = MinV;
					GanttChart.Refresh();

					minDateEdit.Calendar.MaxDate = vlsCollection["max"].DateTimeValue;
					maxDateEdit.Calendar.MinDate = vlsCollection["min"].DateTimeValue;
					minDateEdit.Value = vlsCollection["min"].DateTimeValue;
					maxDateEdit.Value = vlsCollection["max"].DateTimeValue;

					const int W = 800;
					int LowPos = vlsCollection["min"].MarkerRectangle.Left + (vlsCollection["min"].MarkerRectangle.Width >> 1);
					int HighPos = vlsCollection["max"].MarkerRectangle.Left + (vlsCollection["max"].MarkerRectangle.Width >> 1);
					int MidPos = LowPos + ((HighPos - LowPos) >> 1);
					int newLoc1=0;
					int newLoc2=0;
					int NewMargin;

					if (LowPos + (minDateEdit.Width >> 1) + 2 >= MidPos) newLoc1 = MidPos - minDateEdit.Width - 2;
					else newLoc1 = LowPos - (minDateEdit.Width >> 1);

					if (HighPos - (maxDateEdit.Width >> 1) - 2 <= MidPos) newLoc2 = MidPos + 2;
					else newLoc2 = HighPos - (maxDateEdit.Width >> 1);

					NewMargin=0;
					if (newLoc1 <5) NewMargin = 5 - newLoc1;
					if (newLoc2 > W -maxDateEdit.Width - 2) NewMargin = W - maxDateEdit.Width - 2 - newLoc2;

					minDateEdit.Location = new Point(newLoc1+NewMargin,minDateEdit.Location.Y);
					maxDateEdit.Location = new Point(newLoc2+NewMargin,maxDateEdit.Location.Y);
				}
				if (e.KeyCode == Keys.Escape)
				{
					minDateEdit.Value = vlsCollection["min"].DateTimeValue;
					minDateEdit.Refresh();
				}
			}
			catch{}
		}

		/// <summary>
		/// Leaving the edit always shows the label's value again, discarding any text not confirmed
		/// with Enter.
		/// </summary>
		private void minDateEdit_Leave(object sender, System.EventArgs e)
		{
			minDateEdit.Value = GanttChart.ChartArea.AxisY.ValueLabels["min"].DateTimeValue;
			minDateEdit.Refresh();
		}

		/// <summary>
		/// Mirror of the min handler: a new max must be no later than the axis maximum and strictly
		/// after the current min.
		/// </summary>
		private void maxDateEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				ValueLabelsCollection vlsCollection = GanttChart.ChartArea.AxisY.ValueLabels;

				if (e.KeyCode == Keys.Return)
				{
					DateTime newTime = ParseEditText(maxDateEdit.Text);
					if (newTime.ToOADate() <= GanttChart.ChartArea.AxisY.Max && newTime > vlsCollection["min"].DateTimeValue)
					{
						vlsCollection["max"].DateTimeValue = newTime;
					}
					else
					{
						maxDateEdit.Value = vlsCollection["max"].DateTimeValue;
						maxDateEdit.Refresh();
						return;
					}

					double MaxV = vlsCollection["max"].NumericValue;

					AlarmZone az = GanttChart.ChartArea.PlotArea.AlarmZones["ViewZone"];

					// The accepted bound becomes the fallback for drags, and the zone's upper edge
					// follows it.
					OldMAX=MaxV;
					az.UpperExtent = MaxV;
					GanttChart.Refresh();

					minDateEdit.Calendar.MaxDate = vlsCollection["max"].DateTimeValue;
					maxDateEdit.Calendar.MinDate = vlsCollection["min"].DateTimeValue;
					minDateEdit.Value = vlsCollection["min"].DateTimeValue;
					maxDateEdit.Value = vlsCollection["max"].DateTimeValue;

					const int W = 800;
					int LowPos = vlsCollection["min"].MarkerRectangle.Left + (vlsCollection["min"].MarkerRectangle.Width >> 1);
					int HighPos = vlsCollection["max"].MarkerRectangle.Left + (vlsCollection["max"].MarkerRectangle.Width >> 1);
					int MidPos = LowPos + ((HighPos - LowPos) >> 1);
					int newLoc1=0;
					int newLoc2=0;
					int NewMargin;

					if (LowPos + (minDateEdit.Width >> 1) + 2 >= MidPos) newLoc1 = MidPos - minDateEdit.Width - 2;
					else newLoc1 = LowPos - (minDateEdit.Width >> 1);

					if (HighPos - (maxDateEdit.Width >> 1) - 2 <= MidPos) newLoc2 = MidPos + 2;
					else newLoc2 = HighPos - (maxDateEdit.Width >> 1);

					NewMargin=0;
					if (newLoc1 <5) NewMargin = 5 - newLoc1;
					if (newLoc2 > W -maxDateEdit.Width - 2) NewMargin = W - maxDateEdit.Width - 2 - newLoc2;

					minDateEdit.Location = new Point(newLoc1+NewMargin,minDateEdit.Location.Y);
					maxDateEdit.Location = new Point(newLoc2+NewMargin,maxDateEdit.Location.Y);
				}
				if (e.KeyCode == Keys.Escape)
				{
					maxDateEdit.Value = vlsCollection["max"].DateTimeValue;
					maxDateEdit.Refresh();
				}

			}
			catch{}

		}

		private void maxDateEdit_Leave(object sender, System.EventArgs e)
		{
			// Leaving the edit always shows the label's value again, discarding any text not
			// confirmed with Enter.
			maxDateEdit.Value = GanttChart.ChartArea.AxisY.ValueLabels["max"].DateTimeValue;
			maxDateEdit.Refresh();
		}

		private void FindBtn_Click(object sender, System.EventArgs e)
		{
			// DateTime.MinValue means nothing was found; otherwise the current-time marker (label
			// 2) moves to the found time.
			DateTime CF = ArhFindForm.ShowFindForm(Device, this);

			if (CF != DateTime.MinValue)
			{
				GanttChart.ChartArea.AxisY.ValueLabels[2].DateTimeValue = CF;
				GanttChart.Refresh();
			}
		}

		/// <summary>
		/// Moves the window back by its own width, clamped at the axis minimum while keeping the
		/// width: 10:00–12:00 becomes 08:00–10:00, or 09:00–11:00 if the axis starts at 09:00. Min
		/// is set first because it is then still below the old max and passes the check; setting
		/// max first could fall at or before the old min and be rejected.
		/// </summary>
		private void LeftShiftBtn_Click(object sender, System.EventArgs e)
		{
			ValueLabelsCollection vls = GanttChart.ChartArea.AxisY.ValueLabels;
			// Already at the axis minimum: no shift.
			if (vls["min"].DateTimeValue.ToOADate() == GanttChart.ChartArea.AxisY.Min) return;
			TimeSpan TS = vls["max"].DateTimeValue.Subtract(vls["min"].DateTimeValue);
			DateTime minTime = vls["min"].DateTimeValue.Subtract(TS);
			if (minTime.ToOADate() < GanttChart.ChartArea.AxisY.Min) minTime=DateTime.FromOADate(GanttChart.ChartArea.AxisY.Min);
			DateTime maxTime = minTime.Add(TS);
			minDateEdit.Text = minTime.ToString("dd.MM.yyyy HH:mm:ss");
			minDateEdit_KeyUp(null,new KeyEventArgs(Keys.Enter));
			maxDateEdit.Text = maxTime.ToString("dd.MM.yyyy HH:mm:ss");
			maxDateEdit_KeyUp(null,new KeyEventArgs(Keys.Enter));
		}

		/// <summary>
		/// Moves the window forward by its own width, clamped at the axis maximum. Max is set
		/// before min so each new bound passes the check against the other.
		/// </summary>
		private void RightShiftBtn_Click(object sender, System.EventArgs e)
		{
			ValueLabelsCollection vls = GanttChart.ChartArea.AxisY.ValueLabels;
			// Already at the axis maximum: no shift.
			if (vls["max"].DateTimeValue.ToOADate() == GanttChart.ChartArea.AxisY.Max) return;
			TimeSpan TS = vls["max"].DateTimeValue.Subtract(vls["min"].DateTimeValue);
			DateTime maxTime = vls["max"].DateTimeValue.Add(TS);
			if (maxTime.ToOADate() > GanttChart.ChartArea.AxisY.Max) maxTime=DateTime.FromOADate(GanttChart.ChartArea.AxisY.Max);
			DateTime minTime = maxTime.Subtract(TS);
			maxDateEdit.Text = maxTime.ToString("dd.MM.yyyy HH:mm:ss");
			maxDateEdit_KeyUp(null,new KeyEventArgs(Keys.Enter));
			minDateEdit.Text = minTime.ToString("dd.MM.yyyy HH:mm:ss");
			minDateEdit_KeyUp(null,new KeyEventArgs(Keys.Enter));
		}
	}
}
