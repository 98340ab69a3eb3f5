/*
 * Handles mouse and checkbox events for a chart whose first chart area holds an X axis and five Y
 * axes, each looked up by key. A wheel turn rescales all five Y ranges by 5% about the value under
 * the cursor and moves the X scrollbar to the cursor. The xScale and yScale fields carry the zoom
 * from one turn to the next, and while yScale is exactly 1 each turn first resets the ranges to
 * stored defaults. The time toggle shifts every pen's points and the X range by dTime, so its two
 * branches must alternate.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Windows.Forms;

using SELVETIX.Variables;

namespace SELVETIX
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Zooms the five Y axes about the cursor and sets the X scroll and scale. With range
		/// 0..100 and the cursor a quarter of the way down, locY is 0.75. A forward turn makes the
		/// span 95, so the new min is 0 + 75 - 71.25 = 3.75 and the new max is 98.75, and the value
		/// 75 stays under the cursor.
		/// </summary>
		private void ultraChart1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1;
			Infragistics.UltraChart.Resources.Appearance.AxisItem axis_X, axis_Y1, axis_Y2, axis_Y3, axis_Y4, axis_Y5;
	
			chartArea1 = ultraChart1.CompositeChart.ChartAreas[0];
			axis_X = chartArea1.Axes.FromKey("axisX");
			axis_Y1 = chartArea1.Axes.FromKey("axisY1");
			axis_Y2 = chartArea1.Axes.FromKey("axisY2");
			axis_Y3 = chartArea1.Axes.FromKey("axisY3");
			axis_Y4 = chartArea1.Axes.FromKey("axisY4");
			axis_Y5 = chartArea1.Axes.FromKey("axisY5");
			
			double loc1, loc2, loc3, loc4, loc5;
			double locX, locY;
			double Y1Size, Y2Size, Y3Size, Y4Size, Y5Size;

			// This is the cursor position as a fraction of the inner plot width, from 0 at the
			// left edge to 1 at the right. It falls outside 0..1 over the margins.
			locX = (double)(e.X - chartArea1.InnerBounds.X) / chartArea1.InnerBounds.Width;
			// Inverted so that 0 is the bottom of the plot and 1 the top, the direction in which
			// axis values grow.
			locY = 1 - ((double)(e.Y - chartArea1.InnerBounds.Y) / chartArea1.InnerBounds.Height);
			// yScale becomes exactly 1 when a zoom-out is clamped below. The next turn then starts
			// from each Y axis's stored limits and from the selected screen's current time span,
			// which is also copied into axisXmin and axisXmax.
			if (yScale == 1)
			{
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMax = G3L1MaxY;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMin = G3L1MinY;

				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMax = G3L2MaxY;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMin = G3L2MinY;

				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMax = G3L3MaxY;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMin = G3L3MinY;

				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMax = G3L4MaxY;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMin = G3L4MinY;

				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMax = G3L5MaxY;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMin = G3L5MinY;
				
				// The X limits are held as DateTime.ToBinary values, which
				// TimeTypeChk_CheckedChanged decodes back into a DateTime.
				axisXmin = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMin = Device.SelectedScreen().CurMinTime.ToBinary();
				axisXmax = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMax = Device.SelectedScreen().CurMaxTime.ToBinary();
			}
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
			
			// The Custom range type above makes the chart use the RangeMin and RangeMax written
			// here instead of its own. The current spans are read back as the base for scaling.
			Y1Size = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMin;
			Y2Size = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMin;
			Y3Size = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMin;
			Y4Size = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMin;
			Y5Size = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMin;

			// This is the cursor's offset from each axis minimum, in that axis's units. It stays
			// fixed while the span changes.
			loc1 = locY * Y1Size;
			loc2 = locY * Y2Size;
			loc3 = locY * Y3Size;
			loc4 = locY * Y4Size;
			loc5 = locY * Y5Size;

			// A negative Delta, the wheel turned toward the user, widens the view by 5%.
			if(e.Delta < 0)
			{
				// xScale grows 5% per turn and is capped at 1.
				xScale = xScale + xScale * 0.05d;
				if(xScale > 1)
					xScale = 1;
				
				yScale = yScale + yScale * 0.05d;
				// Past 1, yScale is clamped and the handler returns before any range is scaled.
				// For example, 0.9975 * 1.05 = 1.047 is clamped to 1.
				if(yScale > 1)
				{
					yScale = 1;
					return;
				}

				Y1Size = Y1Size * 1.05d;
				Y2Size = Y2Size * 1.05d;
				Y3Size = Y3Size * 1.05d;
				Y4Size = Y4Size * 1.05d;
				Y5Size = Y5Size * 1.05d;
			}
			// A positive Delta narrows X and Y by 5%.
			if(e.Delta > 0)
			{
				// xScale falls by 5% per turn: 1, 0.95, 0.9025 and so on.
				xScale = xScale - xScale * 0.05d;
				if(xScale < 0)
					xScale = 0.001d;
				
				yScale = yScale - yScale * 0.05d;
				if(yScale < 0)
				{
					yScale = 0.001d;
					return;
				}

				// Because the ratio is fixed per turn, one turn in and one turn out leave 0.95 *
				// 1.05 = 0.9975 of the original span.
				Y1Size = Y1Size * 0.95d;
				Y2Size = Y2Size * 0.95d;
				Y3Size = Y3Size * 0.95d;
				Y4Size = Y4Size * 0.95d;
				Y5Size = Y5Size * 0.95d;
			}

			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMin = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMin + loc1 - Y1Size * locY;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMax = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMin + Y1Size;
			// The same steps repeat for Y2 to Y5. The min is set so the cursor value stays put,
			// the max follows from the new span, and both limits are rounded to whole numbers when
			// the span exceeds 22. Rounding can move each limit by up to 0.5.
			if(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMin > 22)
			{
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMin = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMin);
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMax = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).RangeMax);
			}

			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMin = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMin + loc2 - Y2Size * locY;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMax = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMin + Y2Size;
			if(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMin > 22)
			{
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMin = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMin);
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMax = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).RangeMax);
			}

			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMin = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMin + loc3 - Y3Size * locY;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMax = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMin + Y3Size;
			if(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMin > 22)
			{
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMin = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMin);
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMax = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).RangeMax);
			}

			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMin = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMin + loc4 - Y4Size * locY;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMax = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMin + Y4Size;
			if(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMin > 22)
			{
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMin = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMin);
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMax = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).RangeMax);
			}

			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMin = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMin + loc5 - Y5Size * locY;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMax = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMin + Y5Size;
			if(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMax - ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMin > 22)
			{
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMin = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMin);
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMax = Math.Round(((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).RangeMax);
			}

			// The scroll position follows the cursor only while it is horizontally inside the
			// plot. Turning the wheel over a margin still applies the new scale.
			if(locX >= 0 && locX <= 1)
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).ScrollScale.Scroll = locX;
			((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).ScrollScale.Scale = xScale;
		}

		/// <summary>
		/// Takes focus on hover because Windows Forms sends wheel messages to the focused control.
		/// Without this, ultraChart1_MouseWheel would not fire until the chart had been clicked.
		/// </summary>
		private void ultraChart1_MouseEnter(object sender, System.EventArgs e)
		{
			ultraChart1.Focus();
		}


		/// <summary>
		/// Shows or hides the scrollbars of all six axes together, following ScrollCheck.
		/// </summary>
		private void ScrollCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1;
			Infragistics.UltraChart.Resources.Appearance.AxisItem axis_X, axis_Y1, axis_Y2, axis_Y3, axis_Y4, axis_Y5;
	
			chartArea1 = ultraChart1.CompositeChart.ChartAreas[0];
			axis_X = chartArea1.Axes.FromKey("axisX");
			axis_Y1 = chartArea1.Axes.FromKey("axisY1");
			axis_Y2 = chartArea1.Axes.FromKey("axisY2");
			axis_Y3 = chartArea1.Axes.FromKey("axisY3");
			axis_Y4 = chartArea1.Axes.FromKey("axisY4");
			axis_Y5 = chartArea1.Axes.FromKey("axisY5");

			if(ScrollCheck.Checked)
			{
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).ScrollScale.Visible = true;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).ScrollScale.Visible = true;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).ScrollScale.Visible = true;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).ScrollScale.Visible = true;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).ScrollScale.Visible = true;
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).ScrollScale.Visible = true;
			}
			else
				((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).ScrollScale.Visible = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y1).ScrollScale.Visible = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y2).ScrollScale.Visible = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y3).ScrollScale.Visible = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y4).ScrollScale.Visible = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_Y5).ScrollScale.Visible = false;
		}

		/// <summary>
		/// Takes KeyEventArgs so it can read KeyCode. Enter applies the value by calling
		/// tickYEditors_ValueChanged with the same sender and an empty EventArgs.
		/// </summary>
		private void RangeMin3_KeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				tickYEditors_ValueChanged(sender, new System.EventArgs());
			}
		}

		/// <summary>
		/// Switches the X axis between absolute timestamps and time elapsed since the range start.
		/// Unchecking saves that start in dTime and subtracts its ticks from every point of every
		/// pen. Checking adds dTime back, so dTime must still hold the value saved by the last
		/// uncheck. Any exception is swallowed, leaving points shifted as far as the loop got.
		/// </summary>
		private void TimeTypeChk_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1;
				Infragistics.UltraChart.Resources.Appearance.AxisItem axis_X;
	
				chartArea1 = ultraChart1.CompositeChart.ChartAreas[0];
				axis_X = chartArea1.Axes.FromKey("axisX");

				if(!TimeTypeChk.Checked)
				{
					// The axis minimum holds a ToBinary value, so it is decoded into the DateTime
					// that becomes the zero point.
					dTime = DateTime.FromBinary((long)((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMin);

					foreach(PenClass pen in Device.Pen)
					{
						foreach(Infragistics.UltraChart.Resources.Appearance.NumericTimeDataPoint element in pen.INFRAserie.Points)
						{
							// With dTime at 10:00, a point at 10:30 on the same day becomes 30
							// minutes after DateTime.MinValue, shown as 00:30. A point earlier
							// than dTime would give negative ticks, so it is placed at 00:00.
							element.TimeValue = new DateTime(Math.Max(0L, element.TimeValue.Ticks - dTime.Ticks));
						}
					}

					// Subtracting the old minimum from both limits keeps the visible span but
					// moves it to start at 0.
					double corr = ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMin;
					((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMin = 0;
					((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMax -= corr;
					((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).Labels.ItemFormatString = "<DATA_VALUE:HH:mm>";
				}
				else
				{
					// Reverses the branch above by adding the saved dTime ticks to each point and
					// to both axis limits.
					foreach(PenClass pen in Device.Pen)
					{
						foreach(Infragistics.UltraChart.Resources.Appearance.NumericTimeDataPoint element in pen.INFRAserie.Points)
						{
							element.TimeValue = element.TimeValue.Add(new TimeSpan(dTime.Ticks));
						}
					}
					((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMin = dTime.ToBinary();
					((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMax += ((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).RangeMin;
					((Infragistics.UltraChart.Resources.Appearance.AxisAppearance)axis_X).Labels.ItemFormatString = "<DATA_VALUE:dd.MM.yyyy HH:mm:ss>";
				}
			}
			catch {}
		}

		private void ultraChart1_Resize(object sender, System.EventArgs e)
		{
			// Casts the first five annotations to BoxAnnotation, so the chart must hold at least
			// five of that type. It hides them before calling AnnRedraw.
			for(int i=0;i<5;i++)
			{
				((Infragistics.UltraChart.Resources.Appearance.BoxAnnotation)(ultraChart1.Annotations[i])).Visible = false;
			}
			AnnRedraw();
		}
	}
}
