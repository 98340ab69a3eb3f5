// Stand-in for the vendor's Infragistics.Win assembly part (appearance, value lists, enums, tooltip,
// progress bar, tab style), written from the callers in SELVETIX and DVlauncher only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum Alpha { Default, Opaque, UseAlphaLevel }
	public enum BackHatchStyle { None, UpwardDiagonal }
	public enum ButtonDisplayStyle { Default, Always }
	public enum DropDownStyle { Default, DropDown, DropDownList }
	public enum EmbeddableElementDisplayStyle { Default, Office2003, VisualStudio2005, WindowsForms }
	public enum GradientAlignment { Default, Element }
	public enum GradientStyle { None, Vertical, Horizontal }
	public enum HAlign { Default, Center }
	public enum VAlign { Default, Middle }
	public enum ImageBackgroundStyle { Default, Stretched }
	public enum TextPlacement { Default, Right }
	public enum ToolTipDisplayStyle { Default, Standard }
	public enum ToolTipImage { None, Default }

	/// <summary>Colours, image and alignment that a caller gives an element; the controls read what they can show.</summary>
	public class Appearance
	{
		public Color BackColor = Color.Empty;
		public Color BackColor2 = Color.Empty;
		public Color BorderColor = Color.Empty;
		public short AlphaLevel;
		public Alpha BackColorAlpha;
		public Alpha BorderAlpha;
		public Alpha ThemedElementAlpha;
		public GradientAlignment BackGradientAlignment;
		public GradientStyle BackGradientStyle;
		public BackHatchStyle BackHatchStyle;
		public ImageBackgroundStyle ImageBackgroundStyle;
		public HAlign ImageHAlign;
		public VAlign ImageVAlign;
		public string TextHAlignAsString;
		public string TextVAlignAsString;
		/// <summary>An Image, or an index into the owning control's ImageList.</summary>
		public object Image;

		/// <summary>The picture this appearance names, looked up in <paramref name="images"/> when Image is an index.</summary>
		internal System.Drawing.Image GetImage(ImageList images)
		{
			if (Image is System.Drawing.Image)
				return (System.Drawing.Image)Image;
			if (Image is int && images != null && (int)Image >= 0 && (int)Image < images.Images.Count)
				return images.Images[(int)Image];
			return null;
		}
	}

	/// <summary>One entry of a combo editor: the value it stands for and the text it shows.</summary>
	public class ValueListItem
	{
		public object DataValue;
		string displayText;
		public Appearance Appearance = new Appearance();

		public ValueListItem() { }
		public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; this.displayText = displayText; }

		public string DisplayText
		{
			get { return displayText ?? (DataValue == null ? "" : DataValue.ToString()); }
			set { displayText = value; }
		}

		public override string ToString() { return DisplayText; }
	}

	/// <summary>The items of an UltraComboEditor, kept in step with the list the combo box shows.</summary>
	public class ValueListItemsCollection : IEnumerable
	{
		readonly ComboBox.ObjectCollection list;
		internal ValueListItemsCollection(ComboBox.ObjectCollection list) { this.list = list; }

		public int Count { get { return list.Count; } }
		public ValueListItem this[int index] { get { return (ValueListItem)list[index]; } }

		public ValueListItem Add(ValueListItem item) { list.Add(item); return item; }
		/// <summary>A string or other value becomes an item whose value and text are that value.</summary>
		public ValueListItem Add(object dataValue) { return Add(dataValue as ValueListItem ?? new ValueListItem(dataValue, null)); }
		public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }
		public void AddRange(ValueListItem[] items) { list.AddRange(items); }
		public void Clear() { list.Clear(); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}
}

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>The text of a control's tooltip and whether it is shown.</summary>
	public class UltraToolTipInfo
	{
		public string ToolTipText;
		public string ToolTipTitle;
		public Infragistics.Win.ToolTipImage ToolTipImage;
		public Infragistics.Win.DefaultableBoolean Enabled;
		public Infragistics.Win.Appearance ToolTipTitleAppearance;

		public UltraToolTipInfo(string toolTipText, Infragistics.Win.ToolTipImage toolTipImage, string toolTipTitle, Infragistics.Win.DefaultableBoolean enabled)
		{
			ToolTipText = toolTipText;
			ToolTipImage = toolTipImage;
			ToolTipTitle = toolTipTitle;
			Enabled = enabled;
		}
	}

	/// <summary>Shows each control's UltraToolTipInfo text through a Windows Forms ToolTip.</summary>
	public class UltraToolTipManager : Component
	{
		readonly ToolTip tip = new ToolTip();
		public Control ContainingControl;
		public Infragistics.Win.Appearance Appearance;
		public Infragistics.Win.Appearance ToolTipTitleAppearance;
		public Infragistics.Win.ToolTipDisplayStyle DisplayStyle;

		public UltraToolTipManager() { }
		public UltraToolTipManager(IContainer container) { container.Add(this); }

		public void SetUltraToolTip(Control control, UltraToolTipInfo info)
		{
			bool shown = info != null && info.Enabled != Infragistics.Win.DefaultableBoolean.False;
			tip.SetToolTip(control, shown ? info.ToolTipText : null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				tip.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace Infragistics.Win.UltraWinProgressBar
{
	public enum ProgressBarStyle { Default, Continuous }

	/// <summary>A Windows Forms progress bar that also takes the callers' style and orientation.</summary>
	public class UltraProgressBar : ProgressBar
	{
		Orientation orientation;

		public new ProgressBarStyle Style
		{
			get { return base.Style == System.Windows.Forms.ProgressBarStyle.Continuous ? ProgressBarStyle.Continuous : ProgressBarStyle.Default; }
			set { base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks; }
		}

		/// <summary>Vertical bars fill from the bottom; they are drawn here since the native bar only runs across.</summary>
		public Orientation Orientation
		{
			get { return orientation; }
			set { orientation = value; SetStyle(ControlStyles.UserPaint, value == Orientation.Vertical); Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			e.Graphics.FillRectangle(SystemBrushes.Control, r);
			int span = Maximum - Minimum;
			int filled = span <= 0 ? 0 : (int)((long)r.Height * (Value - Minimum) / span);
			e.Graphics.FillRectangle(SystemBrushes.Highlight, r.X, r.Bottom - filled, r.Width, filled);
			ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
	}
}

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>Style of the unpinned tabs of a dock manager (only set from an int by the callers).</summary>
	public enum TabStyle { Default }
}

// Namespaces the callers import without using a type of them.
namespace Infragistics.Win.Misc { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.Win.Layout { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.Win.UltraWinPrintPreviewDialog { internal static class NamespaceNamedByCallers { } }
