/*
 * Wraps a native GDI pen handle built from a colour, a dash style and a width. Changing any of the
 * three deletes the handle and creates a new one. Dispose or the finalizer deletes it and zeroes
 * it, after which the setters only store values.
 */
#region using
using System;
using Sys = System;
using Dr = System.Drawing;
using GDI = DrawingVALMETRA.GDIPlus;
#endregion

namespace DrawingVALMETRA
{
	public class PenVALMETRA :Sys::IDisposable
	{
		private Dr::Color color ;
		private Dash penStyle ;
		private int width;

		/// <summary>
		/// Delegates to the style constructor, so the width is 1 and the style solid.
		/// </summary>
		public PenVALMETRA(Dr::Color color) : this(color, Dash.Solid){}

		private IntPtr phPen = IntPtr.Zero;
		/// <param name="color"></param>
		/// <param name="width"></param>
		public  PenVALMETRA(Dr::Color color , int width)
		{
			this.color = color;//Set
			this.penStyle = Dash.Solid;
			this.width = width;//Set
			// ToWin32 gives the COLORREF value that CreatePen expects.
			phPen = GDI.CreatePen((int)this.penStyle,width , Dr::ColorTranslator.ToWin32(color));
		}

		/// <param name="color"></param>
		/// <param name="style"></param>
		public  PenVALMETRA(Dr::Color color , Dash style) 
		{
			this.color = color;
			this.penStyle = style;
			this.width = 1;//default
			phPen = GDI.CreatePen((int)style,width , Dr::ColorTranslator.ToWin32(color));
		}

		#region prop
		public IntPtr hPen
		{
			get 
			{
				IntPtr res;
				lock(this)
				{
					res= this.phPen;
				}
				return res;
			}
		}
		public Dr::Color Color 
		{
			get 
			{
				return this.color;
			}
			set 
			{
				this.color = value; this.ReFresh();
			}
		}
		public Dash Dash
		{
			get
			{
				return this.penStyle;
			}
			set
			{
				this.penStyle = value; this.ReFresh();
			}
		}

		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
                this.width = value; this.ReFresh();
			}
		}
		#endregion
		/// <summary>
		/// Does nothing when the handle is zero, which is the state after Dispose.
		/// </summary>
		private void ReFresh()
		{
			lock(this)
			{
				if ( this.hPen != IntPtr.Zero)
				{	
					GDI.DeleteObject(this.phPen);
					this.phPen =  GDI.CreatePen((int)this.penStyle , this.width ,Dr::ColorTranslator.ToWin32(this.color));
				}
			}
		}//eof

		//~~~~~~~~~=======~~~~~~~~~IDisposable
		~PenVALMETRA()
		{
			Dispose();
		}

		/// <summary>
		/// Repeat calls find a zero handle and delete nothing.
		/// </summary>
		public void Dispose()
		{
			lock(this)
			{
				if ( this.phPen != IntPtr.Zero)
				{	
					GDI.DeleteObject(this.phPen);
				}
				this.phPen = IntPtr.Zero;				
				System.GC.SuppressFinalize(this);
			}
		}//eof IDisposable		
	
	}//eof class PenVALMETRA
}
