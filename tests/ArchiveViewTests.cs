using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SELVETIX.Variables;
using Xunit;

namespace SELVETIX.Tests
{
	public class ArchiveViewTests
	{
		// The archive opens into a tab; the pens grid lists its pens, the values grid and the chart hold their points.
		[Theory]
		[InlineData("s59", "Pen1|Pen2|Pen3")]
		[InlineData("s69", "Канал 1|Канал 2|Канал 3|Канал 4|Канал 5|Канал 6|Тренд 1|Тренд 2|Тренд 3|Тренд 4|Тренд 5|Тренд 6")]
		[InlineData("s59t2", "Pen1|Pen2|Pen3")]
		[InlineData("tm51", "Канал 1|Канал 2|Канал 3|Канал 4")]
		public void OpenFillsGridsAndChart(string sample, string pens)
		{
			App.Run(f =>
			{
				// the whole span the dialog shows, typed as its labels read
				Open(f, sample, sample, d =>
				{
					var axis = d.Get<C1.Win.C1Chart.C1Chart>("GanttChart").ChartArea.AxisY;
					Window(d, DateTime.FromOADate(axis.Min).ToString("dd.MM.yyyy HH:mm:ss"), DateTime.FromOADate(axis.Max).ToString("dd.MM.yyyy HH:mm:ss"));
				});
				Assert.Single(f.Get<ArrayList>("DevicesList"));
				var dev = f.Device;
				var grid = f.Get<C1FlexGrid>("PensGrid");
				var names = Enumerable.Range(1, grid.Rows.Count - 1).Where(r => grid.Rows[r].UserData is PenClass).Select(r => (string)grid[r, 0]);
				Assert.Equal(pens, string.Join("|", names));

				var pen0 = dev.Pen[0] as PenClass;
				// (TM51xx: the reader ends the pen at the first point of its last frame)
				var points = Points(sample).Where(p => p.Key <= pen0.EndTime).ToList();
				Assert.True(points.Count >= 63);
				var values = f.Get<C1FlexGrid>("ValuesGrid");
				Assert.Equal(dev.Pen.Count + 1, values.Cols.Count);
				Assert.Equal(pen0.Name + " (" + pen0.SerieArray.Count + ")", values[0, 1]);
				var column = Enumerable.Range(1, values.Rows.Count - 1).Select(r => (string)values[r, 1]).ToList();
				Assert.Equal(new string[0], points.Select(p => p.Key.ToString("dd.MM.yyyy HH:mm:ss") + " - " + p.Value.ToString("#.0000")).Except(column));

				var series = f.Get<C1.Win.C1Chart.C1Chart>("SuperChart").ChartGroups[0].ChartData.SeriesList.Cast<C1.Win.C1Chart.ChartDataSeries>().ToList();
				foreach (PenClass pen in dev.Pen)
					Assert.Contains(pen.Serie, series);
				var serie = pen0.Serie;
				Assert.Equal(new double[0], points.Select(p => p.Value).Except(Enumerable.Range(0, serie.Y.Length).Select(i => Convert.ToDouble(serie.Y[i]))));
			});
		}

		// A narrower window typed in the open dialog loads fewer points; Cancel in the analysis box keeps the
		// dialog open; MoveTimeTool brings the dialog back with the current window, and its shift button loads the next one.
		[Fact]
		public void WindowChoiceLimitsPoints()
		{
			App.Run(f =>
			{
				bool cancelled = false;
				App.Answer<ArhivAnalizeForm>(d => { cancelled = true; d.DialogResult = DialogResult.Cancel; });
				App.Answer<ArhivOpenForm>(d =>
				{
					Window(d, "15.03.2024 12:02:00", "15.03.2024 12:04:00");
					App.Click(d.Get<Button>("OpenBtn"));
					Assert.True(cancelled && d.Visible);
					App.Click(d.Get<Button>("OpenBtn"));
				});
				Open(f, "s59", "s59", null);
				var pen = f.Device.Pen[0] as PenClass;
				Assert.Equal(Points("s59").Where(p => p.Key >= new DateTime(2024, 3, 15, 12, 2, 0) && p.Key <= new DateTime(2024, 3, 15, 12, 4, 0)).Select(p => p.Key),
					pen.SerieArray.Cast<DB.PenData>().Select(p => p.DT));

				DateTime shownMin = DateTime.MinValue;
				App.Answer<ArhivOpenForm>(d =>
				{
					shownMin = d.Get<C1.Win.C1Chart.C1Chart>("GanttChart").ChartArea.AxisY.ValueLabels["min"].DateTimeValue;
					App.Click(d.Get<Button>("RightShiftBtn"));
					App.Click(d.Get<Button>("OpenBtn"));
				});
				App.Answer<ArhivAnalizeForm>(d => d.DialogResult = DialogResult.OK);
				LoadDone();
				App.Tool(f, "MoveTimeTool");
				Assert.Equal(new DateTime(2024, 3, 15, 12, 2, 0), shownMin);
				Assert.Equal(new DateTime(2024, 3, 15, 12, 4, 0), (pen.SerieArray[0] as DB.PenData).DT);
				Assert.Equal(new DateTime(2024, 3, 15, 12, 6, 0), (pen.SerieArray[pen.SerieArray.Count - 1] as DB.PenData).DT);
			});
		}

