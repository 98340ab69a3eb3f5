/*
 * Stand-in for the C1.C1PrintDocument document, written from the calls in 001_SELVETIX only.
 * It collects what the code renders directly (text and pictures placed in millimetres from the
 * top-left corner of the margins) between StartDoc and EndDoc, and prints it as one page of a
 * System.Drawing.Printing.PrintDocument, so a print preview shows it.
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

	public class C1PrintDocument : PrintDocument
	{
		internal readonly List<Action<Graphics>> items = new List<Action<Graphics>>();

		public C1PrintDocument()
		{
			DocEngine = new DocEngineInfo(this);
			ColumnSpacingUnit = new UnitInfo();
			DocumentInfo = new DocInfo();
			UIStrings = new UIStringsInfo();
		}

		public bool AutoDisposeRenderObjects;
		public string C1DPageSettings, ColumnSpacingStr;
		public UnitTypeEnum DefaultUnit;
		public UnitInfo ColumnSpacingUnit { get; private set; }
		public DocInfo DocumentInfo { get; private set; }
		public UIStringsInfo UIStrings { get; private set; }
		public DocEngineInfo DocEngine { get; private set; }
		public PageSettings PageSettings { get { return DefaultPageSettings; } }

		public void StartDoc() { items.Clear(); }
		public void EndDoc() { }

		/// <summary>Text at (x, y) mm in a column width mm wide, wrapped and aligned within it.</summary>
		public void RenderDirectText(double x, double y, string text, double width, Font font, Color color, AlignHorzEnum align)
		{
			items.Add(g =>
			{
				using (StringFormat f = new StringFormat())
				using (SolidBrush b = new SolidBrush(color))
				{
					f.Alignment = align == AlignHorzEnum.Center ? StringAlignment.Center : StringAlignment.Near;
					g.DrawString(text, font, b, new RectangleF((float)x, (float)y, (float)width, 1000f), f);
				}
			});
		}

		/// <summary>A picture fitted into the box (x, y, width, height) mm as the alignment says.</summary>
		public void RenderDirectImage(double x, double y, Image image, double width, double height, ImageAlignDef align)
		{
			Image img = (Image)image.Clone();
			items.Add(g =>
			{
				float w = (float)width, h = (float)height;
				if (align.KeepAspectRatio && img.Width > 0 && img.Height > 0)
				{
					float k = Math.Min(w / img.Width, h / img.Height);
					w = img.Width * k; h = img.Height * k;
				}
				else if (!align.StretchHorz && !align.StretchVert)
				{
					w = Math.Min(w, img.Width * 25.4f / img.HorizontalResolution);
					h = Math.Min(h, img.Height * 25.4f / img.VerticalResolution);
				}
				float left = (float)x + ((float)width - w) / 2;
				float top = (float)y + (float)height - h;
				g.DrawImage(img, left, top, w, h);
			});
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			Graphics g = e.Graphics;
			var state = g.Save();
			g.PageUnit = GraphicsUnit.Millimeter;
			g.TranslateTransform(e.MarginBounds.Left * 0.254f, e.MarginBounds.Top * 0.254f);
			foreach (Action<Graphics> item in items) item(g);
			g.Restore(state);
			e.HasMorePages = false;
		}
	}
}
