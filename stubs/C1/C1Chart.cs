/*
 * Stand-in for the C1.Win.C1Chart chart, written from the calls in SELVETIX only.
 * C1Chart keeps what the code gives it (chart groups, series with X/Y/Y1 values and styles, axes with
 * Min/Max and a scroll bar, alarm zones, value labels, chart labels, point styles) and paints it
 * plainly: series as polylines (steps, filled areas or Gantt bars by chart type), symbols, zones,
 * value-label lines with draggable markers, labels, header and legend. The data <-> pixel calls map
 * linearly over the plot area; the mouse zooms or pans by the interaction actions.
 *
 * PropBag format (the layout string the designer code assigns from the .resx): one entry per line,
 *     Key=Value            or   Key=Name;Option=Value;Option=Value
 * Keys (all optional):
 *   ChartType=XYPlot|Step|Area|Gantt     type of ChartGroups[0]
 *   Inverted=True                         X axis drawn vertically, Y axis horizontally
 *   Hole=-11111                           Y value that marks a gap in every series
 *   AxisX.Time=True, AxisY.Time=True      annotate that axis as date/time (values are OLE dates)
 *   AxisX.ScrollBar=True                  show the X axis scroll bar when zoomed in (also AxisY.)
 *   AxisY.OnTop=True                      draw the Y axis value labels above the data
 *   Header=text                           header text
 *   Legend=True                           legend shown
 *   Label=Name;Position=TopLeft|TopRight|BottomLeft|BottomRight;BackColor=c;ForeColor=c;Text=t
 *                                         a chart label (ChartLabels[Name]); Text may hold \n
 *   ValueLabelX=Text;Value=v;Color=c;Moveable=True;GridLine=True;MarkerSize=n   (also ValueLabelY=)
 *                                         a value label on the axis; Value is a number or a date
 *   AlarmZone=Name;BackColor=c;Near=v;Far=v;Lower=v;Upper=v;Visible=True
 *                                         a rectangular alarm zone; missing extents span the plot
 *   Series=Label;Color=c                  a series added to ChartGroups[0] (SeriesList[i] in order)
 *   PointStyle=n                          n point styles (PointStylesList[0..n-1])
 *   Action=Rotate|Scale|Translate|Zoom;Modifier=None|Control|Shift|Alt
 *                                         interaction actions in order (Interaction.Actions[i]);
 *                                         Scale zooms by dragging up/down, Translate pans, Zoom
 *                                         zooms into the dragged rectangle, Rotate does nothing in 2D
 * Colours: a name, #RRGGBB, #AARRGGBB or "R,G,B" / "A,R,G,B".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;

namespace C1
{
	/// <summary>Parsing shared by the StyleInfo and PropBag readers.</summary>
	internal static class PropText
	{
		public static Color ParseColor(string s)
		{
			s = s.Trim();
			if (s.StartsWith("#"))
			{
				int v = int.Parse(s.Substring(1), NumberStyles.HexNumber);
				return s.Length == 7 ? Color.FromArgb(255, Color.FromArgb(v)) : Color.FromArgb(v);
			}
			string[] p = s.Split(',');
			if (p.Length == 3) return Color.FromArgb(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]));
			if (p.Length == 4) return Color.FromArgb(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]), int.Parse(p[3]));
			return Color.FromName(s);
		}

		public static IEnumerable<KeyValuePair<string, string>> Pairs(string body, char sep)
		{
			foreach (string part in body.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int c = part.IndexOf(sep);
				if (c > 0) yield return new KeyValuePair<string, string>(part.Substring(0, c).Trim(), part.Substring(c + 1).Trim());
			}
		}

		public static double ParseValue(string s)
		{
			double d;
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
			return DateTime.Parse(s, CultureInfo.InvariantCulture).ToOADate();
		}
	}
}

namespace C1.Win.C1Chart.Export { /// <summary>Only named by a using in the program.</summary>
	public static class NamespaceMarker { } }
namespace C1.Win.C1Chart.Util { /// <summary>Only named by a using in the program.</summary>
	public static class NamespaceMarker { } }
namespace C1.Common { /// <summary>Only named by a using in the program.</summary>
	public static class NamespaceMarker { } }

namespace C1.Win.C1Chart
{
	public enum AlarmZoneShapeEnum { Rectangle, Polygon }
	public enum Chart2DTypeEnum { XYPlot, Step, Area, Gantt }
	public enum CoordinateFocusEnum { YCoord }
	public enum LinePatternEnum { Solid, Dash, LongDash, None }
	public enum PolygonSourceEnum { Y }
	public enum SeriesDisplayEnum { Show, Hide }
	public enum SymbolShapeEnum { None = 0, Box = 1, Tri = 2, InvertedTri = 3, Star = 4, Square = 5 }
	public enum ValueLabelAppearanceEnum { TriangleMarker }

	public class DrawDataSeriesEventArgs : EventArgs { }
	public delegate void DrawDataSeriesEventHandler(object sender, DrawDataSeriesEventArgs e);
	public class TransformEventArgs : EventArgs { }
	public delegate void TransformEventHandler(object sender, TransformEventArgs e);

	/// <summary>One row of values of a series (X, Y or Y1): numbers or dates.</summary>
	public class ChartDataArray
	{
		readonly List<object> items = new List<object>();
		public object this[int i] { get { return items[i]; } set { items[i] = value; } }
		public int Length
		{
			get { return items.Count; }
			set { while (items.Count > value) items.RemoveAt(items.Count - 1); while (items.Count < value) items.Add(0d); }
		}
		public int Add(object value) { items.Add(value); return items.Count - 1; }
		public void RemoveAt(int i) { items.RemoveAt(i); }
		internal void Clear() { items.Clear(); }
		internal double Value(int i)
		{
			object o = items[i];
			if (o is DateTime) return ((DateTime)o).ToOADate();
			try { return Convert.ToDouble(o, CultureInfo.InvariantCulture); } catch { return double.NaN; }
		}
	}

	public class PointDataAccess
	{
		readonly ChartDataSeries s;
		internal PointDataAccess(ChartDataSeries s) { this.s = s; }
		public int Length { get { return Math.Min(s.X.Length, s.Y.Length); } }
		public void Clear() { s.X.Clear(); s.Y.Clear(); s.Y1.Clear(); }
	}

	/// <summary>A series' line; a change repaints the chart that shows the series.</summary>
	public class LineStyle
	{
		internal ChartDataSeries series;
		Color color = Color.Black;
		LinePatternEnum pattern;
		int thickness = 1;
		public Color Color { get { return color; } set { color = value; ChartDataSeries.Repaint(series); } }
		public LinePatternEnum Pattern { get { return pattern; } set { pattern = value; ChartDataSeries.Repaint(series); } }
		public int Thickness { get { return thickness; } set { thickness = value; ChartDataSeries.Repaint(series); } }
	}

	/// <summary>A series' point symbols; a change repaints the chart that shows the series.</summary>
	public class SymbolStyle
	{
		internal ChartDataSeries series;
		SymbolShapeEnum shape;
		Color color = Color.Black, outlineColor = Color.Black;
		int size = 5, outlineWidth = 1;
		public SymbolShapeEnum Shape { get { return shape; } set { shape = value; ChartDataSeries.Repaint(series); } }
		public Color Color { get { return color; } set { color = value; ChartDataSeries.Repaint(series); } }
		public Color OutlineColor { get { return outlineColor; } set { outlineColor = value; ChartDataSeries.Repaint(series); } }
		public int Size { get { return size; } set { size = value; ChartDataSeries.Repaint(series); } }
		public int OutlineWidth { get { return outlineWidth; } set { outlineWidth = value; ChartDataSeries.Repaint(series); } }
	}

	public class ChartDataSeries
	{
		internal ChartData owner;
		public string Label = "", TooltipText = "";
		public bool LegendEntry = true;
		public SeriesDisplayEnum Display;
		public LineStyle LineStyle = new LineStyle();
		public SymbolStyle SymbolStyle = new SymbolStyle();
		public ChartDataArray X = new ChartDataArray(), Y = new ChartDataArray(), Y1 = new ChartDataArray();
		public PointDataAccess PointData { get { return new PointDataAccess(this); } }
		public ChartDataSeries() { LineStyle.series = SymbolStyle.series = this; }
		internal static void Repaint(ChartDataSeries s) { if (s != null && s.owner != null) s.owner.chart.Invalidate(); }
		public bool IsHole(double y) { return owner != null && y == owner.Hole; }
		public double MinY { get { return Extreme(true); } }
		public double MaxY { get { return Extreme(false); } }
		double Extreme(bool min)
		{
			double r = double.NaN;
			for (int i = 0; i < Y.Length; i++)
			{
				double v = Y.Value(i);
				if (double.IsNaN(v) || IsHole(v)) continue;
				if (double.IsNaN(r) || (min ? v < r : v > r)) r = v;
			}
			return r;
		}
		internal double XAt(int i, int seriesIndex) { return i < X.Length ? X.Value(i) : seriesIndex; }
	}

	public class ChartDataSeriesCollection : IEnumerable
	{
		readonly ChartData owner;
		readonly List<ChartDataSeries> list = new List<ChartDataSeries>();
		internal ChartDataSeriesCollection(ChartData o) { owner = o; }
		public ChartDataSeries this[int i] { get { return list[i]; } }
		public int Count { get { return list.Count; } }
		public int Add(ChartDataSeries s) { s.owner = owner; list.Add(s); owner.chart.Invalidate(); return list.Count - 1; }
		public ChartDataSeries AddNewSeries() { ChartDataSeries s = new ChartDataSeries(); Add(s); return s; }
		public void RemoveAll() { list.Clear(); owner.chart.Invalidate(); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>
	/// A point style here holds only a series index and nothing in this stub reads it, so it never
	/// changes how points are drawn. In C1Chart, a point style restyles the points it selects.
	/// </summary>
	public class PointStyle { public int SeriesIndex = -1; }

	public class ChartData
	{
		internal readonly C1Chart chart;
		public double Hole = double.MaxValue;
		public ChartDataSeriesCollection SeriesList { get; private set; }
		public List<PointStyle> PointStylesList { get; private set; }
		internal ChartData(C1Chart c) { chart = c; SeriesList = new ChartDataSeriesCollection(this); PointStylesList = new List<PointStyle>(); }
	}

	public class ChartGroup
	{
		readonly C1Chart chart;
		Chart2DTypeEnum type;
		internal ChartGroup(C1Chart c) { chart = c; ChartData = new ChartData(c); }
		public ChartData ChartData { get; private set; }
		public Chart2DTypeEnum ChartType { get { return type; } set { type = value; chart.Invalidate(); } }

		/// <summary>Turns a client pixel into data values over the plot area.</summary>
		public bool CoordToDataCoord(int x, int y, ref double dataX, ref double dataY)
		{
			chart.PixelToData(x, y, out dataX, out dataY);
			return chart.PlotRect.Contains(x, y);
		}

		/// <summary>Finds the shown point nearest to a pixel; dist is its distance in pixels.</summary>
		public bool CoordToDataIndex(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, ref int pointIndex, ref int distance)
		{
			double best = double.MaxValue;
			seriesIndex = pointIndex = -1;
			ChartDataSeriesCollection list = ChartData.SeriesList;
			for (int s = 0; s < list.Count; s++)
			{
				ChartDataSeries ser = list[s];
				if (ser.Display == SeriesDisplayEnum.Hide) continue;
				for (int i = 0; i < ser.Y.Length; i++)
				{
					double v = ser.Y.Value(i);
					if (double.IsNaN(v) || ser.IsHole(v)) continue;
					PointF p = chart.DataToPixel(ser.XAt(i, s), v);
					// The focus argument is ignored: the distance is always the straight-line
					// pixel distance. In C1Chart, YCoord measures the distance along Y only.
					double d = Math.Sqrt((p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y));
					if (d < best) { best = d; seriesIndex = s; pointIndex = i; }
				}
			}
			distance = seriesIndex < 0 ? int.MaxValue : (int)Math.Round(best);
			return seriesIndex >= 0;
		}
	}

	public class ChartGroupsCollection
	{
		readonly ChartGroup[] groups;
		internal ChartGroupsCollection(C1Chart c) { groups = new[] { new ChartGroup(c), new ChartGroup(c) }; }
		public ChartGroup this[int i] { get { return groups[i]; } }
	}

	public class AxisScrollBar
	{
		readonly Axis axis;
		double min, max, scale = 1, value = 0.5;
		bool visible;
		internal AxisScrollBar(Axis a) { axis = a; }
		public double Min { get { return min; } set { min = value; Apply(); } }
		public double Max { get { return max; } set { max = value; Apply(); } }
		/// <summary>Part of Min..Max shown, 0..1.</summary>
		public double Scale { get { return scale; } set { scale = Math.Max(1e-9, Math.Min(1, value)); Apply(); } }
		/// <summary>Centre of the shown part, 0 (at Min) .. 1 (at Max); the shown part keeps within Min..Max.</summary>
		public double Value { get { return value; } set { this.value = Math.Max(0, Math.Min(1, value)); Apply(); } }
		public bool Visible { get { return visible; } set { visible = value; axis.chart.Layout(); } }
		internal bool HasRange { get { return max > min; } }
		void Apply()
		{
			if (!HasRange) return;
			double span = max - min;
			double lo = Math.Max(min, Math.Min(max - scale * span, min + (value - scale / 2) * span));
			axis.SetRange(lo, lo + scale * span);
			axis.chart.Layout();
		}
		/// <summary>Shows the part lo..hi of the scroll range.</summary>
		internal void ShowRange(double lo, double hi)
		{
			double span = max - min;
			scale = Math.Max(1e-9, Math.Min(1, (hi - lo) / span));
			value = Math.Max(0, Math.Min(1, ((lo + hi) / 2 - min) / span));
			Apply();
		}
	}

	public class ValueLabel
	{
		internal Axis axis;
		double val;
		public string Text = "";
		public Color Color = Color.Red, BackColor = Color.White;
		public bool GridLine, Moveable;
		public int MarkerSize = 8;
		public ValueLabelAppearanceEnum Appearance;
		public event EventHandler ValueChanged;
		public double NumericValue { get { return val; } set { val = value; if (axis != null) axis.chart.Invalidate(); } }
		/// <summary>A date set here raises ValueChanged, as a drag does (the lines grid's time column relies on it);
		/// NumericValue, with which the open dialog places its bounds and puts them back, raises none.</summary>
		public DateTime DateTimeValue { get { return DateTime.FromOADate(val); } set { NumericValue = value.ToOADate(); if (ValueChanged != null) ValueChanged(this, EventArgs.Empty); } }
		/// <summary>Where the marker is drawn, in client pixels.</summary>
		public Rectangle MarkerRectangle { get { return axis == null ? Rectangle.Empty : axis.chart.MarkerRect(this); } }
		internal void Moved(double v) { val = v; if (ValueChanged != null) ValueChanged(this, EventArgs.Empty); }
	}

	public class ValueLabelsCollection : IEnumerable
	{
		readonly Axis axis;
		readonly List<ValueLabel> list = new List<ValueLabel>();
		internal ValueLabelsCollection(Axis a) { axis = a; }
		public int Count { get { return list.Count; } }
		public ValueLabel this[int i] { get { return list[i]; } }
		public ValueLabel this[string text] { get { return list.Find(l => string.Equals(l.Text, text, StringComparison.OrdinalIgnoreCase)); } }
		public int Add(object value, string text)
		{
			ValueLabel l = new ValueLabel { axis = axis, Text = text };
			l.NumericValue = value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
			list.Add(l);
			axis.chart.Invalidate();
			return list.Count - 1;
		}
		internal void Add(ValueLabel l) { l.axis = axis; list.Add(l); }
		public void RemoveAt(int i) { list.RemoveAt(i); axis.chart.Invalidate(); }
		public void Clear() { list.Clear(); axis.chart.Invalidate(); }
		public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
	}

	public class Axis
	{
		internal readonly C1Chart chart;
		internal readonly bool isX;
		double min, max = 1;
		bool autoMin = true, autoMax = true;
		internal bool time;
		internal Axis(C1Chart c, bool x) { chart = c; isX = x; ScrollBar = new AxisScrollBar(this); ValueLabels = new ValueLabelsCollection(this); }
		public AxisScrollBar ScrollBar { get; private set; }
		public ValueLabelsCollection ValueLabels { get; private set; }
		public bool OnTop;
		public bool AutoMin { get { return autoMin; } set { autoMin = value; chart.Invalidate(); } }
		public bool AutoMax { get { return autoMax; } set { autoMax = value; chart.Invalidate(); } }
		/// <summary>Lowest value shown (from the data while AutoMin is set).</summary>
		public double Min { get { return autoMin ? chart.DataRange(isX, true) : min; } set { min = value; autoMin = false; chart.Invalidate(); } }
		public double Max { get { return autoMax ? chart.DataRange(isX, false) : max; } set { max = value; autoMax = false; chart.Invalidate(); } }
		internal void SetRange(double lo, double hi) { min = lo; max = hi; autoMin = autoMax = false; chart.Invalidate(); }
	}

	public class AlarmZone
	{
		public string Name = "";
		public Color BackColor = Color.LightPink, ForeColor = Color.Red;
		public AlarmZoneShapeEnum Shape;
		public double NearExtent = double.NaN, FarExtent = double.NaN, LowerExtent = double.NaN, UpperExtent = double.NaN;
		public bool Visible = true;
		public PolygonDataInfo PolygonData = new PolygonDataInfo();
	}

	public class PolygonDataInfo
	{
		public PolygonSourceEnum PolygonSource;
		public int SeriesIndex = -1;
	}

	public class AlarmZonesCollection : IEnumerable
	{
		readonly C1Chart chart;
		internal readonly List<AlarmZone> list = new List<AlarmZone>();
		internal AlarmZonesCollection(C1Chart c) { chart = c; }
		public AlarmZone this[string name] { get { return list.Find(z => string.Equals(z.Name, name, StringComparison.OrdinalIgnoreCase)); } }
		public int Add(AlarmZone z) { list.Add(z); chart.Invalidate(); return list.Count - 1; }
		public void Clear() { list.Clear(); chart.Invalidate(); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class PlotArea { public AlarmZonesCollection AlarmZones { get; internal set; } }

	public class Area
	{
		readonly C1Chart chart;
		bool inverted;
		internal Area(C1Chart c) { chart = c; AxisX = new Axis(c, true); AxisY = new Axis(c, false); PlotArea = new PlotArea { AlarmZones = new AlarmZonesCollection(c) }; }
		public Axis AxisX { get; private set; }
		public Axis AxisY { get; private set; }
		public PlotArea PlotArea { get; private set; }
		public bool Inverted { get { return inverted; } set { inverted = value; chart.Layout(); } }
	}

	public class ChartStyle { public Color BackColor = Color.Empty, ForeColor = Color.Empty; public bool Opaque = true; }

	public class ChartLabel
	{
		internal string name, position = "TopLeft";
		public string Text = "";
		public bool Visible = true;
		public ChartStyle Style = new ChartStyle();
	}

	public class ChartLabelsCollection
	{
		internal readonly List<ChartLabel> list = new List<ChartLabel>();
		public ChartLabel this[int i] { get { return list[i]; } }
		public ChartLabel this[string name] { get { return list.Find(l => string.Equals(l.name, name, StringComparison.OrdinalIgnoreCase)); } }
	}

	public class ChartTitle { public string Text = ""; }
	public class ChartLegend { public bool Visible; }
	/// <summary>
	/// Enabled is only stored here, and no tooltip is ever shown, so a series' TooltipText never
	/// appears. In C1Chart, enabling the tooltip shows the series tooltip text when the mouse
	/// hovers over the chart.
	/// </summary>
	public class ChartToolTip { public bool Enabled; }
	public class InteractionAction { internal string kind = ""; public Keys Modifier; }
	public class ChartInteraction
	{
		public bool Enabled;
		public List<InteractionAction> Actions { get; private set; }
		internal ChartInteraction() { Actions = new List<InteractionAction>(); }
	}

	public class C1Chart : Control, ISupportInitialize
	{
		string propBag;
		bool antiAlias;
		readonly HScrollBar hsb = new HScrollBar { Minimum = 0, Maximum = 1000, Visible = false };
		readonly VScrollBar vsb = new VScrollBar { Minimum = 0, Maximum = 1000, Visible = false };
		bool syncing;
		// mouse state
		ValueLabel dragLabel;
		InteractionAction dragAction;
		Point dragStart, dragNow;
		double sx0, sx1, sy0, sy1;

		public C1Chart()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			ChartGroups = new ChartGroupsCollection(this);
			ChartArea = new Area(this);
			ChartLabels = new ChartLabelsCollection();
			Header = new ChartTitle();
			Legend = new ChartLegend();
			Style = new ChartStyle();
			ToolTip = new ChartToolTip();
			Interaction = new ChartInteraction();
			hsb.Dock = DockStyle.Bottom; vsb.Dock = DockStyle.Right;
			hsb.ValueChanged += delegate { if (!Inverted) ScrollMoved(hsb.Value); };
			vsb.ValueChanged += delegate { if (Inverted) ScrollMoved(1000 - vsb.Value); };
			Controls.Add(hsb); Controls.Add(vsb);
		}

		public ChartGroupsCollection ChartGroups { get; private set; }
		public Area ChartArea { get; private set; }
		public ChartLabelsCollection ChartLabels { get; private set; }
		public ChartTitle Header { get; private set; }
		public ChartLegend Legend { get; private set; }
		public ChartStyle Style { get; private set; }
		public ChartToolTip ToolTip { get; private set; }
		public ChartInteraction Interaction { get; private set; }
		public bool UseAntiAliasedGraphics { get { return antiAlias; } set { antiAlias = value; Invalidate(); } }
		public event DrawDataSeriesEventHandler DrawDataSeries;
		public event TransformEventHandler Transform;

		public void BeginInit() { }
		public void EndInit() { Layout(); }

		/// <summary>Layout in the PropBag format described at the top of this file.</summary>
		public string PropBag
		{
			get { return propBag; }
			set
			{
				propBag = value;
				if (string.IsNullOrEmpty(value)) return;
				foreach (string raw in value.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string line = raw.Trim();
					int eq = line.IndexOf('=');
					if (eq <= 0 || line.StartsWith("#")) continue;
					string key = line.Substring(0, eq).Trim(), rest = line.Substring(eq + 1);
					int semi = rest.IndexOf(';');
					string name = (semi < 0 ? rest : rest.Substring(0, semi)).Trim();
					Dictionary<string, string> o = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					if (semi >= 0) foreach (var kv in C1.PropText.Pairs(rest.Substring(semi + 1), '=')) o[kv.Key] = kv.Value;
					string v;
					switch (key)
					{
						case "ChartType": ChartGroups[0].ChartType = (Chart2DTypeEnum)Enum.Parse(typeof(Chart2DTypeEnum), name, true); break;
						case "Inverted": ChartArea.Inverted = bool.Parse(name); break;
						case "Hole": ChartGroups[0].ChartData.Hole = ChartGroups[1].ChartData.Hole = C1.PropText.ParseValue(name); break;
						case "AxisX.Time": ChartArea.AxisX.time = bool.Parse(name); break;
						case "AxisY.Time": ChartArea.AxisY.time = bool.Parse(name); break;
						case "AxisX.ScrollBar": ChartArea.AxisX.ScrollBar.Visible = bool.Parse(name); break;
						case "AxisY.ScrollBar": ChartArea.AxisY.ScrollBar.Visible = bool.Parse(name); break;
						case "AxisY.OnTop": ChartArea.AxisY.OnTop = bool.Parse(name); break;
						case "Header": Header.Text = rest; break;
						case "Legend": Legend.Visible = bool.Parse(name); break;
						case "Label":
							ChartLabel l = ChartLabels[name] ?? new ChartLabel { name = name };
							if (!ChartLabels.list.Contains(l)) ChartLabels.list.Add(l);
							if (o.TryGetValue("Position", out v)) l.position = v;
							if (o.TryGetValue("BackColor", out v)) l.Style.BackColor = C1.PropText.ParseColor(v);
							if (o.TryGetValue("ForeColor", out v)) l.Style.ForeColor = C1.PropText.ParseColor(v);
							if (o.TryGetValue("Text", out v)) l.Text = v.Replace("\\n", "\n");
							break;
						case "ValueLabelX":
						case "ValueLabelY":
							ValueLabel vl = new ValueLabel { Text = name };
							if (o.TryGetValue("Value", out v)) vl.NumericValue = C1.PropText.ParseValue(v);
							if (o.TryGetValue("Color", out v)) vl.Color = C1.PropText.ParseColor(v);
							if (o.TryGetValue("BackColor", out v)) vl.BackColor = C1.PropText.ParseColor(v);
							if (o.TryGetValue("Moveable", out v)) vl.Moveable = bool.Parse(v);
							if (o.TryGetValue("GridLine", out v)) vl.GridLine = bool.Parse(v);
							if (o.TryGetValue("MarkerSize", out v)) vl.MarkerSize = int.Parse(v);
							(key == "ValueLabelX" ? ChartArea.AxisX : ChartArea.AxisY).ValueLabels.Add(vl);
							break;
						case "AlarmZone":
							AlarmZone z = new AlarmZone { Name = name };
							if (o.TryGetValue("BackColor", out v)) z.BackColor = C1.PropText.ParseColor(v);
							if (o.TryGetValue("Near", out v)) z.NearExtent = C1.PropText.ParseValue(v);
							if (o.TryGetValue("Far", out v)) z.FarExtent = C1.PropText.ParseValue(v);
							if (o.TryGetValue("Lower", out v)) z.LowerExtent = C1.PropText.ParseValue(v);
							if (o.TryGetValue("Upper", out v)) z.UpperExtent = C1.PropText.ParseValue(v);
							if (o.TryGetValue("Visible", out v)) z.Visible = bool.Parse(v);
							ChartArea.PlotArea.AlarmZones.Add(z);
							break;
						case "Series":
							ChartDataSeries ser = ChartGroups[0].ChartData.SeriesList.AddNewSeries();
							ser.Label = name;
							if (o.TryGetValue("Color", out v)) ser.LineStyle.Color = ser.SymbolStyle.Color = C1.PropText.ParseColor(v);
							break;
						case "PointStyle":
							for (int i = int.Parse(name); i > 0; i--) ChartGroups[0].ChartData.PointStylesList.Add(new PointStyle());
							break;
						case "Action":
							InteractionAction a = new InteractionAction { kind = name };
							if (o.TryGetValue("Modifier", out v)) a.Modifier = (Keys)Enum.Parse(typeof(Keys), v, true);
							Interaction.Actions.Add(a);
							break;
					}
				}
				Layout();
			}
		}

		// ---- geometry ----
		bool Inverted { get { return ChartArea.Inverted; } }

		internal Rectangle PlotRect
		{
			get
			{
				int top = string.IsNullOrEmpty(Header.Text) ? 12 : 12 + Font.Height + 6;
				int right = (Legend.Visible ? 130 : 16) + (vsb.Visible ? vsb.Width : 0);
				int bottom = 8 + 2 * Font.Height + (hsb.Visible ? hsb.Height : 0);
				int left = 12 + 7 * Font.Height / 2;
				return new Rectangle(left, top, Math.Max(10, Width - left - right), Math.Max(10, Height - top - bottom));
			}
		}

		/// <summary>Lowest or highest value of the shown data along an axis (X or Y with Y1).</summary>
		internal double DataRange(bool isX, bool min)
		{
			double r = double.NaN;
			foreach (ChartGroup g in new[] { ChartGroups[0], ChartGroups[1] })
			{
				ChartDataSeriesCollection list = g.ChartData.SeriesList;
				for (int s = 0; s < list.Count; s++)
				{
					ChartDataSeries ser = list[s];
					if (ser.Display == SeriesDisplayEnum.Hide) continue;
					int n = Math.Max(ser.Y.Length, ser.Y1.Length);
					for (int i = 0; i < n; i++)
					{
						if (isX) Take(ref r, ser.XAt(i, s), min);
						else
						{
							if (i < ser.Y.Length && !ser.IsHole(ser.Y.Value(i))) Take(ref r, ser.Y.Value(i), min);
							if (i < ser.Y1.Length) Take(ref r, ser.Y1.Value(i), min);
						}
					}
				}
			}
			if (double.IsNaN(r)) return min ? 0 : 1;
			return r;
		}

		static void Take(ref double r, double v, bool min)
		{
			if (double.IsNaN(v)) return;
			if (double.IsNaN(r) || (min ? v < r : v > r)) r = v;
		}

		void Ranges(out double x0, out double x1, out double y0, out double y1)
		{
			x0 = ChartArea.AxisX.Min; x1 = ChartArea.AxisX.Max;
			y0 = ChartArea.AxisY.Min; y1 = ChartArea.AxisY.Max;
			if (!(x1 > x0)) { x0 -= 0.5; x1 = x0 + 1; }
			if (!(y1 > y0)) { y0 -= 0.5; y1 = y0 + 1; }
		}

		internal PointF DataToPixel(double x, double y)
		{
			double x0, x1, y0, y1;
			Ranges(out x0, out x1, out y0, out y1);
			Rectangle p = PlotRect;
			double fx = (x - x0) / (x1 - x0), fy = (y - y0) / (y1 - y0);
			if (Inverted) return new PointF((float)(p.Left + fy * p.Width), (float)(p.Bottom - fx * p.Height));
			return new PointF((float)(p.Left + fx * p.Width), (float)(p.Bottom - fy * p.Height));
		}

		internal void PixelToData(int px, int py, out double x, out double y)
		{
			double x0, x1, y0, y1;
			Ranges(out x0, out x1, out y0, out y1);
			Rectangle p = PlotRect;
			double fh = (double)(px - p.Left) / p.Width, fv = (double)(p.Bottom - py) / p.Height;
			if (Inverted) { y = y0 + fh * (y1 - y0); x = x0 + fv * (x1 - x0); }
			else { x = x0 + fh * (x1 - x0); y = y0 + fv * (y1 - y0); }
		}

		/// <summary>The marker of a value label: a triangle on the edge of the plot where its axis is drawn.</summary>
		internal Rectangle MarkerRect(ValueLabel l)
		{
			Rectangle p = PlotRect;
			bool xAxis = l.axis == ChartArea.AxisX;
			PointF q = xAxis ? DataToPixel(l.NumericValue, 0) : DataToPixel(0, l.NumericValue);
			int m = Math.Max(6, l.MarkerSize);
			bool horizontalAxis = xAxis != Inverted;
			if (horizontalAxis) return new Rectangle((int)q.X - m / 2, p.Top - m, m, m);
			return new Rectangle(p.Right, (int)q.Y - m / 2, m, m);
		}

		internal new void Layout()
		{
			AxisScrollBar sb = ChartArea.AxisX.ScrollBar;
			bool show = sb.Visible && sb.HasRange && sb.Scale < 1;
			hsb.Visible = show && !Inverted;
			vsb.Visible = show && Inverted;
			syncing = true;
			int v = sb.Scale >= 1 ? 0 : (int)Math.Round((sb.Value - sb.Scale / 2) / (1 - sb.Scale) * 1000);
			hsb.LargeChange = vsb.LargeChange = Math.Max(1, (int)(sb.Scale * 1000));
			hsb.Value = Math.Max(0, Math.Min(1000, v));
			vsb.Value = Math.Max(0, Math.Min(1000, 1000 - v));
			syncing = false;
			Invalidate();
		}

		void ScrollMoved(int v)
		{
			if (syncing) return;
			int room = 1000 - (Inverted ? vsb.LargeChange : hsb.LargeChange) + 1;
			double f = room <= 0 ? 0 : (Inverted ? 1 - (double)(1000 - v) / room : (double)v / room);
			ChartArea.AxisX.ScrollBar.Value = f * (1 - ChartArea.AxisX.ScrollBar.Scale) + ChartArea.AxisX.ScrollBar.Scale / 2;
			if (Transform != null) Transform(this, new TransformEventArgs());
		}

		protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(); }

		// ---- painting ----
		public Image GetImage()
		{
			Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
			using (Graphics g = Graphics.FromImage(bmp)) Draw(g, true);
			return bmp;
		}

		/// <summary>Puts a picture of the chart on the clipboard.</summary>
		public void SaveImage(ImageFormat format)
		{
			// not disposed: Mono's clipboard keeps the image and hands it out when it is pasted
			Clipboard.SetImage(GetImage());
		}

		public void SaveImage(string fileName, ImageFormat format)
		{
			using (Image img = GetImage()) img.Save(fileName, format);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Draw(e.Graphics, Style.Opaque);
			if (dragAction != null && dragAction.kind == "Zoom")
				using (Pen p = new Pen(Color.Black) { DashStyle = DashStyle.Dot })
					e.Graphics.DrawRectangle(p, Math.Min(dragStart.X, dragNow.X), Math.Min(dragStart.Y, dragNow.Y), Math.Abs(dragNow.X - dragStart.X), Math.Abs(dragNow.Y - dragStart.Y));
		}

		void Draw(Graphics g, bool opaque)
		{
			Color back = BackColor.A == 0 ? (Parent != null ? Parent.BackColor : SystemColors.Control) : BackColor;
			g.Clear(opaque || BackColor.A == 0 ? back : Color.White);
			g.SmoothingMode = antiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;
			Rectangle p = PlotRect;
			double x0, x1, y0, y1;
			Ranges(out x0, out x1, out y0, out y1);
			g.FillRectangle(Brushes.White, p);
			if (!string.IsNullOrEmpty(Header.Text))
				TextRenderer.DrawText(g, Header.Text, Font, new Rectangle(0, 6, Width, Font.Height + 4), ForeColor, TextFormatFlags.HorizontalCenter);
			DrawAxes(g, p, x0, x1, y0, y1);
			Region clip = g.Clip;
			g.SetClip(p);
			foreach (AlarmZone z in ChartArea.PlotArea.AlarmZones.list) DrawZone(g, p, z);
			if (ChartArea.AxisY.OnTop == false) DrawValueLabels(g, p, ChartArea.AxisY);
			foreach (ChartGroup grp in new[] { ChartGroups[0], ChartGroups[1] })
			{
				ChartDataSeriesCollection list = grp.ChartData.SeriesList;
				for (int s = 0; s < list.Count; s++)
				{
					if (list[s].Display == SeriesDisplayEnum.Hide) continue;
					if (DrawDataSeries != null) DrawDataSeries(this, new DrawDataSeriesEventArgs());
					DrawSeries(g, grp.ChartType, list[s], s);
				}
			}
			if (ChartArea.AxisY.OnTop) DrawValueLabels(g, p, ChartArea.AxisY);
			DrawValueLabels(g, p, ChartArea.AxisX);
			g.Clip = clip;
			foreach (ValueLabel l in ChartArea.AxisX.ValueLabels) DrawMarker(g, l);
			foreach (ValueLabel l in ChartArea.AxisY.ValueLabels) DrawMarker(g, l);
			if (Legend.Visible) DrawLegend(g, p);
			DrawLabels(g, p);
		}

		void DrawAxes(Graphics g, Rectangle p, double x0, double x1, double y0, double y1)
		{
			g.DrawRectangle(Pens.Black, p);
			using (Pen grid = new Pen(Color.Gainsboro))
			{
				for (int k = 0; k <= 5; k++)
				{
					double xv = x0 + (x1 - x0) * k / 5, yv = y0 + (y1 - y0) * k / 5;
					string xs = Annotation(ChartArea.AxisX, xv), ys = Annotation(ChartArea.AxisY, yv);
					PointF px = DataToPixel(xv, y0), py = DataToPixel(x0, yv);
					if (Inverted)
					{
						g.DrawLine(grid, p.Left, px.Y, p.Right, px.Y);
						g.DrawLine(grid, py.X, p.Top, py.X, p.Bottom);
						TextRenderer.DrawText(g, xs, Font, new Rectangle(0, (int)px.Y - Font.Height / 2, p.Left - 4, Font.Height), ForeColor, TextFormatFlags.Right);
						TextRenderer.DrawText(g, ys, Font, new Rectangle((int)py.X - 60, p.Bottom + 3, 120, 2 * Font.Height), ForeColor, TextFormatFlags.HorizontalCenter);
					}
					else
					{
						g.DrawLine(grid, px.X, p.Top, px.X, p.Bottom);
						g.DrawLine(grid, p.Left, py.Y, p.Right, py.Y);
						TextRenderer.DrawText(g, xs, Font, new Rectangle((int)px.X - 60, p.Bottom + 3, 120, 2 * Font.Height), ForeColor, TextFormatFlags.HorizontalCenter);
						TextRenderer.DrawText(g, ys, Font, new Rectangle(0, (int)py.Y - Font.Height / 2, p.Left - 4, Font.Height), ForeColor, TextFormatFlags.Right);
					}
				}
			}
		}

		static string Annotation(Axis a, double v)
		{
			if (a.time && v > -657435 && v < 2958466) return DateTime.FromOADate(v).ToString("dd.MM.yyyy\nHH:mm:ss", CultureInfo.InvariantCulture);
			return Math.Round(v, 4).ToString(CultureInfo.CurrentCulture);
		}

		void DrawZone(Graphics g, Rectangle p, AlarmZone z)
		{
			if (!z.Visible) return;
			using (SolidBrush b = new SolidBrush(z.BackColor))
			{
				if (z.Shape == AlarmZoneShapeEnum.Polygon)
				{
					ChartDataSeriesCollection list = ChartGroups[0].ChartData.SeriesList;
					if (z.PolygonData.SeriesIndex < 0 || z.PolygonData.SeriesIndex >= list.Count) return;
					ChartDataSeries s = list[z.PolygonData.SeriesIndex];
					List<PointF> pts = new List<PointF>();
					for (int i = 0; i < s.PointData.Length; i++)
						if (!s.IsHole(s.Y.Value(i))) pts.Add(DataToPixel(s.XAt(i, 0), s.Y.Value(i)));
					if (pts.Count < 2) return;
					double low = double.IsNaN(z.LowerExtent) ? ChartArea.AxisY.Min : Math.Max(z.LowerExtent, ChartArea.AxisY.Min);
					pts.Add(DataToPixel(s.XAt(s.PointData.Length - 1, 0), low));
					pts.Add(DataToPixel(s.XAt(0, 0), low));
					g.FillPolygon(b, pts.ToArray());
					return;
				}
				double x0, x1, y0, y1;
				Ranges(out x0, out x1, out y0, out y1);
				PointF a = DataToPixel(double.IsNaN(z.NearExtent) ? x0 : Clamp(z.NearExtent, x0, x1), double.IsNaN(z.LowerExtent) ? y0 : Clamp(z.LowerExtent, y0, y1));
				PointF c = DataToPixel(double.IsNaN(z.FarExtent) ? x1 : Clamp(z.FarExtent, x0, x1), double.IsNaN(z.UpperExtent) ? y1 : Clamp(z.UpperExtent, y0, y1));
				g.FillRectangle(b, Math.Min(a.X, c.X), Math.Min(a.Y, c.Y), Math.Abs(c.X - a.X), Math.Abs(c.Y - a.Y));
			}
		}

		static double Clamp(double v, double lo, double hi) { return Math.Max(lo, Math.Min(hi, v)); }

		void DrawSeries(Graphics g, Chart2DTypeEnum type, ChartDataSeries s, int index)
		{
			int n = Math.Min(s.X.Length > 0 ? s.X.Length : int.MaxValue, s.Y.Length);
			if (type == Chart2DTypeEnum.Gantt)
			{
				using (SolidBrush b = new SolidBrush(s.LineStyle.Color))
					for (int i = 0; i < Math.Min(s.Y.Length, s.Y1.Length); i++)
					{
						PointF a = DataToPixel(index - 0.3, s.Y.Value(i)), c = DataToPixel(index + 0.3, s.Y1.Value(i));
						g.FillRectangle(b, Math.Min(a.X, c.X), Math.Min(a.Y, c.Y), Math.Max(1, Math.Abs(c.X - a.X)), Math.Max(1, Math.Abs(c.Y - a.Y)));
					}
				return;
			}
			List<List<PointF>> runs = new List<List<PointF>>();
			List<PointF> run = null;
			for (int i = 0; i < n; i++)
			{
				double y = s.Y.Value(i);
				if (double.IsNaN(y) || s.IsHole(y)) { run = null; continue; }
				PointF q = DataToPixel(s.XAt(i, index), y);
				if (run == null) runs.Add(run = new List<PointF>());
				if (type == Chart2DTypeEnum.Step && run.Count > 0)
					run.Add(Inverted ? new PointF(run[run.Count - 1].X, q.Y) : new PointF(q.X, run[run.Count - 1].Y));
				run.Add(q);
			}
			if (s.LineStyle.Pattern != LinePatternEnum.None)
				using (Pen pen = new Pen(s.LineStyle.Color, Math.Max(1, s.LineStyle.Thickness)))
				{
					if (s.LineStyle.Pattern == LinePatternEnum.Dash) pen.DashStyle = DashStyle.Dash;
					if (s.LineStyle.Pattern == LinePatternEnum.LongDash) pen.DashPattern = new float[] { 8, 4 };
					foreach (List<PointF> r in runs)
					{
						if (r.Count < 2) continue;
						if (type == Chart2DTypeEnum.Area)
						{
							double base0 = Math.Max(ChartArea.AxisY.Min, Math.Min(0, ChartArea.AxisY.Max));
							List<PointF> poly = new List<PointF>(r);
							PointF b1 = Inverted ? new PointF(DataToPixel(0, base0).X, r[r.Count - 1].Y) : new PointF(r[r.Count - 1].X, DataToPixel(0, base0).Y);
							PointF b0 = Inverted ? new PointF(b1.X, r[0].Y) : new PointF(r[0].X, b1.Y);
							poly.Add(b1); poly.Add(b0);
							using (SolidBrush fill = new SolidBrush(Color.FromArgb(90, s.LineStyle.Color))) g.FillPolygon(fill, poly.ToArray());
						}
						g.DrawLines(pen, r.ToArray());
					}
				}
			if (s.SymbolStyle.Shape == SymbolShapeEnum.None) return;
			foreach (List<PointF> r in runs)
				foreach (PointF q in r) DrawSymbol(g, s.SymbolStyle, q);
		}

		static void DrawSymbol(Graphics g, SymbolStyle st, PointF q)
		{
			float h = Math.Max(2, st.Size) / 2f;
			PointF[] pts;
			switch ((int)st.Shape % 5)
			{
				case 2: pts = new[] { new PointF(q.X, q.Y - h), new PointF(q.X + h, q.Y + h), new PointF(q.X - h, q.Y + h) }; break;
				case 3: pts = new[] { new PointF(q.X, q.Y + h), new PointF(q.X + h, q.Y - h), new PointF(q.X - h, q.Y - h) }; break;
				case 4: pts = new[] { new PointF(q.X, q.Y - h), new PointF(q.X + h, q.Y), new PointF(q.X, q.Y + h), new PointF(q.X - h, q.Y) }; break;
				default: pts = new[] { new PointF(q.X - h, q.Y - h), new PointF(q.X + h, q.Y - h), new PointF(q.X + h, q.Y + h), new PointF(q.X - h, q.Y + h) }; break;
			}
			using (SolidBrush b = new SolidBrush(st.Color)) g.FillPolygon(b, pts);
			using (Pen p = new Pen(st.OutlineColor, Math.Max(1, st.OutlineWidth))) g.DrawPolygon(p, pts);
		}

		void DrawValueLabels(Graphics g, Rectangle p, Axis axis)
		{
			foreach (ValueLabel l in axis.ValueLabels)
			{
				if (!l.GridLine) continue;
				bool xAxis = axis == ChartArea.AxisX;
				PointF q = xAxis ? DataToPixel(l.NumericValue, 0) : DataToPixel(0, l.NumericValue);
				using (Pen pen = new Pen(l.Color))
				{
					if (xAxis != Inverted) g.DrawLine(pen, q.X, p.Top, q.X, p.Bottom);
					else g.DrawLine(pen, p.Left, q.Y, p.Right, q.Y);
				}
			}
		}

		void DrawMarker(Graphics g, ValueLabel l)
		{
			Rectangle m = l.MarkerRectangle;
			bool horizontalAxis = (l.axis == ChartArea.AxisX) != Inverted;
			PointF[] tri = horizontalAxis
				? new[] { new PointF(m.Left, m.Top), new PointF(m.Right, m.Top), new PointF(m.Left + m.Width / 2f, m.Bottom) }
				: new[] { new PointF(m.Right, m.Top), new PointF(m.Right, m.Bottom), new PointF(m.Left, m.Top + m.Height / 2f) };
			using (SolidBrush b = new SolidBrush(l.Color)) g.FillPolygon(b, tri);
			if (string.IsNullOrEmpty(l.Text)) return;
			Size sz = TextRenderer.MeasureText(l.Text, Font);
			Rectangle r = horizontalAxis ? new Rectangle(m.Right + 1, m.Top - 2, sz.Width, sz.Height) : new Rectangle(m.Right + 1, m.Top - sz.Height, sz.Width, sz.Height);
			using (SolidBrush b = new SolidBrush(l.BackColor)) g.FillRectangle(b, r);
			TextRenderer.DrawText(g, l.Text, Font, r, l.Color);
		}

		void DrawLegend(Graphics g, Rectangle p)
		{
			int y = p.Top;
			ChartDataSeriesCollection list = ChartGroups[0].ChartData.SeriesList;
			for (int s = 0; s < list.Count; s++)
			{
				ChartDataSeries ser = list[s];
				if (!ser.LegendEntry || ser.Display == SeriesDisplayEnum.Hide) continue;
				using (Pen pen = new Pen(ser.LineStyle.Color, 2)) g.DrawLine(pen, p.Right + 8, y + Font.Height / 2, p.Right + 24, y + Font.Height / 2);
				TextRenderer.DrawText(g, ser.Label, Font, new Rectangle(p.Right + 28, y, 100, Font.Height), ForeColor, TextFormatFlags.EndEllipsis);
				y += Font.Height + 2;
			}
		}

		void DrawLabels(Graphics g, Rectangle p)
		{
			foreach (ChartLabel l in ChartLabels.list)
			{
				if (!l.Visible || string.IsNullOrEmpty(l.Text)) continue;
				Size sz = TextRenderer.MeasureText(l.Text, Font);
				sz.Width += 6; sz.Height += 4;
				string pos = l.position.ToLowerInvariant();
				int x = pos.EndsWith("right") ? p.Right - sz.Width - 2 : p.Left + 2;
				int y = pos.StartsWith("bottom") ? p.Bottom - sz.Height - 2 : p.Top + 2;
				Rectangle r = new Rectangle(x, y, sz.Width, sz.Height);
				if (!l.Style.BackColor.IsEmpty) using (SolidBrush b = new SolidBrush(l.Style.BackColor)) g.FillRectangle(b, r);
				TextRenderer.DrawText(g, l.Text, Font, r, l.Style.ForeColor.IsEmpty ? Color.Black : l.Style.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		// ---- mouse: value-label dragging and the interaction actions ----
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left) return;
			foreach (Axis a in new[] { ChartArea.AxisX, ChartArea.AxisY })
				foreach (ValueLabel l in a.ValueLabels)
					if (l.Moveable && Rectangle.Inflate(l.MarkerRectangle, 3, 3).Contains(e.Location)) { dragLabel = l; Capture = true; return; }
			if (!Interaction.Enabled || !PlotRect.Contains(e.Location)) return;
			dragAction = Interaction.Actions.Find(a => a.Modifier == ModifierKeys && a.kind != "Rotate");
			if (dragAction == null) return;
			dragStart = dragNow = e.Location;
			Ranges(out sx0, out sx1, out sy0, out sy1);
			Capture = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragLabel != null)
			{
				double x, y;
				PixelToData(e.X, e.Y, out x, out y);
				dragLabel.Moved(dragLabel.axis == ChartArea.AxisX ? x : y);
				Invalidate();
				return;
			}
			if (dragAction == null) return;
			dragNow = e.Location;
			Rectangle p = PlotRect;
			int dh = e.X - dragStart.X, dv = e.Y - dragStart.Y;
			if (dragAction.kind == "Translate")
			{
				double fx = (Inverted ? dv : -dh) / (double)(Inverted ? p.Height : p.Width);
				double fy = (Inverted ? -dh : dv) / (double)(Inverted ? p.Width : p.Height);
				SetView(sx0 + fx * (sx1 - sx0), sx1 + fx * (sx1 - sx0), sy0 + fy * (sy1 - sy0), sy1 + fy * (sy1 - sy0));
			}
			else if (dragAction.kind == "Scale")
			{
				double k = Math.Exp(dv / 100.0), cx, cy;
				PixelToDataAt(dragStart, sx0, sx1, sy0, sy1, out cx, out cy);
				SetView(cx - (cx - sx0) * k, cx + (sx1 - cx) * k, cy - (cy - sy0) * k, cy + (sy1 - cy) * k);
			}
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Capture = false;
			if (dragLabel != null) { dragLabel = null; return; }
			if (dragAction == null) return;
			InteractionAction act = dragAction;
			dragAction = null;
			if (act.kind == "Zoom" && Math.Abs(e.X - dragStart.X) > 3 && Math.Abs(e.Y - dragStart.Y) > 3)
			{
				double ax, ay, bx, by;
				PixelToData(dragStart.X, dragStart.Y, out ax, out ay);
				PixelToData(e.X, e.Y, out bx, out by);
				SetView(Math.Min(ax, bx), Math.Max(ax, bx), Math.Min(ay, by), Math.Max(ay, by));
			}
			Invalidate();
		}

		void PixelToDataAt(Point pt, double x0, double x1, double y0, double y1, out double x, out double y)
		{
			Rectangle p = PlotRect;
			double fh = (double)(pt.X - p.Left) / p.Width, fv = (double)(p.Bottom - pt.Y) / p.Height;
			if (Inverted) { y = y0 + fh * (y1 - y0); x = x0 + fv * (x1 - x0); }
			else { x = x0 + fh * (x1 - x0); y = y0 + fv * (y1 - y0); }
		}

		/// <summary>Shows the given ranges; on an X axis with a scroll range the scroll bar keeps within it.</summary>
		void SetView(double x0, double x1, double y0, double y1)
		{
			AxisScrollBar sb = ChartArea.AxisX.ScrollBar;
			if (sb.HasRange)
			{
				double w = Math.Min(x1 - x0, sb.Max - sb.Min);
				if (x0 < sb.Min) x0 = sb.Min;
				if (x0 + w > sb.Max) x0 = sb.Max - w;
				sb.ShowRange(x0, x0 + w);
			}
			else ChartArea.AxisX.SetRange(x0, x1);
			ChartArea.AxisY.SetRange(y0, y1);
			if (Transform != null) Transform(this, new TransformEventArgs());
		}
	}
}
