// Stand-in for the vendor's chart (Infragistics.Win.UltraWinChart + Infragistics.UltraChart.*),
// written from the callers in SELVETIX only. It keeps what the code gives it and paints the
// composite chart plainly: the first chart area's axes (Y axes at the distance Extent from the left
// or right edge, the X axis at the bottom), the line series of its visible layers, the legend,
// the visible box annotations and the top title.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Styles
{
	public enum AxisDataType { Numeric, DateTime }
	public enum AxisIntervalType { Automatic, None, Nanoseconds, Milliseconds, Seconds, Minutes, Hours, Days, Weeks, Months, Years }
	public enum AxisNumber { X_Axis, Y_Axis, Y2_Axis }
	public enum AxisRangeType { Automatic, Custom }
	public enum AxisTickStyle { Smart, DataInterval, Percentage }
	public enum ChartType { ColumnChart3D, LineChart }
	public enum GradientStyle { None, ForwardDiagonal }
	public enum LineCapStyle { Flat }
	public enum LineDrawStyle { Solid, Dash, DashDotDot }
	public enum LocationType { Pixels }
	public enum MeasureType { Pixels, Percentage }
	public enum NullHandling { Zero, DontPlot }
	public enum PaintElementType { Solid, Gradient }
	public enum TextOrientation { Horizontal, VerticalLeftFacing }
}

