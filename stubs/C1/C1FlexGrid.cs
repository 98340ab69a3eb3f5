/*
 * Stand-in for the C1.Win.C1FlexGrid grid, written from the calls in SELVETIX only.
 * C1FlexGrid paints a plain grid itself: fixed header rows, tree nodes with +/- symbols, check boxes,
 * images, named cell styles, owner drawing, a text or list editor, added/deleted rows and printing.
 *
 * StyleInfo format (the string the designer code assigns from the .resx): one style per line
 * (lines may also be separated by tabs), each written as
 *     Name{Key:Value;Key:Value;...}
 * Keys: BackColor, ForeColor (a colour name, #RRGGBB, #AARRGGBB or "R,G,B"), Font (as FontConverter
 * writes it with the invariant culture, e.g. "Microsoft Sans Serif, 8.25pt, style=Bold"),
 * TextAlign (LeftCenter, CenterCenter, RightCenter), DataType (System.String, System.Double,
 * System.Int32, System.DateTime) and Format (a .NET format string used to show the value).
 * Unknown keys are skipped. Example:  TimeStyle{DataType:System.DateTime;Format:dd.MM.yyyy HH:mm:ss;}
 * The styles "Normal", "Fixed" and "Highlight", when given, set the look of ordinary cells, header
 * cells and the selection.
 *
 * ColumnInfo format (as the designer code writes it): "cols,fixedCols,fixedRows,x,x,width,Columns:"
 * then tab-separated entries "index{Key:Value;...}" with the keys Width, Visible, AllowEditing,
 * AllowResizing, TextAlign (others skipped).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
	public enum BorderStyleEnum { FixedSingle, Light3D }
}

namespace C1.Win.C1FlexGrid
{
	public enum AllowDraggingEnum { None }
	public enum AllowSortingEnum { None }
	public enum CheckEnum { None, Checked, Unchecked }
	[Flags] public enum DrawCellFlags { Background = 1, Border = 2, Content = 4 }
	public enum DrawModeEnum { Normal, OwnerDraw }
	public enum EditFlags { None }
	public enum FocusRectEnum { None }
	public enum ImageAlignEnum { CenterCenter }
	public enum KeyActionEnum { None }
	public enum NodeTypeEnum { Root, Parent, FirstChild, NextSibling }
	public enum PrintGridFlags { None, FitToPageWidth }
	public enum SelectionModeEnum { Cell, Row, RowRange }
	public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }
	[Flags] public enum TreeStyleFlags { Symbols = 1, Complete = 3 }

	public delegate void RowColEventHandler(object sender, RowColEventArgs e);
	public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);

	public class RowColEventArgs : EventArgs
	{
		public int Row, Col;
		public bool Cancel;
		public RowColEventArgs(int row, int col) { Row = row; Col = col; }
	}

	public class OwnerDrawCellEventArgs : EventArgs
	{
		readonly C1FlexGrid grid;
		public int Row, Col;
		public Rectangle Bounds;
		public Graphics Graphics;
		public bool Handled;
		internal OwnerDrawCellEventArgs(C1FlexGrid g, Graphics gr, int r, int c, Rectangle b) { grid = g; Graphics = gr; Row = r; Col = c; Bounds = b; }
		/// <summary>Draws the given parts of the cell the usual way; the grid then leaves the cell to the handler.</summary>
		public void DrawCell(DrawCellFlags flags) { Handled = true; grid.PaintCell(Graphics, Row, Col, Bounds, flags); }
	}

	public class CellStyle
	{
		public string Name;
		public Type DataType;
		public IDictionary ImageMap, DataMap;
		public TextAlignEnum TextAlign = TextAlignEnum.LeftCenter;
		public ImageAlignEnum ImageAlign;
		public Color BackColor = Color.Empty, ForeColor = Color.Empty;
		public Font Font;
		public string Format;
		internal bool AlignSet;
		internal CellStyle(string name) { Name = name; }
		internal CellStyle Copy(string name)
		{
			CellStyle s = (CellStyle)MemberwiseClone();
			s.Name = name;
			return s;
		}
	}

	public class CellStyleCollection
	{
		readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>(StringComparer.OrdinalIgnoreCase);
		public CellStyle this[string name] { get { CellStyle s; styles.TryGetValue(name, out s); return s; } }
		public CellStyle Add(string name) { CellStyle s = new CellStyle(name); styles[name] = s; return s; }
		public CellStyle Add(string name, CellStyle basedOn) { CellStyle s = basedOn.Copy(name); styles[name] = s; return s; }
		internal void Clear() { styles.Clear(); }
	}

	public class RowCol
	{
		internal C1FlexGrid grid;
		public object UserData;
		public CellStyle Style;
		bool visible = true;
		/// <summary>Showing or hiding a row or column lays the grid out and repaints it.</summary>
		public bool Visible { get { return visible; } set { visible = value; grid.Changed(); } }
		public bool AllowEditing = true;
		public int Index { get { return this is Row ? grid.rows.list.IndexOf((Row)this) : grid.cols.list.IndexOf((Column)this); } }
	}

	public class Row : RowCol
	{
		internal int level = -1;
		internal bool collapsed;
		internal Dictionary<int, Cell> cells = new Dictionary<int, Cell>();
		public Node Node { get { return level < 0 ? null : new Node(this); } }
		internal Cell CellAt(int c, bool create)
		{
			Cell cell;
			if (!cells.TryGetValue(c, out cell) && create) cells[c] = cell = new Cell();
			return cell;
		}
	}

	public class Column : RowCol
	{
		internal int width = -1;
		public int Width { get { return width < 0 ? grid.cols.DefaultSize : width; } set { width = value; grid.Invalidate(); } }
		public TextAlignEnum TextAlign { get { return align; } set { align = value; alignSet = true; } }
		internal TextAlignEnum align; internal bool alignSet;
		/// <summary>
		/// Only stored here: the stub has no mouse resizing of columns, while C1FlexGrid lets the
		/// user drag a column border to change its width.
		/// </summary>
		public bool AllowResizing = true;
	}

	internal class Cell
	{
		public object Data;
		public CheckEnum Check;
		public Image Image;
		public CellStyle Style;
	}

	public class Node
	{
		readonly Row row;
		internal Node(Row r) { row = r; }
		public Row Row { get { return row; } }
		public int Level { get { return row.level; } }
		public bool Collapsed { get { return row.collapsed; } set { row.collapsed = value; row.grid.Invalidate(); } }
		public int Children
		{
			get
			{
				int n = 0;
				for (Node c = GetNode(NodeTypeEnum.FirstChild); c != null; c = c.GetNode(NodeTypeEnum.NextSibling)) n++;
				return n;
			}
		}
		public Node GetNode(NodeTypeEnum type)
		{
			List<Row> list = row.grid.rows.list;
			int i = list.IndexOf(row);
			switch (type)
			{
				case NodeTypeEnum.Parent:
					for (int k = i - 1; k >= 0; k--)
						if (list[k].level >= 0 && list[k].level < row.level) return new Node(list[k]);
					return null;
				case NodeTypeEnum.Root:
					Node n = this;
					for (Node p = GetNode(NodeTypeEnum.Parent); p != null; p = p.GetNode(NodeTypeEnum.Parent)) n = p;
					return n;
				case NodeTypeEnum.FirstChild:
					for (int k = i + 1; k < list.Count; k++)
					{
						if (list[k].level < 0) continue;
						return list[k].level == row.level + 1 ? new Node(list[k]) : null;
					}
					return null;
				default:
					for (int k = i + 1; k < list.Count; k++)
					{
						if (list[k].level < 0 || list[k].level > row.level) continue;
						return list[k].level == row.level ? new Node(list[k]) : null;
					}
					return null;
			}
		}
	}

	public class RowCollection : IEnumerable
	{
		readonly C1FlexGrid grid;
		internal readonly List<Row> list = new List<Row>();
		internal int defaultSize = 17;
		public int Fixed = 1;
		public int MinSize, MaxSize;
		internal RowCollection(C1FlexGrid g) { grid = g; }
		public int DefaultSize { get { return defaultSize; } set { defaultSize = value; grid.Invalidate(); } }
		/// <summary>
		/// This one height serves every row in the stub, while C1FlexGrid rows can each have their
		/// own height.
		/// </summary>
		internal int Height
		{
			get
			{
				int h = Math.Max(defaultSize, MinSize);
				if (MaxSize > 0 && MaxSize >= MinSize) h = Math.Min(h, MaxSize);
				return Math.Max(h, 4);
			}
		}
		public Row this[int index] { get { return list[index]; } }
		public int Count
		{
			get { return list.Count; }
			set
			{
				while (list.Count > value) list.RemoveAt(list.Count - 1);
				while (list.Count < value) list.Add(new Row { grid = grid });
				grid.Changed();
			}
		}
		public Row Add() { Row r = new Row { grid = grid }; list.Add(r); grid.Changed(); return r; }
		public Node InsertNode(int index, int level)
		{
			Row r = new Row { grid = grid, level = level };
			list.Insert(index, r);
			grid.Changed();
			return r.Node;
		}
		public void Remove(int index) { list.RemoveAt(index); grid.Changed(); }
		public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
	}

	public class ColumnCollection
	{
		readonly C1FlexGrid grid;
		internal readonly List<Column> list = new List<Column>();
		internal int DefaultSize = 85;
		public int Fixed;
		internal ColumnCollection(C1FlexGrid g) { grid = g; }
		public Column this[int index] { get { return list[index]; } }
		public int Count
		{
			get { return list.Count; }
			set
			{
				while (list.Count > value) list.RemoveAt(list.Count - 1);
				while (list.Count < value) list.Add(new Column { grid = grid });
				grid.Changed();
			}
		}
	}

	public class CellRange
	{
		readonly C1FlexGrid grid;
		public int r1, c1, r2, c2;
		internal CellRange(C1FlexGrid g, int r, int c) { grid = g; r1 = r2 = r; c1 = c2 = c; }
		public object Data { get { return grid.GetData(r1, c1); } }
	}

	public class GridTree
	{
		readonly C1FlexGrid grid;
		internal GridTree(C1FlexGrid g) { grid = g; }
		public int Column;
		public Color LineColor = Color.Gray;
		public TreeStyleFlags Style = TreeStyleFlags.Symbols;
	}

	public class GridPrinter
	{
		readonly C1FlexGrid grid;
		PrintDocument doc;
		int nextRow;
		internal GridPrinter(C1FlexGrid g) { grid = g; }
		public string Header, Footer;
		public PrintGridFlags PrintGridFlags;
		/// <summary>A document that prints the grid's shown rows, page by page, with the header and footer.</summary>
		public PrintDocument PrintDocument
		{
			get
			{
				if (doc == null)
				{
					doc = new PrintDocument();
					doc.BeginPrint += delegate { nextRow = 0; };
					doc.PrintPage += PrintPage;
				}
				return doc;
			}
		}

		void PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle m = e.MarginBounds;
			float y = m.Top;
			using (Font hf = new Font(grid.Font.FontFamily, grid.Font.Size + 2, FontStyle.Bold))
			{
				if (!string.IsNullOrEmpty(Header)) { DrawAt(g, Header, hf, m.Left, y); y += hf.GetHeight(g) + 4; }
			}
			List<int> cols = grid.ShownCols();
			int total = 0;
			foreach (int c in cols) total += grid.ColWidth(c);
			float scale = (PrintGridFlags == PrintGridFlags.FitToPageWidth && total > m.Width) ? (float)m.Width / total : 1f;
			float footerH = string.IsNullOrEmpty(Footer) ? 0 : grid.Font.GetHeight(g) + 4;
			float rowH = grid.rows.Height * scale;
			List<int> rows = grid.ShownRows();
			var state = g.Save();
			g.TranslateTransform(m.Left, y);
			g.ScaleTransform(scale, scale);
			float yy = 0;
			// the header rows are repeated on every page
			for (int i = 0; i < rows.Count && rows[i] < grid.rows.Fixed; i++) { PrintRow(g, rows[i], cols, (int)yy); yy += grid.rows.Height; }
			int k = Math.Max(nextRow, 0);
			while (k < rows.Count && rows[k] < grid.rows.Fixed) k++;
			for (; k < rows.Count; k++)
			{
				if (y + (yy + grid.rows.Height) * scale > m.Bottom - footerH) break;
				PrintRow(g, rows[k], cols, (int)yy);
				yy += grid.rows.Height;
			}
			g.Restore(state);
			if (!string.IsNullOrEmpty(Footer)) DrawAt(g, Footer, grid.Font, m.Left, m.Bottom - footerH + 2);
			nextRow = k;
			e.HasMorePages = k < rows.Count;
		}

		// placed by a transform: Mono's printed page misplaces text by its own coordinates
		static void DrawAt(Graphics g, string text, Font font, float x, float y)
		{
			var state = g.Save();
			g.TranslateTransform(x, y);
			g.DrawString(text, font, Brushes.Black, 0, 0);
			g.Restore(state);
		}

		void PrintRow(Graphics g, int r, List<int> cols, int y)
		{
			int x = 0;
			foreach (int c in cols)
			{
				Rectangle rc = new Rectangle(x, y, grid.ColWidth(c), grid.rows.Height);
				grid.PaintCell(g, r, c, rc, DrawCellFlags.Background | DrawCellFlags.Border | DrawCellFlags.Content, false);
				x += rc.Width;
			}
		}
	}

	public class C1FlexGrid : Control, ISupportInitialize
	{
		internal readonly RowCollection rows;
		internal readonly ColumnCollection cols;
		/// <summary>
		/// Starts empty, so Styles["Normal"], ["Fixed"] and ["Highlight"] stay null until StyleInfo
		/// or Add creates them; C1FlexGrid always has built-in styles such as Normal, Fixed and
		/// Highlight in its Styles collection.
		/// </summary>
		readonly CellStyleCollection styles = new CellStyleCollection();
		readonly VScrollBar vsb = new VScrollBar();
		readonly HScrollBar hsb = new HScrollBar();
		Control editor;
		int editRow = -1, editCol = -1, initLevel, mouseRow = -1, mouseCol = -1;
		string styleInfo, columnInfo;

		public C1FlexGrid()
		{
			rows = new RowCollection(this);
			cols = new ColumnCollection(this);
			Selection = new CellRange(this, 1, 0);
			Tree = new GridTree(this);
			PrintParameters = new GridPrinter(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			vsb.Dock = DockStyle.Right; hsb.Dock = DockStyle.Bottom;
			vsb.ValueChanged += delegate { EndEdit(true); Invalidate(); };
			hsb.ValueChanged += delegate { EndEdit(true); Invalidate(); };
			Controls.Add(vsb); Controls.Add(hsb);
			// The stub starts with 10 columns, 2 rows, one fixed row and no fixed column; a new
			// C1FlexGrid has 50 rows and 10 columns, with one fixed row and one fixed column.
			cols.Count = 10;
			rows.Count = 2;
		}

		// ---- properties the designer code sets ----
		public AllowDraggingEnum AllowDragging;
		/// <summary>
		/// AllowSorting, AllowDragging, ShowSort, BorderStyle, FocusRect and KeyActionEnter are
		/// only stored and change nothing in this stub. In C1FlexGrid they control sorting by
		/// header click, row and column dragging, the border, the focus rectangle and what the
		/// Enter key does.
		/// </summary>
		public AllowSortingEnum AllowSorting;
		public bool AllowEditing = true, AllowAddNew, AllowDelete, ExtendLastCol, ShowCursor, ShowCellLabels, ShowSort = true;
		public Util.BaseControls.BorderStyleEnum BorderStyle;
		public DrawModeEnum DrawMode;
		public EditFlags EditOptions;
		public FocusRectEnum FocusRect;
		public KeyActionEnum KeyActionEnter;
		public SelectionModeEnum SelectionMode;
		ScrollBars scrollBars = ScrollBars.Both;
		public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; Changed(); } }
		public GridTree Tree { get; private set; }
		public GridPrinter PrintParameters { get; private set; }
		public RowCollection Rows { get { return rows; } }
		public ColumnCollection Cols { get { return cols; } }
		public CellStyleCollection Styles { get { return styles; } }
		public CellRange Selection { get; private set; }
		public int RowSel { get { return Selection.r2; } }
		public int MouseRow { get { return mouseRow; } }
		public int MouseCol { get { return mouseCol; } }

		public event RowColEventHandler BeforeEdit, AfterEdit, BeforeAddRow, BeforeDeleteRow, AfterDeleteRow, AfterCollapse;
		public event OwnerDrawCellEventHandler OwnerDrawCell;

		/// <summary>Named styles in the StyleInfo format described at the top of this file.</summary>
		public string StyleInfo
		{
			get { return styleInfo; }
			set
			{
				styleInfo = value;
				if (string.IsNullOrEmpty(value)) return;
				foreach (string line in value.Split(new[] { '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int b = line.IndexOf('{');
					if (b <= 0) continue;
					CellStyle s = styles[line.Substring(0, b).Trim()] ?? styles.Add(line.Substring(0, b).Trim());
					foreach (KeyValuePair<string, string> kv in Pairs(line.Substring(b + 1).TrimEnd('}', ' ')))
					{
						switch (kv.Key)
						{
							case "BackColor": s.BackColor = C1.PropText.ParseColor(kv.Value); break;
							case "ForeColor": s.ForeColor = C1.PropText.ParseColor(kv.Value); break;
							case "Font": s.Font = (Font)new FontConverter().ConvertFromInvariantString(kv.Value); break;
							case "TextAlign": s.TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), kv.Value, true); s.AlignSet = true; break;
							case "DataType": s.DataType = Type.GetType(kv.Value, false, true); break;
							case "Format": s.Format = kv.Value; break;
						}
					}
				}
				Invalidate();
			}
		}

		/// <summary>Column count, fixed rows/columns and per-column settings (format at the top of this file).</summary>
		public string ColumnInfo
		{
			get { return columnInfo; }
			set
			{
				columnInfo = value;
				int p = value.IndexOf("Columns:", StringComparison.Ordinal);
				string[] head = (p < 0 ? value : value.Substring(0, p)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				int n;
				if (head.Length > 5 && int.TryParse(head[5], out n)) cols.DefaultSize = n;
				if (head.Length > 0 && int.TryParse(head[0], out n)) cols.Count = n;
				if (head.Length > 1 && int.TryParse(head[1], out n)) cols.Fixed = n;
				if (head.Length > 2 && int.TryParse(head[2], out n)) { rows.Fixed = n; if (rows.Count < n) rows.Count = n; }
				if (p < 0) return;
				foreach (string entry in value.Substring(p + 8).Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int b = entry.IndexOf('{');
					if (b <= 0 || !int.TryParse(entry.Substring(0, b), out n) || n >= cols.Count) continue;
					Column col = cols[n];
					foreach (KeyValuePair<string, string> kv in Pairs(entry.Substring(b + 1).TrimEnd('}', ' ')))
					{
						switch (kv.Key)
						{
							case "Width": col.Width = int.Parse(kv.Value); break;
							case "Visible": col.Visible = bool.Parse(kv.Value); break;
							case "AllowEditing": col.AllowEditing = bool.Parse(kv.Value); break;
							case "AllowResizing": col.AllowResizing = bool.Parse(kv.Value); break;
							case "TextAlign": col.TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), kv.Value, true); break;
						}
					}
				}
			}
		}

		static IEnumerable<KeyValuePair<string, string>> Pairs(string body) { return C1.PropText.Pairs(body, ':'); }

		// ---- data ----
		public object this[int row, int col] { get { return GetData(row, col); } set { SetData(row, col, value); } }

		public object GetData(int row, int col)
		{
			Cell c = rows[row].CellAt(col, false);
			return c == null ? null : c.Data;
		}

		/// <summary>
		/// Returns true every time and keeps a value that does not convert exactly as given;
		/// C1FlexGrid's SetData returns false when the value cannot be converted to the cell's data
		/// type.
		/// </summary>
		public bool SetData(int row, int col, object value)
		{
			CellStyle s = StyleOf(row, col);
			rows[row].CellAt(col, true).Data = Coerce(value, s == null ? null : s.DataType);
			Invalidate();
			return true;
		}

		/// <summary>Converts a value to a style's DataType, as the grid keeps typed values; a value that does not convert is kept as given.</summary>
		static object Coerce(object v, Type t)
		{
			object r;
			return TryCoerce(v, t, out r) ? r : v;
		}

		static bool TryCoerce(object v, Type t, out object result)
		{
			result = v;
			if (v == null || t == null || t.IsInstanceOfType(v)) return true;
			string s = v as string;
			try
			{
				if (s != null)
				{
					s = s.Trim();
					if (t == typeof(string)) return true;
					if (t == typeof(DateTime))
					{
						DateTime d;
						if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
							|| DateTime.TryParseExact(s, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
							|| DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) { result = d; return true; }
						return false;
					}
					double x;
					if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out x)
						|| double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out x)) { result = Convert.ChangeType(x, t); return true; }
					return false;
				}
				result = Convert.ChangeType(v, t, CultureInfo.CurrentCulture);
				return true;
			}
			catch { return false; }
		}

		public void SetCellCheck(int row, int col, CheckEnum check) { rows[row].CellAt(col, true).Check = check; Invalidate(); }
		public CheckEnum GetCellCheck(int row, int col) { Cell c = rows[row].CellAt(col, false); return c == null ? CheckEnum.None : c.Check; }
		public void SetCellImage(int row, int col, Image image) { rows[row].CellAt(col, true).Image = image; Invalidate(); }
		public void SetCellStyle(int row, int col, string name) { rows[row].CellAt(col, true).Style = styles[name]; Invalidate(); }

		/// <summary>Clears every cell's value, check, image and style, and the rows' data, styles and tree levels.</summary>
		public void Clear()
		{
			EndEdit(false);
			foreach (Row r in rows.list) { r.cells.Clear(); r.UserData = null; r.Style = null; r.level = -1; r.collapsed = false; }
			Invalidate();
		}

		public void Select(int row, int col)
		{
			EndEdit(true);
			Selection.r1 = Selection.r2 = row;
			Selection.c1 = Selection.c2 = col;
			ShowCell(row);
			Invalidate();
		}

		public Rectangle GetCellRect(int row, int col, bool show)
		{
			if (show) ShowCell(row);
			int y = RowTop(row), x = ColLeft(col);
			return new Rectangle(x, y, ColWidth(col), rows.Height);
		}

		public void BeginInit() { initLevel++; }
		public void EndInit() { if (initLevel > 0) initLevel--; Changed(); }

		// ---- layout ----
		internal CellStyle StyleOf(int row, int col)
		{
			Cell c = rows[row].CellAt(col, false);
			return (c != null && c.Style != null) ? c.Style : (rows[row].Style ?? cols[col].Style);
		}

		internal int ColWidth(int c)
		{
			List<int> shown = ShownCols();
			int w = cols[c].Width;
			if (ExtendLastCol && shown.Count > 0 && shown[shown.Count - 1] == c)
			{
				int sum = 0;
				foreach (int k in shown) sum += cols[k].Width;
				w += Math.Max(0, DataWidth - sum);
			}
			return w;
		}

		int DataWidth { get { return ClientSize.Width - (vsb.Visible ? vsb.Width : 0); } }
		int DataHeight { get { return ClientSize.Height - (hsb.Visible ? hsb.Height : 0); } }

		internal List<int> ShownCols()
		{
			List<int> l = new List<int>();
			for (int c = 0; c < cols.Count; c++) if (cols[c].Visible) l.Add(c);
			return l;
		}

		/// <summary>Rows that are shown: visible ones not inside a collapsed node.</summary>
		internal List<int> ShownRows()
		{
			List<int> l = new List<int>();
			int hideBelow = int.MaxValue;
			for (int r = 0; r < rows.Count; r++)
			{
				Row row = rows[r];
				if (row.level >= 0)
				{
					if (row.level > hideBelow) continue;
					hideBelow = row.collapsed ? row.level : int.MaxValue;
				}
				if (row.Visible) l.Add(r);
			}
			return l;
		}

		List<int> ScrollRows()
		{
			List<int> l = ShownRows();
			l.RemoveAll(r => r < rows.Fixed);
			return l;
		}

		int FixedHeight { get { int n = 0; foreach (int r in ShownRows()) if (r < rows.Fixed) n++; return n * rows.Height; } }
		bool NewRowShown { get { return AllowAddNew && AllowEditing; } }

		int RowTop(int row)
		{
			if (row < rows.Fixed)
			{
				int y = 0;
				foreach (int r in ShownRows()) { if (r == row) return y; if (r < rows.Fixed) y += rows.Height; }
				return -rows.Height;
			}
			List<int> l = ScrollRows();
			int i = row >= rows.Count ? l.Count : l.IndexOf(row);
			return i < 0 ? -rows.Height : FixedHeight + (i - vsb.Value) * rows.Height;
		}

		int ColLeft(int col)
		{
			int x = -hsb.Value;
			foreach (int c in ShownCols()) { if (c == col) return x; x += ColWidth(c); }
			return x;
		}

		int RowAt(int y)
		{
			if (y < 0 || y >= DataHeight) return -1;
			int fixedH = FixedHeight;
			if (y < fixedH)
			{
				int k = y / rows.Height;
				foreach (int r in ShownRows()) if (r < rows.Fixed && k-- == 0) return r;
				return -1;
			}
			List<int> l = ScrollRows();
			int i = (y - fixedH) / rows.Height + vsb.Value;
			if (i < l.Count) return l[i];
			return (i == l.Count && NewRowShown) ? rows.Count : -1;
		}

		int ColAt(int x)
		{
			if (x < 0 || x >= DataWidth) return -1;
			int left = -hsb.Value;
			foreach (int c in ShownCols()) { int w = ColWidth(c); if (x >= left && x < left + w) return c; left += w; }
			return -1;
		}

		void ShowCell(int row)
		{
			if (row < rows.Fixed) return;
			int i = ScrollRows().IndexOf(row);
			if (i < 0) return;
			int page = Math.Max(1, (DataHeight - FixedHeight) / rows.Height);
			if (i < vsb.Value) vsb.Value = i;
			else if (i >= vsb.Value + page) vsb.Value = Math.Min(Math.Max(0, vsb.Maximum), i - page + 1);
		}

		internal void Changed()
		{
			if (initLevel > 0 || rows == null || cols == null) return;
			int total = ScrollRows().Count + (NewRowShown ? 1 : 0);
			int page = Math.Max(1, (Height - FixedHeight - hsb.Height) / Math.Max(1, rows.Height));
			vsb.Visible = (scrollBars & ScrollBars.Vertical) != 0 && total > page;
			vsb.Minimum = 0; vsb.LargeChange = page; vsb.SmallChange = 1;
			vsb.Maximum = Math.Max(0, total - 1);
			if (vsb.Value > Math.Max(0, total - page)) vsb.Value = Math.Max(0, total - page);
			int width = 0;
			foreach (int c in ShownCols()) width += cols[c].Width;
			int view = Math.Max(1, ClientSize.Width - (vsb.Visible ? vsb.Width : 0));
			hsb.Visible = (scrollBars & ScrollBars.Horizontal) != 0 && width > view;
			hsb.Minimum = 0; hsb.LargeChange = view; hsb.SmallChange = 20;
			hsb.Maximum = Math.Max(0, width - 1);
			if (hsb.Value > Math.Max(0, width - view)) hsb.Value = Math.Max(0, width - view);
			Invalidate();
		}

		protected override void OnResize(EventArgs e) { base.OnResize(e); Changed(); }

		// ---- painting ----
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			if (initLevel > 0) return;
			List<int> shownCols = ShownCols();
			List<int> shown = ShownRows();
			var clip = g.Clip;
			g.SetClip(new Rectangle(0, 0, DataWidth, DataHeight));
			foreach (int r in shown)
			{
				int y = RowTop(r);
				if (y + rows.Height < 0 || y > DataHeight) continue;
				if (r >= rows.Fixed && y < FixedHeight) continue;
				int x = -hsb.Value;
				foreach (int c in shownCols)
				{
					int w = ColWidth(c);
					if (x + w >= 0 && x < DataWidth) DrawOne(g, r, c, new Rectangle(x, y, w, rows.Height));
					x += w;
				}
			}
			if (NewRowShown)
			{
				int y = RowTop(rows.Count);
				if (y >= FixedHeight && y < DataHeight)
					using (Pen p = new Pen(Color.DarkGray)) { g.DrawRectangle(p, 0, y, DataWidth - 1, rows.Height - 1); g.DrawString("*", Font, Brushes.Gray, 2, y + 1); }
			}
			g.Clip = clip;
		}

		void DrawOne(Graphics g, int r, int c, Rectangle rc)
		{
			if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null)
			{
				OwnerDrawCellEventArgs a = new OwnerDrawCellEventArgs(this, g, r, c, rc);
				OwnerDrawCell(this, a);
				if (a.Handled) return;
			}
			PaintCell(g, r, c, rc, DrawCellFlags.Background | DrawCellFlags.Border | DrawCellFlags.Content);
		}

		bool IsSelected(int r, int c)
		{
			if (r < rows.Fixed || c < cols.Fixed) return false;
			int r1 = Math.Min(Selection.r1, Selection.r2), r2 = Math.Max(Selection.r1, Selection.r2);
			if (r < r1 || r > r2) return false;
			return SelectionMode != SelectionModeEnum.Cell || c == Selection.c1;
		}

		internal void PaintCell(Graphics g, int r, int c, Rectangle rc, DrawCellFlags flags) { PaintCell(g, r, c, rc, flags, true); }

		internal void PaintCell(Graphics g, int r, int c, Rectangle rc, DrawCellFlags flags, bool showSelection)
		{
			bool isFixed = r < rows.Fixed || c < cols.Fixed;
			CellStyle baseStyle = styles[isFixed ? "Fixed" : "Normal"];
			CellStyle s = StyleOf(r, c);
			Color back = Pick(s == null ? Color.Empty : s.BackColor, baseStyle == null ? Color.Empty : baseStyle.BackColor, isFixed ? SystemColors.Control : SystemColors.Window);
			Color fore = Pick(s == null ? Color.Empty : s.ForeColor, baseStyle == null ? Color.Empty : baseStyle.ForeColor, ForeColor);
			if (showSelection && IsSelected(r, c))
			{
				CellStyle hl = styles["Highlight"];
				back = hl != null && !hl.BackColor.IsEmpty ? hl.BackColor : SystemColors.Highlight;
				fore = hl != null && !hl.ForeColor.IsEmpty ? hl.ForeColor : SystemColors.HighlightText;
			}
			if ((flags & DrawCellFlags.Background) != 0)
				using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, rc);
			if ((flags & DrawCellFlags.Border) != 0)
				using (Pen p = new Pen(isFixed ? SystemColors.ControlDark : Color.LightGray)) g.DrawRectangle(p, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
			if ((flags & DrawCellFlags.Content) == 0) return;
			Rectangle inner = Rectangle.Inflate(rc, -2, 0);
			Row row = rows[r];
			if (c == Tree.Column && row.level >= 0)
			{
				inner.X += row.level * 12; inner.Width -= row.level * 12;
				if (row.Node.GetNode(NodeTypeEnum.FirstChild) != null)
				{
					Rectangle box = new Rectangle(inner.X, rc.Y + (rc.Height - 9) / 2, 8, 8);
					using (Pen p = new Pen(Tree.LineColor))
					{
						g.DrawRectangle(p, box);
						g.DrawLine(p, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
						if (row.collapsed) g.DrawLine(p, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
					}
				}
				inner.X += 12; inner.Width -= 12;
			}
			Cell cell = row.CellAt(c, false);
			if (cell != null && cell.Check != CheckEnum.None)
			{
				ControlPaint.DrawCheckBox(g, new Rectangle(inner.X, rc.Y + (rc.Height - 13) / 2, 13, 13), cell.Check == CheckEnum.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
				inner.X += 16; inner.Width -= 16;
			}
			object data = cell == null ? null : cell.Data;
			Image img = cell == null ? null : cell.Image;
			if (img == null && s != null && s.ImageMap != null && data != null && s.ImageMap.Contains(data)) img = s.ImageMap[data] as Image;
			TextAlignEnum align = (s != null && s.AlignSet) ? s.TextAlign : cols[c].alignSet ? cols[c].TextAlign : TextAlignEnum.LeftCenter;
			string text = DisplayText(data, s);
			if (img != null)
			{
				int ix = string.IsNullOrEmpty(text.Trim()) ? inner.X + (inner.Width - img.Width) / 2 : inner.X;
				g.DrawImage(img, ix, rc.Y + (rc.Height - img.Height) / 2, img.Width, img.Height);
				if (ix == inner.X) { inner.X += img.Width + 2; inner.Width -= img.Width + 2; }
			}
			if (text.Length == 0) return;
			Font f = (s != null && s.Font != null) ? s.Font : (baseStyle != null && baseStyle.Font != null) ? baseStyle.Font : Font;
			TextFormatFlags tf = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
			if (align == TextAlignEnum.CenterCenter) tf |= TextFormatFlags.HorizontalCenter;
			else if (align == TextAlignEnum.RightCenter) tf |= TextFormatFlags.Right;
			// placed by a transform: Mono's printed page misplaces text by its own coordinates
			var state = g.Save();
			g.TranslateTransform(inner.X, inner.Y);
			TextRenderer.DrawText(g, text, f, new Rectangle(0, 0, inner.Width, inner.Height), fore, tf);
			g.Restore(state);
		}

		static Color Pick(Color a, Color b, Color c) { return !a.IsEmpty ? a : !b.IsEmpty ? b : c; }

		static string DisplayText(object data, CellStyle s)
		{
			if (data == null) return "";
			if (s != null && s.DataMap != null) return s.DataMap.Contains(data) ? Convert.ToString(s.DataMap[data]) : "";
			IFormattable f = data as IFormattable;
			if (f != null && s != null && !string.IsNullOrEmpty(s.Format)) return f.ToString(s.Format, CultureInfo.CurrentCulture);
			if (data is DateTime) return ((DateTime)data).ToString("dd.MM.yyyy HH:mm:ss");
			return Convert.ToString(data, CultureInfo.CurrentCulture);
		}

		// ---- mouse and keys ----
		protected override void OnMouseMove(MouseEventArgs e)
		{
			mouseRow = RowAt(e.Y); mouseCol = ColAt(e.X);
			if (mouseRow >= rows.Count) mouseRow = -1;
			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			int r = RowAt(e.Y), c = ColAt(e.X);
			mouseRow = r < rows.Count ? r : -1; mouseCol = c;
			EndEdit(true);
			if (e.Button == MouseButtons.Left && r >= 0 && c >= 0)
			{
				if (r >= rows.Count) { AddRowAndEdit(c); base.OnMouseDown(e); return; }
				// A click selects a single cell, so r1 and r2 never differ here; C1FlexGrid also
				// builds ranges by shift-click or dragging, for example in RowRange mode.
				if (r >= rows.Fixed && c >= cols.Fixed) { Selection.r1 = Selection.r2 = r; Selection.c1 = Selection.c2 = c; Invalidate(); }
				Row row = rows[r];
				int x = ColLeft(c) + 2;
				if (c == Tree.Column && row.level >= 0)
				{
					x += row.level * 12;
					if (e.X >= x && e.X < x + 12 && row.Node.GetNode(NodeTypeEnum.FirstChild) != null)
					{
						row.collapsed = !row.collapsed;
						Changed();
						if (AfterCollapse != null) AfterCollapse(this, new RowColEventArgs(r, c));
						base.OnMouseDown(e);
						return;
					}
					x += 12;
				}
				Cell cell = row.CellAt(c, false);
				if (cell != null && cell.Check != CheckEnum.None && e.X >= x && e.X < x + 16 && CanEdit(r, c))
				{
					RowColEventArgs a = new RowColEventArgs(r, c);
					if (BeforeEdit != null) BeforeEdit(this, a);
					if (!a.Cancel)
					{
						cell.Check = cell.Check == CheckEnum.Checked ? CheckEnum.Unchecked : CheckEnum.Checked;
						Invalidate();
						if (AfterEdit != null) AfterEdit(this, new RowColEventArgs(r, c));
					}
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int r = RowAt(e.Y), c = ColAt(e.X);
			if (e.Button == MouseButtons.Left && r >= rows.Fixed && r < rows.Count && c >= 0) StartEdit(r, c, null);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (!vsb.Visible) return;
			int v = vsb.Value - Math.Sign(e.Delta) * 3;
			vsb.Value = Math.Max(0, Math.Min(v, Math.Max(0, vsb.Maximum - vsb.LargeChange + 1)));
		}

		protected override bool IsInputKey(Keys k)
		{
			switch (k & Keys.KeyCode) { case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: return true; }
			return base.IsInputKey(k);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled) return;
			List<int> l = ScrollRows();
			int i = l.IndexOf(Selection.r1);
			// Only the arrow keys, F2 and Delete are handled in the stub; Tab, Page Up, Page Down,
			// Home and End move the cursor in C1FlexGrid but do nothing here.
			switch (e.KeyCode)
			{
				case Keys.Up: if (i > 0) Select(l[i - 1], Selection.c1); break;
				case Keys.Down: if (i >= 0 && i < l.Count - 1) Select(l[i + 1], Selection.c1); break;
				case Keys.Left: if (Selection.c1 > cols.Fixed) Select(Selection.r1, Selection.c1 - 1); break;
				case Keys.Right: if (Selection.c1 < cols.Count - 1) Select(Selection.r1, Selection.c1 + 1); break;
				case Keys.F2: StartEdit(Selection.r1, Selection.c1, null); break;
				case Keys.Delete:
					if (AllowDelete && Selection.r1 >= rows.Fixed && Selection.r1 < rows.Count)
					{
						int r = Selection.r1;
						RowColEventArgs a = new RowColEventArgs(r, -1);
						if (BeforeDeleteRow != null) BeforeDeleteRow(this, a);
						if (a.Cancel) break;
						rows.Remove(r);
						if (AfterDeleteRow != null) AfterDeleteRow(this, new RowColEventArgs(r, -1));
						if (Selection.r1 >= rows.Count) Selection.r1 = Selection.r2 = rows.Count - 1;
					}
					break;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!e.Handled && !char.IsControl(e.KeyChar) && Selection.r1 >= rows.Fixed && Selection.r1 < rows.Count)
				StartEdit(Selection.r1, Selection.c1, e.KeyChar.ToString());
		}

		// ---- editing ----
		bool CanEdit(int r, int c)
		{
			return AllowEditing && r >= rows.Fixed && r < rows.Count && c >= cols.Fixed && c < cols.Count
				&& cols[c].AllowEditing && rows[r].AllowEditing;
		}

		void AddRowAndEdit(int c)
		{
			int r = rows.Count;
			rows.Add();
			RowColEventArgs a = new RowColEventArgs(r, c);
			if (BeforeAddRow != null) BeforeAddRow(this, a);
			if (a.Cancel) { if (rows.Count > r) rows.Remove(r); return; }
			Select(r, c);
			StartEdit(r, c, null);
		}

		void StartEdit(int r, int c, string typed)
		{
			if (!CanEdit(r, c)) return;
			RowColEventArgs a = new RowColEventArgs(r, c);
			if (BeforeEdit != null) BeforeEdit(this, a);
			if (a.Cancel) return;
			Cell cell = rows[r].CellAt(c, false);
			if (cell != null && cell.Check != CheckEnum.None && cell.Data == null) return;
			CellStyle s = StyleOf(r, c);
			Rectangle rc = GetCellRect(r, c, true);
			if (s != null && s.DataMap != null)
			{
				ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed, Font = Font };
				List<object> keys = new List<object>();
				foreach (object k in s.DataMap.Keys) keys.Add(k);
				keys.Sort((x, y) => Comparer.Default.Compare(x, y));
				foreach (object k in keys) cb.Items.Add(k);
				cb.DrawItem += (o, de) =>
				{
					de.DrawBackground();
					if (de.Index < 0) return;
					object k = cb.Items[de.Index];
					Image img = s.ImageMap != null && s.ImageMap.Contains(k) ? s.ImageMap[k] as Image : null;
					if (img != null) de.Graphics.DrawImage(img, de.Bounds.X + 2, de.Bounds.Y + (de.Bounds.Height - img.Height) / 2, img.Width, img.Height);
					else TextRenderer.DrawText(de.Graphics, Convert.ToString(s.DataMap[k]), Font, de.Bounds, de.ForeColor, TextFormatFlags.Left);
				};
				object cur = cell == null ? null : cell.Data;
				if (cur != null) cb.SelectedItem = cur;
				cb.SelectionChangeCommitted += delegate { BeginInvoke((MethodInvoker)delegate { EndEdit(true); }); };
				editor = cb;
			}
			else
			{
				TextBox tb = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None, Font = Font };
				tb.Text = typed ?? DisplayText(cell == null ? null : cell.Data, s);
				editor = tb;
			}
			editRow = r; editCol = c;
			editor.Bounds = new Rectangle(rc.X + 1, rc.Y + 1, Math.Max(20, rc.Width - 2), rc.Height - 2);
			editor.KeyDown += (o, ke) =>
			{
				if (ke.KeyCode == Keys.Enter) { ke.Handled = ke.SuppressKeyPress = true; EndEdit(true); }
				else if (ke.KeyCode == Keys.Escape) { ke.Handled = ke.SuppressKeyPress = true; EndEdit(false); }
			};
			editor.Leave += delegate { EndEdit(true); };
			Controls.Add(editor);
			editor.Focus();
			TextBox t = editor as TextBox;
			if (t != null) t.SelectionStart = t.Text.Length;
		}

		void EndEdit(bool commit)
		{
			if (editor == null) return;
			Control ed = editor;
			int r = editRow, c = editCol;
			editor = null;
			bool changed = false;
			if (commit && r < rows.Count && c < cols.Count)
			{
				CellStyle s = StyleOf(r, c);
				object value;
				if (ed is ComboBox) { value = ((ComboBox)ed).SelectedItem; changed = value != null; }
				else changed = TryCoerce(ed.Text, s == null ? null : s.DataType, out value);
				if (changed) rows[r].CellAt(c, true).Data = value;
			}
			Controls.Remove(ed);
			ed.Dispose();
			Focus();
			Invalidate();
			if (changed && AfterEdit != null) AfterEdit(this, new RowColEventArgs(r, c));
		}
	}
}
