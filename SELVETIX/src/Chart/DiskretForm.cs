/*
 * Draws a scrolling strip chart of on/off channels onto the panel through a native graphics
 * wrapper. Show must run first: it reads colours and sizes from the screen settings, creates the
 * pens, font and graphics, and calls FirstPaint. FirstPaint lays out the borders, grid and one
 * lane per channel, and stores each lane's Xlo/Xhi on the channel object. Callers then shift the
 * paper with PaperMoveDown or PaperMoveUp and paint states with ReFreshDPen or DrawDPen. These
 * methods share the border fields, the grid phase counters and the pens, and lock the panel
 * instance against End, which releases the native objects. In horizontal mode TPBorder and
 * BPBorder are measured along the width and the lane bounds along the height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrawVALMETRA = DrawingVALMETRA;

namespace Chart
{
	public class DiskretForm : Panel
    {
        /// <summary>
        /// Set from Show's Mode byte and used as 0 or 1, both in arithmetic and as the last
        /// argument of every DrawLine call.
        /// </summary>
        private enum gAlign : byte
        {
            Vertical = 0,
            Horizontal = 1,
        };

        /// <summary>
        /// Borders sit RamkaWidth + 2 in from each edge, past the three nested frame rectangles
        /// that FirstPaint draws.
        /// </summary>
        private const int RamkaWidth = 1;
        /// <summary>
        /// The grid step from the settings is multiplied by this, so a setting of 5 gives 20 pixels
        /// between lines.
        /// </summary>
        private const int PixPerMm = 4;
        /// <summary>
        /// Minimum number of pixels scrolled before channel names are written again; with the grid
        /// off the counter never moves, so names are not repeated.
        /// </summary>
        private const int MinDateTimeStep = 200;
        private const int ValueRefreshReqestPeriod = 500;

        /// <summary>
        /// True while Show is building the display; End releases nothing while it is set.
        /// </summary>
        public bool FirstDraw;

        private SELVETIX.Variables.ScreenClass Screen;

        /// <summary>
        /// Set by FirstPaint. L/R bound the cross axis, and LP/RP are inset by PerforateAreaWidth
        /// and bound the grid lines. TPBorder is the edge beside the pen markers and names, and
        /// BPBorder is the opposite edge.
        /// </summary>
        private int LBorder;
        private int LPBorder;
        private int RBorder;
        private int RPBorder;
        private int TPBorder;
        private int BPBorder;

        private int PerforateAreaWidth;
        /// <summary>
        /// Depth of the pen-marker strip: 15 with markers on and 3 with them off. TimeScaleArea is
        /// reserved beyond it.
        /// </summary>
        private int PenAreaHeight = 15;
        private int TimeScaleArea = 20;

        /// <summary>
        /// UniPen is recoloured for each channel before it draws. ErasePen carries the paper colour
        /// and overwrites a lane before the new state is drawn.
        /// </summary>
        private DrawVALMETRA.PenVALMETRA UniPen;
        private DrawVALMETRA.PenVALMETRA GridPen;
        private DrawVALMETRA.PenVALMETRA ErasePen;
        private DrawVALMETRA.FontEx TFont;

        private Color PaperColor;
        private Color GridColor;
        private Color CantColor;
        private Color FontColor;

        private int PenCount = 1;
        private int GridStep = 10;

        private DrawVALMETRA.GraphicsVALMETRA Graphik;

        private gAlign Align;

        /// <summary>
        /// Pixels scrolled by PaperMoveDown since the last grid line at TPBorder; it wraps at
        /// GridStep.
        /// </summary>
        private int GridYstartCoord;
        /// <summary>
        /// Grid phase measured from BPBorder and moved opposite to GridYstartCoord, so PaperMoveUp
        /// draws lines at the far edge in step with those already on the paper.
        /// </summary>
        private int GridYstartCoord_;

        /// <summary>
        /// Pixels scrolled since channel names were last written; PaperMoveUp counts it back down.
        /// </summary>
        private int DateTimePixCounter;

        public DiskretForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

		private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(570, 304);
            this.Location = new System.Drawing.Point(0, 40);
			this.Name = "DiskretForm";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphikForm_Paint);
        }

        /// <summary>
        /// Scrolls the plot one pixel and, when the grid is on, advances the grid phase. Every
        /// GridStep pixels a grid line is drawn at TPBorder. At such a line, once at least
        /// MinDateTimeStep pixels have passed, all channel names are written there again. With
        /// GridStep 30, lines fall at 30, 60 … and names reappear at pixel 210.
        /// </summary>
        public void PaperMoveDown()
        {
            string s;
            int j;

            lock (this)
            {
                s = "";
                if (Align == gAlign.Vertical)
                {
                    // Copies the strip between the borders onto itself, offset by one pixel along
                    // y.
                    Graphik.CopyGraphics(Graphik, LBorder, TPBorder, RBorder - LBorder + 1, BPBorder - TPBorder, LBorder, TPBorder - 1);
                }
                else
                {
                    // Horizontal mode shifts along x instead: the source starts at BPBorder + 1
                    // and the target at BPBorder + 2.
                    Graphik.CopyGraphics(Graphik, BPBorder + 1, LBorder, TPBorder - BPBorder, RBorder - LBorder + 1, BPBorder + 2, LBorder);
                }

                // With the grid off the paper still scrolls, but no counter moves, so neither grid
                // lines nor names are redrawn.
                if (Screen.Graphic.GridEnable == 1)
                {
                    GridYstartCoord = GridYstartCoord + 1;
                    DateTimePixCounter = DateTimePixCounter + 1;
                    if (GridYstartCoord >= GridStep)
                    {
                        Graphik.DrawLine(this.GridPen, LPBorder, TPBorder, RPBorder, TPBorder, (int)this.Align);
                        GridYstartCoord = 0;
                        if (DateTimePixCounter >= MinDateTimeStep)
                        {
                            for (j = 0; j < Screen.DPen.Count; j++)
                            {
                                s = ((SELVETIX.Variables.DPenClass)Screen.DPen[j]).Name;
                                if (Align == gAlign.Vertical)
                                {
                                    TFont.Angle = 270;
                                    Graphik.DrawString(s, TFont, FontColor, new Rectangle(((SELVETIX.Variables.DPenClass)Screen.DPen[j]).Xhi, TPBorder + 2, 198, 20));
                                }
                                else
                                {
                                    TFont.Angle = 0;
                                    Graphik.DrawString(s, TFont, FontColor, new Rectangle(TPBorder - 198, ((SELVETIX.Variables.DPenClass)Screen.DPen[j]).Xhi, 196, 20));
                                }

                                DateTimePixCounter = 0;
                            }
                        }
                    }


                    // Kept in 0..GridStep-1 so that PaperMoveUp finds the matching phase at the
                    // far edge.
                    GridYstartCoord_ = GridYstartCoord_ - 1;
                    if (GridYstartCoord_ < 0) GridYstartCoord_ = GridStep - 1;
                }
            }
        }
        /// <summary>
        /// Reverse of PaperMoveDown: it shifts the strip one pixel the other way and runs both
        /// counters backwards. Grid lines are drawn at the far edge each time GridYstartCoord_
        /// reaches GridStep.
        /// </summary>
        public void PaperMoveUp()
        {
            string s;
            int j;

            lock (this)
            {
                s = "";
                if (Align == gAlign.Vertical)
                {
                    // Same copy as PaperMoveDown, with the target offset reversed to TPBorder + 1.
                    Graphik.CopyGraphics(Graphik, LBorder, TPBorder, RBorder - LBorder + 1, BPBorder - TPBorder, LBorder, TPBorder + 1);
                }
                else
                {
                    Graphik.CopyGraphics(Graphik, BPBorder + 1, LBorder, TPBorder - BPBorder, RBorder - LBorder + 1, BPBorder, LBorder);
                }

                if (Screen.Graphic.GridEnable == 1)
                {
                    GridYstartCoord = GridYstartCoord - 1;
                    DateTimePixCounter = DateTimePixCounter - 1;
                    if (GridYstartCoord < 0) GridYstartCoord = GridStep - 1;

                    // Dropping below zero re-arms the counter to one less than the smallest
                    // multiple of GridStep that is not under MinDateTimeStep. With GridStep 30 the
                    // loop stops at 210, which gives 209.
                    if (DateTimePixCounter < 0)
                    {
                        DateTimePixCounter = 0;
                        while (DateTimePixCounter < MinDateTimeStep)
                        {
                            DateTimePixCounter = DateTimePixCounter + GridStep;
                        }
                        DateTimePixCounter = DateTimePixCounter - 1;
                    }

                    // Here names are written whenever the count reaches zero, not only at a grid
                    // line as in PaperMoveDown.
                    if (DateTimePixCounter == 0)
                    {
                        for (j = 0; j < Screen.DPen.Count; j++)
                        {
                            s = ((SELVETIX.Variables.DPenClass)Screen.DPen[j]).Name;
                            if (Align == gAlign.Vertical)
                            {
                                TFont.Angle = 270;
                                Graphik.DrawString(s, TFont, FontColor, new Rectangle(((SELVETIX.Variables.DPenClass)Screen.DPen[j]).Xhi, TPBorder + 2, 198, 20));
                            }
                            else
                            {
                                TFont.Angle = 0;
                                Graphik.DrawString(s, TFont, FontColor, new Rectangle(TPBorder - 198, ((SELVETIX.Variables.DPenClass)Screen.DPen[j]).Xhi, 196, 20));
                            }
                            DateTimePixCounter = 0;
                        }
                    }

                    GridYstartCoord_ = GridYstartCoord_ + 1;
                    if (GridYstartCoord_ >= GridStep)
                    {
                        // BPBorder - 1 + 2 * Align puts the line at BPBorder - 1 when vertical and
                        // at BPBorder + 1 when horizontal, inside the plot in both cases.
                        Graphik.DrawLine(this.GridPen, LPBorder, BPBorder - 1 + 2 * (byte)Align, RPBorder, BPBorder - 1 + 2 * (byte)Align, (int)this.Align);
                        GridYstartCoord_ = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Paints one channel's current state across its lane, one pixel past TPBorder when UpSide
        /// is set and otherwise at BPBorder. It first overwrites the lane with the paper colour.
        /// True draws from Xlo to Xhi; false ends at Xlo - 2, leaving only a short stub at the
        /// lane's start. With UpSide it also refills the channel's marker box.
        /// </summary>
        public void ReFreshDPen(SELVETIX.Variables.DPenClass TmpDPen, bool UpSide, bool State)
        {
            int x0 = 0; //- = up/left; + = down/right;
            int yps = -1;
            Color color = Color.White;

            lock (this)
            {
                if (State)
                    x0 = TmpDPen.Xhi;
                else
                    x0 = TmpDPen.Xlo - 2;

                // The event colour is assigned last, so it wins over the pen's colour. With
                // neither set, UniPen keeps whatever colour the previous call left.
                if (TmpDPen.Pen != null)
                    this.UniPen.Color = TmpDPen.Pen.wPen.Color;
                if (TmpDPen.Event != null)
                    this.UniPen.Color = TmpDPen.Event.Ccolor;

                int k = 0;
                // yps is -1, so k is TPBorder - 1 when vertical and TPBorder + 1 when horizontal:
                // one pixel past TPBorder on the pen-area side in both orientations.
                if (UpSide)
                    k = TPBorder + yps * (1 + -2 * (int)Align);
                else
                    k = BPBorder;
                // The erase ends at Xhi + 1 when vertical and at Xhi - 1 when horizontal, where
                // Xhi is the lower bound of the lane.
                Graphik.DrawLine(ErasePen, TmpDPen.Xlo + 1, k, TmpDPen.Xhi + 1 - 2 * (byte)Align, k, (int)this.Align);// - Erase previous line
                Graphik.DrawLine(UniPen, TmpDPen.Xlo, k, x0, k, (int)this.Align); // + Draw Actual new line


                if (Screen.Graphic.PenEnable == 1)
                {
                    if (UpSide)
                    {
                        // Filled with the channel colour when on and the paper colour when off,
                        // inset from the outline that FirstPaint draws.
                        if (x0 == TmpDPen.Xhi) color = this.UniPen.Color; else color = ErasePen.Color;
                        if (Align == gAlign.Vertical)
                            Graphik.FillRectangle(color, new Rectangle(TmpDPen.Xlo + 1, TPBorder - this.PenAreaHeight + 3, TmpDPen.Xhi - TmpDPen.Xlo - 3, this.PenAreaHeight - 7));
                        else
                            Graphik.FillRectangle(color, new Rectangle(TPBorder + 5, TmpDPen.Xhi + 3, this.PenAreaHeight - 7, TmpDPen.Xlo - TmpDPen.Xhi - 4));
                    }
                }
            }
        }

        /// <summary>
        /// Draws one channel's state at scroll position y without erasing first. On runs from Xlo -
        /// 1 to Xhi; off is a short mark from Xlo - 1 to Xlo + 1. The colour is chosen as in
        /// ReFreshDPen.
        /// </summary>
        public void DrawDPen(SELVETIX.Variables.DPenClass TmpDPen, int y, bool State)
        {
            int x0 = 0;//- = up/left; + = down/right;

            lock (this)
            {
                if (State)
                    x0 = TmpDPen.Xhi;
                else
                    x0 = TmpDPen.Xlo + 1;

                if (TmpDPen.Pen != null)
                    this.UniPen.Color = TmpDPen.Pen.wPen.Color;
                if (TmpDPen.Event != null)
                    this.UniPen.Color = TmpDPen.Event.Ccolor;

                Graphik.DrawLine(UniPen, TmpDPen.Xlo - 1, y, x0, y, (int)this.Align);
            }
        }

        /// <summary>
        /// Paints the frame, sets every border for the orientation, resets the grid and name
        /// counters, draws the initial grid and divides the cross axis into equal lanes. Each
        /// lane's bounds are written into its channel for later draws. Graphik, the pens and TFont
        /// must already exist.
        /// </summary>
        private void FirstPaint(gAlign mode)
        {
            DrawVALMETRA.PenVALMETRA PFon = new DrawVALMETRA.PenVALMETRA(Color.Gray, 1);

            Graphik.DrawRectangle(UniPen, ClientRectangle);
            // The three nested rectangles form the frame: UniPen at the edge, gray one pixel in,
            // then UniPen again two pixels in.
            Graphik.DrawRectangle(PFon, 1, 1, ClientRectangle.Width - 1 - 1, ClientRectangle.Height - 1 - 1);

            PFon.Dispose();
            PFon = null;

            Graphik.DrawRectangle(UniPen, 2, 2, ClientRectangle.Width - 2 - 2, ClientRectangle.Height - 2 - 2);

            // Example, vertical with a 570 x 304 client, the default areas 20 and 15, and
            // PerforateAreaWidth 0: LBorder 3, RBorder 566, TPBorder 38, BPBorder 300.
            if (mode == gAlign.Vertical)
            {
                LBorder = RamkaWidth + 2;
                LPBorder = LBorder + PerforateAreaWidth;
                RBorder = ClientRectangle.Width - 1 - RamkaWidth - 2;
                RPBorder = RBorder - PerforateAreaWidth;
                TPBorder = RamkaWidth + 2 + TimeScaleArea + PenAreaHeight;
                BPBorder = ClientRectangle.Height - 1 - RamkaWidth - 2;
            }
            else
            {
                LBorder = RamkaWidth + 2;
                LPBorder = LBorder + PerforateAreaWidth;
                RBorder = ClientRectangle.Height - 1 - RamkaWidth - 2;
                RPBorder = RBorder - PerforateAreaWidth;
                // The axes swap: lanes span the height, TPBorder is counted in from the right edge
                // and BPBorder sits at the left.
                TPBorder = ClientRectangle.Width - 1 - (RamkaWidth + 2 + TimeScaleArea + PenAreaHeight);
                BPBorder = RamkaWidth + 2;
            }

            DateTimePixCounter = 0;
            // Both grid loops below advance by GridStep, so the configured step must be positive.
            GridStep = Screen.Graphic.GridStep * PixPerMm;

            GridYstartCoord = 0;
            GridYstartCoord_ = 0;
            if (Screen.Graphic.GridEnable == 1)
            {
                if (mode == gAlign.Vertical)
                {
                    // Lines start at TPBorder, and GridYstartCoord_ ends as the gap from the last
                    // line to BPBorder - 1. With 38, 300 and step 20 the last line is at 298,
                    // giving phase 1.
                    for (int y = TPBorder; y < BPBorder; y += GridStep) 
                    {
                        Graphik.DrawLine(GridPen, LPBorder, y, RPBorder, y, (int)mode);
                        GridYstartCoord_ = (int)(BPBorder - 1 - y);
                    }
                }
                else
                {
                    for (int y = TPBorder; y > BPBorder; y -= GridStep) 
                    {
                        Graphik.DrawLine(GridPen, LPBorder, y, RPBorder, y, (int)mode);
                        GridYstartCoord_ = (int)(y - BPBorder - 1);
                    }
                }
            }

            float HGP = 0;
            // The division is done in integers before the result is stored in the float, so
            // leftover pixels fall after the last lane: 563 pixels over 4 channels gives 140 each.
            if (Screen.DPen.Count > 0)
                 HGP = ((RPBorder - LPBorder) / Screen.DPen.Count);

            for (int i = 0; i < Screen.DPen.Count; i += 1)
            {
                UniPen.Color = Color.Black;
                // Each lane is inset 4 pixels at its start and 3 before the next boundary; for
                // channel 1 with HGP 140 this gives Xlo 147 and Xhi 280. In horizontal mode the
                // roles swap, and Xhi is the lower bound.
                if (mode == gAlign.Vertical)
                {
                    ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xlo = (int)(LPBorder + 4 + (HGP * i));
                    ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xhi = (int)(LPBorder - 3 + (HGP * (i + 1)));

                    if (Screen.Graphic.PenEnable == 1)
                        Graphik.DrawRectangle(UniPen, ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xlo - 1,
                            TPBorder - PenAreaHeight + 1, ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xhi - ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xlo + 1,
                            PenAreaHeight - 3);
                }
                else
                {
                    ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xhi = (int)(LPBorder + 3 + (HGP * i));
                    ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xlo = (int)(LPBorder - 3 + (HGP * (i + 1)));

                    if (Screen.Graphic.PenEnable == 1)
                        Graphik.DrawRectangle(UniPen, TPBorder + 3, ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xhi + 1,
                            PenAreaHeight - 3, ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xlo - ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xhi);
                }
                
                ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).LastPoint = false;
            }

            // Names use the same rectangles as the repeats in the scroll methods: rotated 270
            // degrees beside each lane when vertical, and upright just before TPBorder when
            // horizontal.
            string s = "";
            for (int i = 0; i < Screen.DPen.Count; i += 1)
            {
                s = ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Name;
                if (Align == gAlign.Vertical)
                {
                    TFont.Angle = 270;
                    Graphik.DrawString(s, TFont, FontColor, new Rectangle(((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xhi, TPBorder + 2, 198, 20));
                }
                else
                {
                    TFont.Angle = 0;
                    Graphik.DrawString(s, TFont, FontColor, new Rectangle(TPBorder - 198, ((SELVETIX.Variables.DPenClass)(Screen.DPen[i])).Xhi, 196, 20));
                }
            }
        }

        /// <summary>
        /// Sets up and shows the chart for one screen, and must come before any other drawing call.
        /// Pens with GMode 1 each add 20 pixels of time scale area, unless a common scale or a
        /// single pen is configured. Screen.Graphic.OkReady is set once the first paint completes.
        /// </summary>
        public void Show(SELVETIX.Variables.ScreenClass Screen, int X, int Y, int Width, int Height, byte Mode)
        {
            this.Screen = Screen;

            // With no channels the discrete chart is switched off and nothing is created, so
            // the drawing methods may not follow.
            if (Screen.DPen.Count == 0)
            {
                Screen.Graphic.Set_DiskrEnable(0);
                return;
            }

            int i;

            // RemoveAt(i--) keeps the index on the element that moved into the freed slot. The
            // empty check above runs first, so removing every channel leaves zero lanes, which
            // FirstPaint guards against.
            lock (Screen.DPen.SyncRoot)
            {
                for (i = 0; i < Screen.DPen.Count; i++)
                {
                    if (((SELVETIX.Variables.DPenClass)Screen.DPen[i]).deleted())
                    {
                        Screen.DPen.RemoveAt(i--);
                    }
                }
            }

            PaperColor = SELVETIX.Variables.Constants_Enums.ColorList[(int)Screen.Graphic.PaperColor];
            GridColor = SELVETIX.Variables.Constants_Enums.ColorList[(int)Screen.Graphic.GridColor];
            FontColor = SELVETIX.Variables.Constants_Enums.ColorList[(int)Screen.Graphic.FontColor];
            CantColor = Color.Black;

            BackColor = PaperColor;
            Location = new System.Drawing.Point(X, Y);
            ClientSize = new System.Drawing.Size(Width, Height);

            PenCount = 0;
            foreach (SELVETIX.Variables.PenClass item in Screen.Pen)
            {
                if (item.GMode == 1)
                    PenCount++;
            }

            if ((Screen.Graphic.Scale == 1) || (Screen.Pen.Count == 1))
            {
                TimeScaleArea = 20;
            }
            else
            {
                TimeScaleArea = PenCount * 20;
            }

            if (Screen.Graphic.PenEnable == 1)
            {
                PenAreaHeight = 15;
            }
            else
            {
                PenAreaHeight = 3;
            }

            UniPen = new DrawVALMETRA.PenVALMETRA(CantColor);
            GridPen = new DrawVALMETRA.PenVALMETRA(GridColor);
            ErasePen = new DrawVALMETRA.PenVALMETRA(PaperColor);
            TFont = new DrawVALMETRA.FontEx("GenericSansSerif", 8f, FontStyle.Regular);
            Align = (gAlign)Mode;

            FirstDraw = true;
            BringToFront();
            Show();

            // Graphik is taken only after the panel is shown. FirstDraw stays true through the
            // first paint, so End leaves the objects alone meanwhile.
            Graphik = DrawVALMETRA.GraphicsVALMETRA.FromControl(this);
            FirstPaint(Align);

            FirstDraw = false;

            Screen.Graphic.OkReady = true;

        }

        /// <summary>
        /// Releases the native pens, font and graphics and hides the panel, under the same lock as
        /// the drawing methods so none of them is mid-draw. It returns true either way; while Show
        /// is still painting it releases nothing. The fields are nulled, so no drawing may run
        /// afterwards without a new Show; ReDraw then returns without drawing.
        /// </summary>
        public bool End()
        {
            bool rs;

            lock (this)
            {
                if (FirstDraw == true)
                {
                    rs = true;
                }
                else
                {
                    if (UniPen != null)
                    {
                        UniPen.Dispose();
                        UniPen = null;
                    }
                    if (GridPen != null)
                    {
                        GridPen.Dispose();
                        GridPen = null;
                    }

                    if (ErasePen != null)
                    {
                        ErasePen.Dispose();
                        ErasePen = null;
                    }
                    if (TFont != null)
                    {
                        TFont.Dispose();
                        TFont = null;
                    }
                    if (Graphik != null)
                    {
                        Graphik.Dispose();
                        Graphik = null;
                    }
                    Visible = false; 

                    rs = true;
                }
            }
            return rs;
        }

        /// <summary>
        /// Repaints the whole layout after a settings change. It rereads the colours and marker
        /// depth, recolours the existing pens and reruns FirstPaint, which resets the lane bounds
        /// and counters. TimeScaleArea keeps the value from Show.
        /// </summary>
        public void ReDraw()
        {
            lock (this)
            {
                if (UniPen == null || GridPen == null || ErasePen == null || TFont == null || Graphik == null)
                    return;

                PaperColor = SELVETIX.Variables.Constants_Enums.ColorList[(int)Screen.Graphic.PaperColor];
                GridColor = SELVETIX.Variables.Constants_Enums.ColorList[(int)Screen.Graphic.GridColor];
                FontColor = SELVETIX.Variables.Constants_Enums.ColorList[(int)Screen.Graphic.FontColor];

                BackColor = PaperColor;
                this.Refresh();

                if (Screen.Graphic.PenEnable == 1)
                {
                    PenAreaHeight = 15;
                }
                else
                {
                    PenAreaHeight = 3;
                }

                // Setting Color on a PenVALMETRA recreates its native pen, so these assignments
                // rebuild all three handles.
                UniPen.Color = CantColor;
                GridPen.Color = GridColor;
                ErasePen.Color = PaperColor;

                FirstPaint(Align);
            }
        }

		private void GraphikForm_Paint(object sender, PaintEventArgs e)
		{
		}





	}

}// namespace Chart
