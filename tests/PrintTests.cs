using System;
using System.Collections.Generic;
using System.Diagnostics;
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
		// ImageFileTool saves the chart into ImagesDIR as an image of the chart's size; the chart menu copies it.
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

		// PrintGraph renders the chart's image, the device's name and the footer onto the page the preview shows.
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

		// The pens grid prints on a landscape page inside the margins the code sets: its name line, the grid
		// with a row per pen, the footer above the bottom margin, on the page the preview shows and on the page
		// that the preview's Печать and the print dialog's OK send to the default printer (a PDF printer here).
		// A report page prints through c1PrintDocument1 onto the page the preview shows.
		[Fact]
		public void GridAndReportPagePrint()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var grid = f.Get<C1.Win.C1FlexGrid.C1FlexGrid>("PensGrid");
				Bitmap page = null, printed = null;
				Rectangle m = Rectangle.Empty;
				string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
				Directory.CreateDirectory(output);
				var before = Directory.GetFiles(output);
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
					App.Answer(x => x.GetType().Name == "DialogForm", x => App.Click(App.AllControls(x).OfType<Button>().Single(b => b.Text == "OK")));
					App.Press(App.AllControls(d).OfType<ToolBar>().Single(), "Печать");
					d.Close();
					string pdf = null;
					for (int i = 0; i < 60 && pdf == null; i++) { App.Wait(1000); pdf = Directory.GetFiles(output).Except(before).FirstOrDefault(); }
					Assert.True(pdf != null, "no job reached the printer");
					// the page at 100 dpi, a pixel for 1/100 inch as on the preview's page
					string png = Path.Combine(App.Dir, "printed");
					for (int i = 0; i < 20 && !File.Exists(png + "-1.png"); i++)
					{
						App.Wait(1000);
						Process.Start(new ProcessStartInfo("pdftoppm", "-png -r 100 -f 1 -l 1 \"" + pdf + "\" \"" + png + "\"") { UseShellExecute = false }).WaitForExit();
					}
					printed = new Bitmap(png + "-1.png");
				});
				App.Tool(f, "PrintPenGridTool");
				int gridBottom = m.Top + 25 + grid.Rows.Count * grid.Rows.Get<int>("Height");
				foreach (Bitmap p in new[] { page, printed })
				{
					Assert.Equal(0, Inked(p, 0, m.Top, 0, p.Width));
					Assert.True(Inked(p, m.Top, m.Top + 20, 0, p.Width) > 300, "name line");
					Assert.True(Inked(p, m.Top + 20, gridBottom, 0, p.Width) > 3000, "grid");
					Assert.Equal(0, Inked(p, gridBottom, m.Bottom - 20, 0, p.Width));
					Assert.True(Inked(p, m.Bottom - 20, m.Bottom, 0, p.Width) > 300, "footer");
					// the printer's font may set the footer's text a few pixels lower
					Assert.Equal(0, Inked(p, m.Bottom + 5, p.Height, 0, p.Width));
				}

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
