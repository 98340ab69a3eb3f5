/*
 * Stand-in for the C1.Win.C1Input editors, written from the calls in SELVETIX only:
 * C1TextBox is a TextBox, C1DateEdit a DateTimePicker (with its drop-down calendar) and C1NumericEdit
 * a text box whose Value is the typed number.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input.Localization { /// <summary>Only named by a using in the program.</summary>
	public static class NamespaceMarker { } }

namespace C1.Win.C1Input
{
	[Flags] public enum DropDownControlButtonFlags { None = 0, DropDown = 1, DropDownCalendar = 2 }
	[Flags] public enum FormatInfoInheritFlags { CustomFormat = 1, FormatType = 2, NullText = 4 }
	public enum FormatTypeEnum { CustomFormat, ExtendedNumeric }
	[Flags] public enum NumericInputKeyFlags { E = 1 }

	public class FormatInfo
	{
		public FormatTypeEnum FormatType;
		public FormatInfoInheritFlags Inherit;
	}

	public class C1TextBox : TextBox
	{
	}

	/// <summary>Limits of the drop-down calendar; they bound a Value set in code. They are not the picker's own
	/// MinDate/MaxDate, which would throw at a date typed outside them before the program's KeyUp checks it.</summary>
	public class DateEditCalendar
	{
		public bool ShowClearButton, ShowToday, ShowTodayButton;
		public DateTime MinDate = DateTimePicker.MinimumDateTime, MaxDate = DateTimePicker.MaximumDateTime;
	}

	public class C1DateEdit : DateTimePicker, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public C1DateEdit() { Format = DateTimePickerFormat.Custom; Calendar = new DateEditCalendar(); DisplayFormat = new FormatInfo(); }
		public bool AllowDbNull, ShowContextMenu, TrimStart;
		public BorderStyle BorderStyle;
		public HorizontalAlignment TextAlign;
		public FormatTypeEnum FormatType;
		public FormatInfo DisplayFormat { get; private set; }
		public DateEditCalendar Calendar { get; private set; }
		public DropDownControlButtonFlags VisibleButtons;
		/// <summary>The date shown; a value outside the calendar limits is brought inside them.</summary>
		public new DateTime Value
		{
			get { return base.Value; }
			set { base.Value = value < Calendar.MinDate ? Calendar.MinDate : value > Calendar.MaxDate ? Calendar.MaxDate : value; }
		}
		public override string Text
		{
			get { return base.Text; }
			set { if (string.IsNullOrEmpty(value)) base.Text = value; else Value = DateTime.Parse(value, CultureInfo.CurrentCulture); }
		}
	}

	public class C1NumericEdit : C1TextBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public Type DataType = typeof(double);
		public FormatTypeEnum FormatType;
		public NumericInputKeyFlags NumericInputKeys;
		public DropDownControlButtonFlags VisibleButtons;
		public event EventHandler ValueChanged;
		/// <summary>The typed number as DataType (0 when the text is not a number).</summary>
		public object Value
		{
			get
			{
				double d;
				if (!double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
					&& !double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) d = 0;
				return Convert.ChangeType(d, DataType, CultureInfo.InvariantCulture);
			}
			set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
		}
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (ValueChanged != null) ValueChanged(this, e);
		}
	}
}
