using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;
using Infragistics.Win.UltraWinToolbars;
using SELVETIX.Variables;
using Xunit;

namespace SELVETIX.Tests
{
	public class ChartTests
	{
		// The open dialog, when it comes, loads the window min..max.
		static void OpenWindow(DateTime min, DateTime max)
		{
			App.Answer<ArhivOpenForm>(d =>
			{
				var window = d.Get<C1Chart>("GanttChart").ChartArea.AxisY.ValueLabels;
				window["min"].DateTimeValue = min;
				window["max"].DateTimeValue = max;
				App.Click(d.Get<Button>("OpenBtn"));
			});
		}

		// The chart tabs switch the chart type with its toolbars and pens-grid columns; tab 2 is off for TM51xx.
		[Fact]
		public void TabsSwitchChartType()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var tab = f.Get<C1.Win.C1Command.C1DockingTab>("GraphDockingTab");
				var bars = f.Get<UltraToolbarsManager>("uToolbars");
				var pens = f.Get<C1FlexGrid>("PensGrid");
				tab.SelectedIndex = 2;
				Assert.Equal(2, (int)f.Get<DeviceVariables>("Device").ScreenType);
				Assert.True(pens.Cols[f.Get<int>("Y1ColNum")].Visible);
				tab.SelectedIndex = 0;
				Assert.Equal(0, (int)f.Get<DeviceVariables>("Device").ScreenType);
				Assert.True(bars.Toolbars["LinesToolbar"].Visible);
				Assert.False(bars.Toolbars["GraphPMT59ScaleToolBar"].Visible);
				Assert.False(pens.Cols[f.Get<int>("Y1ColNum")].Visible);
				Assert.True(tab.TabPages[1].Enabled);
			});
			App.Run(f =>
			{
				App.Open(f, "tm51");
				var tab = f.Get<C1.Win.C1Command.C1DockingTab>("GraphDockingTab");
				tab.SelectedIndex = 0;
				Assert.False(tab.TabPages[1].Enabled);
			});
		}

		// Zoom-all sets the Y axis to the checked pens' range ±5 %; legend, turn and graph type change the chart.
		[Fact]
		public void ZoomAllLegendAlignType()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var chart = f.Get<C1Chart>("SuperChart");
				var dev = f.Get<DeviceVariables>("Device");
				double min = double.MaxValue, max = double.MinValue;
				foreach (PenClass p in dev.SelectedScreen().Pen)
					if (p.Checked) { min = Math.Min(min, p.Serie.MinY); max = Math.Max(max, p.Serie.MaxY); }
				chart.ChartArea.AxisY.Min = 0; chart.ChartArea.AxisY.Max = 1;
				App.Tool(f, "sZoomAllTool");
				Assert.Equal(min - (max - min) * 0.05, chart.ChartArea.AxisY.Min, 6);
				Assert.Equal(max + (max - min) * 0.05, chart.ChartArea.AxisY.Max, 6);
				var bars = f.Get<UltraToolbarsManager>("uToolbars");
				App.Tool(f, "LegendTool");
				Assert.Equal(((StateButtonTool)bars.Tools["LegendTool"]).Checked, chart.Legend.Visible);
				bool legend = chart.Legend.Visible;
				App.Tool(f, "LegendTool");
				Assert.NotEqual(legend, chart.Legend.Visible);
				bool turned = chart.ChartArea.Inverted;
				App.Tool(f, "sAlignVisTool");
				Assert.NotEqual(turned, chart.ChartArea.Inverted);
				App.Tool(f, "PanTool");
				Assert.Equal(Keys.None, chart.Interaction.Actions[2].Modifier);
			});
		}

		// Pens-grid edits change the pen; a scale minimum above the maximum is refused with MinShkalHiText.
		[Fact]
		public void PensGridEdits()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var pens = f.Get<C1FlexGrid>("PensGrid");
				int row = Enumerable.Range(0, pens.Rows.Count).First(r => pens.Rows[r].UserData is PenClass);
				var pen = (PenClass)pens.Rows[row].UserData;
				pens.SetData(row, 4, 3);
				f.Call("PensGrid_AfterEdit", pens, new RowColEventArgs(row, 4));
				Assert.Equal(4, pen.width);
				// a line style picked in its cell's list repaints the chart
				int painted = 0;
				f.Get<C1Chart>("SuperChart").Invalidated += (o, e) => painted++;
				System.Drawing.Rectangle cell = pens.GetCellRect(row, 5, true);
				pens.Call("OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0));
				var list = App.AllControls(pens).OfType<ComboBox>().Single();
				list.SelectedItem = 2;
				list.Call("OnKeyDown", new KeyEventArgs(Keys.Enter));
				Assert.Equal(LinePatternEnum.None, pen.Serie.LineStyle.Pattern);
				Assert.True(painted > 0);
				pens.SetCellCheck(row, 0, CheckEnum.Unchecked);
				f.Call("PensGrid_AfterEdit", pens, new RowColEventArgs(row, 0));
				Assert.False(pen.Checked);
				// the scale columns as their headers name them
				int minCol = Enumerable.Range(0, pens.Cols.Count).First(c => Equals(pens[0, c], Constants_Enums.MinValLabel));
				int maxCol = Enumerable.Range(0, pens.Cols.Count).First(c => Equals(pens[0, c], Constants_Enums.MaxValLabel));
				double oldMin = pen.MinVal;
				string seen = null;
				App.AnswerBox(DialogResult.OK, text => seen = text);
				pens.SetData(row, minCol, pen.MaxVal + 10);
				f.Call("PensGrid_AfterEdit", pens, new RowColEventArgs(row, minCol));
				Assert.Contains(Constants_Enums.MinShkalHiText, seen);
				Assert.Equal(oldMin, pen.MinVal);
				// a new maximum typed under "Max" is the scale's maximum
				double max = pen.MaxVal + 10;
				pens.SetData(row, maxCol, max);
				f.Call("PensGrid_AfterEdit", pens, new RowColEventArgs(row, maxCol));
				Assert.Equal(max, pen.MaxVal);
			});
		}

		// Ruler lines are added, read the pens' values, and the 11th is refused with LinAddErrText.
		[Fact]
		public void RulerLines()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var chart = f.Get<C1Chart>("SuperChart");
				var lines = f.Get<C1FlexGrid>("LinesGrid");
				App.Tool(f, "AddLineTool");
				Assert.Equal(1, chart.ChartArea.AxisX.ValueLabels.Count);
				Assert.Equal(2, lines.Rows.Count);
				// the line stands mid-chart, between two points of pen 0, and reads its interpolated value
				var pens = f.Get<C1FlexGrid>("PensGrid");
				int row = Enumerable.Range(0, pens.Rows.Count).First(r => pens.Rows[r].UserData is PenClass);
				var pen = (PenClass)pens.Rows[row].UserData;
				double t = chart.ChartArea.AxisX.ValueLabels[0].NumericValue;
				int i = Enumerable.Range(1, pen.Serie.X.Length - 1).First(k => ((DateTime)pen.Serie.X[k]).ToOADate() >= t);
				double x0 = ((DateTime)pen.Serie.X[i - 1]).ToOADate(), x1 = ((DateTime)pen.Serie.X[i]).ToOADate();
				double y = (double)pen.Serie.Y[i - 1] + ((double)pen.Serie.Y[i] - (double)pen.Serie.Y[i - 1]) * (t - x0) / (x1 - x0);
				Assert.Equal(y.ToString("#.0000"), lines[1, 4]);
				Assert.Equal(lines[1, 4], pens[row, 7]);
				lines[1, 1] = "Пуск";
				f.Call("LinesGrid_AfterEdit", lines, new RowColEventArgs(1, 1));
				Assert.Equal("Пуск", chart.ChartArea.AxisX.ValueLabels[0].Text);
				// the line's time retyped in its cell moves the line and reads the pens there: at point i-1, its value
				System.Drawing.Rectangle cell = lines.GetCellRect(1, 2, true);
				lines.Call("OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0));
				var box = App.AllControls(lines).OfType<TextBox>().Single();
				box.Text = ((DateTime)pen.Serie.X[i - 1]).ToString("dd.MM.yyyy HH:mm:ss");
				box.Call("OnKeyDown", new KeyEventArgs(Keys.Enter));
				Assert.Equal(((double)pen.Serie.Y[i - 1]).ToString("#.0000"), lines[1, 4]);
				Assert.Equal(lines[1, 4], pens[row, 7]);
				for (int n = 1; n < 10; n++) App.Tool(f, "AddLineTool");
				Assert.Equal(10, chart.ChartArea.AxisX.ValueLabels.Count);
				string seen = null;
				App.AnswerBox(DialogResult.OK, text => seen = text);
				App.Tool(f, "AddLineTool");
				Assert.Contains(Constants_Enums.LinAddErrText.Trim(), seen);
				Assert.Equal(10, chart.ChartArea.AxisX.ValueLabels.Count);
				lines.Select(1, 0);
				App.AnswerBox(DialogResult.Yes);
				App.Tool(f, "DelLineTool");
				Assert.Equal(9, chart.ChartArea.AxisX.ValueLabels.Count);
			});
		}
	

		// The pixel of a data point, by the chart's own pixel->data mapping at two pixels.
		static System.Drawing.Point PixelOf(C1Chart chart, double x, double y)
		{
			double ax = 0, ay = 0, bx = 0, by = 0;
			chart.ChartGroups[0].CoordToDataCoord(100, 100, ref ax, ref ay);
			chart.ChartGroups[0].CoordToDataCoord(300, 300, ref bx, ref by);
			return new System.Drawing.Point((int)Math.Round(100 + (x - ax) / (bx - ax) * 200), (int)Math.Round(100 + (y - ay) / (by - ay) * 200));
		}

		// The cursor label shows the value and time under the mouse; a click on a point selects it,
		// "Найти точку в таблице" selects it in ValuesGrid, "Снять выделение" clears it.
		[Fact]
		public void CursorAndPointSelect()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var chart = f.Get<C1Chart>("SuperChart");
				var pen = (PenClass)f.Get<DeviceVariables>("Device").Pen[0];
				DateTime x = (DateTime)pen.Serie.X[3];
				double y = (double)pen.Serie.Y[3];
				var pt = PixelOf(chart, x.ToOADate(), y);
				f.Call("SuperChart_MouseMove", chart, new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0));
				string label = chart.ChartLabels[0].Text;
				var m = System.Text.RegularExpressions.Regex.Match(label, @"Значение: (\S+)\nВремя: (\S+  \S+)");
				Assert.True(m.Success, label);
				double shown = double.Parse(m.Groups[1].Value);
				DateTime at = DateTime.ParseExact(m.Groups[2].Value, "dd.MM.yyyy  HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
				Assert.InRange(shown, y - 0.5, y + 0.5);
				Assert.InRange((at - x).TotalSeconds, -1.5, 1.5);
				f.Call("SuperChart_MouseDown", chart, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
				var sel = f.Get<ChartDataSeries>("selSerie");
				Assert.Equal(1, sel.PointData.Length);
				Assert.Equal(x, (DateTime)sel.X[0]);
				f.Call("SearchInTableItem_Click", chart, EventArgs.Empty);
				var values = f.Get<C1FlexGrid>("ValuesGrid");
				Assert.Equal(4, values.Selection.r1);
				Assert.Equal(1, values.Selection.c1);
				f.Call("SelOffItem_Click", chart, EventArgs.Empty);
				Assert.Equal(0, sel.PointData.Length);
			});
		}

		// ValuesGrid holds every point per pen; "Найти на графике" centres the zoomed chart on the chosen point.
		[Fact]
		public void FindValueOnChart()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var chart = f.Get<C1Chart>("SuperChart");
				var pen = (PenClass)f.Get<DeviceVariables>("Device").Pen[0];
				var values = f.Get<C1FlexGrid>("ValuesGrid");
				Assert.True(values.Rows.Count > pen.Serie.X.Length);
				chart.ChartArea.AxisX.ScrollBar.Scale = 0.2;
				values.Select(4, 1);
				f.Call("ShowPointItem_Click", values, EventArgs.Empty);
				double xf = ((DateTime)pen.Serie.X[3]).ToOADate();
				Assert.Equal(xf, (chart.ChartArea.AxisX.Min + chart.ChartArea.AxisX.Max) / 2, 6);
				Assert.Equal((double)pen.Serie.Y[3], (chart.ChartArea.AxisY.Min + chart.ChartArea.AxisY.Max) / 2, 6);
			});
		}

		// An event still on at the window's end has its alarm zone up to that end.
		[Fact]
		public void EventOnAtWindowEndHasZone()
		{
			App.Run(f =>
			{
				var on = new DateTime(2024, 3, 15, 12, 1, 40);
				var end = new DateTime(2024, 3, 15, 12, 2, 30);
				OpenWindow(new DateTime(2024, 3, 15, 12, 0, 0), end);
				App.Open(f, "s59");
				var door = f.Get<DeviceVariables>("Device").Event.Cast<EventClass>().Single(ev => ev.Name == "Door");
				var zone = (AlarmZone)Assert.Single(door.AlZones);
				Assert.Equal(on, DateTime.FromOADate(zone.NearExtent));
				Assert.Equal(end, DateTime.FromOADate(zone.FarExtent));
			});
		}

		// EventsGrid edits change the event; the events' alarm zones are on the chart.
		[Fact]
		public void EventsGridEdits()
		{
			App.Run(f =>
			{
				// the whole archive, where the event is on
				OpenWindow(new DateTime(2024, 3, 15, 12, 0, 0), new DateTime(2024, 3, 15, 12, 12, 0));
				App.Open(f, "s69");
				var chart = f.Get<C1Chart>("SuperChart");
				var events = f.Get<C1FlexGrid>("EventsGrid");
				int zones = 0;
				foreach (EventClass ev in f.Get<DeviceVariables>("Device").Event) zones += ev.AlZones.Count;
				Assert.True(zones > 0);
				Assert.Equal(zones, chart.ChartArea.PlotArea.AlarmZones.Cast<object>().Count(z => z is AlarmZone && ((AlarmZone)z).Name != "ViewZone"));
				int row = Enumerable.Range(0, events.Rows.Count).First(r => events.Rows[r].UserData is EventClass);
				var evt = (EventClass)events.Rows[row].UserData;
				events.SetData(row, 1, 2);
				f.Call("EventsGrid_AfterEdit", events, new RowColEventArgs(row, 1));
				Assert.Equal(2, evt.color);
				events.SetData(row, 2, "проверка");
				f.Call("EventsGrid_AfterEdit", events, new RowColEventArgs(row, 2));
				Assert.Equal("проверка", evt.Comments);
				events.SetCellCheck(row, 0, evt.Checked ? CheckEnum.Unchecked : CheckEnum.Checked);
				bool was = evt.Checked;
				f.Call("EventsGrid_AfterEdit", events, new RowColEventArgs(row, 0));
				Assert.NotEqual(was, evt.Checked);
			});
		}
	}
}
