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
				Assert.True(Inked(page, row(5), row(10), 60, 1140) > 100, "title");
				Assert.True(Inked(page, row(20), row(170), 60, 1140) > 10000, "chart");
				Assert.True(Inked(page, row(190), row(194), 60, 1140) > 50, "footer");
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
				int gridBottom = m.Top + 25 + grid.Rows.Count * grid.Rows.Get<int>("Height");
				Assert.Equal(0, Inked(page, 0, m.Top, 0, page.Width));
				Assert.True(Inked(page, m.Top, m.Top + 20, 0, page.Width) > 300, "name line");
				Assert.True(Inked(page, m.Top + 20, gridBottom, 0, page.Width) > 3000, "grid");
				Assert.Equal(0, Inked(page, gridBottom, m.Bottom - 20, 0, page.Width));
				Assert.True(Inked(page, m.Bottom - 20, m.Bottom, 0, page.Width) > 300, "footer");
				Assert.Equal(0, Inked(page, m.Bottom, page.Height, 0, page.Width));

				var reports = f.Get<C1.Win.C1FlexGrid.C1FlexGrid>("ReportsGrid");
				reports.Select(Enumerable.Range(1, reports.Rows.Count - 1).First(r => reports.Rows[r].UserData is SELVETIX.Variables.ReportClass.ReportPageClass), 0);
				page = null;
				App.Answer<C1PrintPreviewForm>(d =>
				{
					page = (Bitmap)App.AllControls(d).OfType<PictureBox>().Single().Image;
					d.Close();
				});
				f.Get<MenuItem>("PrintPageItem").PerformClick();
				Assert.True(Inked(page, 0, page.Height, 0, page.Width) > 5000);
			});
		}

		// The pixels of the page's rows top..bottom-1, columns left..right-1, that are not white.
		static int Inked(Bitmap page, int top, int bottom, int left, int right)
		{
			return Enumerable.Range(top, bottom - top).Sum(y => Enumerable.Range(left, right - left).Count(x => page.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
		}
	}
}
