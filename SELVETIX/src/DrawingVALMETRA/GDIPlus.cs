/*
 * Pen handles as gdi32's CreatePen and DeleteObject give them, kept over System.Drawing: a handle
 * stands for a System.Drawing pen with the colour (COLORREF, 0x00BBGGRR), dash style (0 solid,
 * 1 dashed, as Dash) and width (0 as 1) it was created with. GraphicsVALMETRA draws with the pen
 * a handle stands for.
 */
#region using
using System;
using System.Collections;
using Dr = System.Drawing;
using System.Drawing.Drawing2D;
#endregion

namespace DrawingVALMETRA
{
	public static class GDIPlus
	{
		private static Hashtable pens = new Hashtable();
		private static long lastHandle = 0;

		/// <summary>
		/// Создаёт перо и возвращает его описатель (не ноль).
		/// </summary>
		public static IntPtr CreatePen(int style, int width, int color)
		{
			Dr::Pen pen = new Dr::Pen(Dr::ColorTranslator.FromWin32(color), width < 1 ? 1 : width);
			if (style == (int)Dash.Dash)
			{
				pen.DashStyle = DashStyle.Dash;
			}
			else
			{
				pen.StartCap = LineCap.Round;
				pen.EndCap = LineCap.Round;
			}
			pen.LineJoin = LineJoin.Round;
			lock (pens)
			{
				lastHandle++;
				IntPtr h = new IntPtr(lastHandle);
				pens[h] = pen;
				return h;
			}
		}

		/// <summary>
		/// Удаляет перо; false, если такого описателя нет.
		/// </summary>
		public static bool DeleteObject(IntPtr hObject)
		{
			Dr::Pen pen;
			lock (pens)
			{
				pen = (Dr::Pen)pens[hObject];
				if (pen == null)
				{
					return false;
				}
				pens.Remove(hObject);
			}
			pen.Dispose();
			return true;
		}

		/// <summary>
		/// Перо, за которым стоит описатель, или null.
		/// </summary>
		internal static Dr::Pen PenFromHandle(IntPtr hPen)
		{
			lock (pens)
			{
				return (Dr::Pen)pens[hPen];
			}
		}
	}
}
