/*
 * The drawing surface of the recorder paper. FromControl makes a buffer the size of the control's
 * client area, filled with its BackColor; every drawing call draws into the buffer and then shows
 * the changed part on the control (through BeginInvoke, so that the paper's timer thread may draw
 * too). The control's Paint shows the whole buffer again, and an invalidation of the control fills
 * the invalidated part of the buffer with the BackColor, as a window's background is erased.
 * Coordinates are the control's pixels. The int/byte mode that DrawLine and DrawPen take is the
 * paper's orientation: 0 vertical, 1 horizontal; in mode 1 the caller's x runs along the
 * control's height and its y along the width, so the two are swapped. Rectangles and lines end as
 * a GDI Rectangle does: DrawRectangle(pen, 0, 0, w, h) outlines the pixels 0..w-1 and 0..h-1.
 */
#region using
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
#endregion

namespace DrawingVALMETRA
{
	public class GraphicsVALMETRA : IDisposable
	{
		private Control control;
		private Bitmap buffer;
		private Graphics graphics;
		private object sync = new object();
		private Rectangle dirty = Rectangle.Empty;	//ещё не показанная на элементе часть буфера
		private bool showPosted = false;

		private GraphicsVALMETRA(Control control)
		{
			this.control = control;
			buffer = new Bitmap(Math.Max(1, control.ClientSize.Width), Math.Max(1, control.ClientSize.Height));
			graphics = Graphics.FromImage(buffer);
			graphics.SmoothingMode = SmoothingMode.None;
			graphics.Clear(control.BackColor);
			control.Paint += new PaintEventHandler(ControlPaint);
			control.Invalidated += new InvalidateEventHandler(ControlInvalidated);
			Changed(new Rectangle(0, 0, buffer.Width, buffer.Height));
		}

		/// <summary>
		/// Графический контекст элемента: буфер размером с его клиентскую область.
		/// </summary>
		public static GraphicsVALMETRA FromControl(Control control)
		{
			return new GraphicsVALMETRA(control);
		}

		#region Рисование
		/// <summary>
		/// Копирует прямоугольник width x height из src (начиная с srcX, srcY) в x, y этого
		/// контекста, как BitBlt; src может быть этим же контекстом.
		/// </summary>
		public void CopyGraphics(GraphicsVALMETRA src, int x, int y, int width, int height, int srcX, int srcY)
		{
			Bitmap part;
			Rectangle from;
			lock (src.sync)
			{
				if (src.buffer == null)
				{
					return;
				}
				from = Rectangle.Intersect(new Rectangle(srcX, srcY, width, height), new Rectangle(0, 0, src.buffer.Width, src.buffer.Height));
				if (from.Width <= 0 || from.Height <= 0)
				{
					return;
				}
				part = src.buffer.Clone(from, src.buffer.PixelFormat);
			}
			using (part)
			{
				lock (sync)
				{
					if (graphics == null)
					{
						return;
					}
					Rectangle to = new Rectangle(x + from.X - srcX, y + from.Y - srcY, from.Width, from.Height);
					graphics.CompositingMode = CompositingMode.SourceCopy;
					graphics.DrawImage(part, to, 0, 0, from.Width, from.Height, GraphicsUnit.Pixel);
					graphics.CompositingMode = CompositingMode.SourceOver;
					Changed(to);
				}
			}
		}

		/// <summary>
		/// Линия от (x1, y1) до (x2, y2); mode 1 меняет местами x и y.
		/// </summary>
		public void DrawLine(PenVALMETRA pen, int x1, int y1, int x2, int y2, int mode)
		{
			if (mode == 1)
			{
				Swap(ref x1, ref y1);
				Swap(ref x2, ref y2);
			}
			WithPen(pen, p =>
			{
				graphics.DrawLine(p, x1, y1, x2, y2);
				int w = (int)p.Width + 1;
				Changed(Rectangle.FromLTRB(Math.Min(x1, x2) - w, Math.Min(y1, y2) - w, Math.Max(x1, x2) + w + 1, Math.Max(y1, y2) + w + 1));
			});
		}

