// Stand-in for the vendor's dock manager (Infragistics.Win.UltraWinDock), written from the callers in
// SELVETIX only. At EndInit each DockAreaPane becomes a panel docked on the host control at its
// side (its panes as tabs when it is a tab group), with a splitter that raises AfterSplitterDrag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	public enum AnimationSpeed { Default, UltraFast }
	public enum CaptionStyle { Default, Small }
	public enum ChildPaneStyle { Default, TabGroup }
	public enum DefaultableOrientation { Default, Horizontal }
	public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom }
	public enum PinButtonBehavior { Default, IndividualTabs }
	public enum WindowStyle { Default, MDITabGroupsAndDockableWindows }

	public class PanesEventArgs : EventArgs { }
	public delegate void PanesEventHandler(object sender, PanesEventArgs e);

	/// <summary>Appearances of a pane's caption, body and tab; kept as set.</summary>
	public class PaneSettings
	{
		public Infragistics.Win.Appearance ActiveCaptionAppearance, ActivePaneAppearance, Appearance, CaptionAppearance, PaneAppearance, SelectedTabAppearance, TabAppearance;
	}

	/// <summary>Behaviour of a group of panes; kept as set.</summary>
	public class GroupSettings
	{
		public PinButtonBehavior PinButtonBehavior;
		public DefaultableOrientation SlidingGroupOrientation;
		public Infragistics.Win.Appearance TabAreaAppearance;
	}

	public abstract class DockablePaneBase
	{
		internal DockAreaPane Area;
	}

	/// <summary>A pane showing one control; Key names it in the manager's ControlPanes.</summary>
	public class DockableControlPane : DockablePaneBase
	{
		readonly PaneSettings settings = new PaneSettings();
		internal TabPage Page;
		bool closed;
		public Control Control;
		public string Key = "";
		public string Text = "";
		public string TextTab;
		public Size FlyoutSize, Size;
		public Rectangle OriginalControlBounds;

		/// <summary>Made by the designer with the pane's id and where it was docked and floating; the areas' Panes decide the place here.</summary>
		public DockableControlPane(Guid id, Guid dockedParentId, int dockedIndex, Guid floatingParentId, int floatingIndex) { }

		public PaneSettings Settings { get { return settings; } }

		/// <summary>Brings the pane's tab to the front and focuses its control.</summary>
		public void Activate()
		{
			Show();
			if (Page != null && Page.Parent is TabControl)
				((TabControl)Page.Parent).SelectedTab = Page;
			if (Control != null && Control.CanFocus)
				Control.Focus();
		}

		/// <summary>Puts back a closed pane's tab.</summary>
		public void Show()
		{
			if (!closed || Area == null)
				return;
			closed = false;
			Area.ShowPage(this);
		}

		/// <summary>Takes the pane's tab away until Show or Activate.</summary>
		public void Close()
		{
			if (closed || Page == null)
				return;
			closed = true;
			if (Page.Parent != null)
				Page.Parent.Controls.Remove(Page);
		}

		internal bool Closed { get { return closed; } }
	}

	/// <summary>A docked area of the host control holding panes; Closed hides it.</summary>
	public class DockAreaPane
	{
		readonly DockedLocation location;
		readonly PanesCollection panes;
		readonly PaneSettings defaultPaneSettings = new PaneSettings();
		readonly GroupSettings groupSettings = new GroupSettings();
		bool closed;
		int selectedTabIndex;
		internal Control AreaControl;
		internal Splitter Splitter;
		TabControl tabs;
		public ChildPaneStyle ChildPaneStyle;
		public Guid DockedBefore;
		public Point FloatingLocation;
		public Size Size;

		public DockAreaPane(DockedLocation location, Guid id)
		{
			this.location = location;
			panes = new PanesCollection(this);
		}

		public DockedLocation DockedLocation { get { return location; } }
		public PanesCollection Panes { get { return panes; } }
		public PaneSettings DefaultPaneSettings { get { return defaultPaneSettings; } }
		public GroupSettings GroupSettings { get { return groupSettings; } }

		public int SelectedTabIndex
		{
			get { return tabs == null ? selectedTabIndex : tabs.SelectedIndex; }
			set { selectedTabIndex = value; if (tabs != null && value < tabs.TabCount) tabs.SelectedIndex = value; }
		}

		public bool Closed
		{
			get { return closed; }
			set
			{
				closed = value;
				if (AreaControl != null)
					AreaControl.Visible = Splitter.Visible = !value;
			}
		}

		internal DockStyle DockStyle
		{
			get { return location == DockedLocation.DockedLeft ? DockStyle.Left : location == DockedLocation.DockedRight ? DockStyle.Right : location == DockedLocation.DockedTop ? DockStyle.Top : DockStyle.Bottom; }
		}

		/// <summary>Moves each pane's control into the area: as a tab page of a tab group, or filling the area.</summary>
		internal void Fill(Control area)
		{
			AreaControl = area;
			area.Controls.Clear();
			if (ChildPaneStyle == ChildPaneStyle.TabGroup)
			{
				tabs = new TabControl();
				tabs.Dock = DockStyle.Fill;
				tabs.Alignment = TabAlignment.Bottom;
				foreach (DockableControlPane pane in panes)
				{
					pane.Page = new TabPage(pane.TextTab ?? pane.Text);
					if (pane.Control != null)
					{
						pane.Control.Dock = DockStyle.Fill;
						pane.Page.Controls.Add(pane.Control);
					}
					tabs.TabPages.Add(pane.Page);
				}
				area.Controls.Add(tabs);
				SelectedTabIndex = selectedTabIndex;
			}
			else
				foreach (DockableControlPane pane in panes)
					if (pane.Control != null)
					{
						pane.Control.Dock = DockStyle.Fill;
						area.Controls.Add(pane.Control);
					}
		}

		/// <summary>Puts a closed pane's page back at its place among the open ones.</summary>
		internal void ShowPage(DockableControlPane pane)
		{
			if (tabs == null || pane.Page == null)
				return;
			int index = 0;
			foreach (DockableControlPane other in panes)
			{
				if (other == pane)
					break;
				if (!other.Closed && other.Page != null)
					index++;
			}
			tabs.TabPages.Insert(index, pane.Page);
		}
	}

	public class PanesCollection : IEnumerable<DockableControlPane>
	{
		readonly DockAreaPane owner;
		readonly List<DockableControlPane> list = new List<DockableControlPane>();
		internal PanesCollection(DockAreaPane owner) { this.owner = owner; }

		public void AddRange(DockablePaneBase[] panes)
		{
			foreach (DockablePaneBase pane in panes)
			{
				pane.Area = owner;
				list.Add((DockableControlPane)pane);
			}
		}

		public IEnumerator<DockableControlPane> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	public class DockAreasCollection
	{
		readonly List<DockAreaPane> list = new List<DockAreaPane>();
		public int Count { get { return list.Count; } }
		public DockAreaPane this[int index] { get { return list[index]; } }
		public void AddRange(DockAreaPane[] areas) { list.AddRange(areas); }
	}

	/// <summary>The panes of all areas, found by key without regard to case.</summary>
	public class ControlPanesCollection
	{
		readonly DockAreasCollection areas;
		internal ControlPanesCollection(DockAreasCollection areas) { this.areas = areas; }

		public DockableControlPane this[string key]
		{
			get
			{
				for (int i = 0; i < areas.Count; i++)
					foreach (DockableControlPane pane in areas[i].Panes)
						if (string.Equals(pane.Key, key, StringComparison.OrdinalIgnoreCase))
							return pane;
				return null;
			}
		}
	}

	/// <summary>Parts the designer lays out for the manager; the stand-in shows the panes in its own areas instead.</summary>
	public class DockableWindow : UserControl
	{
		public UltraDockManager Owner;
	}

	public class WindowDockingArea : Panel
	{
		public UltraDockManager Owner;
	}

	public class UnpinnedTabArea : UserControl
	{
		public UltraDockManager Owner;
	}

	/// <summary>Holds a sliding-out pane; no pane is unpinned here, so it stays hidden.</summary>
	public class AutoHideControl : UserControl
	{
		public UltraDockManager Owner;
		public AutoHideControl() { Visible = false; }
	}

	public class UltraDockManager : Component, ISupportInitialize
	{
		readonly DockAreasCollection dockAreas = new DockAreasCollection();
		readonly ControlPanesCollection controlPanes;
		readonly GroupSettings defaultGroupSettings = new GroupSettings();
		public AnimationSpeed AnimationSpeed;
		public CaptionStyle CaptionStyle;
		public bool CompressUnpinnedTabs, ShowCloseButton, ShowDisabledButtons, UseDefaultContextMenus;
		public Color DragWindowColor;
		public Control HostControl;
		public DefaultableBoolean ShowMenuButton, UseFlatMode;
		public int SplitterBarWidth = 3;
		public Infragistics.Win.UltraWinTabs.TabStyle UnpinnedTabStyle;
		public WindowStyle WindowStyle;

		public event PanesEventHandler AfterSplitterDrag;

		public UltraDockManager() { controlPanes = new ControlPanesCollection(dockAreas); }
		public UltraDockManager(IContainer container) : this() { container.Add(this); }

		public DockAreasCollection DockAreas { get { return dockAreas; } }
		public ControlPanesCollection ControlPanes { get { return controlPanes; } }
		public GroupSettings DefaultGroupSettings { get { return defaultGroupSettings; } }

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit()
		{
			if (HostControl == null)
				return;
			for (int i = 0; i < dockAreas.Count; i++)
			{
				DockAreaPane area = dockAreas[i];
				if (area.AreaControl != null || !area.Panes.GetEnumerator().MoveNext())
					continue;
				Panel panel = new Panel();
				panel.Dock = area.DockStyle;
				Size size = area.Size;
				if (panel.Dock == DockStyle.Left || panel.Dock == DockStyle.Right)
					panel.Width = size.Width > 0 ? size.Width : 200;
				else
					panel.Height = size.Height > 0 ? size.Height : 200;
				Splitter splitter = new Splitter();
				splitter.Dock = area.DockStyle;
				splitter.Width = splitter.Height = SplitterBarWidth;
				splitter.SplitterMoved += delegate
				{
					if (AfterSplitterDrag != null)
						AfterSplitterDrag(this, new PanesEventArgs());
				};
				Place(panel, splitter);
				area.Splitter = splitter;
				area.Fill(panel);
				area.Closed = area.Closed;
			}
			// The designer's own pane holders are left empty now.
			foreach (Control c in HostControl.Controls)
				if (c is WindowDockingArea && ((WindowDockingArea)c).Owner == this)
					c.Visible = false;
		}

		/// <summary>Docks the panel and its splitter after the toolbars and before the control that fills the host.</summary>
		void Place(Panel panel, Splitter splitter)
		{
			Control.ControlCollection controls = HostControl.Controls;
			int fill = -1;
			for (int i = 0; i < controls.Count && fill < 0; i++)
				if (controls[i].Dock == DockStyle.Fill)
					fill = i;
			controls.Add(panel);
			controls.Add(splitter);
			if (fill >= 0)
			{
				controls.SetChildIndex(panel, fill + 1);
				controls.SetChildIndex(splitter, fill + 1);
			}
		}
	}
}