namespace Infragistics.UltraChart.Core.Layers
{
	public enum SetLabelAxisType { ContinuousData, GroupBySeries }
}

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class PaintElement
	{
		public Color Fill = Color.Empty;
		public Color FillStopColor = Color.Empty;
		public PaintElementType ElementType;
		public GradientStyle FillGradientStyle;

		public PaintElement() { }
		public PaintElement(Color fill) { Fill = fill; }
	}

	/// <summary>Font and alignment of a text.</summary>
	public class LabelStyle
	{
		public Font Font = Control.DefaultFont;
		public StringAlignment HorizontalAlign;
	}

	public class GridLinesAppearance
	{
		public Color Color = Color.Gainsboro;
		public bool Visible;
		public LineDrawStyle DrawStyle;
		public int Thickness = 1;
	}

	public class SeriesLabelsAppearance
	{
		public string FormatString;
		public StringAlignment HorizontalAlign, VerticalAlign;
		public TextOrientation Orientation;
	}

	public class LabelLayoutAppearance
	{
		public int Padding;
	}

	/// <summary>The tick labels of an axis; ItemFormatString such as "&lt;DATA_VALUE:00.##&gt;" gives their format.</summary>
	public class AxisLabelsAppearance
	{
		public Font Font = new Font("Verdana", 7F);
		public StringAlignment HorizontalAlign, VerticalAlign;
		public string ItemFormatString = "";
		/// <summary>
		/// Orientation is kept but never read when painting, so tick labels are always drawn
		/// horizontally. UltraChart turns them for VerticalLeftFacing.
		/// </summary>
		public TextOrientation Orientation;
		public readonly SeriesLabelsAppearance SeriesLabels = new SeriesLabelsAppearance();
		public readonly LabelLayoutAppearance Layout = new LabelLayoutAppearance();

		/// <summary>The label of a value: a date for date axes, else the number, in the format named after the colon.</summary>
		internal string Format(double value, bool dateTime)
		{
			// Only the text after the first colon, with trailing '>' trimmed, is used as the .NET
			// format of the value, so "<DATA_VALUE:00.##>" gives "00.##" and 3.14159 prints as
			// "03.14". UltraChart instead replaces each <KEY> token within the whole string. With
			// no colon, dates use "g" and numbers "0.##".
			string format = null;
			int colon = ItemFormatString == null ? -1 : ItemFormatString.IndexOf(':');
			if (colon >= 0)
				format = ItemFormatString.Substring(colon + 1).TrimEnd('>').Trim();
			if (dateTime)
			{
				long ticks = (long)Math.Max(DateTime.MinValue.Ticks, Math.Min(DateTime.MaxValue.Ticks, value));
				return new DateTime(ticks).ToString(string.IsNullOrEmpty(format) ? "g" : format, CultureInfo.CurrentCulture);
			}
			return value.ToString(string.IsNullOrEmpty(format) ? "0.##" : format, CultureInfo.CurrentCulture);
		}
	}

	public class ScrollScaleAppearance
	{
		/// <summary>Where the shown part lies in the range, 0 (start) to 1 (end).</summary>
		public double Scroll;
		/// <summary>The shown part of the range, 1 for all of it.</summary>
		public double Scale = 1;
		public bool Visible;
		public int Width = 10;
	}

	public class MarginItem
	{
		public double Value;
	}

	public class AxisMargin
	{
		public readonly MarginItem Near = new MarginItem();
		public readonly MarginItem Far = new MarginItem();
	}

	public class StripLinesAppearance
	{
		public int Interval;
	}

	/// <summary>An axis: its range (custom or from the data), ticks, grid lines and labels.</summary>
	public class AxisAppearance
	{
		public double RangeMin, RangeMax;
		public AxisRangeType RangeType;
		public int Extent;
		public bool Visible = true;
		public Color LineColor = Color.Black;
		public AxisTickStyle TickmarkStyle;
		public double TickmarkInterval, TickmarkPercentage = 10;
		public AxisIntervalType TickmarkIntervalType;
		public readonly ScrollScaleAppearance ScrollScale = new ScrollScaleAppearance();
		public readonly AxisLabelsAppearance Labels = new AxisLabelsAppearance();
		public readonly GridLinesAppearance MajorGridLines = new GridLinesAppearance();
		public readonly GridLinesAppearance MinorGridLines = new GridLinesAppearance();
		/// <summary>
		/// Margin and StripLines are kept but not used by this stub's painting. UltraChart leaves
		/// the margin space at the axis ends and draws strip lines.
		/// </summary>
		public readonly AxisMargin Margin = new AxisMargin();
		public readonly StripLinesAppearance StripLines = new StripLinesAppearance();
	}

	/// <summary>An axis of a chart area, found there by Key.</summary>
	public class AxisItem : AxisAppearance
	{
		public string Key = "";
		public AxisDataType DataType;
		public AxisNumber OrientationType;
		public Infragistics.UltraChart.Core.Layers.SetLabelAxisType SetLabelAxisType;
	}

	public class AxisCollection : List<AxisItem>
	{
		public AxisItem FromKey(string key) { return Find(axis => axis.Key == key); }
	}

	/// <summary>A plotting area; Bounds in BoundsMeasureType units, InnerBounds the plot inside the axes as last laid out.</summary>
	public class ChartArea
	{
		public readonly AxisCollection Axes = new AxisCollection();
		public string Key = "";
		public PaintElement PE = new PaintElement();
		public Rectangle Bounds;
		public MeasureType BoundsMeasureType;
		internal Rectangle inner;

		public Rectangle InnerBounds { get { return inner; } }
	}

	/// <summary>A legend of the series of its ChartLayers.</summary>
	public class CompositeLegend
	{
		public readonly List<ChartLayerAppearance> ChartLayers = new List<ChartLayerAppearance>();
		public Rectangle Bounds;
		public MeasureType BoundsMeasureType;
		public readonly LabelStyle LabelStyle = new LabelStyle();
		public PaintElement PE = new PaintElement();
	}

	public class NumericTimeDataPoint
	{
		public DateTime TimeValue;
		internal double? Value;

		public NumericTimeDataPoint(DateTime timeValue, double? value) { TimeValue = timeValue; Value = value; }
	}

	/// <summary>Values over time, filled from a table by DataBind; empty values leave gaps.</summary>
	public class NumericTimeSeries
	{
		public string Label = "";
		public readonly List<PaintElement> PEs = new List<PaintElement>();
		public readonly List<NumericTimeDataPoint> Points = new List<NumericTimeDataPoint>();

		public void DataBind(DataTable table, string timeColumn, string valueColumn)
		{
			Points.Clear();
			foreach (DataRow row in table.Rows)
			{
				object v = row[valueColumn];
				Points.Add(new NumericTimeDataPoint(Convert.ToDateTime(row[timeColumn]), v == null || v is DBNull ? (double?)null : Convert.ToDouble(v)));
			}
		}
	}

	public class LineChartAppearance
	{
		public NullHandling NullHandling;
	}

	/// <summary>A layer of series drawn in a chart area against its X and Y axes.</summary>
	public class ChartLayerAppearance
	{
		ChartType chartType;
		object chartTypeAppearance;
		public readonly List<NumericTimeSeries> Series = new List<NumericTimeSeries>();
		public ChartArea ChartArea;
		public AxisItem AxisX, AxisY;
		public bool Visible = true;

		public ChartType ChartType
		{
			get { return chartType; }
			set
			{
				if (value != chartType || chartTypeAppearance == null)
					chartTypeAppearance = value == ChartType.LineChart ? new LineChartAppearance() : null;
				chartType = value;
			}
		}

		/// <summary>The settings of the layer's chart type (a LineChartAppearance for line charts).</summary>
		public object ChartTypeAppearance { get { return chartTypeAppearance; } }
	}

	public class BorderAppearance
	{
		public Color Color = Color.Black;
		public int CornerRadius;
	}

	public class AnnotationLocation
	{
		public int Column, Row, LocationX, LocationY;
		public double ValueX, ValueY;
		public LocationType Type;
	}

	public abstract class Annotation
	{
		public bool Visible = true;
	}

	/// <summary>A framed text at Location (pixels); Width/Height -1 fit the text.</summary>
	public class BoxAnnotation : Annotation
	{
		public readonly BorderAppearance Border = new BorderAppearance();
		public readonly AnnotationLocation Location = new AnnotationLocation();
		public readonly LabelStyle TextStyle = new LabelStyle();
		public PaintElement PE = new PaintElement();
		public string Text;
		public int Width = -1, Height = -1;
	}

	public class GradientEffect { }

	public class View3DAppearance
	{
		public float Perspective, Scale, XRotation, YRotation;
	}
}

