using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELVETIX.Tests
{
	public class PrintTests
	{
		// J33: ImageFileTool saves the chart into ImagesDIR as an image of the chart's size; the chart menu copies it.
		[Fact]
		public void ChartImageSavedWithChartSize()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				typeof(App).Get<List<KeyValuePair<Func<Form, bool>, Action<Form>>>>("answers").Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(d => d.GetType().Name == "DialogForm", d =>
				{
					var dialog = f.Get<SaveFileDialog>("SaveFileDialog");
					dialog.Get<ComboBox>("fileNameComboBox").Text = "chart.png";
					App.Click(dialog.Get<Button>("openSaveButton"));
				}));
				App.Tool(f, "ImageFileTool");
				string file = f.Get<SaveFileDialog>("SaveFileDialog").FileName;
				Assert.EndsWith("chart.png", file);
				var chart = f.Get<C1.Win.C1Chart.C1Chart>("SuperChart");
				using (var img = Image.FromFile(file))
					Assert.Equal(chart.Size, img.Size);
				// "Копировать" puts an image on the clipboard (Mono's clipboard gives no image back to its own process)
				Clipboard.Clear();
				f.Get<MenuItem>("CopyItem").PerformClick();
				Assert.True(Clipboard.ContainsImage());
			});
		}

		// J31: PrintGraph renders the chart's image, the device's name and the footer onto the page the preview shows.
		[Fact]
		public void ChartPrintShowsPage()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				Bitmap page = null;
				App.Answer<C1PrintPreviewForm>(d =>
				{
					page = (Bitmap)App.AllControls(d).OfType<PictureBox>().Single().Image;
					d.Close();
				});
				App.Tool(f, "PrintGraphTool");
				Assert.NotNull(page);
				Assert.Equal(1169, page.Width);
				// mm from the margins' corner (0.6 inch, 0.3 inch) to a pixel row
				Func<double, int> row = mm => 30 + (int)(mm * 100 / 25.4);
				Func<int, int, int> inked = (top, bottom) => Enumerable.Range(top, bottom - top).Sum(y => Enumerable.Range(60, 1080).Count(x => page.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
				Assert.True(inked(row(5), row(10)) > 100, "title");
				Assert.True(inked(row(20), row(170)) > 10000, "chart");
				Assert.True(inked(row(190), row(194)) > 50, "footer");
			});
		}

		// J32: the pens grid prints on a landscape page inside the margins the code sets: its name line, the grid
		// with a row per pen, the footer above the bottom margin (the pages of the document the preview shows).
		// A report page prints through c1PrintDocument1 onto the page the preview shows.
		[Fact]
		public void GridAndReportPagePrint()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var grid = f.Get<C1.Win.C1FlexGrid.C1FlexGrid>("PensGrid");
				Bitmap page = null;
				Rectangle m = Rectangle.Empty;
				App.Answer<C1PrintPreviewForm>(d =>
				{
					var doc = d.Document;
					Assert.True(doc.DefaultPageSettings.Landscape);
					Assert.Equal(new Margins(60, 40, 40, 160), doc.DefaultPageSettings.Margins);
					var controller = new PreviewPrintController();
					doc.PrintController = controller;
					doc.PrintPage += (o, e) => m = e.MarginBounds;
					doc.Print();
					page = (Bitmap)controller.GetPreviewPageInfo().Single().Image;
					d.Close();
				});
				App.Tool(f, "PrintPenGridTool");
				Func<int, int, int> inked = (top, bottom) => Enumerable.Range(top, bottom - top).Sum(y => Enumerable.Range(0, page.Width).Count(x => page.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
				int gridBottom = m.Top + 25 + grid.Rows.Count * grid.Rows.Get<int>("Height");
				Assert.Equal(0, inked(0, m.Top));
				Assert.True(inked(m.Top, m.Top + 20) > 300, "name line");
				Assert.True(inked(m.Top + 20, gridBottom) > 3000, "grid");
				Assert.Equal(0, inked(gridBottom, m.Bottom - 20));
				Assert.True(inked(m.Bottom - 20, m.Bottom) > 300, "footer");
				Assert.Equal(0, inked(m.Bottom, page.Height));

				var reports = f.Get<C1.Win.C1FlexGrid.C1FlexGrid>("ReportsGrid");
				reports.Select(Enumerable.Range(1, reports.Rows.Count - 1).First(r => reports.Rows[r].UserData is SELVETIX.Variables.ReportClass.ReportPageClass), 0);
				page = null;
				App.Answer<C1PrintPreviewForm>(d =>
				{
					page = (Bitmap)App.AllControls(d).OfType<PictureBox>().Single().Image;
					d.Close();
				});
				f.Get<MenuItem>("PrintPageItem").PerformClick();
				Assert.True(inked(0, page.Height) > 5000);
			});
		}
	}
}
