// Stand-in for the vendor's toolbars manager (Infragistics.Win.UltraWinToolbars), written from the
// callers in SELVETIX only. Each UltraToolbar becomes a ToolStrip in the dock area of its side;
// each tool on it a ToolStrip item. Tools on toolbars and in menus are instances: their caption,
// image, visibility, state and the ToolClick they raise come from the manager's tool of the same key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// EndInit builds a ToolStrip for each toolbar that has none yet and adds it to the dock area
	/// of its side, making that area on DockWithinContainer when none is registered. For each
	/// placement it records the instance and its item on the manager's tool of the same key, so a
	/// SharedProps setter refreshes every item at once. A click raises ToolClick with that shared
	/// tool, and toggles Checked first on a state button. The toolbars have no grip and can't be
	/// dragged or floated, and the settings that allow docking, floating or customizing change
	/// nothing here.
	/// </summary>
	public enum DockedPosition { Top, Bottom, Left, Right }
	public enum DropDownArrowStyle { Default, Segmented }
	public enum MenuAnimationStyle { Default, Random }
	public enum RuntimeCustomizationOptions { Default, None }
	public enum ToolDisplayStyle { Default, ImageOnlyOnToolbars }
	public enum ToolbarStyle { Default, Office2003 }

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
		public ToolBase Tool { get; private set; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	/// <summary>The normal and pressed appearance of a tool.</summary>
	public class ToolAppearances
	{
		internal Action Changed;
		Infragistics.Win.Appearance appearance;
		public Infragistics.Win.Appearance PressedAppearance;

		public Infragistics.Win.Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value; if (Changed != null) Changed(); }
		}
	}

	/// <summary>What all instances of one key share; a change shows at once on every instance.</summary>
	public class SharedProps
	{
		readonly ToolBase tool;
		string caption = "", toolTipText;
		bool visible = true, enabled = true;
		int width;
		public readonly ToolAppearances AppearancesSmall = new ToolAppearances();
		public string Category;
		public object Tag;
		public ToolDisplayStyle DisplayStyle;

		internal SharedProps(ToolBase tool) { this.tool = tool; AppearancesSmall.Changed = tool.RefreshItems; }

		public string Caption { get { return caption; } set { caption = value ?? ""; tool.RefreshItems(); } }
		public string ToolTipText { get { return toolTipText; } set { toolTipText = value; tool.RefreshItems(); } }
		public bool Visible { get { return visible; } set { visible = value; tool.RefreshItems(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; tool.RefreshItems(); } }
		public int Width { get { return width; } set { width = value; tool.RefreshItems(); } }
	}

	/// <summary>What belongs to one placement of a tool on a toolbar or in a menu.</summary>
	public class InstanceProps
	{
		public readonly ToolAppearances AppearancesSmall = new ToolAppearances();
		public bool IsFirstInGroup;
		public DefaultableBoolean Visible;
		public int Width;
	}

	public abstract class ToolBase
	{
		readonly string key;
		readonly SharedProps sharedProps;
		readonly InstanceProps instanceProps = new InstanceProps();
		/// <summary>The items showing this tool (when it is the manager's tool of its key), each with the instance it stands for.</summary>
		internal readonly List<KeyValuePair<ToolBase, ToolStripItem>> Items = new List<KeyValuePair<ToolBase, ToolStripItem>>();

		protected ToolBase(string key)
		{
			this.key = key;
			sharedProps = new SharedProps(this);
		}

		public string Key { get { return key; } }
		public SharedProps SharedProps { get { return sharedProps; } }
		public InstanceProps InstanceProps { get { return instanceProps; } }

		internal void RefreshItems()
		{
			foreach (KeyValuePair<ToolBase, ToolStripItem> pair in Items)
				RefreshItem(pair.Key, pair.Value);
		}

		internal virtual void RefreshItem(ToolBase instance, ToolStripItem item)
		{
			item.Available = sharedProps.Visible && instance.InstanceProps.Visible != DefaultableBoolean.False;
			item.Enabled = sharedProps.Enabled;
			item.ToolTipText = sharedProps.ToolTipText;
			if (item is ToolStripControlHost)
			{
				int width = instance.InstanceProps.Width > 0 ? instance.InstanceProps.Width : sharedProps.Width;
				if (width > 0)
					item.Width = width;
				return;
			}
			Image image = sharedProps.AppearancesSmall.Appearance == null ? null : sharedProps.AppearancesSmall.Appearance.GetImage(null);
			item.Text = sharedProps.Caption;
			item.Image = image;
			bool onToolbar = !(item is ToolStripMenuItem);
			item.DisplayStyle = onToolbar && image != null ? ToolStripItemDisplayStyle.Image : image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }
	}

	/// <summary>A button that toggles Checked when clicked.</summary>
	public class StateButtonTool : ToolBase
	{
		bool isChecked;
		internal bool CheckedSet;

		/// <summary>
		/// The optionSetKey argument is ignored in this stub, so each state button toggles on its
		/// own; in Infragistics the key puts the tool in an option set, whose state buttons act as
		/// a group.
		/// </summary>
		public StateButtonTool(string key, string optionSetKey) : base(key) { }

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; CheckedSet = true; RefreshItems(); }
		}

		internal override void RefreshItem(ToolBase instance, ToolStripItem item)
		{
			base.RefreshItem(instance, item);
			if (item is ToolStripButton)
				((ToolStripButton)item).Checked = isChecked;
			else if (item is ToolStripMenuItem)
				((ToolStripMenuItem)item).Checked = isChecked;
		}
	}

	/// <summary>A tool that opens a menu of its Tools.</summary>
	public class PopupMenuTool : ToolBase
	{
		readonly ToolsCollection tools = new ToolsCollection();
		public DropDownArrowStyle DropDownArrowStyle;

		public PopupMenuTool(string key) : base(key) { }

		public ToolsCollection Tools { get { return tools; } }
	}

	/// <summary>A tool that shows a control (e.g. a combo editor) on the toolbar.</summary>
	public class ControlContainerTool : ToolBase
	{
		public Control Control;

		public ControlContainerTool(string key) : base(key) { }
	}

	public class ToolsCollection : IEnumerable<ToolBase>
	{
		readonly List<ToolBase> list = new List<ToolBase>();

		/// <summary>The tool with this key (compared without case), or null.</summary>
		public ToolBase this[string key]
		{
			get
			{
				foreach (ToolBase tool in list)
					if (string.Equals(tool.Key, key, StringComparison.OrdinalIgnoreCase))
						return tool;
				return null;
			}
		}

		public void AddRange(ToolBase[] tools) { list.AddRange(tools); }
		public IEnumerator<ToolBase> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>How a toolbar may be moved; kept as set.</summary>
	public class ToolbarSettings
	{
		public DefaultableBoolean AllowCustomize, AllowDockBottom, AllowDockLeft, AllowDockRight, AllowDockTop, AllowFloating, AllowHiding;
		public DefaultableBoolean ShowToolTips, UseLargeImages;
		public TextPlacement CaptionPlacement;
		public Infragistics.Win.Appearance Appearance;
	}

	/// <summary>A row of tools, shown as a ToolStrip (with menu items for the main menu bar).</summary>
	public class UltraToolbar
	{
		readonly string key;
		readonly ToolsCollection tools = new ToolsCollection();
		readonly ToolbarSettings settings = new ToolbarSettings();
		bool visible = true;
		internal ToolStrip Strip;
		public int DockedColumn, DockedRow;
		public DockedPosition DockedPosition;
		public Size FloatingSize;
		public Point FloatingLocation;
		public bool IsMainMenuBar;
		public bool ShowInToolbarList = true;
		public string Text = "";

		public UltraToolbar(string key) { this.key = key; }

		public string Key { get { return key; } }
		public ToolsCollection Tools { get { return tools; } }
		public ToolbarSettings Settings { get { return settings; } }

		public bool Visible
		{
			get { return visible; }
			set { visible = value; if (Strip != null) Strip.Visible = value; }
		}
	}

	public class UltraToolbarsCollection : IEnumerable<UltraToolbar>
	{
		readonly List<UltraToolbar> list = new List<UltraToolbar>();

		public UltraToolbar this[string key]
		{
			get
			{
				foreach (UltraToolbar toolbar in list)
					if (string.Equals(toolbar.Key, key, StringComparison.OrdinalIgnoreCase))
						return toolbar;
				return null;
			}
		}

		public void AddRange(UltraToolbar[] toolbars) { list.AddRange(toolbars); }
		public IEnumerator<UltraToolbar> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>The strip along one side of the form that holds the toolbars docked there, in rows.</summary>
	public class UltraToolbarsDockArea : Control
	{
		DockedPosition dockedPosition;
		UltraToolbarsManager manager;

		public UltraToolbarsDockArea() { Dock = DockStyle.Top; }

		public DockedPosition DockedPosition
		{
			get { return dockedPosition; }
			set
			{
				dockedPosition = value;
				Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return manager; }
			set { manager = value; if (value != null) value.DockAreas.Add(this); }
		}

		/// <summary>Places the toolbars row by row (column by column at the sides) and fits the area to them.</summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			bool across = dockedPosition == DockedPosition.Top || dockedPosition == DockedPosition.Bottom;
			List<UltraToolbar> bars = new List<UltraToolbar>();
			if (manager != null)
				foreach (UltraToolbar bar in manager.Toolbars)
					if (bar.Strip != null && bar.Strip.Parent == this && bar.Visible)
						bars.Add(bar);
			bars.Sort(delegate(UltraToolbar a, UltraToolbar b) { return a.DockedRow != b.DockedRow ? a.DockedRow.CompareTo(b.DockedRow) : a.DockedColumn.CompareTo(b.DockedColumn); });
			int line = 0, along = 0, lineSize = 0, row = int.MinValue;
			foreach (UltraToolbar bar in bars)
			{
				Size size = bar.Strip.GetPreferredSize(Size.Empty);
				if (bar.DockedRow != row)
				{
					line += lineSize;
					along = lineSize = 0;
					row = bar.DockedRow;
				}
				bar.Strip.Bounds = across ? new Rectangle(along, line, size.Width, size.Height) : new Rectangle(line, along, size.Width, size.Height);
				along += across ? size.Width : size.Height;
				lineSize = Math.Max(lineSize, across ? size.Height : size.Width);
			}
			int total = line + lineSize;
			if (across && Height != total)
				Height = total;
			else if (!across && Width != total)
				Width = total;
		}
	}

	/// <summary>Builds the toolbars at EndInit and raises ToolClick with the manager's tool of the clicked key.</summary>
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		readonly ToolsCollection tools = new ToolsCollection();
		readonly UltraToolbarsCollection toolbars = new UltraToolbarsCollection();
		internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();
		readonly HashSet<Control> hosted = new HashSet<Control>();
		public Infragistics.Win.Appearance Appearance, DockAreaAppearance;
		public int DesignerFlags, ShowFullMenusDelay;
		public Control DockWithinContainer;
		public MenuAnimationStyle MenuAnimationStyle;
		public RuntimeCustomizationOptions RuntimeCustomizationOptions;
		public DefaultableBoolean ShowMenuShadows, UseFlatMode, UseOsThemes;
		public bool ShowQuickCustomizeButton, ShowShortcutsInToolTips;
		public ToolbarStyle Style;

		public event ToolClickEventHandler ToolClick;

		public UltraToolbarsManager() { }
		public UltraToolbarsManager(IContainer container) { container.Add(this); }

		/// <summary>The manager's tools, one per key; toolbars and menus show instances of them.</summary>
		public ToolsCollection Tools { get { return tools; } }
		public UltraToolbarsCollection Toolbars { get { return toolbars; } }

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit()
		{
			foreach (UltraToolbar bar in toolbars)
				if (bar.Strip == null)
					Build(bar);
		}

		ToolBase Root(ToolBase instance)
		{
			return tools[instance.Key] ?? instance;
		}

		void Build(UltraToolbar bar)
		{
			ToolStrip strip = new ToolStrip();
			strip.GripStyle = ToolStripGripStyle.Hidden;
			strip.Dock = DockStyle.None;
			strip.AutoSize = true;
			strip.ShowItemToolTips = true;
			strip.Text = bar.Text;
			if (bar.DockedPosition == DockedPosition.Left || bar.DockedPosition == DockedPosition.Right)
				strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			AddItems(strip.Items, bar.Tools, bar.IsMainMenuBar);
			bar.Strip = strip;
			strip.Visible = bar.Visible;
			DockArea(bar.DockedPosition).Controls.Add(strip);
		}

		UltraToolbarsDockArea DockArea(DockedPosition position)
		{
			foreach (UltraToolbarsDockArea area in DockAreas)
				if (area.DockedPosition == position)
					return area;
			UltraToolbarsDockArea added = new UltraToolbarsDockArea();
			added.DockedPosition = position;
			added.ToolbarsManager = this;
			DockWithinContainer.Controls.Add(added);
			return added;
		}

		/// <summary>Adds an item per instance tool; in menus (or on the menu bar) popups become menu items.</summary>
		void AddItems(ToolStripItemCollection items, ToolsCollection instances, bool menu)
		{
			foreach (ToolBase instance in instances)
			{
				ToolBase root = Root(instance);
				StateButtonTool state = instance as StateButtonTool, rootState = root as StateButtonTool;
				if (state != null && state.CheckedSet && rootState != null && rootState != state)
				{
					rootState.Checked = state.Checked;
					state.CheckedSet = false;
				}
				ToolStripItem item = CreateItem(instance, root, menu);
				if (item == null)
					continue;
				if (instance.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				items.Add(item);
				root.Items.Add(new KeyValuePair<ToolBase, ToolStripItem>(instance, item));
				root.RefreshItem(instance, item);
			}
		}

		ToolStripItem CreateItem(ToolBase instance, ToolBase root, bool menu)
		{
			ToolStripItem item;
			PopupMenuTool popup = root as PopupMenuTool;
			ControlContainerTool container = root as ControlContainerTool;
			if (popup != null)
			{
				ToolStripDropDownItem dropDown;
				if (menu)
					dropDown = new ToolStripMenuItem();
				else if (popup.DropDownArrowStyle == DropDownArrowStyle.Segmented || (instance as PopupMenuTool ?? popup).DropDownArrowStyle == DropDownArrowStyle.Segmented)
				{
					ToolStripSplitButton split = new ToolStripSplitButton();
					split.ButtonClick += delegate { OnToolClick(root); };
					dropDown = split;
				}
				else
					dropDown = new ToolStripDropDownButton();
				AddItems(dropDown.DropDownItems, popup.Tools, true);
				return dropDown;
			}
			if (container != null)
			{
				if (container.Control == null || hosted.Contains(container.Control))
					return null;
				hosted.Add(container.Control);
				return new ToolStripControlHost(container.Control);
			}
			if (menu)
				item = new ToolStripMenuItem();
			else
				item = new ToolStripButton();
			item.Click += delegate
			{
				if (root is StateButtonTool)
					((StateButtonTool)root).Checked = !((StateButtonTool)root).Checked;
				OnToolClick(root);
			};
			return item;
		}

		void OnToolClick(ToolBase tool)
		{
			if (ToolClick != null)
				ToolClick(this, new ToolClickEventArgs(tool));
		}
	}
}
