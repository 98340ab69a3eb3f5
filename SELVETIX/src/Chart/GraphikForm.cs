/*
 * Draws a scrolling chart-recorder view on a panel: archived pen values are plotted along a time
 * axis, with a grid, time and date labels, perforation marks and setpoint lines. Show sets colours
 * and layout, creates the drawing tools and the Graphik context, then calls FirstPaint to draw the
 * fixed frame and scales and ReDrawScreen to fill the paper from the archive back from DTUpBorder.
 * It then starts the PMoveThread timer, whose callback WorkPaperMove reads further archive blocks
 * while Screen.UpBtn or Screen.DownBtn is set, draws the new segments through DrawPenVal and
 * scrolls one row with PaperMoveDown or PaperMoveUp. Align picks vertical or horizontal layout,
 * and the factor (1 + -2 * Align) flips row direction: +1 when vertical, -1 when horizontal. The
 * timer thread and the UI thread share borders, counters and pen state under lock(this).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using SELVETIX.Variables;
using DrawingVALMETRA;
using DB;

namespace Chart
{
	/// <summary>
	/// Реализация покна графиков (стат и дин трендов)
	/// </summary>
	public class GraphikForm : System.Windows.Forms.Panel
	{		
		/// <summary>
		/// Milliseconds of archive time per pixel row for each Screen.Graphic.PaperSpeed index;
		/// FirstPaint turns the chosen entry into Time_OnPix. With index 3, one row is 7500 ms, so
		/// 100 rows cover 750 s. Show and ReFresh replace an out-of-range index with Length - 3.
		/// </summary>
		private int[] Pspeed = new Int32[10] {90000,45000, 15000, 7500, 3750,1500,750,250,125,62};
		/// <summary>
		/// Depth of the strip between the scale band and TPBorder where pen markers are drawn; Show
		/// and ReFresh set it to PerfWidth (15) when pens are enabled, otherwise 3.
		/// </summary>
		private int PenAreaHeight = 15;
		/// <summary>
		/// Width of the perforation margin on each side of the paper: 25 with perforation enabled,
		/// 2 without, as set by Show and ReFresh.
		/// </summary>
		private int PerforateAreaWidth = 25;
		/// <summary>
		/// Depth of the scale-label band: 20 pixels per plotted pen when each pen has its own
		/// scale, otherwise a single 20-pixel band.
		/// </summary>
		private int TimeScaleArea = 20;
		/// <summary>
		/// Number of pens with GMode 1; recounted by Show and ReFresh and read by FirstPaint when
		/// it lays out the scale labels.
		/// </summary>
		private int PenCount = 1;
		/// <summary>
		/// Pixel rows between horizontal grid lines; FirstPaint sets it to Screen.Graphic.GridStep
		/// * 4.
		/// </summary>
		private int GridStep = 10;
		/// <summary>
		/// Positions across the paper of the inner scale divisions, rebuilt by FirstPaint and used
		/// for both the grid and the scale-band ticks.
		/// </summary>
		private ArrayList GridXcoord = new ArrayList();
		/// <summary>
		/// Time shown at the leading edge TPBorder, where new data enters; DTBotBorder below is the
		/// time at the trailing edge and is kept Time_OnScreen earlier.
		/// </summary>
		private DateTime DTUpBorder = DateTime.Now;
		private DateTime DTBotBorder = DateTime.Now;
		/// <summary>
		/// Time represented by one pixel row, and by the whole visible paper; both are set by
		/// FirstPaint from Pspeed.
		/// </summary>
		private TimeSpan Time_OnPix = TimeSpan.FromMilliseconds(0);
		private TimeSpan Time_OnScreen = TimeSpan.FromMilliseconds(0);		
		/// <summary>
		/// Stays true until Show has finished its first archive redraw; WorkPaperMove returns at
		/// once while it is set, and DrawPenVal(int, bool) redraws pen markers while it is set.
		/// </summary>
		private bool FirstLine = true;

		private const string WaitString = "Пожалуйста подождите...";
		private const string WaitString1 = "Идёт восстановление экрана из архива";
		private const string ErrPointerString = "Ошибка установки указателя в архиве";
		private const string ErrGetIDDataString = "Ошибка получения данных из архива";
		/// <summary>
		/// Width of the frame around the paper, used in border and clamping arithmetic.
		/// </summary>
		private const int RamkaWidth = 1;
		/// <summary>
		/// Used as a margin: borders sit PixPerMm - 1 = 3 pixels in from the client edge, and
		/// PixPerMm * 4 = 16 rows seed the trailing grid counter.
		/// </summary>
		private const int PixPerMm = 4;
		/// <summary>
		/// A perforation hole is PerfHeight rows long and PerfWidth pixels wide; holes repeat every
		/// PerfStep + 9 rows. PerfStep also serves as the width of label rectangles and as the
		/// sleep and retry count in StopThreads.
		/// </summary>
		private const int PerfHeight = 10;
		private const int PerfWidth = 15;
		private const int PerfStep = 100;
		/// <summary>
		/// Band of rows next to the trailing edge where DrawPenVal(int, int) draws nothing and
		/// where downward scrolling places new archive points.
		/// </summary>
		private const int BotLineWidth = 7;
		/// <summary>
		/// Minimum rows between time/date labels; labels sit only on grid lines, so the real
		/// spacing is the first multiple of GridStep that reaches 60 (80 rows when GridStep is 40).
		/// </summary>
		private const int MinDateTimeStep = 60;
		private const int ValueRefreshReqestPeriod = 500;

		/// <summary>
		/// Set by Show; the Paint handler skips ReFresh while it is set and then clears it, and End
		/// returns true without cleanup while it is set.
		/// </summary>
		public bool FirstDraw = false;
		/// <summary>
		/// True while WorkPaperMove is inside a move step; StopThreads polls it before returning.
		/// </summary>
		private bool ThreadPMoveRunning = false;
		/// <summary>
		/// ReDrawScreen checks this flag between rows and pens and stops when it is false.
		/// </summary>
		private bool ThreadRunning = false;
		/// <summary>
		/// Set at the end of ReDrawScreen; the next up move in WorkPaperMove then runs 6 steps in
		/// one tick instead of 1 and clears it.
		/// </summary>
		private bool LitleMoveAfterShowArh = false;
		private ScreenClass Screen;
		/// <summary>
		/// Paper borders. LBorder and RBorder bound the paper across the time axis, LPBorder and
		/// RPBorder lie inside the perforation margins, TPBorder is the leading edge where new rows
		/// appear and BPBorder the trailing edge. In horizontal layout TPBorder is greater than
		/// BPBorder.
		/// </summary>
		private int LBorder;
		private int LPBorder;
		private int RBorder;
		private int RPBorder;
		private int TPBorder;
		private int BPBorder;
		private PenVALMETRA UniPen;
		private PenVALMETRA GridPen;
		private PenVALMETRA PerfPen;
		private PenVALMETRA ErasePen;
		private PenVALMETRA UstPen;
		private FontEx TFont;
		private FontEx ChanValFont;
		private Color PaperColor;
		private Color GridColor;
		private Color CantColor;
		private Color PerfColor;
		private Color FontColor;
		/// <summary>
		/// Drawing context created from this control in Show; every drawing call goes through it
		/// and End disposes it.
		/// </summary>
		private GraphicsVALMETRA Graphik = null;
		private gAlign Align;
		/// <summary>
		/// Value mapped to LPBorder. With a common scale (Scale 1) FirstPaint sets it to the
		/// smallest MinVal of the plotted pens; with Scale 0 it is reassigned to each pen's MinVal
		/// just before that pen's conversion.
		/// </summary>
		private double MinValScale = 0;
		/// <summary>
		/// Grid phase counters. GridYstartCoord and DateTimePixCounter count rows at the leading
		/// edge; the underscore versions hold the same phase measured at the trailing edge, so that
		/// PaperMoveUp can draw the grid and labels that come into view at the bottom.
		/// </summary>
		private int GridYstartCoord = 0;
		private int GridYstartCoord_ = 0;
		private int DateTimePixCounter = 0;
		private int DateTimePixCounter_ = 0;
		private int DateTimeStep_ = 0;
		/// <summary>
		/// Perforation phase counters, split the same way: the plain pair for the leading edge and
		/// the underscore pair for the trailing edge.
		/// </summary>
		private int PerfPeriod = 0;
		private int PerfLength = 0;
		private int PerfPeriod_ = 0;
		private int PerfLength_ = 0;
		/// <summary>
		/// Offset of a hole inside its margin; FirstPaint sets it to (25 - 15) &gt;&gt; 1 = 5 so
		/// the hole is centred.
		/// </summary>
		private int PerfOffset = 0;
		/// <summary>
		/// Row offset from TPBorder at which ReDrawScreen draws its next archive row; FirstPaint
		/// resets it to 0.
		/// </summary>
		private int ArhPos = 0;
		/// <summary>
		/// Set after a step in that direction so the next step keeps reading the cached TmpArray
		/// blocks; while false, the first step repositions the archive pointer. Both are cleared
		/// when the direction changes, when neither button is pressed, and by FirstPaint.
		/// </summary>
		private bool UpMoveFlag = false;
		private bool DownMoveFlag = false;
		/// <summary>
		/// Chooses what MouseUp does: 0 nothing, 1 narrows each pen's value range, 2 widens it.
		/// </summary>
		private byte MouseState = 0;
		private enum gAlign : byte {Vertical = 0, Horizontal = 1};
		/// <summary>
		/// Timer running WorkPaperMove; null means stopped. The loops in WorkPaperMove check it for
		/// null so they quit part-way once StopThreads clears it.
		/// </summary>
		private System.Threading.Timer PMoveThread;

		/// <summary>
		/// Loads the default arrow cursor from the application directory; SetMouseState swaps it
		/// later.
		/// </summary>
		public GraphikForm()
		{
			InitializeComponent();
			this.Cursor = new Cursor(Constants_Enums.ApplicationDIR + "\\3dwarro.cur");
		}

		/// <summary>
		/// Only passes disposal on; pens, fonts and Graphik are released by End instead.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Hooks Paint, which rebuilds the chart through ReFresh, and MouseUp, which performs
		/// zooming.
		/// </summary>
		private void InitializeComponent()
		{
            this.ClientSize = new System.Drawing.Size(570, 304);
            this.Location = new System.Drawing.Point(0,40);
			this.Name = "GraphikForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphikForm_Paint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphikForm_MouseUp);
        }
		#endregion

		/// <summary>
		/// Scrolls the paper one row toward the trailing edge and fills in the freed row at the
		/// leading edge: grid line, time and date labels and perforation are drawn when their
		/// counters reach their steps, while the trailing-edge counters are wound back one row so
		/// PaperMoveUp can continue their pattern. With RealTime, DTUpBorder becomes DateTime.Now
		/// and live values of GMode 1 pens are drawn; otherwise time advances by exactly
		/// Time_OnPix. Must be called with Graphik and the borders already set by FirstPaint.
		/// </summary>
		private void PaperMoveDown(bool RealTime)
		{			
			// Shifts the paper area by one pixel along the time axis inside Graphik; the
			// horizontal branch swaps the coordinate roles because time runs along x there.
			if(((byte)Align)==0)
			{
				Graphik.CopyGraphics(Graphik, LBorder, TPBorder, RBorder - LBorder + 1, BPBorder - TPBorder - 1, LBorder, TPBorder - 1);
			}
			else
			{
				Graphik.CopyGraphics(Graphik, BPBorder + 1, LBorder, TPBorder - BPBorder, RBorder - LBorder + 1, BPBorder + 2, LBorder);
			}

			if(!RealTime)
			{
				DTUpBorder = DTUpBorder.Add(this.Time_OnPix);
			}
			else
			{
				DTUpBorder = DateTime.Now;
			}
			// Keeps the trailing time exactly Time_OnScreen behind the leading time.
			DTBotBorder = DTUpBorder.Subtract(this.Time_OnScreen);
			// Storing the new leading time lets ReFresh and FirstPaint rebuild the view from the
			// current position.
			Screen.TimeToShow = DTUpBorder;

			int i;
			if(Screen.Graphic.GridEnable == 1)
			{
				// Example with GridStep 40: a grid line is drawn every 40 moves;
				// DateTimePixCounter is then 40 and too small, and at the next line it is 80, at
				// least 60, so labels are drawn and it resets. Labels therefore appear every 80
				// rows.
				GridYstartCoord++;
				DateTimePixCounter++;

				if(GridYstartCoord >= GridStep)
				{
					Graphik.DrawLine(GridPen, LPBorder, TPBorder, RPBorder, TPBorder, (int)((byte)Align));
					GridYstartCoord = 0;

					if(DateTimePixCounter >= MinDateTimeStep)
					{
						if(Screen.Graphic.TimeEnable == 1)
						{							
							if(((byte)Align)==0)
							{
								// Angle 0 writes the label along the grid line; the horizontal
								// branch turns text by 270 degrees and swaps the rectangle's x and
								// y.
								TFont.Angle=0;
								Graphik.DrawString(DTUpBorder.ToString("T", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(LPBorder+4, TPBorder + 2, PerfStep, 20));
							}
							else
							{
								TFont.Angle=270;
								Graphik.DrawString(DTUpBorder.ToString("T", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(TPBorder - 2, LPBorder+4, PerfStep, 20));
							}
						}
						if(Screen.Graphic.DateEnable == 1)
						{
							if(((byte)Align)==0)
							{
								TFont.Angle = 0;
								Graphik.DrawString(DTUpBorder.ToString("dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(RPBorder - 65, TPBorder + 2, PerfStep, 20));
							}
							else
							{
								TFont.Angle = 270;
								Graphik.DrawString(DTUpBorder.ToString("dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(TPBorder - 2, RPBorder - 65, PerfStep, 20));
							}
						}

						DateTimePixCounter = 0;
					}
				}

				// The trailing-edge counters move in the opposite direction and wrap to GridStep -
				// 1 and DateTimeStep_ - 1, so they keep describing the phase at BPBorder.
				GridYstartCoord_--;
				DateTimePixCounter_--;

				if(GridYstartCoord_ < 0)
				{
					GridYstartCoord_ = GridStep - 1;
				}

				if(DateTimePixCounter_ < 0)
				{
					DateTimePixCounter_ = DateTimeStep_ - 1;
				}
			}

			if(Screen.Graphic.PerfEnable == 1)
			{
				// One row of a hole is drawn on each side for every move from the 100th to the
				// 109th; PerfLength then reaches PerfHeight and both counters reset, giving a
				// 10-row hole every 109 rows, the spacing FirstPaint uses.
				PerfPeriod++;

				if(PerfPeriod >= PerfStep)
				{
					Graphik.DrawLine(PerfPen, LBorder + PerfOffset, TPBorder, LBorder + PerfOffset + PerfWidth, TPBorder, (int)((byte)Align));
					Graphik.DrawLine(PerfPen, RPBorder+1 + PerfOffset, TPBorder, RPBorder + 1 + PerfOffset + PerfWidth, TPBorder, (int)((byte)Align));					

					PerfLength++;
					if(PerfLength >= PerfHeight)
					{
						PerfLength = 0;
						PerfPeriod = 0;
					}
				}

				// The trailing perforation counters run backwards and wrap to PerfStep + 8 with 9
				// rows of hole left, mirroring the leading-edge cycle.
				PerfPeriod_--;

				if(PerfLength_ > 0)
				{
					PerfLength_--;
				}

				if(PerfPeriod_ < 0)
				{
					PerfPeriod_ = PerfStep + 8;
					PerfLength_ = 9;
				}
			}

			if(RealTime)
			{
				// Only live mode draws here; archive moves draw their segments in WorkPaperMove
				// before calling this method.
				for(i = 0; i < Screen.Pen.Count; i++)
				{
					if(((PenClass)Screen.Pen[i]).GMode==1)
					{
						DrawPenVal(i, false);
					}
				}
			}

			if(Screen.Graphic.DiskrEnable == 1)
			{
				// The discrete-signal panel is scrolled in step with the paper.
				SELVETIX.MainForm.MForm.DiskretF.PaperMoveDown();
			}
		}
		
		/// <summary>
		/// Mirror of PaperMoveDown for stepping back in time: shifts the paper one row toward the
		/// leading edge, moves both border times back by Time_OnPix, draws grid, labels and
		/// perforation at the trailing edge using the underscore counters, and winds the
		/// leading-edge counters back one row.
		/// </summary>
		private void PaperMoveUp()
		{
			if(((byte)Align)==0)
			{
				Graphik.CopyGraphics(Graphik, LBorder, TPBorder, RBorder - LBorder + 1, BPBorder - TPBorder - 1, LBorder, TPBorder + 1);
			}
			else
			{
				Graphik.CopyGraphics(Graphik, BPBorder + 1, LBorder, TPBorder - BPBorder, RBorder - LBorder + 1, BPBorder, LBorder);
			}

			// Both borders move by one row so Time_OnScreen between them is kept.
			DTUpBorder = DTUpBorder.Subtract(this.Time_OnPix);
			DTBotBorder = DTBotBorder.Subtract(this.Time_OnPix);
			Screen.TimeToShow = DTUpBorder;

			if(Screen.Graphic.GridEnable == 1)
			{
				GridYstartCoord--;
				DateTimePixCounter--;

				if(GridYstartCoord < 0)
				{
					GridYstartCoord = GridStep - 1;
				}

				// When the leading label counter drops below zero it restarts at the end of its
				// cycle: the first multiple of GridStep reaching MinDateTimeStep, minus 1
				// (GridStep 40 gives 80, then 79).
				if(DateTimePixCounter < 0)
				{
					DateTimePixCounter = 0;

					while(DateTimePixCounter < MinDateTimeStep)
					{
						DateTimePixCounter = DateTimePixCounter + GridStep;
					}

					DateTimePixCounter--;
				}


				GridYstartCoord_++;

				if(GridYstartCoord_ >= GridStep)
				{
					// BPBorder - 2 in vertical layout and BPBorder + 1 in horizontal layout put
					// the line just inside the trailing edge.
					Graphik.DrawLine(GridPen, LPBorder, BPBorder - 2 + 3*((byte)Align), RPBorder, BPBorder - 2 + 3*((byte)Align), (int)((byte)Align));
					GridYstartCoord_ = 0;
				}

				DateTimePixCounter_++;

				if(DateTimePixCounter_ >= DateTimeStep_)
				{
					DateTimePixCounter_ = 0;
					if(Screen.Graphic.TimeEnable == 1)
					{
						if(((byte)Align)==0)
						{
							TFont.Angle=0;
							// The label is placed 16 rows in from the trailing edge (PerfWidth
							// rows in horizontal layout), so its time is DTBotBorder plus that
							// many rows of paper time.
							Graphik.DrawString((DTBotBorder.AddMilliseconds(16 * Pspeed[Screen.Graphic.PaperSpeed])).ToString("T", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(LPBorder+4 , BPBorder - 16, PerfStep, 20));
						}
						else
						{
							TFont.Angle=270;
							Graphik.DrawString((DTBotBorder.AddMilliseconds(PerfWidth * Pspeed[Screen.Graphic.PaperSpeed])).ToString("T", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(BPBorder + PerfWidth, LPBorder+4, PerfStep, 20));
						}
					}
					if(Screen.Graphic.DateEnable == 1)
					{
						if(((byte)Align)==0)
						{
							TFont.Angle = 0;
							Graphik.DrawString((DTBotBorder.AddMilliseconds(16 * Pspeed[Screen.Graphic.PaperSpeed])).ToString("dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(RPBorder - 65, BPBorder - 16, PerfStep, 20));
						}
						else
						{
							TFont.Angle = 270;
							Graphik.DrawString((DTBotBorder.AddMilliseconds(PerfWidth * Pspeed[Screen.Graphic.PaperSpeed])).ToString("dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(BPBorder + PerfWidth, RPBorder - 65, PerfStep, 20));
						}
					}
				}
			}

			if(Screen.Graphic.PerfEnable == 1)
			{
				// The leading perforation counters are wound back, restarting at PerfStep + 8 with
				// 9 rows left, the reverse of PaperMoveDown.
				PerfPeriod--;

				if(PerfLength > 0)
				{
					PerfLength--;
				}

				if(PerfPeriod < 0)
				{
					PerfPeriod = PerfStep + 8;
					PerfLength = 9;
				}

				PerfPeriod_++;

				if(PerfPeriod_ >= PerfStep)
				{
					// The offset 2 * (1 + -2 * Align) is +2 in vertical and -2 in horizontal
					// layout, so the hole row lands just inside the trailing edge either way.
					Graphik.DrawLine(PerfPen, LBorder + PerfOffset, BPBorder - 2 * (1 + -2 * ((byte)Align)), LBorder + PerfOffset + PerfWidth, BPBorder - 2 * (1 + -2 * ((byte)Align)), (int)((byte)Align));
					Graphik.DrawLine(PerfPen, RPBorder+1 + PerfOffset, BPBorder - 2 * (1 + -2 * ((byte)Align)), RPBorder + 1 + PerfOffset + PerfWidth, BPBorder - 2 * (1 + -2 * ((byte)Align)), (int)((byte)Align));

					PerfLength_++;
					if(PerfLength_ >= PerfHeight)
					{
						PerfLength_ = 0;
						PerfPeriod_ = 0;
					}
				}
				
			}

			if(Screen.Graphic.DiskrEnable == 1)
			{
				SELVETIX.MainForm.MForm.DiskretF.PaperMoveUp();
			}
		}		
		
		/// <summary>
		/// Timer callback moving the paper through the archive. It first applies any pending scroll
		/// speed, returns while FirstLine is set, and then, under lock(this) and only when
		/// Screen.Graphic.OkReady is set and the timer still exists, performs one move: with the up
		/// button (or after an archive redraw) it reads forward from DTUpBorder, draws what falls
		/// up to that time and calls PaperMoveDown(false); with the down button it reads backward
		/// from near DTBotBorder, draws near the trailing edge and calls PaperMoveUp. Locks are
		/// re-entrant, so the nested lock(this) in DrawPenVal does not block here.
		/// </summary>
		private void WorkPaperMove(object state)
		{
			lock(this)
			{
				if(Screen.New_ScrollSpeed && PMoveThread != null)
				{
					// Period is 105 - ScrollSpeed milliseconds, e.g. ScrollSpeed 100 gives 5 ms;
					// due time 0 applies it at once.
					this.PMoveThread.Change(0, 105 - Screen.ScrollSpeed);
					Screen.New_ScrollSpeed = false;
				}
			}
			
			if(FirstLine)
			{
				return;
			}

			DateTime Maxim = new DateTime();
			
			int n;			
			long CoeffPix = 0;
			double TempMin,TempMax;
			bool NoShow;
			int i;
			TimeSpan TempTS;
			long TempL;
			lock(this)
			{
				if(Screen.Graphic.OkReady)
				{					
					if(PMoveThread == null)
					{
						return;
					}

					// Raised for the whole step so StopThreads can see that a move is in progress.
					ThreadPMoveRunning = true;

					if(Screen.UpBtn || Screen.DownBtn)
					{						
						// One step per tick normally; right after ReDrawScreen, 6 steps are run in
						// one tick.
						if(Screen.UpBtn || LitleMoveAfterShowArh)
						{
							n = 1;
							if(LitleMoveAfterShowArh)
							{
								n = 6;
							}

							for(int Step = 0, StepCount = n; Step < StepCount; Step++)
							{
								DownMoveFlag = false;

								#region Дискреты динамической панели									
								if(Screen.Graphic.DiskrEnable == 1)
								{
									foreach(DPenClass DP in Screen.DPen)
									{
										if(PMoveThread == null)
										{
											break;
										}
										if(!DP.Error)
										{
											// A discrete pen's block is refilled when its cached
											// records are used up or on the first step of an
											// upward run. Only that first step repositions the
											// archive pointer at DTUpBorder; later refills call
											// GetBlock without repositioning. The source is the
											// setpoint, trend or event/relay record the pen refers
											// to, checked in that order.
											if(((DP.DataIndex >= DP.TmpArray.Count) || !UpMoveFlag))
											{
												if(DP.Ust != null)
												{
													if(!UpMoveFlag)
													{
														Screen.ParentDevice.DataBase.SetIndex(DP.Ust.DBUst, DTUpBorder, -1);
													}
													
													if(!Screen.ParentDevice.DataBase.GetBlock(DP.Ust.DBUst,(int)15*2, ref DP.TmpArray))
													{
													}
												}
												else
												{
													if(DP.Trend != null)
													{
														if(!UpMoveFlag)
														{
															Screen.ParentDevice.DataBase.SetIndex(DP.Trend.DBTrend, DTUpBorder, -1);
														}

														if(!Screen.ParentDevice.DataBase.GetBlock(DP.Trend.DBTrend, (int)15*2, ref DP.TmpArray))
														{
														}
													}
													else
													{
														if(!UpMoveFlag)
														{
															if(DP.Event != null)
															{
																if(!DP.Event.IsItRelay)
																{
																	Screen.ParentDevice.DataBase.SetIndex(DP.Event.DBEvent, DTUpBorder, -1);
																}
																else
																{
																	Screen.ParentDevice.DataBase.SetIndex(DP.Event.DBRelay, DTUpBorder, -1);
																}
															}
														}

														if(DP.Event != null)
														{
															if(!DP.Event.IsItRelay)
															{
																Screen.ParentDevice.DataBase.GetBlock(DP.Event.DBEvent, (int)15*2, ref DP.TmpArray);
															}
															else
															{
																Screen.ParentDevice.DataBase.GetBlock(DP.Event.DBRelay, (int)15*2, ref DP.TmpArray);
															}
														}
													}
												}
												// Forward reading walks each new block from its
												// start.
												DP.DataIndex = 0;
											}
										}

										// A pen in error is drawn with its error state at the
										// leading edge instead of its records.
										if(DP.Error && DP.Pen!= null)
										{
											SELVETIX.MainForm.MForm.DiskretF.DrawDPen(DP, TPBorder, DP.Pen.ErrPix);
										}
										else
										{
											if(DP.TmpArray.Count > 0)
											{
												if(DP.DataIndex >= 0 && DP.DataIndex < DP.TmpArray.Count)
												{
													// Consumes every record not newer than DTUpBorder;
													// each one becomes LastPoint and is passed to the
													// panel, stopping at the end of the block or when
													// the timer is cleared.
													while(((SetData)DP.TmpArray[DP.DataIndex]).DT <= DTUpBorder)
													{
														if(PMoveThread == null)
														{
															break;
														}
										
														DP.LastPoint = ((SetData)DP.TmpArray[DP.DataIndex]).State;																													
														SELVETIX.MainForm.MForm.DiskretF.ReFreshDPen(DP, true, DP.LastPoint);
														DP.DataIndex++;
														if(DP.DataIndex >= DP.TmpArray.Count)
														{
															break;
														}
													}
												}
											}
										}
									}
								}
								#endregion


								// n is the pen's position in Screen.Pen and goes to DrawPenVal; it
								// grows for every pen, including those with GMode other than 1, so
								// it stays aligned with the list.
								n = 0;
								CoeffPix = 0;
								#region Перья								
								foreach(PenClass PC in Screen.Pen)
								{
									if(PMoveThread == null)
									{
										break;
									}

									if(PC.GMode==1)
									{
										// Analog pens are read in blocks of 15 * 200 = 3000
										// records. Repositioning also sets FirstPoint so the first
										// sample only sets a starting point rather than drawing a
										// segment.
										if((PC.DataIndex >= PC.TmpArray.Count)||!UpMoveFlag)
										{
											if(!(UpMoveFlag))
											{
												Screen.ParentDevice.DataBase.SetIndex(PC.DBPen, DTUpBorder, -1);
												PC.FirstPoint = true;
											}

											Screen.ParentDevice.DataBase.GetBlock(PC.DBPen, 15*200, ref PC.TmpArray);
											PC.DataIndex = 0;
										}

										// Per-step value range. Only the first sample sets TempMin
										// and TempMax, so later samples are drawn unless they
										// equal that first value: for samples 5, 4, 6, 5 in one
										// step, 5, 4 and 6 are plotted and the final 5 is skipped.
										TempMin=TempMax=-8104;


										if(PC.TmpArray.Count > 0)
										{
											if(PC.DataIndex >= 0 && PC.DataIndex < PC.TmpArray.Count)
											{
												while(((PenData)PC.TmpArray[PC.DataIndex]).DT <= DTUpBorder)
												{
													// An error record breaks the line: the next good
													// sample only sets a new starting point.
													if(((PenData)PC.TmpArray[PC.DataIndex]).Error != 0)
													{															
														PC.FirstPoint = true;
														PC.ErrPix = true;
													}
													else
													{	
														if(((PenData)PC.TmpArray[PC.DataIndex]).Value < TempMin || ((PenData)PC.TmpArray[PC.DataIndex]).Value > TempMax || TempMin==-8104)
														{	
															if(TempMin==-8104)
															{
																TempMin=(float)((PenData)PC.TmpArray[PC.DataIndex]).Value;
																TempMax=(float)((PenData)PC.TmpArray[PC.DataIndex]).Value;
															}

															try
															{
																if(Screen.Graphic.Scale == 0)
																{
																	MinValScale = PC.MinVal;
																}
																// Value to pixel: x1 = (value - MinValScale) /
																// ValueOnPixel + LPBorder, mirrored from RPBorder in
																// horizontal layout. With MinVal 0, ValueOnPixel 0.2
																// and value 30, x1 = LPBorder + 150. If ValueOnPixel
																// is not positive, x1 keeps its previous value.
																if(PC.ValueOnPixel > 0)
																{
																	if(((byte)Align)==0)
																	{
																		PC.x1 = (int)((((PenData)PC.TmpArray[PC.DataIndex]).Value - MinValScale) / PC.ValueOnPixel) + LPBorder;
																	}
																	else
																	{
																		PC.x1 = RPBorder - (int)((((PenData)PC.TmpArray[PC.DataIndex]).Value - MinValScale) / PC.ValueOnPixel);
																	}
																}																	
																// Clamped to stay strictly between LPBorder and
																// RPBorder; any exception in the conversion puts the
																// pen at LPBorder + 1.
																if(PC.x1 <= LPBorder)
																{
																	PC.x1 = LPBorder + 1;
																}																				
																if(PC.x1 >= RPBorder)
																{
																	PC.x1 = RPBorder-1;
																}
															}
															catch
															{
																PC.x1 = LPBorder + 1;
															}
														
															// The starting row comes from how old the sample is:
															// CoeffPix = floor((DTUpBorder - DT) / Time_OnPix).
															// With Time_OnPix 750 ms, a sample 3 s older than
															// DTUpBorder starts 4 rows from TPBorder. A sample
															// not older than DTUpBorder starts one row from
															// TPBorder.
															if(PC.FirstPoint)
															{
																PC.xold1 = PC.x1;
																TempTS = DTUpBorder.Subtract(((PenData)PC.TmpArray[PC.DataIndex]).DT);

																CoeffPix = (long)(Math.Floor(TempTS.TotalMilliseconds / this.Time_OnPix.TotalMilliseconds));
																
																TempL = CoeffPix;

																if(TempL > 0)
																{
																	TempL = TPBorder + TempL * (1 + -2*((byte)(Align)));
																	
																	// A start beyond the bottom band is clamped to
																	// BotLineWidth rows inside the trailing edge, plus
																	// the frame width.
																	if((((byte)(Align))==0 && TempL >BPBorder - BotLineWidth) || ((Align==gAlign.Horizontal) && (TempL<BPBorder + BotLineWidth)))
																	{
																		PC.yold1 = BPBorder - BotLineWidth *( 1 + -2*((byte)(Align))) + RamkaWidth;
																	}
																	else
																	{
																		PC.yold1 = (int)TempL;
																	}
																}
																else
																{
																	PC.yold1 = TPBorder + 1 * (1 + -2*((byte)(Align)));
																}
																
																PC.FirstPoint = false;
															}
															else
															{																	
																// Later samples draw a segment from the pen's
																// previous point to the leading edge row.
																DrawPenVal(n, TPBorder);																														
															}
														
															PC.ErrPix = false;
														}
													}
													PC.DataIndex++;
													if((PC.DataIndex >= PC.TmpArray.Count) || PMoveThread == null)
													{
														break;
													}

												}
											}
										}
									}	
									n++;
								}
								#endregion

								
								
								// After all pens are drawn for this step, the paper is scrolled
								// one row and the time advanced.
								PaperMoveDown(false);


								// Because the paper moved, each pen's last drawn row moves one row
								// toward the trailing edge too, up to 4 rows from BPBorder, so the
								// next segment starts where the previous one now lies.
								for(i = 0; i < Screen.Pen.Count; i++)
								{
									if(((byte)Align)==0)
									{
										if(((PenClass)Screen.Pen[i]).yold1 < BPBorder - 4)
										{
											((PenClass)Screen.Pen[i]).yold1++;
										}	
									}
									else
									{
										if(((PenClass)Screen.Pen[i]).yold1 > BPBorder + 4)
										{
											((PenClass)Screen.Pen[i]).yold1--;
										}	
									}
								}
								// Later steps of this run keep reading the cached blocks.
								UpMoveFlag = true;									
							}

							LitleMoveAfterShowArh = false;
						}

						#region Движение вниз							
						if(Screen.DownBtn)
						{
							// Clearing UpMoveFlag makes the next upward move reposition the
							// archive pointer, since the view has moved in between.
							UpMoveFlag = false;
							#region Дискреты динамической панели								
							if(Screen.Graphic.DiskrEnable == 1)
							{
								NoShow = false;

								foreach(DPenClass DP in Screen.DPen)
								{
									if(PMoveThread == null)
									{
										break;
									}
									if(!DP.Error)
									{
										// Downward reading fetches blocks backward (count -30) and
										// walks them from their last element toward the start.
										if((DP.DataIndex < 0 || !DownMoveFlag))
										{
											if(DP.Ust != null)
											{
												if(!(DownMoveFlag))
												{
													Screen.ParentDevice.DataBase.SetIndex(DP.Ust.DBUst,DTBotBorder, -1);																												
												}

												if(!Screen.ParentDevice.DataBase.GetBlock(DP.Ust.DBUst, -15*2, ref DP.TmpArray))
												{														
												}																											
											}
											else
											{
												if(DP.Trend != null)
												{
													if(!(DownMoveFlag))
													{															
														Screen.ParentDevice.DataBase.SetIndex(DP.Trend.DBTrend,DTBotBorder, -1);															
													}

													if(!Screen.ParentDevice.DataBase.GetBlock(DP.Trend.DBTrend, -15*2, ref DP.TmpArray))
													{														
													}																						
												}
												else
												{
													if(!(DownMoveFlag))
													{
														if(DP.Event != null)
														{
															if(!DP.Event.IsItRelay)
															{
																Screen.ParentDevice.DataBase.SetIndex(DP.Event.DBEvent, DTBotBorder, -1);
															}
															else
															{
																Screen.ParentDevice.DataBase.SetIndex(DP.Event.DBRelay, DTBotBorder, -1);
															}
														}
													}

													if(DP.Event != null)
													{
														if(!DP.Event.IsItRelay)
														{
															Screen.ParentDevice.DataBase.GetBlock(DP.Event.DBEvent, -15*2, ref DP.TmpArray);
														}
														else
														{
															Screen.ParentDevice.DataBase.GetBlock(DP.Event.DBRelay, -15*2, ref DP.TmpArray);
														}
													}
												}
											}
											DP.DataIndex = DP.TmpArray.Count - 1;
											if(DP.DataIndex < 0)
											{
												DP.DataIndex = 0;
											}
											
										}
									}
									if(DP.Error && DP.Pen!= null)
									{
										SELVETIX.MainForm.MForm.DiskretF.DrawDPen(DP, BPBorder - (1 + -2*((byte)Align)), DP.Pen.ErrPix);
									}
									else
									{
										// The state handed to the panel starts as LastPoint, is
										// replaced by the record at DataIndex, and LastPoint is
										// set to the inverse of each record back to DTBotBorder.
										NoShow = DP.LastPoint;

										#region Дискреты динамической панели									
										if(DP.TmpArray.Count > 0)
										{
											if(DP.DataIndex >= 0 && DP.DataIndex < DP.TmpArray.Count)
											{
												NoShow =((SetData)DP.TmpArray[DP.DataIndex]).State;
												while(((SetData)DP.TmpArray[DP.DataIndex]).DT >= DTBotBorder)
												{									
													if(PMoveThread == null)
													{
														break;
													}
										
													DP.LastPoint = !((SetData)DP.TmpArray[DP.DataIndex]).State;
													DP.DataIndex--;

													if(DP.DataIndex < 0)
													{
														break;
													}
												}
											}
										}

										SELVETIX.MainForm.MForm.DiskretF.ReFreshDPen(DP, false, NoShow);
										#endregion
									}
								}
							}
							#endregion


							// New analog data appears 7 rows inside the trailing edge: Maxim is
							// DTBotBorder plus 7 rows of time, e.g. 5.25 s when Time_OnPix is 750
							// ms.
							TempTS = TimeSpan.FromSeconds(Time_OnPix.TotalSeconds * 7);
							Maxim = DTBotBorder.Add(TempTS);
							n = 0;
							CoeffPix = 0;
							#region Перья							
							foreach(PenClass PC in Screen.Pen)
							{
								if(PMoveThread == null)
								{
									break;
								}

								if(PC.GMode==1)
								{
									// Same refill rule as the upward pass, but positioned at Maxim
									// and read backward, with DataIndex starting at the newest
									// record of the block (0 if it is empty).
									if((PC.DataIndex < 0) || !DownMoveFlag)
									{	
										if(!(DownMoveFlag))
										{
											Screen.ParentDevice.DataBase.SetIndex(PC.DBPen,Maxim, 1);
											PC.FirstPoint = true;
										}

										Screen.ParentDevice.DataBase.GetBlock(PC.DBPen, -15*200, ref PC.TmpArray);
										PC.DataIndex = PC.TmpArray.Count - 1;
										if(PC.DataIndex < 0)
										{
											PC.DataIndex = 0;
										}
									}

									TempMin=TempMax=-8104;										
									
									if(PC.TmpArray.Count > 0)
									{
										if(PC.DataIndex >= 0)
										{
											if(PC.DataIndex < PC.TmpArray.Count)
											{
												// Consumes records from the newest back while they
												// are not older than Maxim.
												while(((PenData)PC.TmpArray[PC.DataIndex]).DT >= Maxim)
												{
													if(((PenData)PC.TmpArray[PC.DataIndex]).Error != 0)
													{
														PC.FirstPoint = true;
														PC.ErrPix = true;
													}
													else
													{	
														if(((PenData)PC.TmpArray[PC.DataIndex]).Value < TempMin || ((PenData)PC.TmpArray[PC.DataIndex]).Value > TempMax || TempMin==-8104)
														{	
															if(TempMin==-8104)
															{
																TempMin=(float)((PenData)PC.TmpArray[PC.DataIndex]).Value;
																TempMax=(float)((PenData)PC.TmpArray[PC.DataIndex]).Value;
															}

															try
															{
																if(Screen.Graphic.Scale == 0)
																{
																	MinValScale = PC.MinVal;
																}
																if(PC.ValueOnPixel > 0)
																{
																	if(((byte)Align)==0)
																	{
																		// This pass divides by ValueOnPixel + 0.01; with
																		// ValueOnPixel 0.2 and value 30 the result is
																		// LPBorder + 142 instead of 150.
																		PC.x1 = (int)((((PenData)PC.TmpArray[PC.DataIndex]).Value - MinValScale) / (PC.ValueOnPixel+0.01)) + LPBorder;
																	}
																	else
																	{
																		PC.x1 = RPBorder - (int)((((PenData)PC.TmpArray[PC.DataIndex]).Value - MinValScale) / (PC.ValueOnPixel+0.01));
																	}
																}																	
																if(PC.x1 <= LPBorder)
																{
																	PC.x1 = LPBorder + 1;
																}																				
																if(PC.x1 >= RPBorder)
																{
																	PC.x1 = RPBorder-1;
																}

															}
															catch
															{
																PC.x1 = LPBorder + 1;
															}																
														
															// The starting row counts rows above the bottom
															// band: CoeffPix = floor((DT - Maxim) / Time_OnPix),
															// and the row is BPBorder - (BotLineWidth + 2 +
															// CoeffPix) in vertical layout. A record not newer
															// than Maxim starts BotLineWidth + 2 rows from
															// BPBorder; one that would pass the leading edge is
															// clamped at TPBorder plus a small offset.
															if(PC.FirstPoint)
															{																	
																PC.xold1 = PC.x1;
																TempTS = ((PenData)PC.TmpArray[PC.DataIndex]).DT.Subtract(Maxim);

																CoeffPix = (long)Math.Floor(TempTS.TotalMilliseconds / Time_OnPix.TotalMilliseconds);																	
																

																if(CoeffPix <= 0)
																{
																	PC.yold1 = BPBorder - (1 + - 2*((byte)(Align))) * (BotLineWidth + 2);
																}
																else
																{
																	CoeffPix = BPBorder - (BotLineWidth + 2 + CoeffPix) * (1 + - 2*((byte)(Align)));

																	if((((byte)(Align))==0 && CoeffPix < TPBorder+1 + RamkaWidth) || ((Align==gAlign.Horizontal) && (CoeffPix > TPBorder - 1 - RamkaWidth)))
																	{
																		PC.yold1 = TPBorder + (1 + 2*((byte)(Align))) * (1 + RamkaWidth);
																	}
																	else
																	{
																		PC.yold1 = (int)CoeffPix;
																	}																																								
																}

																PC.FirstPoint = false;
															}
															else
															{																
																// Segments end on the row BotLineWidth + 2 inside
																// the trailing edge.
																DrawPenVal(n, BPBorder - (1 + -2*((byte)(Align))) * (BotLineWidth + 2));																																																	
															}

															PC.ErrPix = false;
														}
													}
													// Walks toward older records; stops at the start of
													// the block or when the timer is cleared.
													PC.DataIndex--;
													if(PC.DataIndex < 0 || PMoveThread == null)
													{
														break;
													}

												}
											}
										}											
									}
								}	
								n++;
							}
							#endregion

							// After drawing, the paper is stepped one row back in time.
							PaperMoveUp();
							
							// Mirror of the upward adjustment: last rows move one row toward the
							// leading edge, down to 4 rows from TPBorder.
							for(i = 0; i < Screen.Pen.Count; i++)
							{
								if(((byte)Align)==0)
								{
									if(((PenClass)Screen.Pen[i]).yold1 > TPBorder + 4)
									{
										((PenClass)Screen.Pen[i]).yold1--;
									}	
								}
								else
								{
									if(((PenClass)Screen.Pen[i]).yold1 < TPBorder - 4)
									{
										((PenClass)Screen.Pen[i]).yold1++;
									}	
								}
							}
							// Later downward steps keep using the cached blocks.
							DownMoveFlag = true;
						}
						#endregion
					}
					else
					{
						// With no button pressed both flags are cleared, so the next move in
						// either direction repositions the archive.
						UpMoveFlag = false;
						DownMoveFlag = false;
					}

					// Cleared only when OkReady was set and a move was attempted.
					ThreadPMoveRunning = false;
				}									
			}
        }
		
		/// <summary>
		/// Draws one live segment at the leading edge for pen i from its old position xold to its
		/// current x, then redraws its marker in the pen strip. Pen width maps to a row offset
		/// (2→2, 3→3, 4→3, 5→4, anything else 0) so the line end lies that many rows inside
		/// TPBorder. xold is updated at the end, so each call continues from the previous one.
		/// </summary>
		private void DrawPenVal(int i, bool DrawPenAnywhere)
		{
			int PostY;
			int NewPosY;
			int LineWidth;
            lock (this)
            {
                PostY = 0;
                NewPosY = 0;
                int PenCounter;
                int PenCounterOld;

                LineWidth = 0;
                PenCounter = ((PenClass)Screen.Pen[i]).x;
             
                switch (((PenClass)Screen.Pen[i]).width)
                {
                    case 2:
                        LineWidth = 2;
                        break;
                    case 3: LineWidth = 3;
                        break;
                    case 4:
                        LineWidth = 3;
                        break;
                    case 5:
                        LineWidth = 4;
                        break;
                    default:
                        LineWidth = 0;
                        break;
                }

                PostY = TPBorder + LineWidth * (1 + -2 * ((byte)Align));

                PenCounterOld = ((PenClass)Screen.Pen[i]).xold;

                // When the position has not changed, the line starts one row further in so it has
                // non-zero length.
                if(((PenClass)Screen.Pen[i]).xold == PenCounter)
                {
                    NewPosY = TPBorder + (1 + LineWidth)*(1 + -2*((byte)Align));
                }
                else
                {
                    NewPosY = PostY;                
                }
                Graphik.DrawLine(((PenClass)Screen.Pen[i]).wPen, ((PenClass)Screen.Pen[i]).xold, NewPosY, PenCounter, PostY, (int)((byte)Align));


                if (Screen.Graphic.PenEnable == 1)
                {
                    // The marker is redrawn only when the pen moved, when forced, or during the
                    // first line: the old marker is painted over with ErasePen in the paper
                    // colour, then the new one is drawn 3 rows outside TPBorder.
                    if ((PenCounter != PenCounterOld) || DrawPenAnywhere || FirstLine)
                    {
                        Graphik.DrawPen(ErasePen, ((PenClass)Screen.Pen[i]).xold, TPBorder - 3 * (1 + -2 * ((byte)Align)), 5, PenAreaHeight - 4, (byte)Align);
                        Graphik.DrawPen(((PenClass)Screen.Pen[i]).wPen, PenCounter, TPBorder - 3 * (1 + -2 * ((byte)Align)), 5, PenAreaHeight - 4, (byte)Align);

                        // Any other pen whose old marker lies within PerfHeight (10) pixels of
                        // this pen's old marker is redrawn, since the erase may overlap it.
                        for (int pn = 0; pn < Screen.Pen.Count; pn++)
                        {
                            if (pn != i && ((PenClass)Screen.Pen[i]).xold < ((PenClass)Screen.Pen[pn]).xold + PerfHeight && ((PenClass)Screen.Pen[i]).xold > ((PenClass)Screen.Pen[pn]).xold - PerfHeight)
                            {
                                Graphik.DrawPen(((PenClass)Screen.Pen[pn]).wPen, ((PenClass)Screen.Pen[pn]).x, TPBorder - 3 * (1 + -2 * ((byte)Align)), 5, PenAreaHeight - 4, (byte)Align);
                            }
                        }
                    }
                }


                ((PenClass)Screen.Pen[i]).xold = PenCounter;
            }
		}

		/// <summary>
		/// Draws one archive segment for pen i from (xold1, yold1) to (x1, Pos), with Pos shifted
		/// by the same width offset as in the live overload. Rows outside TPBorder to BPBorder -
		/// BotLineWidth (mirrored in horizontal layout) are rejected before anything changes, so
		/// the stored start point is then kept. The end point becomes the next start point.
		/// </summary>
		private void DrawPenVal(int i, int Pos)
		{
            lock (this)
            {
                if (((byte)Align) == 0)
                {
                    if (Pos < TPBorder || Pos > BPBorder - BotLineWidth)
                    {
                        return;
                    }
                }
                else
                {
                    if (Pos > TPBorder || Pos < BPBorder + BotLineWidth)
                    {
                        return;
                    }
                }



          
                int PostY;
                int NewPosY;
                int LineWidth;

                LineWidth = 0;
                int PenCounter;
                int PenCounterOld;

                PenCounter = ((PenClass)Screen.Pen[i]).x1;
                PostY = 0;
                NewPosY = 0;
                switch (((PenClass)Screen.Pen[i]).width)
                {
                    case 2:
                        LineWidth = 2;
                        break;
                    case 3: LineWidth = 3;
                        break;
                    case 4:
                        LineWidth = 3;
                        break;
                    case 5:
                        LineWidth = 4;
                        break;
                    default:
                        LineWidth = 0;
                        break;
                }

                PostY = Pos + LineWidth * (1 + -2 * ((byte)Align));
                
                PenCounterOld = ((PenClass)Screen.Pen[i]).xold1;

                // The start row is clamped so it does not pass beyond TPBorder.
                NewPosY = ((PenClass)Screen.Pen[i]).yold1;
                if (((byte)Align) == 0)
                {
                    if (NewPosY < TPBorder)
                    {
                        NewPosY = TPBorder;
                    }
                }
                else
                {
                    if (NewPosY > TPBorder)
                    {
                        NewPosY = TPBorder;
                    }
                }

                // A segment whose start and end coincide is lengthened by one row toward the
                // trailing edge so something is drawn.
                if (((PenClass)Screen.Pen[i]).xold1 == PenCounter && NewPosY == PostY)
                {
                    NewPosY = NewPosY + 1 + -2 * ((byte)Align);
                }

               
                Graphik.DrawLine(((PenClass)Screen.Pen[i]).wPen, ((PenClass)Screen.Pen[i]).xold1, NewPosY, PenCounter, PostY, (int)((byte)Align));
                ((PenClass)Screen.Pen[i]).xold1 = PenCounter;
                ((PenClass)Screen.Pen[i]).yold1 = PostY;
            }
		}

		/// <summary>
		/// Redraws the whole fixed layout and resets the drawing state for the given mode:
		/// background and frames, borders, the value-to-pixel scale of every pen, time per row,
		/// scale divisions, the scale band with minimum, maximum and middle labels, the horizontal
		/// grid with time and date labels going back from Screen.TimeToShow, perforation holes, pen
		/// start positions and setpoint lines. The body runs inside try/catch, so an exception
		/// leaves the drawing partial and the flags after it are still reset. ReDrawScreen depends
		/// on the borders, DTBotBorder and ArhPos left here.
		/// </summary>
		private void FirstPaint(gAlign mode)
		{			
			PenVALMETRA GrayPen = new PenVALMETRA(Color.Gray, 1);
            #region Блок 1
            try
            {
                Graphik.FillRectangle(PaperColor, this.ClientRectangle);
                Graphik.DrawRectangle(UniPen, this.ClientRectangle);
                Graphik.DrawRectangle(GrayPen, this.ClientRectangle.X + RamkaWidth, this.ClientRectangle.Y + RamkaWidth, this.ClientRectangle.Width - RamkaWidth - RamkaWidth, this.ClientRectangle.Height - RamkaWidth - RamkaWidth);
                GrayPen.Dispose();
                GrayPen = null;
                Graphik.DrawRectangle(UniPen, 2, 2, this.ClientRectangle.Width - 2 - 2, this.ClientRectangle.Height - 2 - 2);
                // Vertical example with a 570 x 304 client area, perforation on, one scale band
                // and pens enabled: LBorder 3, LPBorder 28, RBorder 566, RPBorder 541, TPBorder
                // 38, BPBorder 300.
                if (((byte)mode) == 0)
                {
                    LBorder = PixPerMm - 1;
                    LPBorder = LBorder + PerforateAreaWidth;
                    RBorder = this.ClientRectangle.Width - RamkaWidth - (PixPerMm - 1);
                    RPBorder = RBorder - PerforateAreaWidth;
                    TPBorder = (PixPerMm - 1) + TimeScaleArea + PenAreaHeight;
                    BPBorder = this.ClientRectangle.Height - RamkaWidth - (PixPerMm - 1);
                }
                else
                {
                    // Horizontal layout runs time along x: the across-axis borders use the client
                    // height, TPBorder is near the right edge and BPBorder is 3 pixels from the
                    // left.
                    LBorder = PixPerMm - 1;
                    LPBorder = LBorder + PerforateAreaWidth;
                    RBorder = this.ClientRectangle.Height - RamkaWidth - (PixPerMm - 1);
                    RPBorder = RBorder - PerforateAreaWidth;
                    TPBorder = this.ClientRectangle.Width - RamkaWidth - ((PixPerMm - 1) + TimeScaleArea + PenAreaHeight);
                    BPBorder = PixPerMm - 1;
                }

                double MaxValScale = 0, MinValScale = 0;

                // With a common scale the range spans the lowest MinVal and highest MaxVal over
                // pens with GMode 1; if there are none it stays 0 to 0.
                if (Screen.Graphic.Scale == 1 && Screen.Pen.Count > 0)
                {
                    bool Pervoe = true;
                    foreach (PenClass PC in Screen.Pen)
                    {
                        if (PC.GMode == 1)
                        {
                            if (Pervoe)
                            {
                                MinValScale = PC.MinVal;
                                MaxValScale = PC.MaxVal;
                            }

                            if (MinValScale > PC.MinVal)
                            {
                                MinValScale = PC.MinVal;
                            }

                            if (MaxValScale < PC.MaxVal)
                            {
                                MaxValScale = PC.MaxVal;
                            }

                            Pervoe = false;
                        }
                    }
                    this.MinValScale = MinValScale;
                }

                int i;
                // Value per pixel = range / paper width; e.g. MinVal 0, MaxVal 100 and a width of
                // 541 - 28 + 1 = 514 give about 0.1946.
                for (i = 0; i < Screen.Pen.Count; i++)
                {
                    if (Screen.Graphic.Scale == 0)
                    {
                        ((PenClass)Screen.Pen[i]).ValueOnPixel = (float)(((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal) / (RPBorder - LPBorder + 1);
                    }
                    else
                    {
                        ((PenClass)Screen.Pen[i]).ValueOnPixel = (float)(MaxValScale - MinValScale) / (RPBorder - LPBorder + 1);
                    }
                }

                Time_OnPix = TimeSpan.FromMilliseconds(Pspeed[Screen.Graphic.PaperSpeed]);
                if (((byte)mode) == 0)
                {
                    // Rows of paper times milliseconds per row: in the vertical example 260 rows
                    // at 7500 ms cover 1950 s.
                    Time_OnScreen = TimeSpan.FromMilliseconds((BPBorder - TPBorder - 2) * Pspeed[Screen.Graphic.PaperSpeed]);
                }
                else
                {
                    Time_OnScreen = TimeSpan.FromMilliseconds((TPBorder - BPBorder - 1) * Pspeed[Screen.Graphic.PaperSpeed]);
                }							
                // Both borders start at the requested time; DTBotBorder is walked back by the grid
                // loop below and then set properly after it.
                DTBotBorder = DTUpBorder = Screen.TimeToShow;
                ArhPos = 0;
                DateTimePixCounter_ = DateTimePixCounter = 0;
                GridXcoord.Clear();
                GridXcoord.TrimToSize();

                double GridXStep = 0;
                bool Cetnoe = false;

                // Paper width divided into ShkalaNumElements parts with inner division lines at
                // 1..N-1; an even N also gets a middle tick and label. With N 4 and width 513 the
                // lines sit at LPBorder + 128.25, 256.5 and 384.75.
                if (Screen.Graphic.ShkalaNumElements > 0)
                {
                    GridXStep = (double)(RPBorder - LPBorder) / (double)Screen.Graphic.ShkalaNumElements;
                    if ((Screen.Graphic.ShkalaNumElements & 1) == 0)
                    {
                        Cetnoe = true;
                    }
                }

                for (i = 1; i < Screen.Graphic.ShkalaNumElements; i++)
                {
                    GridXcoord.Add((double)(LPBorder + GridXStep * i));
                }

                if (Screen.Graphic.GridEnable == 1)
                {
                    GridPen.Width = 3;
                    // The two side lines are drawn 3 pixels thick; the division lines use width 1.
                    Graphik.DrawLine(GridPen, LPBorder - 1, TPBorder - (1 + -3 * ((byte)mode)), LPBorder - 1, BPBorder, (int)((byte)mode));
                    Graphik.DrawLine(GridPen, RPBorder + 1, TPBorder - (1 + -3 * ((byte)mode)), RPBorder + 1, BPBorder, (int)((byte)mode));
                    GridPen.Width = 1;

                    foreach (double GX in GridXcoord)
                    {
                        Graphik.DrawLine(GridPen, (int)Math.Round(GX), TPBorder - (1 + -2 * ((byte)mode)), (int)Math.Round(GX), BPBorder - ((byte)mode), (int)((byte)mode));
                    }
                }
                #endregion

                #region Блок 2
                // Scale band: one row of line, ticks and labels per plotted pen, stacked 20 pixels
                // apart outward from TPBorder, or a single row for the common scale, left after
                // its first pen.
                if (TimeScaleArea > 0)
                {
                    int TempIdx = 0;

                    if (Screen.Graphic.Scale == 1)
                    {
                        TempIdx = 1;
                    }
                    else
                    {
                        TempIdx = PenCount;
                    }

                    int TempY = PenAreaHeight + TimeScaleArea - PerfHeight;
                    string MaxSt = "0";
                    string MinSt = "0";
                    string MidSt = "0";

                    int MaxWidth = 0;
                    int MinWidth = 0;

                    if (PenCount > 0)
                    {
                        for (i = 0; i < Screen.Pen.Count; i++)
                        {
                            if (((PenClass)Screen.Pen[i]).GMode == 1)
                            {
                                if (TempY != PenAreaHeight + TimeScaleArea - PerfHeight)
                                {
                                    if (Screen.Graphic.Scale == 1)
                                    {
                                        break;
                                    }
                                }

                                Graphik.DrawLine(GridPen, LPBorder, TPBorder - TempY * (1 + -2 * ((byte)mode)), RPBorder, TPBorder - TempY * (1 + -2 * ((byte)mode)), (int)((byte)mode));
                                GridPen.Width = 3;
                                Graphik.DrawLine(GridPen, LPBorder - 1, TPBorder - (TempY + (byte)mode) * (1 + -2 * ((byte)mode)), LPBorder - 1, TPBorder - (TempY - 8) * (1 + -2 * ((byte)mode)), (int)((byte)mode));
                                Graphik.DrawLine(GridPen, RPBorder + 1, TPBorder - (TempY + (byte)mode) * (1 + -2 * ((byte)mode)), RPBorder + 1, TPBorder - (TempY - 8) * (1 + -2 * ((byte)mode)), (int)((byte)mode));
						
                                if (Cetnoe)
                                {
                                    Graphik.DrawLine(GridPen, LPBorder + (RPBorder - LPBorder) / 2, TPBorder - TempY * (1 + -2 * ((byte)mode)), LPBorder + (RPBorder - LPBorder) / 2, TPBorder - (TempY - 8) * (1 + -2 * ((byte)mode)), (int)((byte)mode));
                                }
                                GridPen.Width = 1;

                                Color FC;

                                // TempIdx 1 labels with FontColor and the shared
                                // MinValScale/MaxValScale; otherwise labels use the pen's own
                                // colour and limits, rounded to 5 decimals.
                                if (TempIdx == 1)
                                {
                                    FC = FontColor;
                                    MaxSt = (Math.Round(MaxValScale, 5)).ToString();
                                    MinSt = (Math.Round(MinValScale, 5)).ToString();
                                    MidSt = (Math.Round(MinValScale + (MaxValScale - MinValScale) / 2, 5)).ToString();
                                }
                                else
                                {
                                    FC = ((PenClass)Screen.Pen[i]).wPen.Color;
                                    MaxSt = (Math.Round(((PenClass)Screen.Pen[i]).MaxVal, 5)).ToString();
                                    MinSt = (Math.Round(((PenClass)Screen.Pen[i]).MinVal, 5)).ToString();
                                    MidSt = (Math.Round(((PenClass)Screen.Pen[i]).MinVal + (((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal) / 2, 5)).ToString();
                                }
						
                                // Text widths are estimated at 5 pixels per character: MaxWidth is
                                // half the middle label's width, used to centre it, and MinWidth
                                // right-aligns the label at the far end.
                                MaxWidth = ((MidSt.Length) * 5) >> 1;
						
                                if (((byte)mode) == 0)
                                {
                                    MinWidth = (MaxSt.Length) * 5;
                                    TFont.Angle = 0;
                                    Graphik.DrawString(MinSt, TFont, FC, new Rectangle(LPBorder, TPBorder - (TempY + 12), PerfStep, 20));
                                    Graphik.DrawString(MaxSt, TFont, FC, new Rectangle(RPBorder - MinWidth, TPBorder - (TempY + 12), 20 + PerforateAreaWidth, 20));
                                    if (Cetnoe)
                                    {
                                        Graphik.DrawString(MidSt, TFont, FC, new Rectangle(LPBorder + (RPBorder - LPBorder) / 2 - MaxWidth, TPBorder - (TempY + 12), PerfStep, 20));
                                    }
                                }
                                else
                                {
                                    MinWidth = (MinSt.Length) * 5;
                                    TFont.Angle = 270;
                                    Graphik.DrawString(MaxSt, TFont, FC, new Rectangle(TPBorder + (TempY + 13), LPBorder, PerfStep, 20));
                                    Graphik.DrawString(MinSt, TFont, FC, new Rectangle(TPBorder + (TempY + 13), RPBorder - MinWidth, 20 + PerforateAreaWidth, 20));
                                    if (Cetnoe)
                                    {
                                        Graphik.DrawString(MidSt, TFont, FC, new Rectangle(TPBorder + (TempY + 13), LPBorder + (RPBorder - LPBorder) / 2 - MaxWidth, PerfStep, 20));
                                    }
                                }

                                foreach (double GX in GridXcoord)
                                {
                                    Graphik.DrawLine(GridPen, (int)Math.Round(GX), TPBorder - TempY * (1 + -2 * ((byte)mode)), (int)Math.Round(GX), TPBorder - (TempY - 6) * (1 + -2 * ((byte)mode)), (int)((byte)mode));
                                }

                                TempY = TempY - 20;
                            }
                        }
                    }
                }
          

                // DateTimeStep_ becomes the first multiple of GridStep reaching MinDateTimeStep:
                // setting 10 gives GridStep 40 and DateTimeStep_ 80.
                GridStep = Screen.Graphic.GridStep * 4;
                DateTimeStep_ = 0;
                while (DateTimeStep_ < MinDateTimeStep)
                {
                    DateTimeStep_ = DateTimeStep_ + GridStep;
                }

                GridYstartCoord = 0;
                GridYstartCoord_ = PixPerMm * 4;
              
                // Grid lines are drawn from TPBorder every GridStep rows, each one GridStep rows
                // of time older. Labels go on lines where TempDatePixCounter is 0 and more than
                // PerfWidth from the trailing edge; with GridStep 40 the counter goes 0, 40, then
                // 80 which resets it, so every second line is labelled. The last line and label
                // leave their distance from BPBorder in GridYstartCoord_ and DateTimePixCounter_
                // for PaperMoveUp.
                if (Screen.Graphic.GridEnable == 1)
                {
                    int TempY = TPBorder;
                    int TempDatePixCounter = DateTimePixCounter;
                
                    if (((byte)mode) == 0)
                    {
                        while (TempY < (BPBorder - RamkaWidth))
                        {
                            Graphik.DrawLine(GridPen, LPBorder, TempY, RPBorder, TempY, (int)((byte)mode));
                            GridYstartCoord_ = (BPBorder - RamkaWidth - RamkaWidth) - TempY;
                            if ((TempDatePixCounter == 0) && (GridYstartCoord_ > PerfWidth))
                            {
                                DateTimePixCounter_ = (BPBorder - TempY - (PixPerMm * 4) - 2);
                                if (Screen.Graphic.TimeEnable == 1)
                                {
                                    TFont.Angle = 0;
                                    Graphik.DrawString(DTBotBorder.ToString("T", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(LPBorder + 4, TempY + 2, PerfStep, 20));
                                }
                                if (Screen.Graphic.DateEnable == 1)
                                {
                                    TFont.Angle = 0;
                                    Graphik.DrawString(DTBotBorder.ToString("dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(RPBorder - 65, TempY + 2, PerfStep, 20));
                                }
                            }
                            TempY = TempY + GridStep;
                            TempDatePixCounter = TempDatePixCounter + GridStep;
                            if (TempDatePixCounter >= MinDateTimeStep)
                            {
                                TempDatePixCounter = 0;
                            }

                            DTBotBorder = DTBotBorder.Subtract(TimeSpan.FromMilliseconds(GridStep * Pspeed[Screen.Graphic.PaperSpeed]));
                        }
                    }
                    else
                    {
                        while (TempY > BPBorder)
                        {
                            Graphik.DrawLine(GridPen, LPBorder, TempY, RPBorder, TempY, (int)((byte)mode));
                            GridYstartCoord_ = TempY - (BPBorder + RamkaWidth);
                            if ((TempDatePixCounter == 0) && (GridYstartCoord_ > PerfWidth))
                            {
                                DateTimePixCounter_ = TempY - (BPBorder + (PixPerMm * 4) + RamkaWidth);
                                if (Screen.Graphic.TimeEnable == 1)
                                {
                                    TFont.Angle = 270;
                                    Graphik.DrawString(DTBotBorder.ToString("T", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(TempY - 2, LPBorder + 4, PerfStep, 20));
                                }
                                if (Screen.Graphic.DateEnable == 1)
                                {
                                    TFont.Angle = 270;
                                    Graphik.DrawString(DTBotBorder.ToString("dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo), TFont, FontColor, new Rectangle(TempY - 2, RPBorder - 65, PerfStep, 20));
                                }
                            }
                            TempY = TempY - GridStep;
                            TempDatePixCounter = TempDatePixCounter + GridStep;
                            if (TempDatePixCounter >= MinDateTimeStep)
                            {
                                TempDatePixCounter = 0;
                            }
                            DTBotBorder = DTBotBorder.Subtract(TimeSpan.FromMilliseconds(GridStep * Pspeed[Screen.Graphic.PaperSpeed]));
                        }
                    }
                }

                // DTBotBorder is restored to the real trailing-edge time after the grid loop has
                // walked it back.
                DTBotBorder = DTUpBorder.Subtract(this.Time_OnScreen);

                // Holes are filled on both margins every PerfStep + 9 rows from TPBorder;
                // PerfPeriod_ ends as the distance from the last hole to the trailing edge,
                // seeding PaperMoveUp.
                if (Screen.Graphic.PerfEnable == 1)
                {
                    Rectangle PerfRect;
                    if (((byte)mode) == 0)
                    {
                        PerfRect = new Rectangle(0, 0, PerfWidth, PerfHeight);
                    }
                    else
                    {
                        PerfRect = new Rectangle(0, 0, PerfHeight, PerfWidth);
                    }

                    int TempY = 0;
                    PerfPeriod = 0;
                    PerfLength = 0;
                    PerfLength_ = 0;
                    PerfOffset = (PerforateAreaWidth - PerfWidth) >> 1;

                    for (i = 0; i < 2; i++)
                    {
                        TempY = TPBorder - PerfHeight * ((byte)Align);
                        if (((byte)mode) == 0)
                        {
                            // i = 0 places holes in the left margin after LBorder, i = 1 in the
                            // right margin after RPBorder.
                            PerfRect.X = LBorder * (1 - i) + PerfOffset + (RPBorder + 1) * (i);
                        }
                        else
                        {
                            PerfRect.Y = LBorder * (1 - i) + PerfOffset + (RPBorder + 1) * (i);
                        }
                        while (((TempY <= BPBorder - PerfHeight - 1) && (((byte)mode) == 0)) || ((TempY >= BPBorder + PerfHeight + 1) && (Align == gAlign.Horizontal)))
                        {
                            if (((byte)mode) == 0)
                            {
                                PerfRect.Y = TempY;
                                PerfPeriod_ = BPBorder - (TempY + PerfHeight) - 1;
                            }
                            else
                            {
                                PerfRect.X = TempY;
                                PerfPeriod_ = TempY - PerfHeight - BPBorder + 8;
                            }
                            Graphik.FillRectangle(PerfColor, PerfRect);
                            TempY = TempY + (PerfStep + 9) * (1 + -2 * ((byte)mode));
                        }
                    }
                }

                // Every pen restarts at LPBorder + 1 with FirstPoint set, so its first archive
                // sample only fixes a starting point; LastPoint is set to -8000.
                for (i = 0; i < Screen.Pen.Count; i++)
                {
                    ((PenClass)Screen.Pen[i]).x = LPBorder + 1;
                    ((PenClass)Screen.Pen[i]).x1 = LPBorder + 1;
                    ((PenClass)Screen.Pen[i]).LastPoint = -8000;
                    ((PenClass)Screen.Pen[i]).xold = LPBorder + 1;
                    ((PenClass)Screen.Pen[i]).xold1 = LPBorder + 1;
                    ((PenClass)Screen.Pen[i]).grafMaxVal_new = false;
                    ((PenClass)Screen.Pen[i]).grafMinVal_new = false;
                    ((PenClass)Screen.Pen[i]).FirstPoint = true;
                }

                PenClass.UstClass U = null;

                if (Screen.Graphic.UstEnable == 1)
                {
                    for (i = 0; i < Screen.Pen.Count; i++)
                    {
                        if (((PenClass)Screen.Pen[i]).ValueOnPixel > 0 && ((PenClass)Screen.Pen[i]).GMode == 1)
                        {
                            if (Screen.Graphic.Scale == 0)
                            {
                                MinValScale = ((PenClass)Screen.Pen[i]).MinVal;
                            }
                            for (int j = 0; j < ((PenClass)Screen.Pen[i]).Ust.Count; j++)
                            {
                                U = (PenClass.UstClass)((PenClass)Screen.Pen[i]).Ust[j];
                                if (U.Type != 0)
                                {
                                    try
                                    {
                                        if (((byte)Align) == 0)
                                        {
                                            U.x = LPBorder + (int)((U.Value - MinValScale) / ((PenClass)Screen.Pen[i]).ValueOnPixel);
                                        }
                                        else
                                        {
                                            U.x = RPBorder - (int)((U.Value - MinValScale) / ((PenClass)Screen.Pen[i]).ValueOnPixel);
                                        }
                                        if (U.x < LPBorder + 4)
                                        {
                                            U.x = LPBorder + 4;
                                        }
                                        if (U.x > RPBorder - 4)
                                        {
                                            U.x = RPBorder - 4;
                                        }
                                    }
                                    catch
                                    {
                                        U.x = LPBorder;
                                    }
                                    UstPen.Color = ((PenClass)Screen.Pen[i]).wPen.Color;
                                    Graphik.DrawLine(UstPen, U.x, TPBorder - (1 + -3 * ((byte)mode)), U.x, BPBorder, (int)((byte)mode));
                                    if (U.Type == 1)
                                    {
                                        UstPen.Color = Color.Red;
                                        Graphik.DrawLine(UstPen, U.x - (2 + -4 * ((byte)mode)), TPBorder - (1 + -3 * ((byte)mode)), U.x - (2 + -4 * ((byte)mode)), BPBorder, (int)((byte)mode));
                                    }
                                    else
                                    {
                                        UstPen.Color = Color.Blue;
                                        Graphik.DrawLine(UstPen, U.x + (2 + -4 * ((byte)mode)), TPBorder - (1 + -3 * ((byte)mode)), U.x + (2 + -4 * ((byte)mode)), BPBorder, (int)((byte)mode));
                                    }
                                    U.grafType_new = false;
                                    U.grafValue_new = false;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch 
            {
            }
			// The frame pen is left red for the next FirstPaint frames; ReFresh sets it back to
			// CantColor before calling here. Clearing both move flags makes the next move
			// reposition the archive.
			UniPen.Color = Color.Red;
			UpMoveFlag = false;
			DownMoveFlag = false;
			Screen.Graphic.PaperSpeed_new = false;
		}

		/// <summary>
		/// Waits in 10 ms sleeps until FirstLine is cleared, giving up if ThreadRunning goes false,
		/// and then redraws the paper from DTUpBorder.
		/// </summary>
		private void RedrawWork()
		{
			while(FirstLine)
			{
				Thread.Sleep(PerfHeight);

				if(!ThreadRunning)
				{
					break;
				}
			}

			if(ThreadRunning)
			{
				ReDrawScreen(DTUpBorder);
			}
		}

		/// <summary>
		/// Fills the paper from the archive starting at StartTime on row ArhPos and stepping back
		/// one Time_OnPix per row until DTBotBorder or the trailing edge is reached, or
		/// ThreadRunning is cleared. Each row plots every GMode 1 pen from backward blocks of 3000
		/// records, then the discrete pens from blocks of 30. The first row repositions every
		/// archive pointer at its time; later rows refill only when a block is used up. Returns at
		/// once when there are no pens.
		/// </summary>
		private void ReDrawScreen(DateTime StartTime)
		{
			if(Screen.Pen.Count == 0)
			{
				return;
			}

			
			double Min=0;
			double Max=0;
			bool OldTempB = false;
			DateTime MinTime, HPiX;
			DateTime MaxTime = StartTime;
			long ReqInterval = 15*200;
			int RecordLimit = 15*2;
			MinTime = DTBotBorder;
			int i = 0;
			bool ReSet = true;
			HPiX = MaxTime;

			while(HPiX > MinTime)
			{
				if(!ThreadRunning)
				{
					break;
				}

                i = 0;
				foreach(PenClass PC in Screen.Pen)
				{ 														
					if(!ThreadRunning)
					{
						break;
					}

					if(PC.GMode==1)
					{
						if((PC.DataIndex < 0) || ReSet)
						{
							if(ReSet)
							{
								Screen.ParentDevice.DataBase.SetIndex(PC.DBPen,HPiX, -1);
							}

							if(!(ThreadRunning))
							{
								break;
							}

							Screen.ParentDevice.DataBase.GetBlock(PC.DBPen, -ReqInterval, ref PC.TmpArray);

							if(!(ThreadRunning))
							{
								break;
							}


							PC.DataIndex = PC.TmpArray.Count - 1;
							if(PC.DataIndex < 0)
							{
								PC.DataIndex = 0;
							}
						}
							
						Min=Max=-8104;


						lock(this)
						{
							if(PC.TmpArray.Count > 0)
							{
								if(PC.DataIndex >= 0)
								{
									// Consumes every record not older than the current row time,
									// newest first.
									while(((PenData)PC.TmpArray[PC.DataIndex]).DT >= HPiX)
									{
										if(((PenData)PC.TmpArray[PC.DataIndex]).Error != 0)
										{															
											PC.FirstPoint = true;
											PC.ErrPix = true;
										}
										else
										{
											// A sample equal to LastPoint, the last value plotted,
											// draws nothing, so steady values leave a single point
											// until the value changes.
											if(PC.LastPoint != ((PenData)PC.TmpArray[PC.DataIndex]).Value)
											{
												if(((PenData)PC.TmpArray[PC.DataIndex]).Value < Min || ((PenData)PC.TmpArray[PC.DataIndex]).Value > Max || Min==-8104)
												{	
													if(Min==-8104)
													{
														Min=(float)((PenData)PC.TmpArray[PC.DataIndex]).Value;
														Max=(float)((PenData)PC.TmpArray[PC.DataIndex]).Value;
													}

													try
													{
														if(Screen.Graphic.Scale == 0)
														{
															MinValScale = PC.MinVal;
														}
														if(PC.ValueOnPixel > 0)
														{
															if(((byte)Align)==0)
															{
																PC.x1 = (int)((((PenData)PC.TmpArray[PC.DataIndex]).Value - MinValScale) / PC.ValueOnPixel) + LPBorder;
															}
															else
															{
																PC.x1 = RPBorder - (int)((((PenData)PC.TmpArray[PC.DataIndex]).Value - MinValScale) / PC.ValueOnPixel);
															}
														}
														if(PC.x1 <= LPBorder)
														{
															PC.x1 = LPBorder + 1;
														}																				
														if(PC.x1 >= RPBorder)
														{
															PC.x1 = RPBorder-1;
														}

														PC.LastPoint = ((PenData)PC.TmpArray[PC.DataIndex]).Value;
													}
													catch
													{
														PC.x1 = LPBorder + 1;
													}
															
													// The first sample after a reset starts the line on
													// the current row instead of drawing from the old
													// position.
													if(PC.FirstPoint)
													{
														PC.xold1 = PC.x1;															
														PC.yold1 = TPBorder + ArhPos * (1 + -2*((byte)(Align)));
														PC.FirstPoint = false;
													}

													PC.ErrPix = false;

													DrawPenVal(i, TPBorder + ArhPos * (1 + -2*((byte)(Align))));

													// Unlike WorkPaperMove, Min and Max are widened by
													// every plotted value here.
													if(PC.LastPoint < Min)
													{
														Min = PC.LastPoint;
													}																
													if(PC.LastPoint > Max)
													{
														Max = PC.LastPoint;
													}
												}
											}
										}
										PC.DataIndex--;
										if(PC.DataIndex < 0 || !ThreadRunning)
										{
											break;
										}

									}
								}
							}																	
						}
					}	
					i++;
				}
				
				#region Дискреты динамической панели				
				if(Screen.Graphic.DiskrEnable == 1)
				{
					OldTempB = true;

					foreach(DPenClass DP in Screen.DPen)
					{
						if(!ThreadRunning)
						{
							break;
						}

						if(!DP.Error) 
						{
							if(((DP.DataIndex < 0) || ReSet))
							{
								if(DP.Ust != null)
								{						
									if(ReSet)
									{
										Screen.ParentDevice.DataBase.SetIndex(DP.Ust.DBUst, HPiX, -1);
									}
									if(!(ThreadRunning))
									{
										break;
									}

									if(!Screen.ParentDevice.DataBase.GetBlock(DP.Ust.DBUst, -RecordLimit, ref DP.TmpArray))
									{
									}
								}
								else
								{
									if(DP.Trend != null)
									{
										if(ReSet)
										{
											Screen.ParentDevice.DataBase.SetIndex(DP.Trend.DBTrend,HPiX, -1);
										}

										if(!(ThreadRunning))
										{
											break;
										}

										if(!Screen.ParentDevice.DataBase.GetBlock(DP.Trend.DBTrend, -RecordLimit, ref DP.TmpArray))
										{
										}
									}
									else 
									{
										if(ReSet)
										{
											if(DP.Event != null)
											{
												if(!DP.Event.IsItRelay)
												{
													Screen.ParentDevice.DataBase.SetIndex(DP.Event.DBEvent, HPiX, -1);
												}
												else
												{
													Screen.ParentDevice.DataBase.SetIndex(DP.Event.DBRelay, HPiX, -1);
												}
											}
										}

										if(!(ThreadRunning))
										{
											break;
										}

										if(DP.Event != null)
										{
											if(!DP.Event.IsItRelay)
											{
												Screen.ParentDevice.DataBase.GetBlock(DP.Event.DBEvent, -RecordLimit, ref DP.TmpArray);
											}
											else
											{
												Screen.ParentDevice.DataBase.GetBlock(DP.Event.DBRelay, -RecordLimit, ref DP.TmpArray);
											}
										}
									}
								}
								DP.DataIndex = DP.TmpArray.Count - 1;
								if(DP.DataIndex < 0)
								{
									DP.DataIndex = 0;
								}
											
							}
						}
						if(DP.Error && DP.Pen!= null)
						{
							SELVETIX.MainForm.MForm.DiskretF.DrawDPen(DP, TPBorder + ArhPos * (1 + -2*((byte)Align)), DP.Pen.ErrPix);
						}
						else
						{
							// The panel gets the state of the record at DataIndex; walking back
							// over the row's records sets LastPoint to the inverse of each state,
							// and OldTempB takes the state of a later record only while it is
							// still false.
							OldTempB = DP.LastPoint;
							lock(this)
							{
								if(DP.TmpArray.Count > 0)
								{
									if(DP.DataIndex >= 0 && DP.DataIndex < DP.TmpArray.Count)
									{
										OldTempB =((SetData)DP.TmpArray[DP.DataIndex]).State;
										while(((SetData)DP.TmpArray[DP.DataIndex]).DT >= HPiX)
										{											
											DP.LastPoint = !((SetData)DP.TmpArray[DP.DataIndex]).State;
											if(!OldTempB)
											{
												OldTempB = ((SetData)DP.TmpArray[DP.DataIndex]).State;
											}

											DP.DataIndex--;
											if(DP.DataIndex < 0)
											{
												break;
											}

										}	
									}
								}
							}
                  
							lock(this)
							{
								SELVETIX.MainForm.MForm.DiskretF.DrawDPen(DP, TPBorder + ArhPos * (1 + -2*((byte)Align)), OldTempB);
							}
						}
					}
				}
				#endregion


				lock(this)
				{
					// Row position and time advance together under the lock, and later rows stop
					// repositioning the archive.
					ArhPos++;
					HPiX = HPiX.Subtract(Time_OnPix);	
					ReSet = false;
				}
			
				// Stops once the next row would pass the trailing edge less the frame width.
				if(((byte)Align)==0)
				{
					if(TPBorder + ArhPos > (BPBorder - RamkaWidth))
					{						
						break;
					}
				}
				else
				{
					if(TPBorder - ArhPos < (BPBorder + RamkaWidth))
					{
						break;
					}
				}
				
							
			}

			// Cached blocks are emptied; the next WorkPaperMove step finds DataIndex past the
			// empty block and reloads it.
			foreach(PenClass PC in Screen.Pen)
			{
				PC.TmpArray.Clear();
				PC.TmpArray.TrimToSize();
			}
			if(Screen.Graphic.DiskrEnable == 1)
			{
				foreach(DPenClass DP in Screen.DPen)
				{
					DP.TmpArray.Clear();
					DP.TmpArray.TrimToSize();
				}
			}

			// Makes the next upward move take 6 steps at once.
			LitleMoveAfterShowArh = true;
		}

		/// <summary>
		/// Redraws from whatever each pen's TmpArray already holds, without reading the database:
		/// the range from StartTime back to DTBotBorder is split into chunks of StepHPix, DataIndex
		/// is reset to the end of each block at the start of every chunk, and rows are drawn down
		/// to BotLineWidth from the trailing edge. Error samples set ErrPix but are still plotted.
		/// </summary>
		private void ReDrawScreen_old(DateTime StartTime)
		{
			if(Screen.Pen.Count == 0)
			{
				return;
			}
			
			int LinePos = 0;
			double Min;
			double Max;
			bool TempB;
			bool OldTempB = false;
			DateTime TempTime, MinTime, HPiX;
			DateTime MaxTime = StartTime;
			if(((byte)Align)==0)
			{
				LinePos= BPBorder - TPBorder - 2;
			}
			else
			{
				LinePos = TPBorder - BPBorder - 1;
			}

			// A chunk is the whole paper's time, divided by 20 for speed indexes 0 to 2, by 10 for
			// 3 and by 2 for 4; e.g. index 3 with 260 rows gives 260 * 7500 / 10 = 195000 ms.
			TimeSpan StepHPix = TimeSpan.FromMilliseconds(Pspeed[Screen.Graphic.PaperSpeed] * LinePos);

			switch(Screen.Graphic.PaperSpeed)
			{
				case 0:
						StepHPix = TimeSpan.FromMilliseconds(Pspeed[Screen.Graphic.PaperSpeed] * LinePos / 20);
						break;
				case 1:
						StepHPix = TimeSpan.FromMilliseconds(Pspeed[Screen.Graphic.PaperSpeed] * LinePos / 20);
						break;
				case 2:
						StepHPix = TimeSpan.FromMilliseconds(Pspeed[Screen.Graphic.PaperSpeed] * LinePos / 20);
						break;
				case 3:
						StepHPix = TimeSpan.FromMilliseconds(Pspeed[Screen.Graphic.PaperSpeed] * LinePos / PerfHeight);
						break;
				case 4:
						StepHPix = TimeSpan.FromMilliseconds(Pspeed[Screen.Graphic.PaperSpeed] * LinePos / 2);
						break;

			}
			
			
			MinTime = DTBotBorder;
			
			int i = 0;	
			

			for(HPiX = MaxTime; HPiX > MinTime; HPiX = TempTime)
			{
				if(!ThreadRunning)
				{
					break;
				}

				TempTime = HPiX.Subtract(StepHPix);

				foreach(PenClass PC in Screen.Pen)
				{
					PC.DataIndex = PC.TmpArray.Count - 1;
				}


				if(Screen.Graphic.DiskrEnable == 1)
				{
					foreach(DPenClass DP in Screen.DPen)
					{
						DP.DataIndex = DP.TmpArray.Count - 1;
					}
				}

				while(HPiX > TempTime)
				{
					if(!ThreadRunning)
					{
						break;
					}

					lock(this)
					{
						
						i = 0;
						foreach(PenClass PC in Screen.Pen)
						{ 							
							Min=Max=-8104;
							if(PC.GMode==1)
							{
								if(PC.TmpArray.Count > 0)
								{
									if(PC.DataIndex >= 0)
									{
										while(((PenData)PC.TmpArray[PC.DataIndex]).DT >= HPiX)
										{
											if(PC.LastPoint != ((PenData)PC.TmpArray[PC.DataIndex]).Value)
											{
												if(((PenData)PC.TmpArray[PC.DataIndex]).Value < Min || ((PenData)PC.TmpArray[PC.DataIndex]).Value > Max || Min==-8104)
												{	
													if(Min==-8104)
													{
														Min=(float)((PenData)PC.TmpArray[PC.DataIndex]).Value;
														Max=(float)((PenData)PC.TmpArray[PC.DataIndex]).Value;
													}

													try
													{
														if(Screen.Graphic.Scale == 0)
														{
															MinValScale = PC.MinVal;
														}
														if(PC.ValueOnPixel > 0)
														{
															if(((byte)Align)==0)
															{
																PC.x1 = (int)((((PenData)PC.TmpArray[PC.DataIndex]).Value - MinValScale) / PC.ValueOnPixel) + LPBorder;
															}
															else
															{
																PC.x1 = RPBorder - (int)((((PenData)PC.TmpArray[PC.DataIndex]).Value - MinValScale) / PC.ValueOnPixel);
															}
														}
														if(PC.x1 <= LPBorder)
														{
															PC.x1 = LPBorder + 1;
														}																				
														if(PC.x1 >= RPBorder)
														{
															PC.x1 = RPBorder-1;
														}

														PC.LastPoint = ((PenData)PC.TmpArray[PC.DataIndex]).Value;
													}
													catch
													{
														PC.x1 = LPBorder + 1;
													}
															
													if(PC.FirstPoint)
													{
														PC.xold1 = PC.x1;
														PC.yold1 = TPBorder + ArhPos * (1 + -2*((byte)(Align)));
														PC.FirstPoint = false;
													}

													if(((PenData)PC.TmpArray[PC.DataIndex]).Error > 0)
													{															
														PC.ErrPix = true;
													}
													else
													{
														PC.ErrPix = false;															
													}

													DrawPenVal(i, TPBorder + ArhPos * (1 + -2*((byte)(Align))));

													if(PC.LastPoint < Min)
													{
														Min = PC.LastPoint;
													}																
													if(PC.LastPoint > Max)
													{
														Max = PC.LastPoint;
													}
												}
											}
											PC.DataIndex--;
											if(PC.DataIndex < 0)
											{
												break;
											}
										}
									}
								}																	
							}	
							i++;
						}
				
						#region Дискреты динамической панели				
						if(Screen.Graphic.DiskrEnable == 1)
						{
							foreach(DPenClass DP in Screen.DPen)
							{
								OldTempB = DP.LastPoint;
								if(DP.Error && DP.Pen!= null)
								{
									SELVETIX.MainForm.MForm.DiskretF.DrawDPen(DP, TPBorder + ArhPos * (1 + -2*((byte)Align)), DP.Pen.ErrPix);
										
								}
								else
								{
									TempB = true;
									if(DP.TmpArray.Count > 0)
									{
										if(DP.DataIndex >= 0)
										{
											// OldTempB takes the state of the newest record in the
											// row and of later ones while it remains true; the
											// panel then receives the inverse.
											while(((SetData)DP.TmpArray[DP.DataIndex]).DT >= HPiX)
											{
												if(TempB)
												{
													OldTempB = ((SetData)DP.TmpArray[DP.DataIndex]).State;
													TempB = OldTempB;
												}
												DP.LastPoint =((SetData)DP.TmpArray[DP.DataIndex]).State;
												DP.DataIndex--;
												if(DP.DataIndex < 0)
												{
													break;
												}

											}	
										}
									}
									lock(this)
									{
										SELVETIX.MainForm.MForm.DiskretF.DrawDPen(DP, TPBorder + ArhPos * (1 + -2*((byte)Align)), !OldTempB);
                                       }
								}
							}
						}
						#endregion

						// Row limits are checked both inside the chunk loop and after it, so the
						// redraw ends as soon as the bottom band is reached.
						ArhPos++;
						if(((byte)Align)==0)
						{
							if(TPBorder + ArhPos > (BPBorder - BotLineWidth))
							{						
								break;
							}
						}
						else
						{
							if(TPBorder - ArhPos < (BPBorder + BotLineWidth - 1))
							{
								break;
							}
						}	
				
						HPiX = HPiX.Subtract(this.Time_OnPix);
						if(HPiX <= MinTime)
						{
							break;
						}
					}
				}

				if(((byte)Align)==0)
				{
					if(TPBorder + ArhPos > (BPBorder - BotLineWidth))
					{						
						break;
					}
				}
				else
				{
					if(TPBorder - ArhPos < BPBorder + BotLineWidth)
					{
						break;
					}
				}

							
			}

			foreach(PenClass PC in Screen.Pen)
			{
				PC.TmpArray.Clear();
				PC.TmpArray.TrimToSize();
			}
			if(Screen.Graphic.DiskrEnable == 1)
			{
				foreach(DPenClass DP in Screen.DPen)
				{
					DP.TmpArray.Clear();
					DP.TmpArray.TrimToSize();
				}
			}
		}

		
		/// <summary>
		/// Entry point that shows a screen's chart at the given position and size; Mode 0 is
		/// vertical and 1 horizontal. It stops any running timer and returns if it still exists,
		/// removes pens marked Deleted, sets colours and layout sizes, creates the drawing tools
		/// and Graphik, clamps the paper speed index, draws the layout, fills it from the archive
		/// and finally starts the timer. FirstDraw is set so the Paint raised by showing the panel
		/// does not rebuild everything again.
		/// </summary>
		public void Show(ScreenClass Screen, int X, int Y, int Width, int Height, byte Mode)
		{
			this.Screen=Screen;
			StopThreads();
			if(PMoveThread != null)
			{
				return;
			}
			int i;
			lock(Screen.Pen.SyncRoot)
			{
				for(i=0; i<Screen.Pen.Count; i++)
				{
					if(((PenClass)Screen.Pen[i]).Deleted)
					{
						// Decrementing i after RemoveAt keeps the pen that slides into slot i from
						// being skipped.
						Screen.Pen.RemoveAt(i--);
					}
				}
			}
			
			PaperColor = Constants_Enums.ColorList[(int)Screen.Graphic.PaperColor];
			GridColor = Constants_Enums.ColorList[(int)Screen.Graphic.GridColor];
			FontColor = Constants_Enums.ColorList[(int)Screen.Graphic.FontColor];			
			CantColor = Color.Black;
			PerfColor = Color.Brown;
			this.BackColor = PaperColor;
			this.Location = new Point(X,Y);
			this.Size = new Size(Width, Height);

			if(Screen.Graphic.PerfEnable == 1)
			{
				PerforateAreaWidth = 25;
			}
			else
			{
				PerforateAreaWidth = 2;
			}

			PenCount = 0;
			
			foreach(PenClass PC in Screen.Pen)
			{
				if(PC.GMode == 1)
				{
					PenCount++;
				}
			}

			// Separate scales need a 20-pixel band per plotted pen; a common scale or a single pen
			// needs one band.
			if(Screen.Graphic.Scale == 1 || Screen.Pen.Count == 1)
			{
				TimeScaleArea = 20;
			}
			else
			{
				TimeScaleArea = PenCount * 20;
			}

			if(Screen.Graphic.PenEnable == 1)
			{
				this.PenAreaHeight = PerfWidth;
			}
			else
			{
				this.PenAreaHeight = 3;
			}

			// OkReady lets WorkPaperMove perform moves.
			Screen.Graphic.OkReady = true;

            #region Рабочие инструменты
			UniPen = new PenVALMETRA(CantColor);
			GridPen = new PenVALMETRA(GridColor);
			PerfPen = new PenVALMETRA(PerfColor);
			ErasePen = new PenVALMETRA(PaperColor);
			UstPen = new PenVALMETRA(Color.Blue, 2);
			TFont = new DrawingVALMETRA.FontEx("GenericSansSerif", 8, FontStyle.Regular);
			ChanValFont = new DrawingVALMETRA.FontEx("GenericSansSerif", 16, FontStyle.Bold);
            #endregion

			Align = (gAlign)Mode;
			FirstDraw = true;
			this.BringToFront();
			this.Show();

            #region Создание и инициализация графического контекста
			Graphik = GraphicsVALMETRA.FromControl(this);
            #endregion

			if(Screen.Graphic.PaperSpeed >= Pspeed.Length)
			{
				// An out-of-range speed index is replaced by Length - 3, index 7 (250 ms per row).
				Screen.Graphic.PaperSpeed = (byte)(Pspeed.Length - 3);
			}

			FirstPaint(Align);

			// ThreadRunning must be set before ReDrawScreen or it stops at once; FirstLine is
			// cleared only after the redraw so the timer cannot move the paper during it.
			ThreadRunning = true;
			ReDrawScreen(DTUpBorder);
			FirstLine = false;

            // The first tick fires immediately and then every 105 - ScrollSpeed milliseconds.
            PMoveThread = new System.Threading.Timer(new TimerCallback(WorkPaperMove), null, 0, 105 - Screen.ScrollSpeed);
			Screen.New_ScrollSpeed = false;			
		}
			
		/// <summary>
		/// Disposes the timer and sets it to null, which makes the loops in WorkPaperMove quit at
		/// their next check, then polls ThreadPMoveRunning every 100 ms, giving up after 101 polls
		/// (about 10 s).
		/// </summary>
		private void StopThreads()
		{
			int i = 0;

			lock(this)
			{
				if(PMoveThread != null)
				{
					this.PMoveThread.Dispose();
					PMoveThread = null;
					i = 0;
					while(ThreadPMoveRunning)
					{
						Thread.Sleep(PerfStep);
						i++;
						if(i > PerfStep)
						{
							break;
						}
					}
				}	
			}
		
		}

		/// <summary>
		/// Releases the chart: stops the timer, disposes every drawing tool and Graphik and hides
		/// the panel, returning true. While FirstDraw is still set it returns true without
		/// releasing anything, and it returns false if the timer could not be stopped.
		/// </summary>
		public bool End()
		{
			if(FirstDraw)
			{
				return true;
			}
			StopThreads();
			if(PMoveThread != null)
			{
				return false;
			}
			
			bool RetVal = false;

			lock(this)
			{
				#region Рабочие инструменты
				if(UniPen != null)
				{
					UniPen.Dispose();
					UniPen = null;
				}
				if(GridPen != null)
				{
					GridPen.Dispose();
					GridPen = null;
				}
				if(PerfPen != null)
				{
					PerfPen.Dispose();
					PerfPen = null;
				}
				if(ErasePen != null)
				{
					ErasePen.Dispose();
					ErasePen = null;
				}
				if(UstPen != null)
				{
					UstPen.Dispose();
					UstPen = null;
				}
				if(TFont != null)
				{
					TFont.Dispose();
					TFont = null;
				}
				if(ChanValFont != null)
				{
					ChanValFont.Dispose();
					ChanValFont = null;
				}
				#endregion

                #region Графический контекст
				if(Graphik != null)
				{
					Graphik.Dispose();
					Graphik = null;
				}
                #endregion

				this.Visible = false;
				RetVal = true;
			}

			return RetVal;
		}

		/// <summary>
		/// Refresh raises Paint, and the Paint handler rebuilds the chart through ReFresh once
		/// FirstDraw is cleared.
		/// </summary>
		public void ReDraw()
		{
			this.Refresh();
		}

		/// <summary>
		/// Rebuilds the chart after settings change: rereads colours and layout sizes, recolours
		/// the existing pens, redraws the layout from the current leading time and refills it from
		/// the archive. The whole rebuild holds lock(this), so timer moves wait until it ends;
		/// drawing tools must already exist from Show.
		/// </summary>
		public void ReFresh()
		{            
			lock(this)
			{
				// The layout is rebuilt from the current leading time, so the view stays where it
				// was scrolled.
				Screen.TimeToShow = DTUpBorder;
				if(Screen.Graphic.DiskrEnable == 1)
				{
					SELVETIX.MainForm.MForm.DiskretF.ReDraw();
				}
				PaperColor = Constants_Enums.ColorList[(int)Screen.Graphic.PaperColor];
				GridColor = Constants_Enums.ColorList[(int)Screen.Graphic.GridColor];
				FontColor = Constants_Enums.ColorList[(int)Screen.Graphic.FontColor];
				this.BackColor = PaperColor;

				if(Screen.Graphic.PerfEnable == 1)
				{
					PerforateAreaWidth = 25;
				}
				else
				{
					PerforateAreaWidth = 2;
				}

				PenCount = 0;			
				foreach(PenClass PC in Screen.Pen)
				{
					if(PC.GMode==1)
					{
						PenCount++;
					}
				}
				
				if(Screen.Graphic.Scale == 1 || Screen.Pen.Count == 1)
				{
					TimeScaleArea = 20;
				}
				else
				{
					TimeScaleArea = PenCount * 20;
				}

				if(Screen.Graphic.PenEnable == 1)
				{
					this.PenAreaHeight = PerfWidth;
				}
				else
				{
					this.PenAreaHeight = 3;
				}


				#region Рабочие инструменты
				UniPen.Color = CantColor;
				GridPen.Color = GridColor;
				ErasePen.Color = PaperColor;
				#endregion

				if(Screen.Graphic.PaperSpeed >= Pspeed.Length)
				{
					Screen.Graphic.PaperSpeed = (byte)(Pspeed.Length - 3);
				}

				FirstPaint(Align);

				FirstLine = false;
				Screen.New_ScrollSpeed = false;
				ThreadRunning = true;
				ReDrawScreen(DTUpBorder);
			}
		}

		/// <summary>
		/// The first Paint after Show only clears FirstDraw, since Show has already drawn
		/// everything; every later Paint rebuilds through ReFresh.
		/// </summary>
		private void GraphikForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{		
			if(!FirstDraw)
			{
				ReFresh();
			}
			FirstDraw = false;
		}

		/// <summary>
		/// Picks the click action and its cursor: 0 arrow, 1 narrow range, 2 widen range; other
		/// values keep the current cursor. A replaced cursor is disposed.
		/// </summary>
		public void SetMouseState(byte mState)
		{
			Cursor OldCursor = this.Cursor;
			MouseState = mState;
			switch(mState)
			{
				case 0: this.Cursor = new Cursor(Constants_Enums.ApplicationDIR + "\\3dwarro.cur");
					break;
				case 1: this.Cursor = new Cursor(Constants_Enums.ApplicationDIR + "\\zoom+.cur");
					break;
				case 2: this.Cursor = new Cursor(Constants_Enums.ApplicationDIR + "\\zoom-.cur");
					break;
			}
			if(OldCursor != this.Cursor)
			{
				OldCursor.Dispose();
			}
		}

		/// <summary>
		/// Zooms every pen's value range by 20 % of its width at one end, picked by which half of
		/// the panel was clicked: with MinVal 0 and MaxVal 100, narrowing on the MinVal half gives
		/// MinVal 20, widening on the MaxVal half gives MaxVal 120. Refresh then rebuilds the
		/// scales through Paint and ReFresh, and the main form updates its min/max column. State 0
		/// returns before either.
		/// </summary>
		private void GraphikForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			double TempZoom = 0;
			if(Screen.Pen.Count > 0)
			{
				int i;
				lock(this)
				{
					switch(MouseState)
					{
						case 0:
							return;
							#region 1-ступенчатое уменьшение диапазона в 5 раз							
						case 1:
							// In horizontal layout the upper half acts on MinVal and the lower
							// half on MaxVal; in vertical layout the right half acts on MinVal and
							// the left half on MaxVal.
							if(Align==gAlign.Horizontal)
							{
								if(e.Y < (this.Height >> 1))
								{
									for(i = 0; i < Screen.Pen.Count; i++)
									{
										TempZoom = ((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal;
										TempZoom = TempZoom * 0.2;
										((PenClass)Screen.Pen[i]).MinVal += TempZoom;
									}
								}
								else
								{
									for(i = 0; i < Screen.Pen.Count; i++)
									{
										TempZoom = ((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal;
										TempZoom = TempZoom * 0.2;
										((PenClass)Screen.Pen[i]).MaxVal -= TempZoom;
									}
								}
							}
							else
							{
								if(e.X > (this.Width >> 1))
								{
									for(i = 0; i < Screen.Pen.Count; i++)
									{
										TempZoom = ((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal;
										TempZoom = TempZoom * 0.2;
										((PenClass)Screen.Pen[i]).MinVal += TempZoom;
									}
								}
								else
								{
									for(i = 0; i < Screen.Pen.Count; i++)
									{
										TempZoom = ((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal;
										TempZoom = TempZoom * 0.2;
										((PenClass)Screen.Pen[i]).MaxVal -= TempZoom;
									}
								}
							}
							this.Refresh();
							break;
							#endregion
							#region 1-ступенчатое увеличение диапазона в 5 раз							
						case 2:
							if(Align==gAlign.Horizontal)
							{
								if(e.Y < (this.Height >> 1))
								{
									for(i = 0; i < Screen.Pen.Count; i++)
									{
										TempZoom = ((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal;
										TempZoom = TempZoom * 0.2;
										((PenClass)Screen.Pen[i]).MaxVal += TempZoom;
									}
								}
								else
								{
									for(i = 0; i < Screen.Pen.Count; i++)
									{
										TempZoom = ((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal;
										TempZoom = TempZoom * 0.2;
										((PenClass)Screen.Pen[i]).MinVal -= TempZoom;
									}
								}
							}
							else
							{
								if(e.X > (this.Width >> 1))
								{
									for(i = 0; i < Screen.Pen.Count; i++)
									{
										TempZoom = ((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal;
										TempZoom = TempZoom * 0.2;
										((PenClass)Screen.Pen[i]).MaxVal += TempZoom;
									}
								}
								else
								{
									for(i = 0; i < Screen.Pen.Count; i++)
									{
										TempZoom = ((PenClass)Screen.Pen[i]).MaxVal - ((PenClass)Screen.Pen[i]).MinVal;
										TempZoom = TempZoom * 0.2;
										((PenClass)Screen.Pen[i]).MinVal -= TempZoom;
									}
								}
							}
							this.Refresh();
							break;
							#endregion
					}
				}
				SELVETIX.MainForm.MForm.RefreshMinMaxValCol();
			}
		}
    }
}
