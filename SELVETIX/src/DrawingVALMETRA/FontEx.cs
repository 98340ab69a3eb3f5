/*
 * A font with a turn: Angle (degrees, counter-clockwise as a GDI font's escapement) turns the
 * text that GraphicsVALMETRA.DrawString writes with it; 270 writes from top to bottom.
 */
#region using
using System;
using Dr = System.Drawing;
#endregion

namespace DrawingVALMETRA
{
	public class FontEx : IDisposable
	{
		private Dr::Font font;
		private int angle = 0;

		public FontEx(string familyName, float emSize, Dr::FontStyle style)
		{
			font = new Dr::Font(familyName, emSize, style);
		}

		/// <summary>
		/// Угол поворота текста в градусах, против часовой стрелки.
		/// </summary>
		public int Angle
		{
			get
			{
				return angle;
			}
			set
			{
				angle = value;
			}
		}

		internal Dr::Font Font
		{
			get
			{
				return font;
			}
		}

		public void Dispose()
		{
			lock (this)
			{
				if (font != null)
				{
					font.Dispose();
					font = null;
				}
			}
		}
	}
}