namespace Infragistics.Win.UltraWinChart
{
	public class TitleAppearance
	{
		public Font Font = Control.DefaultFont;
		public StringAlignment HorizontalAlign;
		public string Text = "";
		public bool Visible = true;
	}

	public class AxesAppearance
	{
		public readonly AxisAppearance X = new AxisAppearance(), X2 = new AxisAppearance(), Y = new AxisAppearance(), Y2 = new AxisAppearance(), Z = new AxisAppearance(), Z2 = new AxisAppearance();
	}

	public class AnnotationsAppearance
	{
		public readonly List<Annotation> Annotations = new List<Annotation>();
		public Annotation this[int index] { get { return Annotations[index]; } }
	}

	public class CompositeChartAppearance
	{
		public readonly List<ChartArea> ChartAreas = new List<ChartArea>();
		public readonly List<ChartLayerAppearance> ChartLayers = new List<ChartLayerAppearance>();
		public readonly List<CompositeLegend> Legends = new List<CompositeLegend>();
	}

	public class LineStyleAppearance
	{
		public LineDrawStyle DrawStyle;
		public LineCapStyle StartStyle, EndStyle;
	}

	public class EmptyStyleAppearance
	{
		public bool EnableLineStyle, EnablePE;
		public readonly LineStyleAppearance LineStyle = new LineStyleAppearance();
	}

	public class DataAppearance
	{
		public readonly EmptyStyleAppearance EmptyStyle = new EmptyStyleAppearance();
	}

	public class EffectsAppearance
	{
		public readonly List<GradientEffect> Effects = new List<GradientEffect>();
	}

	public class ColorModelAppearance
	{
		public byte AlphaLevel = 255;
	}

	public class LegendAppearance
	{
		public byte AlphaLevel = 255;
	}

	public class TooltipsAppearance
	{
		public Font Font = Control.DefaultFont;
		public bool HighlightDataPoint;
	}

