using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DB;
using SELVETIX.Variables;
using Xunit;

namespace SELVETIX.Tests
{
	// Chart type 2, the recorder paper (GraphikForm), driven through MainForm's tools.
	public class PaperChartTests
	{
		// Opens the sample and chooses the second chart tab, as a user clicks it.
		static ScreenClass OpenPaper(MainForm f)
		{
			App.Open(f, "s59");
			f.Get<TabControl>("GraphDockingTab").SelectedIndex = 1;
			App.Wait(500);
			return f.Get<DeviceVariables>("Device").SelectedScreen();
		}

		// The speed bar sets the scroll speed the paper's timer takes up; back scrolls the paper into
		// older data (read through DB.BD), stop holds it, forward moves it on.
		[Fact]
		public void ScrollToolsMoveThePaperThroughTheArchive()
		{
			App.Run(f =>
			{
				var scr = OpenPaper(f);
				Assert.Equal(1, f.Get<DeviceVariables>("Device").ScreenType);
				DateTime shown = scr.TimeToShow, bottom = f.Get<Chart.GraphikForm>("GraphikF").Get<DateTime>("DTBotBorder");
				var pen = (PenClass)scr.Pen[0];

				f.Get<ScrollBar>("ScrollSpeedBar").Value = 90;
				Assert.Equal(90, scr.ScrollSpeed);

				App.Tool(f, "LeftScrollToolBtn");
				App.Wait(1500);
				Assert.False(scr.New_ScrollSpeed);
				App.Tool(f, "StopScrollToolBtn");
				App.Wait(300);
				DateTime back = scr.TimeToShow;
				Assert.True(back < shown, back + " !< " + shown);
				Assert.Contains(pen.TmpArray.Cast<PenData>(), p => p.DT < bottom);
				App.Wait(500);
				Assert.Equal(back, scr.TimeToShow);

				App.Tool(f, "RightScrollToolBtn");
				App.Wait(1000);
				App.Tool(f, "StopScrollToolBtn");
				Assert.True(scr.TimeToShow > back, scr.TimeToShow + " !> " + back);
			});
		}

		// The paper colour, grid colour, grid step and grid visibility reach ScreenClass.Graphic and the redrawn paper;
		// the common scale is drawn with the first pen off.
		[Fact]
		public void LookSettingsRedrawThePaper()
		{
			App.Run(f =>
			{
				var scr = OpenPaper(f);
				var paper = f.Get<Chart.GraphikForm>("GraphikF");

				f.Get<ComboBox>("PaperColorCombo").SelectedIndex = 3;
				f.Get<ComboBox>("GridColorCombo").SelectedIndex = 5;
				App.Wait(300);
				Assert.Equal(3, scr.Graphic.PaperColor);
				Assert.Equal(5, scr.Graphic.GridColor);
				Assert.Equal(Constants_Enums.ColorList[3], paper.BackColor);
				Assert.Equal(Constants_Enums.ColorList[5], paper.Get<Color>("GridColor"));

				f.Get<ComboBox>("GridStepCombo").SelectedIndex = 2;
				Assert.Equal(Convert.ToByte((byte)f.Get<Infragistics.Win.UltraWinEditors.UltraComboEditor>("GridStepCombo").Value * 5), scr.Graphic.GridStep);

				byte grid = scr.Graphic.GridEnable;
				App.Tool(f, "GridVisBtn");
				Assert.Equal(1 - grid, scr.Graphic.GridEnable);

				// the common scale is drawn on its line even with the first pen off
				var pens = f.Get<C1.Win.C1FlexGrid.C1FlexGrid>("PensGrid");
				int row = Enumerable.Range(0, pens.Rows.Count).First(r => pens.Rows[r].UserData == scr.Pen[0]);
				pens.SetCellCheck(row, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
				f.Call("PensGrid_AfterEdit", pens, new C1.Win.C1FlexGrid.RowColEventArgs(row, 0));
				if (scr.Graphic.Scale != 1) App.Tool(f, "ScaleVisTool");
				App.Wait(800);
				Assert.Equal(1, scr.Graphic.Scale);
				var gr = paper.Get<DrawingVALMETRA.GraphicsVALMETRA>("Graphik");
				int tp = paper.Get<int>("TPBorder"), lp = paper.Get<int>("LPBorder"), rp = paper.Get<int>("RPBorder");
				int line = paper.Get<int>("PenAreaHeight") + paper.Get<int>("TimeScaleArea") - paper.Get<int>("PerfHeight"), along = lp + (rp - lp) / 3 + 2;
				bool turned = paper.Get<object>("Align").ToString() == "Horizontal";
				Color c;
				lock (gr.Get<object>("sync")) c = gr.Get<Bitmap>("buffer").GetPixel(turned ? tp + line : along, turned ? along : tp - line);
				Assert.Equal(paper.Get<Color>("GridColor").ToArgb(), c.ToArgb());
			});
		}

		// Zoom+ then a click on the paper's upper half raises each pen's minimum by 20 % of its range,
		// zoom- then a click on the lower half lowers it again by 20 %; zoom all fits each pen's range to its points
		// (5 % margin, whole numbers); GoToTime + Enter shows the typed moment.
		[Fact]
		public void VerticalZoomAndGoToTime()
		{
			App.Run(f =>
			{
				var scr = OpenPaper(f);
				var paper = f.Get<Chart.GraphikForm>("GraphikF");
				var pen = (PenClass)scr.Pen[0];
				double min = pen.MinVal, max = pen.MaxVal, range = max - min;

				App.Tool(f, "VertZoom+Tool");
				paper.Call("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, paper.Width / 2, paper.Height / 4, 0));
				Assert.Equal(min + range * 0.2, pen.MinVal, 6);
				Assert.Equal(max, pen.MaxVal, 6);

				App.Tool(f, "VertZoom-Tool");
				Assert.False(f.Get<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>("uToolbars").Tools["VertZoom+Tool"].Get<bool>("Checked"));
				double r2 = pen.MaxVal - pen.MinVal;
				paper.Call("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, paper.Width / 2, paper.Height * 3 / 4, 0));
				Assert.Equal(min + range * 0.2 - r2 * 0.2, pen.MinVal, 6);

				App.Tool(f, "ZoomAllTool");
				Assert.InRange(pen.Serie.MinY - pen.MinVal, 0, (pen.Serie.MaxY - pen.Serie.MinY) * 0.05 + 1);
				Assert.InRange(pen.MaxVal - pen.Serie.MaxY, 0, (pen.Serie.MaxY - pen.Serie.MinY) * 0.05 + 1);

				App.Tool(f, "GoToTimeTool");
				var edit = f.Get<C1.Win.C1Input.C1DateEdit>("maxDateEdit");
				Assert.True(edit.Visible);
				var when = new DateTime(2024, 3, 15, 12, 4, 0);
				edit.Text = when.ToString();
				edit.Call("OnKeyUp", new KeyEventArgs(Keys.Return));
				App.Wait(300);
				Assert.False(edit.Visible);
				Assert.Equal(when, scr.TimeToShow);
			});
		}
	}
}
