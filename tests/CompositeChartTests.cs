using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using SELVETIX.Variables;
using Xunit;

namespace SELVETIX.Tests
{
	// Chart type 3, the composite chart with five Y axes (ultraChart1), driven through MainForm's handlers.
	public class CompositeChartTests
	{
		// Opens the sample and chooses the third chart tab, as a user clicks it.
		static void OpenComposite(MainForm f)
		{
			App.Open(f, "s59");
			f.Get<TabControl>("GraphDockingTab").SelectedIndex = 2;
			App.Wait(300);
		}

		static AxisItem Axis(MainForm f, string key)
		{
			return f.Get<UltraChart>("ultraChart1").CompositeChart.ChartAreas[0].Axes.FromKey(key);
		}

		// Types value into a number box of the axes panel and presses Enter.
		static void Enter(MainForm f, string box, double value)
		{
			var text = App.AllControls(f.Get<UltraNumericEditor>(box)).OfType<TextBox>().Single();
			text.Text = value.ToString();
			text.Call("OnKeyPress", new KeyPressEventArgs('\r'));
			text.Call("OnKeyUp", new KeyEventArgs(Keys.Return));
		}

		// Entering the tab applies the presets; a click on a pen's Y2 check puts its series on layer 2
		// (and the auto range follows the pen's points), a second click takes it off.
		[Fact]
		public void Y2CheckMovesThePenOntoTheSecondLayer()
		{
			App.Run(f =>
			{
				OpenComposite(f);
				Assert.Equal(2, f.Get<DeviceVariables>("Device").ScreenType);
				Assert.Equal(300, Axis(f, "axisY1").RangeMax);
				Assert.Equal(-1, Axis(f, "axisY2").RangeMin);
				Assert.Equal(15, Axis(f, "axisY3").RangeMax);
				var chart = f.Get<UltraChart>("ultraChart1");
				Assert.Equal("Температура", ((BoxAnnotation)chart.Annotations[0]).Text);

				f.Get<ComboBox>("RangeType2").SelectedIndex = (int)Constants_Enums.YRangeType.Auto;
				var pen = (PenClass)f.Get<DeviceVariables>("Device").SelectedScreen().Pen[1];
				var grid = f.Get<C1FlexGrid>("PensGrid");
				int row = -1;
				for (int r = 0; r < grid.Rows.Count; r++)
					if (grid.Rows[r].UserData == pen) row = r;
				Rectangle cell = grid.GetCellRect(row, f.Get<int>("Y2ColNum"), true);
				var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 8, cell.Y + cell.Height / 2, 0);
				var layer2 = f.Get<ChartLayerAppearance>("G3Layer2");
				Assert.NotEmpty(pen.INFRAserie.Points);

				grid.Call("OnMouseDown", click);
				Assert.NotEqual(-1, layer2.Series.IndexOf(pen.INFRAserie));
				Assert.True(pen.Y15mass[1]);
				Assert.Equal(1, f.Get<TabControl>("AxesTabCntrl").SelectedIndex);
				Assert.Equal(Math.Floor(pen.MinPoint), f.Get<double>("G3L2MinY"));
				Assert.Equal(Math.Ceiling(pen.MaxPoint), f.Get<double>("G3L2MaxY"));

				grid.Call("OnMouseDown", click);
				Assert.Equal(-1, layer2.Series.IndexOf(pen.INFRAserie));

				// a second archive: on its tab 3 the presets put its pens 7 and 8 on Y2 and Y3, which show
				App.Open(f, "s69");
				f.Get<TabControl>("GraphDockingTab").SelectedIndex = 2;
				App.Wait(300);
				var pens = f.Get<DeviceVariables>("Device").Pen;
				Assert.NotEqual(-1, layer2.Series.IndexOf(((PenClass)pens[6]).INFRAserie));
				Assert.True(layer2.Visible && Axis(f, "axisY2").Visible);
				Assert.True(f.Get<ChartLayerAppearance>("G3Layer3").Visible);
			});
		}