	/// <summary>A chart control painting its CompositeChart; Image is a picture of it.</summary>
	public class UltraChart : Control, ISupportInitialize
	{
		static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Magenta };
		public readonly AnnotationsAppearance Annotations = new AnnotationsAppearance();
		public readonly AxesAppearance Axis = new AxesAppearance();
		public readonly BorderAppearance Border = new BorderAppearance();
		public readonly ColorModelAppearance ColorModel = new ColorModelAppearance();
		public readonly CompositeChartAppearance CompositeChart = new CompositeChartAppearance();
		public readonly DataAppearance Data = new DataAppearance();
		public readonly EffectsAppearance Effects = new EffectsAppearance();
		public readonly LegendAppearance Legend = new LegendAppearance();
		public readonly LineChartAppearance LineChart = new LineChartAppearance();
		public readonly TitleAppearance TitleTop = new TitleAppearance();
		/// <summary>
		/// This stub shows no tooltips and its painting never reads Tooltips, Effects, ColorModel,
		/// Border, Legend or LineChart. UltraChart applies them, for example showing a tooltip over
		/// a data point.
		/// </summary>
		public readonly TooltipsAppearance Tooltips = new TooltipsAppearance();
		/// <summary>
		/// The painting here always draws CompositeChart and never reads ChartType or Transform3D.
		/// In UltraChart, ChartType chooses the kind of chart drawn, such as a 3D column chart.
		/// </summary>
		public ChartType ChartType;
		public View3DAppearance Transform3D = new View3DAppearance();