		// Dragging the "min" label of the open dialog moves the view zone and the date edit with it and loads from
		// there; a drag past "max" is undone.
		[Fact]
		public void DraggedBoundLimitsPoints()
		{
			App.Run(f =>
			{
				double dragged = 0;
				Open(f, "s59", "s59", d =>
				{
					var chart = d.Get<C1.Win.C1Chart.C1Chart>("GanttChart");
					var labels = chart.ChartArea.AxisY.ValueLabels;
					Func<string, System.Drawing.Point> at = n => { var r = labels[n].MarkerRectangle; return new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2); };
					Action<System.Drawing.Point, int> drag = (from, x) =>
					{
						chart.Call("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
						chart.Call("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x, from.Y, 0));
						chart.Call("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, from.Y, 0));
					};
					var min = at("min");
					var max = at("max");
					drag(min, (min.X + max.X) / 2);
					dragged = labels["min"].NumericValue;
					Assert.True(dragged > DateTime.FromOADate(chart.ChartArea.AxisY.Min).AddMinutes(2).ToOADate());
					Assert.Equal(dragged, chart.ChartArea.PlotArea.AlarmZones["ViewZone"].LowerExtent);
					Assert.Equal(labels["min"].DateTimeValue, d.Get<C1.Win.C1Input.C1DateEdit>("minDateEdit").Value);
					drag(at("min"), max.X + 5);
					Assert.Equal(dragged, labels["min"].NumericValue);
					// an hour before the archive's start typed into the min box (a click on the day, Right to the hour) is put back on Enter
					var edit = d.Get<C1.Win.C1Input.C1DateEdit>("minDateEdit");
					edit.Call("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, edit.Height / 2, 0));
					for (int k = 0; k < 3; k++) edit.Call("OnKeyDown", new KeyEventArgs(Keys.Right));
					foreach (char c in "11") edit.Call("OnKeyPress", new KeyPressEventArgs(c));
					edit.Call("OnKeyUp", new KeyEventArgs(Keys.Return));
					Assert.Equal(labels["min"].DateTimeValue, edit.Value);
				});
				var points = (f.Device.Pen[0] as PenClass).SerieArray.Cast<DB.PenData>().Select(p => p.DT).ToList();
				Assert.True(points.Count > 0 && points.Min() >= DateTime.FromOADate(dragged).AddSeconds(-1));
			});
		}

		// With three archives open a tab click switches the view; DelArhBtn closes the current one after Yes and
		// the view shows the tab that takes its place (the next one, then the one before); closing the last hides the data tabs.
		[Fact]
		public void SwitchAndCloseArchives()
		{
			App.Run(f =>
			{
				Open(f, "tm51", "A", d => { });
				string a = f.Device.Name;
				Open(f, "s59", "B", d => { });
				Open(f, "s69", "C", d => { });
				string c = f.Device.Name;
				var tabs = f.Get<TabControl>("DataArrTabCntrl");
				var grid = f.Get<C1FlexGrid>("PensGrid");
				Assert.Equal(3, tabs.TabPages.Count);
				Assert.Equal("Канал 1", grid[1, 0]);

				tabs.SelectedIndex = 1;
				Assert.Equal(1, f.CurDevIndex);
				Assert.Equal("Pen1", grid[1, 0]);

				string asked = null;
				App.AnswerBox(DialogResult.Yes, t => asked = t);
				App.Tool(f, "DelArhBtn");
				Assert.Contains("<B - CFG>", asked);
				Assert.Equal(2, f.Get<ArrayList>("DevicesList").Count);
				Assert.Equal(c, f.Device.Name);
				Assert.Equal("Канал 1", grid[1, 0]);

				App.AnswerBox(DialogResult.Yes);
				App.Tool(f, "DelArhBtn");
				Assert.Equal(a, f.Device.Name);
				Assert.True(tabs.Visible);

				App.AnswerBox(DialogResult.Yes);
				App.Tool(f, "DelArhBtn");
				Assert.Empty(f.Get<ArrayList>("DevicesList"));
				Assert.Null(f.Device);
				Assert.False(tabs.Visible);
			});
		}

		// The checks on opening: an empty store gives ArhSSelNoDataLabel, the same archive twice WarningOpenDBText, and a folder
		// with no archive an error; none of them adds a device.
		[Fact]
		public void OpenChecks()
		{
			App.Run(f =>
			{
				var texts = new List<string>();
				App.AnswerBox(DialogResult.OK, texts.Add);
				App.Tool(f, "AddArhBtn");
				Assert.Contains(Constants_Enums.ArhSSelNoDataLabel, texts[0]);

				Open(f, "s59", "A", d => { });
				Directory.CreateDirectory(Path.Combine(App.Store, "E", "CFG"));
				foreach (string device in new[] { "A", "E" })
				{
					App.Answer<ArhivSelectForm>(d =>
					{
						App.Choose(d.Get<ComboBox>("DeviceNameCombo"), device);
						App.Click(d.Get<Button>("OkBtn"));
					});
					App.AnswerBox(DialogResult.OK, texts.Add);
					App.Tool(f, "AddArhBtn");
				}
				Assert.Contains(Constants_Enums.WarningOpenDBText, texts[1]);
				Assert.StartsWith(Constants_Enums.ErrorCaption, texts[2]);
				Assert.Single(f.Get<ArrayList>("DevicesList"));
				Assert.Single(f.Get<TabControl>("DataArrTabCntrl").TabPages);
			});
		}

		// Opens a sample from tool AddArhBtn as App.Open does, but lets window set the time window in the open dialog
		// first (null: the caller answers the open dialog itself).
		static void Open(MainForm f, string sample, string device, Action<ArhivOpenForm> window)
		{
			App.CopyTree(Path.Combine(Samples.Root, sample, "DEV", "CFG"), Path.Combine(App.Store, device, "CFG"));
			App.Answer<ArhivSelectForm>(d =>
			{
				App.Choose(d.Get<ComboBox>("DeviceNameCombo"), device);
				App.Click(d.Get<Button>("OkBtn"));
			});
			if (window != null)
				App.Answer<ArhivOpenForm>(d =>
				{
					window(d);
					App.Click(d.Get<Button>("OpenBtn"));
				});
			App.Answer<ArhivAnalizeForm>(d => d.DialogResult = DialogResult.OK);
			LoadDone();
			App.Tool(f, "AddArhBtn");
		}

		static List<KeyValuePair<Func<Form, bool>, Action<Form>>> Answers()
		{
			return typeof(App).Get<List<KeyValuePair<Func<Form, bool>, Action<Form>>>>("answers");
		}

		// The load summary is closed once the load is done (its Cancel button then reads "Ok").
		static void LoadDone()
		{
			Answers().Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(x => x is ArhivLoadForm && x.Get<Button>("CancelBtn").Text == "Ok",
				x => App.Click(x.Get<Button>("CancelBtn"))));
		}

		// Types the window's bounds into the date edits of the open dialog, each confirmed with Enter.
		static void Window(ArhivOpenForm d, string min, string max)
		{
			foreach (var b in new[] { new[] { "minDateEdit", min }, new[] { "maxDateEdit", max } })
			{
				var edit = d.Get<Control>(b[0]);
				edit.Text = b[1];
				edit.Call("OnKeyUp", new KeyEventArgs(Keys.Return));
			}
		}

		// Pen 0's points of the sample: time and value.
		static List<KeyValuePair<DateTime, double>> Points(string sample)
		{
			return Samples.Expected(sample).Where(r => r[0] == "point" && r[1] == "0")
				.Select(r => new KeyValuePair<DateTime, double>(DateTime.ParseExact(r[2], "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
					double.Parse(r[3], CultureInfo.InvariantCulture))).ToList();
		}
	}
}
