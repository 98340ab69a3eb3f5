/*
 * Edits a report of a device: its name, the pen it is computed from, the kind of pages
 * (ReportClass.RepModeEnum: by period, day, month, year), the period and the hour the pages start
 * at, the time span, the units of the value and of the integral, the time unit of the integral and
 * whether negative values are integrated. ShowDialog fills the fields from the report and shows
 * them modally. Ok checks them, writes them into the report (the pen as parameter D1 of the
 * report's own pen function "D1"), computes the pages with CalcPages and returns true; Cancel
 * returns false. When CalcPages finds too many pages the dialog stays open with the values
 * already written and no pages; a Cancel then keeps them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELVETIX.Variables;

namespace SELVETIX
{
	public class ReportAddForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// ShowDialog sets Device and Report on each call, and OkBtn_Click reads them. The report
		/// is edited in place, so the caller's object changes as soon as OkBtn_Click writes into
		/// it.
		/// </summary>
		private DeviceVariables Device;
		private ReportClass Report;

		private System.Windows.Forms.Label NameLbl;
		private System.Windows.Forms.TextBox NameBox;
		private System.Windows.Forms.Label PenLbl;
		private System.Windows.Forms.ComboBox PenBox;
		private System.Windows.Forms.Label TypeLbl;
		private System.Windows.Forms.ComboBox TypeBox;
		private System.Windows.Forms.Label PeriodLbl;
		private System.Windows.Forms.ComboBox PeriodBox;
		private System.Windows.Forms.Label SyncLbl;
		private System.Windows.Forms.NumericUpDown SyncBox;
		private System.Windows.Forms.Label StartLbl;
		private System.Windows.Forms.DateTimePicker StartPicker;
		private System.Windows.Forms.Label EndLbl;
		private System.Windows.Forms.DateTimePicker EndPicker;
		private System.Windows.Forms.Label RazmLbl;
		private System.Windows.Forms.TextBox RazmBox;
		private System.Windows.Forms.Label RazmIntLbl;
		private System.Windows.Forms.TextBox RazmIntBox;
		private System.Windows.Forms.Label TimeScaleLbl;
		private System.Windows.Forms.ComboBox TimeScaleBox;
		private System.Windows.Forms.CheckBox NegFlowChk;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;

		public ReportAddForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.NameLbl = new System.Windows.Forms.Label();
			this.NameBox = new System.Windows.Forms.TextBox();
			this.PenLbl = new System.Windows.Forms.Label();
			this.PenBox = new System.Windows.Forms.ComboBox();
			this.TypeLbl = new System.Windows.Forms.Label();
			this.TypeBox = new System.Windows.Forms.ComboBox();
			this.PeriodLbl = new System.Windows.Forms.Label();
			this.PeriodBox = new System.Windows.Forms.ComboBox();
			this.SyncLbl = new System.Windows.Forms.Label();
			this.SyncBox = new System.Windows.Forms.NumericUpDown();
			this.StartLbl = new System.Windows.Forms.Label();
			this.StartPicker = new System.Windows.Forms.DateTimePicker();
			this.EndLbl = new System.Windows.Forms.Label();
			this.EndPicker = new System.Windows.Forms.DateTimePicker();
			this.RazmLbl = new System.Windows.Forms.Label();
			this.RazmBox = new System.Windows.Forms.TextBox();
			this.RazmIntLbl = new System.Windows.Forms.Label();
			this.RazmIntBox = new System.Windows.Forms.TextBox();
			this.TimeScaleLbl = new System.Windows.Forms.Label();
			this.TimeScaleBox = new System.Windows.Forms.ComboBox();
			this.NegFlowChk = new System.Windows.Forms.CheckBox();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.SyncBox)).BeginInit();
			this.SuspendLayout();
			// 
			// Подписи слева, поля справа, по строке на каждое
			// 
			SetRow(this.NameLbl, this.NameBox, 0, "NameLbl", "Имя отчёта");
			SetRow(this.PenLbl, this.PenBox, 1, "PenLbl", "Перо");
			SetRow(this.TypeLbl, this.TypeBox, 2, "TypeLbl", "Тип отчёта");
			SetRow(this.PeriodLbl, this.PeriodBox, 3, "PeriodLbl", "Период");
			SetRow(this.SyncLbl, this.SyncBox, 4, "SyncLbl", "Час начала страниц");
			SetRow(this.StartLbl, this.StartPicker, 5, "StartLbl", "Начало");
			SetRow(this.EndLbl, this.EndPicker, 6, "EndLbl", "Конец");
			SetRow(this.RazmLbl, this.RazmBox, 7, "RazmLbl", "Единица значения");
			SetRow(this.RazmIntLbl, this.RazmIntBox, 8, "RazmIntLbl", "Единица интеграла");
			SetRow(this.TimeScaleLbl, this.TimeScaleBox, 9, "TimeScaleLbl", "Интеграл по времени в");
			this.NameBox.Name = "NameBox";
			this.PenBox.Name = "PenBox";
			this.PenBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeBox.Name = "TypeBox";
			this.TypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeBox.SelectedIndexChanged += new System.EventHandler(this.TypeBox_SelectedIndexChanged);
			this.PeriodBox.Name = "PeriodBox";
			this.PeriodBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SyncBox.Name = "SyncBox";
			this.SyncBox.Maximum = new decimal(23);
			this.StartPicker.Name = "StartPicker";
			this.StartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.StartPicker.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.EndPicker.Name = "EndPicker";
			this.EndPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.EndPicker.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.RazmBox.Name = "RazmBox";
			this.RazmIntBox.Name = "RazmIntBox";
			this.TimeScaleBox.Name = "TimeScaleBox";
			this.TimeScaleBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// NegFlowChk
			// 
			this.NegFlowChk.Location = new System.Drawing.Point(8, 288);
			this.NegFlowChk.Name = "NegFlowChk";
			this.NegFlowChk.Size = new System.Drawing.Size(360, 22);
			this.NegFlowChk.TabIndex = 20;
			this.NegFlowChk.Text = "Интегрировать отрицательные значения";
			// 
			// OkBtn
			// 
			this.OkBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.OkBtn.Location = new System.Drawing.Point(232, 320);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(136, 22);
			this.OkBtn.TabIndex = 21;
			this.OkBtn.Text = "Ok";
			this.OkBtn.UseVisualStyleBackColor = false;
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.BackColor = System.Drawing.Color.CornflowerBlue;
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(8, 320);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(136, 22);
			this.CancelBtn.TabIndex = 22;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = false;
			// 
			// ReportAddForm
			// 
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(376, 350);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.NameLbl, this.NameBox, this.PenLbl, this.PenBox, this.TypeLbl, this.TypeBox,
				this.PeriodLbl, this.PeriodBox, this.SyncLbl, this.SyncBox, this.StartLbl, this.StartPicker,
				this.EndLbl, this.EndPicker, this.RazmLbl, this.RazmBox, this.RazmIntLbl, this.RazmIntBox,
				this.TimeScaleLbl, this.TimeScaleBox, this.NegFlowChk, this.OkBtn, this.CancelBtn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportAddForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Отчёт";
			((System.ComponentModel.ISupportInitialize)(this.SyncBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private static void SetRow(Label label, Control field, int row, string name, string text)
		{
			// Rows are 28 pixels apart, starting at 8. For example, row 3 (PeriodBox) sits at y =
			// 8 + 3*28 = 92, with its label at x 8 and the field at x 160. Fields take tab indexes
			// 0 to 9, ahead of NegFlowChk at 20.
			label.Location = new System.Drawing.Point(8, 8 + row * 28);
			label.Name = name;
			label.Size = new System.Drawing.Size(150, 21);
			label.Text = text;
			label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			field.Location = new System.Drawing.Point(160, 8 + row * 28);
			field.Size = new System.Drawing.Size(208, 21);
			field.TabIndex = row;
		}

		/// <summary>
		/// Изменить отчёт report прибора device; true - по Ok (страницы отчёта пересчитаны).
		/// </summary>
		public bool ShowDialog(DeviceVariables device, ReportClass report)
		{
			Device = device;
			Report = report;
			// The default name uses the device's report count, so a device with 2 reports proposes
			// "Отчёт 2". Nothing checks that the name is unique.
			NameBox.Text = (report.Name != null && report.Name.Length > 0) ? report.Name : "Отчёт " + device.Report.Count.ToString();
			PenBox.Items.Clear();
			foreach (PenClass p in device.Pen)
			{
				PenBox.Items.Add(p.Name);
			}
			// Clearing the selection first keeps an index from an earlier call from surviving. If
			// the report's parameter pen is not in device.Pen, the index stays below zero and the
			// next step falls back to the first pen.
			PenBox.SelectedIndex = -1;
			if (report.pen.Func.IOParams.Count > 0)
			{
				PenBox.SelectedIndex = device.Pen.IndexOf(((FuncCalc.TParam)report.pen.Func.IOParams[0]).Var);
			}
			if (PenBox.SelectedIndex < 0 && PenBox.Items.Count > 0)
			{
				PenBox.SelectedIndex = 0;
			}
			// Filling TypeBox raises TypeBox_SelectedIndexChanged, so PeriodBox is enabled or
			// disabled to match the stored report type.
			FillList(TypeBox, Constants_Enums.ReportType, report.ReportType);
			FillList(PeriodBox, Constants_Enums.RepPeriod, report.RepPeriodID);
			// SyncBox.Maximum is 23, and a NumericUpDown throws when Value exceeds Maximum, so a
			// larger stored hour is cut to 23.
			SyncBox.Value = Math.Min(report.SyncHour, (byte)23);
			StartPicker.Value = InPicker(report.StartInt);
			EndPicker.Value = InPicker(report.EndInt);
			RazmBox.Text = report.Razm;
			RazmIntBox.Text = report.RazmInt;
			FillList(TimeScaleBox, Constants_Enums.TimeScale, report.TimeScale);
			NegFlowChk.Checked = report.IntegrNegFlow == 1;
			return base.ShowDialog() == DialogResult.OK;
		}

		private static void FillList(ComboBox box, string[] items, byte selected)
		{
			box.Items.Clear();
			box.Items.AddRange(items);
			// A stored value past the list end selects the last entry: selected 7 with 4 items
			// gives index 3.
			box.SelectedIndex = Math.Min(selected, items.Length - 1);
		}

		private static DateTime InPicker(DateTime dt)
		{
			// DateTimePicker.Value throws outside MinimumDateTime..MaximumDateTime, so stored
			// times such as DateTime.MinValue are pulled into that range.
			if (dt < DateTimePicker.MinimumDateTime) return DateTimePicker.MinimumDateTime;
			if (dt > DateTimePicker.MaximumDateTime) return DateTimePicker.MaximumDateTime;
			return dt;
		}

		private void TypeBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Период задаётся только для отчёта за период, у остальных длина страницы - сутки, месяц, год
			PeriodBox.Enabled = TypeBox.SelectedIndex == (int)ReportClass.RepModeEnum.ByPeriod;
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			if (NameBox.Text.Trim().Length == 0)
			{
				MessageBox.Show("Задайте имя отчёта", Constants_Enums.WarningCaption);
				return;
			}
			if (PenBox.SelectedIndex < 0)
			{
				MessageBox.Show("Выберите перо отчёта", Constants_Enums.WarningCaption);
				return;
			}
			// An equal start and end is rejected too.
			if (StartPicker.Value >= EndPicker.Value)
			{
				MessageBox.Show("Начало отчёта должно быть раньше конца", Constants_Enums.WarningCaption);
				return;
			}
			Report.Set_Name(NameBox.Text.Trim());
			Report.Set_ReportType((byte)TypeBox.SelectedIndex);
			// The period index is stored even when PeriodBox is disabled.
			Report.Set_RepPeriod((byte)PeriodBox.SelectedIndex);
			// The hour is passed as text, so 7 becomes "7".
			Report.Set_SyncTime(((int)SyncBox.Value).ToString());
			Report.StartInt = StartPicker.Value;
			Report.EndInt = EndPicker.Value;
			Report.Set_Razm(RazmBox.Text.Trim());
			Report.Set_RazmInt(RazmIntBox.Text.Trim());
			Report.Set_TimeScale((byte)TimeScaleBox.SelectedIndex);
			Report.Set_IntegrNegFlow((byte)(NegFlowChk.Checked ? 1 : 0));
			// Clearing the parameters first leaves exactly one parameter, D1, which ShowDialog
			// reads back as IOParams[0] to reselect the pen next time.
			Report.pen.Func.ClrParam();
			Report.pen.Func.AddParam("D1", (PenClass)Device.Pen[PenBox.SelectedIndex]);
			Report.pen.Func.Function = "D1";

			Cursor.Current = Cursors.WaitCursor;
			// Three outcomes: "err" means too many pages, any other non-empty text is a warning
			// shown before closing, and an empty string means success.
			string res = Report.CalcPages();
			Cursor.Current = Cursors.Default;
			if (res == "err")
			{
				// CalcPages уже сообщил, что страниц слишком много: окно остаётся открытым
				Report.PageList.Clear();
				return;
			}
			if (res.Length > 0)
			{
				MessageBox.Show(res, Constants_Enums.WarningCaption);
			}
			// Setting DialogResult closes the modal form, and ShowDialog then returns true.
			this.DialogResult = DialogResult.OK;
		}
	}
}