		public UltraChart()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.White;
		}

		/// <summary>A picture of the chart as it is now.</summary>
		public Image Image
		{
			get
			{
				Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
				using (Graphics g = Graphics.FromImage(bitmap))
					Render(g);
				return bitmap;
			}
		}

		/// <summary>Repaints after the layers or their data changed.</summary>
		public void InvalidateLayers()
		{
			Invalidate();
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			Render(e.Graphics);
		}

		Rectangle Measure(Rectangle bounds, MeasureType type, Rectangle client)
		{
			if (type == MeasureType.Percentage)
				return new Rectangle(client.X + client.Width * bounds.X / 100, client.Y + client.Height * bounds.Y / 100, client.Width * bounds.Width / 100, client.Height * bounds.Height / 100);
			return new Rectangle(client.X + bounds.X, client.Y + bounds.Y, bounds.Width, bounds.Height);
		}

		void Render(Graphics g)
		{
			g.Clear(BackColor);
			Rectangle client = ClientRectangle;
			if (TitleTop.Visible && !string.IsNullOrEmpty(TitleTop.Text))
			{
				int h = TextRenderer.MeasureText(TitleTop.Text, TitleTop.Font).Height + 4;
				using (StringFormat f = new StringFormat { Alignment = TitleTop.HorizontalAlign, LineAlignment = StringAlignment.Center })
				using (Brush b = new SolidBrush(ForeColor))
					g.DrawString(TitleTop.Text, TitleTop.Font, b, new Rectangle(client.X, client.Y, client.Width, h), f);
				client = new Rectangle(client.X, client.Y + h, client.Width, Math.Max(0, client.Height - h));
			}
			List<ChartLayerAppearance> layers = new List<ChartLayerAppearance>(CompositeChart.ChartLayers);
			foreach (ChartArea area in CompositeChart.ChartAreas)
			{
				Rectangle bounds = area.Bounds.Width > 0 && area.Bounds.Height > 0 ? Measure(area.Bounds, area.BoundsMeasureType, client) : client;
				DrawArea(g, area, bounds, layers.FindAll(delegate(ChartLayerAppearance l) { return l.ChartArea == area; }));
			}
			if (CompositeChart.Legends.Count > 0)
				DrawLegend(g, CompositeChart.Legends[0], client);
			foreach (Annotation annotation in Annotations.Annotations)
				if (annotation.Visible && annotation is BoxAnnotation)
					DrawBox(g, (BoxAnnotation)annotation);
		}

		/// <summary>The range an axis shows: its custom range or that of its layers' data, narrowed by ScrollScale.</summary>
		static void Range(AxisItem axis, List<ChartLayerAppearance> layers, bool x, out double min, out double max)
		{
			min = double.MaxValue;
			max = double.MinValue;
			if (axis.RangeType == AxisRangeType.Custom)
			{
				min = axis.RangeMin;
				max = axis.RangeMax;
			}
			else
				foreach (ChartLayerAppearance layer in layers)
					if (layer.Visible && (x ? layer.AxisX : layer.AxisY) == axis)
						foreach (NumericTimeSeries series in layer.Series)
							foreach (NumericTimeDataPoint p in series.Points)
							{
								double v = x ? p.TimeValue.Ticks : p.Value ?? double.NaN;
								if (double.IsNaN(v))
									continue;
								min = Math.Min(min, v);
								max = Math.Max(max, v);
							}
			if (min > max)
			{
				min = 0;
				max = 1;
			}
			if (max == min)
				max = min + 1;
			double span = max - min, scale = Math.Max(0.001, Math.Min(1, axis.ScrollScale.Scale));
			min += span * (1 - scale) * Math.Max(0, Math.Min(1, axis.ScrollScale.Scroll));
			max = min + span * scale;
		}

		/// <summary>The tick step: the set interval, a percentage of the range, or a round step giving about eight ticks.</summary>
		static double Step(AxisItem axis, double span)
		{
			double step = 0;
			if (axis.TickmarkStyle == AxisTickStyle.DataInterval && axis.TickmarkInterval > 0)
			{
				step = axis.TickmarkInterval;
				if (axis.DataType == AxisDataType.DateTime)
					step *= IntervalTicks(axis.TickmarkIntervalType);
			}
			else if (axis.TickmarkStyle == AxisTickStyle.Percentage && axis.TickmarkPercentage > 0)
				step = span * axis.TickmarkPercentage / 100;
			if (step <= 0 || span / step > 200)
			{
				double raw = span / 8, power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
				step = raw / power < 2 ? 2 * power : raw / power < 5 ? 5 * power : 10 * power;
			}
			return step;
		}

		static double IntervalTicks(AxisIntervalType type)
		{
			switch (type)
			{
			case AxisIntervalType.Nanoseconds: return 0.01;
			case AxisIntervalType.Milliseconds: return TimeSpan.TicksPerMillisecond;
			case AxisIntervalType.Seconds: return TimeSpan.TicksPerSecond;
			case AxisIntervalType.Hours: return TimeSpan.TicksPerHour;
			case AxisIntervalType.Days: return TimeSpan.TicksPerDay;
			case AxisIntervalType.Weeks: return TimeSpan.TicksPerDay * 7;
			case AxisIntervalType.Months: return TimeSpan.TicksPerDay * 30.4375;
			case AxisIntervalType.Years: return TimeSpan.TicksPerDay * 365.25;
			default: return TimeSpan.TicksPerMinute;
			}
		}

		static Pen GridPen(GridLinesAppearance lines)
		{
			Pen pen = new Pen(lines.Color, Math.Max(1, lines.Thickness));
			pen.DashStyle = lines.DrawStyle == LineDrawStyle.Dash ? DashStyle.Dash : lines.DrawStyle == LineDrawStyle.DashDotDot ? DashStyle.DashDotDot : DashStyle.Solid;
			return pen;
		}

		void DrawArea(Graphics g, ChartArea area, Rectangle bounds, List<ChartLayerAppearance> layers)
		{
			AxisItem xAxis = null;
			List<AxisItem> yAxes = new List<AxisItem>();
			foreach (AxisItem axis in area.Axes)
				if (axis.OrientationType == AxisNumber.X_Axis)
					xAxis = xAxis ?? axis;
				else if (axis.Visible)
					yAxes.Add(axis);
			int left = 10, right = 10, bottom = xAxis != null && xAxis.Visible ? Math.Max(20, xAxis.Extent) : 10;
			foreach (AxisItem axis in yAxes)
				if (axis.OrientationType == AxisNumber.Y2_Axis)
					right = Math.Max(right, axis.Extent);
				else
					left = Math.Max(left, axis.Extent);
			Rectangle inner = new Rectangle(bounds.X + left, bounds.Y + 10, Math.Max(1, bounds.Width - left - right), Math.Max(1, bounds.Height - bottom - 10));
			area.inner = inner;
			if (!area.PE.Fill.IsEmpty)
				using (Brush b = new SolidBrush(area.PE.Fill))
					g.FillRectangle(b, inner);
			g.DrawRectangle(Pens.Gray, inner);

			double xMin = 0, xMax = 1;
			if (xAxis != null)
			{
				Range(xAxis, layers, true, out xMin, out xMax);
				DrawAxis(g, xAxis, inner, bounds, xMin, xMax, true);
			}
			foreach (AxisItem axis in yAxes)
			{
				double yMin, yMax;
				Range(axis, layers, false, out yMin, out yMax);
				DrawAxis(g, axis, inner, bounds, yMin, yMax, false);
			}

			int colour = 0;
			Region clip = g.Clip;
			g.SetClip(inner);
			foreach (ChartLayerAppearance layer in layers)
			{
				// Only line-chart layers are drawn here. Layers of any other type, such as
				// ColumnChart3D, are skipped, while UltraChart draws them.
				if (!layer.Visible || layer.ChartType != ChartType.LineChart || layer.AxisY == null)
					continue;
				double yMin, yMax;
				Range(layer.AxisY, layers, false, out yMin, out yMax);
				foreach (NumericTimeSeries series in layer.Series)
				{
					Color c = series.PEs.Count > 0 ? series.PEs[0].Fill : Palette[colour % Palette.Length];
					colour++;
					List<PointF> run = new List<PointF>();
					using (Pen pen = new Pen(c, 1))
					{
						foreach (NumericTimeDataPoint p in series.Points)
						{
							// An empty value always ends the current line run and leaves a gap,
							// whatever the layer's NullHandling or the chart's EmptyStyle say. In
							// UltraChart, NullHandling.Zero plots an empty value as zero.
							if (p.Value == null)
							{
								DrawRun(g, pen, run);
								continue;
							}
							run.Add(new PointF((float)(inner.X + (p.TimeValue.Ticks - xMin) / (xMax - xMin) * inner.Width),
								(float)(inner.Bottom - (p.Value.Value - yMin) / (yMax - yMin) * inner.Height)));
						}
						DrawRun(g, pen, run);
					}
				}
			}
			g.Clip = clip;
		}

		static void DrawRun(Graphics g, Pen pen, List<PointF> run)
		{
			if (run.Count > 1)
				g.DrawLines(pen, run.ToArray());
			run.Clear();
		}

		/// <summary>Draws an axis line with ticks, labels and grid lines across the plot.</summary>
		void DrawAxis(Graphics g, AxisItem axis, Rectangle inner, Rectangle bounds, double min, double max, bool x)
		{
			bool right = axis.OrientationType == AxisNumber.Y2_Axis;
			int at = x ? inner.Bottom : right ? bounds.Right - axis.Extent : bounds.X + axis.Extent;
			double step = Step(axis, max - min);
			bool dates = axis.DataType == AxisDataType.DateTime;
			using (Pen line = new Pen(axis.LineColor))
			using (Pen major = GridPen(axis.MajorGridLines))
			using (Pen minor = GridPen(axis.MinorGridLines))
			using (Brush text = new SolidBrush(ForeColor))
			{
				if (axis.Visible)
				{
					if (x)
						g.DrawLine(line, inner.Left, at, inner.Right, at);
					else
						g.DrawLine(line, at, inner.Top, at, inner.Bottom);
				}
				for (double v = Math.Ceiling(min / step) * step; v <= max + step * 1e-9; v += step)
				{
					float pos = x ? (float)(inner.X + (v - min) / (max - min) * inner.Width) : (float)(inner.Bottom - (v - min) / (max - min) * inner.Height);
					if (axis.MinorGridLines.Visible)
					{
						float half = x ? pos + (float)(step / 2 / (max - min) * inner.Width) : pos - (float)(step / 2 / (max - min) * inner.Height);
						if (x && half < inner.Right) g.DrawLine(minor, half, inner.Top, half, inner.Bottom);
						if (!x && half > inner.Top) g.DrawLine(minor, inner.Left, half, inner.Right, half);
					}
					if (axis.MajorGridLines.Visible)
					{
						if (x) g.DrawLine(major, pos, inner.Top, pos, inner.Bottom);
						else g.DrawLine(major, inner.Left, pos, inner.Right, pos);
					}
					if (!axis.Visible)
						continue;
					string label = axis.Labels.Format(v, dates);
					SizeF size = g.MeasureString(label, axis.Labels.Font);
					if (x)
					{
						g.DrawLine(line, pos, at, pos, at + 4);
						g.DrawString(label, axis.Labels.Font, text, pos - size.Width / 2, at + 5);
					}
					else
					{
						g.DrawLine(line, right ? at : at - 4, pos, right ? at + 4 : at, pos);
						g.DrawString(label, axis.Labels.Font, text, right ? at + 5 : at - 5 - size.Width, pos - size.Height / 2);
					}
				}
			}
		}

		void DrawLegend(Graphics g, CompositeLegend legend, Rectangle client)
		{
			Rectangle r = Measure(legend.Bounds, legend.BoundsMeasureType, client);
			if (r.Width < 20 || r.Height < 10)
				return;
			if (!legend.PE.Fill.IsEmpty)
				using (Brush b = new SolidBrush(legend.PE.Fill))
					g.FillRectangle(b, r);
			g.DrawRectangle(Pens.Gray, r);
			int y = r.Y + 4, colour = 0, lineHeight = legend.LabelStyle.Font.Height + 2;
			using (Brush text = new SolidBrush(ForeColor))
				foreach (ChartLayerAppearance layer in legend.ChartLayers)
					foreach (NumericTimeSeries series in layer.Series)
					{
						Color c = series.PEs.Count > 0 ? series.PEs[0].Fill : Palette[colour % Palette.Length];
						colour++;
						if (!layer.Visible || y + lineHeight > r.Bottom)
							continue;
						using (Brush swatch = new SolidBrush(c))
							g.FillRectangle(swatch, r.X + 4, y + 2, 10, lineHeight - 4);
						g.DrawString(series.Label, legend.LabelStyle.Font, text, r.X + 18, y);
						y += lineHeight;
					}
		}

		void DrawBox(Graphics g, BoxAnnotation box)
		{
			string s = box.Text ?? "";
			Size size = TextRenderer.MeasureText(s, box.TextStyle.Font);
			Rectangle r = new Rectangle(box.Location.LocationX, box.Location.LocationY, box.Width > 0 ? box.Width : size.Width + 6, box.Height > 0 ? box.Height : size.Height + 4);
			if (!box.PE.Fill.IsEmpty)
				using (Brush b = new SolidBrush(box.PE.Fill))
					g.FillRectangle(b, r);
			using (Pen border = new Pen(box.Border.Color))
				g.DrawRectangle(border, r);
			using (StringFormat f = new StringFormat { Alignment = box.TextStyle.HorizontalAlign, LineAlignment = StringAlignment.Center })
			using (Brush text = new SolidBrush(ForeColor))
				g.DrawString(s, box.TextStyle.Font, text, r, f);
		}
	}
}

// Namespaces the callers import without using a type of them.
namespace Infragistics.UltraChart.Core.Data { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Core.Events { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Core.Layout { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Core.Primitives { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Core.Provider { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Core.Style { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Data.Series { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Layout { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Resources.Serialization { internal static class NamespaceNamedByCallers { } }
namespace Infragistics.UltraChart.Shared.Serialization { internal static class NamespaceNamedByCallers { } }
