// Stand-in for the vendor's editors (Infragistics.Win.UltraWinEditors): thin subclasses of the
// Windows Forms combo box, numeric up-down and text box, written from the callers in SELVETIX/DVlauncher only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	public enum NumericType { Integer, Double }

	/// <summary>A combo box of ValueListItems: Value is the selected item's DataValue, items show their image and text.</summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		readonly ValueListItemsCollection items;
		public Infragistics.Win.Appearance Appearance;
		public Infragistics.Win.Appearance ItemAppearance;
		public EmbeddableElementDisplayStyle DisplayStyle;
		public ButtonDisplayStyle DropDownButtonDisplayStyle;
		public ImageList ImageList;
		public Color ImageTransparentColor;
		public bool Nullable = true;

		public event EventHandler SelectionChanged;
		public event EventHandler ValueChanged;

		public UltraComboEditor()
		{
			items = new ValueListItemsCollection(base.Items);
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public new ValueListItemsCollection Items { get { return items; } }

		public new ValueListItem SelectedItem
		{
			get { return base.SelectedItem as ValueListItem; }
			set { base.SelectedItem = value; }
		}

		/// <summary>The DataValue of the selected item; setting it selects the item holding that value (none if no item does).</summary>
		public object Value
		{
			get { ValueListItem item = SelectedItem; return item == null ? null : item.DataValue; }
			set
			{
				int found = -1;
				for (int i = 0; i < items.Count && found < 0; i++)
					if (object.Equals(items[i].DataValue, value))
						found = i;
				SelectedIndex = found;
			}
		}

		public new Infragistics.Win.DropDownStyle DropDownStyle
		{
			get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? Infragistics.Win.DropDownStyle.DropDownList : Infragistics.Win.DropDownStyle.DropDown; }
			set { base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		public int DropDownListWidth
		{
			get { return DropDownWidth; }
			set { if (value > 0) DropDownWidth = value; }
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectionChanged != null)
				SelectionChanged(this, e);
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < items.Count)
			{
				ValueListItem item = items[e.Index];
				Rectangle r = e.Bounds;
				Image image = item.Appearance == null ? null : item.Appearance.GetImage(ImageList);
				if (image != null)
				{
					int h = Math.Min(image.Height, r.Height);
					int w = image.Width * h / Math.Max(1, image.Height);
					e.Graphics.DrawImage(image, r.X + 1, r.Y + (r.Height - h) / 2, w, h);
					r = new Rectangle(r.X + w + 3, r.Y, Math.Max(0, r.Width - w - 3), r.Height);
				}
				TextRenderer.DrawText(e.Graphics, item.DisplayText, e.Font, r, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			}
			e.DrawFocusRectangle();
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A numeric up-down whose Value is an object of the NumericType (double or int), kept within MinValue/MaxValue.</summary>
	public class UltraNumericEditor : NumericUpDown
	{
		const decimal Limit = 1000000000000000m;
		NumericType numericType;
		object value = 0;
		object minValue, maxValue;
		bool setting;
		public Infragistics.Win.Appearance Appearance;
		public string FormatString;
		string maskInput;

		public UltraNumericEditor()
		{
			Minimum = -Limit;
			Maximum = Limit;
			// keys typed into the inner text box: Mono's up-down raises KeyDown and KeyPress for them, KeyUp is raised here
			foreach (Control c in Controls)
				if (c is TextBox) c.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
		}

		public NumericType NumericType
		{
			get { return numericType; }
			set { numericType = value; DecimalPlaces = value == NumericType.Double ? 4 : 0; Value = this.value; }
		}

		/// <summary>An input mask such as "{double:-9.4}": the digits after the point give the decimal places shown.</summary>
		public string MaskInput
		{
			get { return maskInput; }
			set
			{
				maskInput = value;
				int dot = value == null ? -1 : value.LastIndexOf('.');
				int places;
				if (dot >= 0 && int.TryParse(value.Substring(dot + 1).TrimEnd('}'), out places))
					DecimalPlaces = places;
			}
		}

		public object MinValue
		{
			get { return minValue; }
			set { minValue = value; Minimum = value == null ? -Limit : Clamp(Convert.ToDouble(value)); Value = this.value; }
		}

		public object MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; Maximum = value == null ? Limit : Clamp(Convert.ToDouble(value)); Value = this.value; }
		}

		public new object Value
		{
			get { return value; }
			set
			{
				double d = value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
				if (minValue != null && d < Convert.ToDouble(minValue)) d = Convert.ToDouble(minValue);
				if (maxValue != null && d > Convert.ToDouble(maxValue)) d = Convert.ToDouble(maxValue);
				this.value = numericType == NumericType.Double ? (object)d : (object)(int)Math.Round(d);
				setting = true;
				try { base.Value = Math.Min(Maximum, Math.Max(Minimum, Clamp(d))); }
				finally { setting = false; }
			}
		}

		static decimal Clamp(double d)
		{
			if (double.IsNaN(d)) return 0;
			return d >= (double)Limit ? Limit : d <= -(double)Limit ? -Limit : (decimal)d;
		}

		/// <summary>A value the user enters through the box replaces Value.</summary>
		protected override void OnValueChanged(EventArgs e)
		{
			if (!setting)
				value = numericType == NumericType.Double ? (object)(double)base.Value : (object)(int)base.Value;
			base.OnValueChanged(e);
		}
	}

	/// <summary>A button shown at the right of an UltraTextEditor.</summary>
	public class EditorButton
	{
		public string Text = "";
	}

	public class EditorButtonEventArgs : EventArgs { }

	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

	/// <summary>A text box with buttons at its right; clicking one raises EditorButtonClick.</summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		public DefaultableBoolean UseFlatMode;
		public DefaultableBoolean UseOsThemes;
		public event EditorButtonEventHandler EditorButtonClick;
		public event EventHandler ValueChanged;
		readonly EditorButtonsCollection buttonsRight;

		public UltraTextEditor() { buttonsRight = new EditorButtonsCollection(this); }

		public EditorButtonsCollection ButtonsRight { get { return buttonsRight; } }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		internal void AddButton(EditorButton button)
		{
			Button b = new Button();
			b.Text = string.IsNullOrEmpty(button.Text) ? "..." : button.Text;
			b.Dock = DockStyle.Right;
			b.Width = Math.Max(22, TextRenderer.MeasureText(b.Text, Font).Width + 8);
			b.Cursor = Cursors.Default;
			b.Click += delegate
			{
				if (EditorButtonClick != null)
					EditorButtonClick(this, new EditorButtonEventArgs());
			};
			Controls.Add(b);
		}

		public class EditorButtonsCollection
		{
			readonly UltraTextEditor owner;
			readonly List<EditorButton> list = new List<EditorButton>();
			internal EditorButtonsCollection(UltraTextEditor owner) { this.owner = owner; }
			public void Add(EditorButton button) { list.Add(button); owner.AddButton(button); }
		}
	}
}
