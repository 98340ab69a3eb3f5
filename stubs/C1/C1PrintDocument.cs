/*
 * Stand-in for the C1.C1PrintDocument document, written from the calls in SELVETIX only.
 * It collects what the code renders directly (text and pictures placed in millimetres from the
 * top-left corner of the margins) between StartDoc and EndDoc, and prints it as one page of a
 * System.Drawing.Printing.PrintDocument, so a print preview shows it. RenderPage draws that page
 * onto an image itself, as the preview shows it where no printer is installed (Mono asks for one
 * in PageSettings and in Print).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace C1.C1PrintDocument
{
	public enum AlignHorzEnum { Left, Center }
	public enum ImageAlignHorzEnum { Center }
	public enum ImageAlignVertEnum { Bottom }
	public enum UnitTypeEnum { Mm }

	public class ImageAlignDef
	{
		public ImageAlignHorzEnum AlignHorz;
		public ImageAlignVertEnum AlignVert;
		public bool StretchHorz, StretchVert, KeepAspectRatio, TileHorz, TileVert;
		public ImageAlignDef(ImageAlignHorzEnum horz, ImageAlignVertEnum vert, bool stretchHorz, bool stretchVert, bool keepAspectRatio, bool tileHorz, bool tileVert)
		{
			AlignHorz = horz; AlignVert = vert; StretchHorz = stretchHorz; StretchVert = stretchVert;
			KeepAspectRatio = keepAspectRatio; TileHorz = tileHorz; TileVert = tileVert;
		}
	}

	public class UnitInfo { public bool DefaultType; public UnitTypeEnum Type; public string UnitValue; }
	public class DocInfo { public string Creator; }
	public class UIStringsInfo { public string[] Content; }

	public class DocEngineInfo
	{
		readonly C1PrintDocument doc;
		internal DocEngineInfo(C1PrintDocument d) { doc = d; }
		/// <summary>Drops everything rendered so far.</summary>
		public void Clear() { doc.items.Clear(); }
	}

	/// <summary>Paper orientation and margins (1/100 inch) of the document, kept without a printer.</summary>
	public class PageSetup
	{
		public bool Landscape;
		public Margins Margins = new Margins(100, 100, 100, 100);
	}

	public class C1PrintDocument : PrintDocument
	{
		internal readonly List<Action<Graphics, float>> items = new List<Action<Graphics, float>>();

		public C1PrintDocument()
		{
			DocEngine = new DocEngineInfo(this);
			ColumnSpacingUnit = new UnitInfo();
			DocumentInfo = new DocInfo();
			UIStrings = new UIStringsInfo();
			PageSettings = new PageSetup();
		}

		public bool AutoDisposeRenderObjects;
		public string C1DPageSettings, ColumnSpacingStr;
		public UnitTypeEnum DefaultUnit;
		public UnitInfo ColumnSpacingUnit { get; private set; }
		public DocInfo DocumentInfo { get; private set; }
		public UIStringsInfo UIStrings { get; private set; }
		public DocEngineInfo DocEngine { get; private set; }
		public PageSetup PageSettings { get; private set; }

		public void StartDoc() { items.Clear(); }
		public void EndDoc() { }

		/// <summary>Text at (x, y) mm in a column width mm wide, wrapped and aligned within it.</summary>
		public void RenderDirectText(double x, double y, string text, double width, Font font, Color color, AlignHorzEnum align)
		{
			font = (Font)font.Clone();
			items.Add((g, k) =>
			{
				using (SolidBrush b = new SolidBrush(color))
				{
					SizeF size = g.MeasureString(text, font);
					float w = (float)width * k;
					// placed by a transform: Mono's printed page drops text whose own coordinates lie past its size in points
					var state = g.Save();
					g.TranslateTransform((float)x * k, (float)y * k);
					if (size.Width > w)
						g.DrawString(text, font, b, new RectangleF(0, 0, w, 10000f));
					else
						g.DrawString(text, font, b, align == AlignHorzEnum.Center ? (w - size.Width) / 2 : 0, 0);
					g.Restore(state);
				}
			});
		}

		/// <summary>A picture fitted into the box (x, y, width, height) mm as the alignment says.</summary>
		public void RenderDirectImage(double x, double y, Image image, double width, double height, ImageAlignDef align)
		{
			Image img = (Image)image.Clone();
			items.Add((g, k) =>
			{
				float w = (float)width, h = (float)height;
				if (align.KeepAspectRatio && img.Width > 0 && img.Height > 0)
				{
					float f = Math.Min(w / img.Width, h / img.Height);
					w = img.Width * f; h = img.Height * f;
				}
				else if (!align.StretchHorz && !align.StretchVert)
				{
					w = Math.Min(w, img.Width * 25.4f / img.HorizontalResolution);
					h = Math.Min(h, img.Height * 25.4f / img.VerticalResolution);
				}
				float left = (float)x + ((float)width - w) / 2;
				float top = (float)y + (float)height - h;
				g.DrawImage(img, left * k, top * k, w * k, h * k);
			});
		}

		/// <summary>The page on an A4 sheet image, a pixel for 1/100 inch.</summary>
		public Bitmap RenderPage()
		{
			Bitmap page = PageSettings.Landscape ? new Bitmap(1169, 827) : new Bitmap(827, 1169);
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.White);
				g.TranslateTransform(PageSettings.Margins.Left, PageSettings.Margins.Top);
				foreach (Action<Graphics, float> item in items) item(g, 100f / 25.4f);
			}
			return page;
		}

		/// <summary>Mono sizes the printed sheet by DefaultPageSettings, not by a page's own settings.</summary>
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			DefaultPageSettings.Landscape = PageSettings.Landscape;
			DefaultPageSettings.Margins = PageSettings.Margins;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			Graphics g = e.Graphics;
			var state = g.Save();
			// the page is drawn in hundredths of an inch from the margins' corner; k turns mm into them
			g.TranslateTransform(e.MarginBounds.Left, e.MarginBounds.Top);
			foreach (Action<Graphics, float> item in items) item(g, 100f / 25.4f);
			g.Restore(state);
			e.HasMorePages = false;
		}
	}
}
