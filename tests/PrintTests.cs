using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELVETIX.Tests
{
	public class PrintTests
	{
		// J33: ImageFileTool saves the chart into ImagesDIR as an image of the chart's size.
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
	}
}