		/// <summary>
		/// Рамка из пикселей x..x+width-1, y..y+height-1.
		/// </summary>
		public void DrawRectangle(PenVALMETRA pen, int x, int y, int width, int height)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}
			WithPen(pen, p =>
			{
				graphics.DrawRectangle(p, x, y, width - 1, height - 1);
				int w = (int)p.Width + 1;
				Changed(new Rectangle(x - w, y - w, width + w + w, height + w + w));
			});
		}

		public void DrawRectangle(PenVALMETRA pen, Rectangle rect)
		{
			DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		public void FillRectangle(Color color, Rectangle rect)
		{
			lock (sync)
			{
				if (graphics == null)
				{
					return;
				}
				using (SolidBrush brush = new SolidBrush(color))
				{
					graphics.FillRectangle(brush, rect);
				}
				Changed(rect);
			}
		}

		/// <summary>
		/// Пишет текст от левого верхнего угла rect, повёрнутый на font.Angle градусов против
		/// часовой стрелки вокруг этого угла; при 270 текст идёт вниз, а строка лежит левее x.
		/// </summary>
		public void DrawString(string s, FontEx font, Color color, Rectangle rect)
		{
			lock (font)
			{
				if (font.Font == null)
				{
					return;
				}
				lock (sync)
				{
					if (graphics == null)
					{
						return;
					}
					GraphicsState state = graphics.Save();
					graphics.TranslateTransform(rect.X, rect.Y);
					graphics.RotateTransform(-font.Angle);
					using (SolidBrush brush = new SolidBrush(color))
					{
						graphics.DrawString(s, font.Font, brush, 0, 0);
					}
					graphics.Restore(state);
					Changed(new Rectangle(0, 0, buffer.Width, buffer.Height));
				}
			}
		}

		/// <summary>
		/// Значок пера самописца: треугольник шириной width и высотой height, остриём в (x, y),
		/// обращённым к бумаге. В режиме 0 он уходит вверх от острия, в режиме 1 (x и y меняются
		/// местами) вправо.
		/// </summary>
		public void DrawPen(PenVALMETRA pen, int x, int y, int width, int height, byte mode)
		{
			Point[] points;
			if (mode == 1)
			{
				points = new Point[] { new Point(y, x), new Point(y + height, x - width / 2), new Point(y + height, x + width / 2) };
			}
			else
			{
				points = new Point[] { new Point(x, y), new Point(x - width / 2, y - height), new Point(x + width / 2, y - height) };
			}
			WithPen(pen, p =>
			{
				using (SolidBrush brush = new SolidBrush(p.Color))
				{
					graphics.FillPolygon(brush, points);
				}
				Changed(Rectangle.FromLTRB(Math.Min(points[0].X, points[1].X) - 1, Math.Min(points[0].Y, points[1].Y) - 1,
					Math.Max(points[0].X, points[2].X) + 2, Math.Max(points[0].Y, points[2].Y) + 2));
			});
		}

		/// <summary>
		/// Рисует пером под замками пера и буфера; без пера или буфера ничего не делает.
		/// </summary>
		private void WithPen(PenVALMETRA pen, Action<Pen> draw)
		{
			lock (pen)
			{
				Pen p = GDIPlus.PenFromHandle(pen.hPen);
				if (p == null)
				{
					return;
				}
				lock (sync)
				{
					if (graphics == null)
					{
						return;
					}
					draw(p);
				}
			}
		}
		#endregion

		#region Показ буфера на элементе
		/// <summary>
		/// Вызывается под sync: запоминает изменённую часть и, если показ ещё не назначен,
		/// назначает его в потоке элемента.
		/// </summary>
		private void Changed(Rectangle rect)
		{
			dirty = dirty.IsEmpty ? rect : Rectangle.Union(dirty, rect);
			if (showPosted || control.IsDisposed || !control.IsHandleCreated)
			{
				return;
			}
			try
			{
				control.BeginInvoke(new MethodInvoker(ShowDirty));
				showPosted = true;
			}
			catch (InvalidOperationException)
			{
			}
		}

		private void ShowDirty()
		{
			lock (sync)
			{
				showPosted = false;
				if (buffer == null || control.IsDisposed || !control.Visible)
				{
					return;
				}
				Rectangle rect = Rectangle.Intersect(dirty, new Rectangle(0, 0, buffer.Width, buffer.Height));
				dirty = Rectangle.Empty;
				if (rect.Width <= 0 || rect.Height <= 0)
				{
					return;
				}
				using (Graphics g = control.CreateGraphics())
				{
					g.DrawImage(buffer, rect, rect, GraphicsUnit.Pixel);
				}
			}
		}

		private void ControlPaint(object sender, PaintEventArgs e)
		{
			lock (sync)
			{
				if (buffer == null)
				{
					return;
				}
				Rectangle rect = Rectangle.Intersect(e.ClipRectangle, new Rectangle(0, 0, buffer.Width, buffer.Height));
				if (rect.Width > 0 && rect.Height > 0)
				{
					e.Graphics.DrawImage(buffer, rect, rect, GraphicsUnit.Pixel);
				}
			}
		}

		private void ControlInvalidated(object sender, InvalidateEventArgs e)
		{
			FillRectangle(control.BackColor, e.InvalidRect);
		}
		#endregion

		private static void Swap(ref int a, ref int b)
		{
			int t = a;
			a = b;
			b = t;
		}

		public void Dispose()
		{
			lock (sync)
			{
				if (graphics == null)
				{
					return;
				}
				control.Paint -= new PaintEventHandler(ControlPaint);
				control.Invalidated -= new InvalidateEventHandler(ControlInvalidated);
				graphics.Dispose();
				graphics = null;
				buffer.Dispose();
				buffer = null;
				dirty = Rectangle.Empty;
			}
		}
	}
}
