/*
 * Stand-in for the C1.Win.C1Command docking tabs, written from the calls in SELVETIX only:
 * a Windows Forms tab control and its tab pages.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public enum TabSizeModeEnum { Fixed }
	public enum TabStyleEnum { VsNet2 }

	public class C1DockingTab : TabControl, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public bool AcceptsCtrlTab, Animate, ShowSingleTab = true;
		public BorderStyle BorderStyle;
		public int Indent, TabsSpacing;
		public TabSizeModeEnum TabSizeMode;
		public TabStyleEnum TabStyle;
	}

	public class C1DockingTabPage : TabPage
	{
		public Color TabBackColorSelected, TabForeColorSelected;
	}
}