		// The Y2 page's name, side, visibility, tick mode and range (Enter) reach axisY2; a min >= max is ignored.
		[Fact]
		public void AxesPanelEditsReachTheAxis()
		{
			App.Run(f =>
			{
				OpenComposite(f);
				var chart = f.Get<UltraChart>("ultraChart1");
				var y2 = Axis(f, "axisY2");
				// the axes and legend panels stand beside the chart, inside the page
				var page = f.Get<Control>("c1DockingTabPage1");
				foreach (string panel in new[] { "AxesTabCntrl", "panel1" })
					Assert.True(page.ClientRectangle.Contains(f.Get<Control>(panel).Bounds) && chart.Right <= f.Get<Control>(panel).Left, panel);
				f.Get<TabControl>("AxesTabCntrl").SelectedIndex = 1;

				f.Get<TextBox>("Y2Name").Text = "Расход";
				Assert.Equal("Расход", ((BoxAnnotation)chart.Annotations[1]).Text);
				App.Choose(f.Get<ComboBox>("LRaxisPos2"), "Слева");
				Assert.Equal(AxisNumber.Y_Axis, y2.OrientationType);
				f.Get<CheckBox>("Y2chkBox").Checked = false;
				Assert.False(y2.Visible);
				Assert.False(f.Get<ChartLayerAppearance>("G3Layer2").Visible);
				App.Choose(f.Get<ComboBox>("TiksIntType2"), "Интервал");
				Assert.Equal(AxisTickStyle.DataInterval, y2.TickmarkStyle);

				Enter(f, "RangeMax2", 50);
				Enter(f, "RangeMin2", -5);
				Assert.Equal(-5, y2.RangeMin);
				Assert.Equal(50, y2.RangeMax);
				Assert.Equal(50, f.Get<double>("G3L2MaxY"));
				Assert.Equal(-5, f.Get<double>("G3L2MinY"));

				Enter(f, "RangeMin2", 60);
				Assert.Equal(-5, y2.RangeMin);
				Assert.Equal(50, y2.RangeMax);
			});
		}

		// Relative time on entering the tab and back to dates, legend off and on, scrollbars, title, and the
		// wheel: the first turn starts from the ranges entered in the panel and narrows each Y range by 5 %
		// about the value under the cursor.
		[Fact]
		public void RelativeTimeLegendScrollbarsAndWheelZoom()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var pen = (PenClass)f.Get<DeviceVariables>("Device").Pen[0];
				DateTime first = pen.INFRAserie.Points[0].TimeValue;
				f.Get<TabControl>("GraphDockingTab").SelectedIndex = 2;
				App.Wait(300);
				DateTime zero = f.Get<DateTime>("dTime");
				Assert.Equal(first.Ticks - zero.Ticks, pen.INFRAserie.Points[0].TimeValue.Ticks);
				Assert.Equal(0, Axis(f, "axisX").RangeMin);
				f.Get<CheckBox>("TimeTypeChk").Checked = true;
				Assert.Equal(first, pen.INFRAserie.Points[0].TimeValue);
				Assert.Equal(zero, DateTime.FromBinary((long)Axis(f, "axisX").RangeMin));

				var chart = f.Get<UltraChart>("ultraChart1");
				var legend = chart.CompositeChart.Legends[0];
				var area = chart.CompositeChart.ChartAreas[0];

				var legendChk = f.Get<CheckBox>("LegendVisChk");
				legendChk.Checked = false;
				Assert.Equal(0, legend.Bounds.Width);
				Assert.Equal(new Rectangle(0, 0, 100, 100), area.Bounds);
				legendChk.Checked = true;
				f.Get<ComboBox>("LegendLocationCmb").SelectedIndex = 3;
				Assert.Equal(new Rectangle(0, 0, 100, 80), area.Bounds);

				var scroll = f.Get<CheckBox>("ScrollCheck");
				scroll.Checked = !scroll.Checked;
				Assert.Equal(scroll.Checked, Axis(f, "axisX").ScrollScale.Visible);
				Assert.Equal(scroll.Checked, Axis(f, "axisY3").ScrollScale.Visible);

				f.Get<TextBox>("TitleTop").Text = "Печь 1";
				Assert.Equal("Печь 1", chart.TitleTop.Text);

				f.Get<TabControl>("AxesTabCntrl").SelectedIndex = 1;
				Enter(f, "RangeMax2", 50);
				Enter(f, "RangeMin2", 0);
				chart.Refresh();
				App.Wait(200);
				Rectangle inner = area.InnerBounds;
				Assert.True(inner.Height > 0);
				chart.Call("OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, inner.X + inner.Width / 2, inner.Y + inner.Height / 4, 120));
				var y2 = Axis(f, "axisY2");
				double locY = 1 - (double)(inner.Height / 4) / inner.Height;
				// a span over 22 is rounded to whole numbers
				Assert.Equal(Math.Round(50 * locY - 47.5 * locY), y2.RangeMin);
				Assert.Equal(Math.Round(50 * locY - 47.5 * locY + 47.5), y2.RangeMax);
			});
		}
	}
}
