/*
 * Stand-in for the C1.C1Excel workbook, written from the calls in SELVETIX only.
 * It keeps the sheets, cells and styles the code sets and writes a real .xls file (BIFF8) through
 * the NPOI package.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace C1.C1Excel
{
	public enum XLAlignHorzEnum { General, Center }

	public class XLStyle
	{
		public XLStyle(C1XLBook book) { }
		public Color BackColor = Color.Empty;
		public string Format;
		public XLAlignHorzEnum AlignHorz;
	}

	public class XLCell
	{
		public object Value;
		public XLStyle Style;
	}

	public class XLColumn
	{
		/// <summary>Width in twips (1/1440 inch).</summary>
		public int Width = -1;
	}

	public class XLColumnCollection
	{
		internal readonly Dictionary<int, XLColumn> cols = new Dictionary<int, XLColumn>();
		public XLColumn this[int index] { get { XLColumn c; if (!cols.TryGetValue(index, out c)) cols[index] = c = new XLColumn(); return c; } }
	}

	public class XLSheet
	{
		internal readonly string name;
		internal readonly SortedDictionary<long, XLCell> cells = new SortedDictionary<long, XLCell>();
		internal XLSheet(string n) { name = n; Columns = new XLColumnCollection(); }
		public XLColumnCollection Columns { get; private set; }
		public XLCell this[int row, int col]
		{
			get
			{
				long key = ((long)row << 16) | (uint)col;
				XLCell c;
				if (!cells.TryGetValue(key, out c)) cells[key] = c = new XLCell();
				return c;
			}
		}
	}

	public class XLSheetCollection
	{
		internal readonly List<XLSheet> list = new List<XLSheet>();
		public XLSheet Add(string name) { XLSheet s = new XLSheet(name); list.Add(s); return s; }
		public void Clear() { list.Clear(); }
	}

	public class C1XLBook : System.ComponentModel.Component
	{
		/// <summary>
		/// Starts with no sheets, so a sheet exists only after Sheets.Add; a new C1XLBook already
		/// holds one empty sheet, which sample code reaches as Sheets[0].
		/// </summary>
		public C1XLBook() { Sheets = new XLSheetCollection(); }
		public XLSheetCollection Sheets { get; private set; }
		public void Clear() { Sheets.Clear(); }

		/// <summary>Writes the workbook as an Excel 97-2003 (.xls) file.</summary>
		public void Save(string fileName)
		{
			HSSFWorkbook wb = new HSSFWorkbook();
			Dictionary<XLStyle, ICellStyle> made = new Dictionary<XLStyle, ICellStyle>();
			ICellStyle dateStyle = wb.CreateCellStyle();
			dateStyle.DataFormat = wb.CreateDataFormat().GetFormat("dd.mm.yyyy hh:mm:ss");
			HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (XLSheet xs in Sheets.list)
			{
				string name = WorkbookUtil.CreateSafeSheetName(string.IsNullOrEmpty(xs.name) ? "Sheet" : xs.name);
				for (int k = 2; names.Contains(name); k++) name = WorkbookUtil.CreateSafeSheetName(xs.name + " " + k);
				names.Add(name);
				ISheet sh = wb.CreateSheet(name);
				foreach (KeyValuePair<int, XLColumn> c in xs.Columns.cols)
					if (c.Value.Width >= 0) sh.SetColumnWidth(c.Key, Math.Min(255 * 256, c.Value.Width * 256 * 96 / 1440 / 7));
				foreach (KeyValuePair<long, XLCell> kv in xs.cells)
				{
					int r = (int)(kv.Key >> 16), col = (int)(kv.Key & 0xFFFF);
					IRow row = sh.GetRow(r) ?? sh.CreateRow(r);
					ICell cell = row.CreateCell(col);
					object v = kv.Value.Value;
					if (v is DateTime) { cell.SetCellValue((DateTime)v); cell.CellStyle = dateStyle; }
					else if (v is string) cell.SetCellValue((string)v);
					else if (v is bool) cell.SetCellValue((bool)v);
					else if (v is IConvertible && v != null) cell.SetCellValue(Convert.ToDouble(v));
					else if (v != null) cell.SetCellValue(v.ToString());
					if (kv.Value.Style != null) cell.CellStyle = StyleFor(wb, made, kv.Value.Style);
				}
			}
			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write)) wb.Write(fs);
		}

		static ICellStyle StyleFor(HSSFWorkbook wb, Dictionary<XLStyle, ICellStyle> made, XLStyle s)
		{
			ICellStyle cs;
			if (made.TryGetValue(s, out cs)) return cs;
			cs = wb.CreateCellStyle();
			if (!string.IsNullOrEmpty(s.Format)) cs.DataFormat = wb.CreateDataFormat().GetFormat(s.Format);
			if (s.AlignHorz == XLAlignHorzEnum.Center) cs.Alignment = HorizontalAlignment.Center;
			if (!s.BackColor.IsEmpty)
			{
				NPOI.HSSF.Util.HSSFColor c = wb.GetCustomPalette().FindSimilarColor(s.BackColor.R, s.BackColor.G, s.BackColor.B);
				cs.FillForegroundColor = c.Indexed;
				cs.FillPattern = FillPattern.SolidForeground;
			}
			made[s] = cs;
			return cs;
		}
	}
}
