/*
 * Handles the main form's three grids: pens, events and time lines. The chart's X-axis value
 * labels serve as the time lines, and each lines-grid row keeps its label in UserData, so row r
 * (row 0 is the header) pairs with label index r-1 and with pens-grid column 6+r. LinesGridUpdate
 * is the one place that rebuilds line columns from that pairing. It runs after a line is added,
 * moved, deleted or fails to edit. Owner-draw handlers paint colour swatches from the pen, event
 * or label objects held in row UserData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinToolbars;


#region  ASSEMBLIES
using Microsoft.Win32;
using C1.Win.C1FlexGrid;
using C1.Win.C1Chart;
using C1.C1Excel;
#endregion

namespace SELVETIX
{
	public partial class MainForm : System.Windows.Forms.Form
	{

		#region  События таблинцы Pens
		// мышь двигается по пенам вызывается ToolTip
		private void PensGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Tooltips only follow a hovering mouse; while a button is held the label is left as
			// it is.
			if(e.Button!=System.Windows.Forms.MouseButtons.None) return;
			int row=this.PensGrid.MouseRow;
			int col=this.PensGrid.MouseCol;
			// _lastRow/_lastCol remember the last hovered cell, so the label is rebuilt only when
			// the mouse enters a new cell.
			if(row==_lastRow && _lastCol==col)   return;
			_lastRow=row;
			_lastCol=col;
			this.ToolTipLabel.Text="";
			// Tooltips are shown only for header cells; any other row falls through and hides the
			// label.
			if(row==0)// горизонтальная линия
			{
				// Columns 7 to 16 map to value labels 0 to 9, so column c shows label c-7, for
				// example column 9 shows label 2.
				ValueLabelsCollection lbls= this.SuperChart.ChartArea.AxisX.ValueLabels;
				switch(col)
				{
					case 2: // error 
						this.ToolTipLabel.Text= SELVETIX.Variables.Constants_Enums.PenTreeErrLabel;
						break;
					case 4: // thickness
						this.ToolTipLabel.Text= SELVETIX.Variables.Constants_Enums.PenTreeThickLabel;
						break;
					case 6: // filter step
						this.ToolTipLabel.Text= SELVETIX.Variables.Constants_Enums.PenFilterStepLabel;
						break;
					case 7: // line0
                        // Each line case checks the count first, so a column without a matching
                        // line leaves the text empty and the label is hidden.
                        if (lbls.Count > 0)
                        {
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[0].Text + " [ " + lbls[0].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
                        }
						break;
					case 8: // line1
						if(lbls.Count>1)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[1].Text + " [ " + lbls[1].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
					case 9: // line2
						if(lbls.Count>2)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[2].Text + " [ " + lbls[2].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
					case 10: // line3 
						if(lbls.Count>3)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[3].Text + " [ " + lbls[3].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
					case 11: // line4 
						if(lbls.Count>4)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[4].Text + " [ " + lbls[4].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
					case 12: // line5
						if(lbls.Count>5)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[5].Text + " [ " + lbls[5].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
					case 13: // line6
						if(lbls.Count>6)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[6].Text + " [ " + lbls[6].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
					case 14: // line7
						if(lbls.Count>7)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[7].Text + " [ " + lbls[7].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
					case 15: // line8
						if(lbls.Count>8)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[8].Text + " [ " + lbls[8].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
					case 16: // line9
						if(lbls.Count>9)
						{
                            this.ToolTipLabel.Text = SELVETIX.Variables.Constants_Enums.LineLabel + lbls[9].Text + " [ " + lbls[9].DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss") + "]";
						}
						break;
				}
				// An empty text means the column has no tooltip, so nothing is positioned.
				if(this.ToolTipLabel.Text!="")
				{
					// The label is placed 27 pixels above the cell's top-left corner, converted to
					// screen coordinates.
					System.Drawing.Rectangle rc=(System.Drawing.Rectangle)this.PensGrid.GetCellRect(row,col,false);
					System.Drawing.Point pnt=this.PensGrid.PointToScreen(rc.Location);
					pnt.Offset(0,-27);
					this.ToolTipLabel.Location=pnt;
					this.ToolTipLabel.Visible=true;
					return;
				}
			}
			this.ToolTipLabel.Visible=false;
		}
		

		// пользователь свернул строку таблицы
		private void PensGrid_AfterCollapse(object sender, RowColEventArgs e)
		{
			// Any failure here, such as a row without UserData or a node without a parent, is
			// swallowed.
			try
			{
			// A pen row stores its own collapsed state on its PenClass, so the tree can be
			// restored later.
			if(((RowCol)this.PensGrid.Rows[(int)e.Row]).UserData is SELVETIX.Variables.PenClass)
			{
				(((RowCol)this.PensGrid.Rows[(int)e.Row]).UserData as SELVETIX.Variables.PenClass).PenCollapsed= this.PensGrid.Rows[(int)e.Row].Node.Collapsed; 
			}
				else
			if(((RowCol)this.PensGrid.Rows[(int)e.Row]).UserData is string)
			{
				// Rows tagged with the strings "ust" or "trd" are child nodes, so their collapsed
				// state is written to a flag on the parent node's PenClass.
				if( (string)((RowCol)this.PensGrid.Rows[(int)e.Row]).UserData == "ust" )
				{
					if( ((RowCol)this.PensGrid.Rows[(int)e.Row].Node.GetNode(NodeTypeEnum.Parent).Row).UserData is  SELVETIX.Variables.PenClass)
					{
						( ((RowCol)this.PensGrid.Rows[(int)e.Row].Node.GetNode(NodeTypeEnum.Parent).Row).UserData as SELVETIX.Variables.PenClass).TrdCollapsed= this.PensGrid.Rows[(int)e.Row].Node.Collapsed; 
					}
				}
				if( (string)((RowCol)this.PensGrid.Rows[(int)e.Row]).UserData == "trd" )
				{
					if( ((RowCol)this.PensGrid.Rows[(int)e.Row].Node.GetNode(NodeTypeEnum.Parent).Row).UserData is  SELVETIX.Variables.PenClass)
					{
						( ((RowCol)this.PensGrid.Rows[(int)e.Row].Node.GetNode(NodeTypeEnum.Parent).Row).UserData as SELVETIX.Variables.PenClass).UstCollapsed= this.PensGrid.Rows[(int)e.Row].Node.Collapsed; 
					}
				}
			}
			}
			catch
			{}
		}
		// owner draw для таблицы пенов
		private void PensGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			// Column 3 of a pen row shows the pen colour as a framed swatch instead of text.
			if(e.Col==3 && ((RowCol)this.PensGrid.Rows[e.Row]).UserData is SELVETIX.Variables.PenClass)
			{
				Rectangle rc=e.Bounds;
				// Background and border are drawn by the grid first; the swatch is painted over
				// them.
				e.DrawCell(DrawCellFlags.Background | DrawCellFlags.Border);
				// Example: bounds of 100x20 shrink to 92x16 for the black rectangle, then 90x14
				// for the colour, leaving a 1-pixel black frame.
				rc.Inflate(-4,-2);
				e.Graphics.FillRectangle(Brushes.Black,rc);
				rc.Inflate(-1,-1);
				using(SolidBrush br=new SolidBrush((((RowCol)this.PensGrid.Rows[e.Row]).UserData as SELVETIX.Variables.PenClass).wPen.Color))
					e.Graphics.FillRectangle(br,rc);
				// Returning with no content flag drawn means no cell text appears over the swatch.
				return;
			}
			// Columns 7 to 16 get a small marker in line c-7's colour, drawn only when that line
			// exists.
			if(e.Col>=7 && e.Col<=16 && ((RowCol)this.PensGrid.Rows[e.Row]).UserData is SELVETIX.Variables.PenClass)
			{
				ValueLabelsCollection lbls=this.SuperChart.ChartArea.AxisX.ValueLabels;
				if(lbls.Count>e.Col-7)
				{
					Rectangle rc=e.Bounds;
					e.DrawCell(DrawCellFlags.Background | DrawCellFlags.Border);
					rc.Inflate(-4,-2);
					// The marker is cut to 8 pixels wide at the left so the cell's value text
					// still fits beside it.
					rc.Width=8;
					e.Graphics.FillRectangle(Brushes.Black,rc);
					rc.Inflate(-1,-1);
					using(SolidBrush br=new SolidBrush(lbls[e.Col-7].Color))
						e.Graphics.FillRectangle(br,rc);
					// The content is drawn last so the value text lands on top of the marker.
					e.DrawCell(DrawCellFlags.Content);
				}
			}
		}
		/// <summary>
		/// Writes each pen's MaxVal and MinVal into their columns, rounded to 5 decimals, for
		/// example 3.1415926 becomes "3.14159"; rows without a PenClass are skipped.
		/// </summary>
		public void RefreshMinMaxValCol()
		{
			foreach (RowCol rc in this.PensGrid.Rows)
			{
				if (rc.UserData is SELVETIX.Variables.PenClass)
				{
					this.PensGrid[rc.Index, MaxValColNum] = (Math.Round((rc.UserData as SELVETIX.Variables.PenClass).MaxVal, 5)).ToString();
					this.PensGrid[rc.Index, MinValColNum] = (Math.Round((rc.UserData as SELVETIX.Variables.PenClass).MinVal, 5)).ToString();
				}
			}
		}

		#endregion
		// выделяет всплывающую надпись
		private void ToolTipLabel_Click(object sender, System.EventArgs e)
		{
			this.ToolTipLabel.Visible=false;
		}

		//  уход курсора всплывающей надписи
		private void ToolTipLabel_MouseLeave(object sender, System.EventArgs e)
		{
			this.ToolTipLabel.Visible=false;
		}


		#region  Операции с пенами
		// печать пенов экрана
		private void PrintPenItem_Click(object sender, System.EventArgs e)
		{
			// All pen operations delegate to shared functions so menu items and other callers act
			// the same way.
			this.PrintPens();
		}

		// добавление пена экрана
		private void AddPenItem_Click(object sender, System.EventArgs e)
		{
			this.AddPenFunc();
		}

		// удаление пена экрана
		private void DelPenItem_Click(object sender, System.EventArgs e)
		{
			this.DelPenFunc();
		}

		private void EditPenItem_Click(object sender, System.EventArgs e)
		{
			this.EditPenFunc();
		}
		#endregion		
		#region  Обработка таблицы событий


		// значение в ячейке таблтцы событий изменилось 
		private void EventsGrid_AfterEdit(object sender, RowColEventArgs e)
		{
			
			// The checkbox state is read back from the cell, because AfterEdit fires after the
			// grid has already changed it.
			bool _check=false;
			// Any failure, such as a cell that holds null, is swallowed and the edit is left as it
			// is.
			try
			{
                if (e.Col == 0)
				{
                    if (this.EventsGrid.GetCellCheck(e.Row, e.Col) == CheckEnum.Checked)
                    {
                        _check = true;
                    }
                    if (this.EventsGrid.Rows[e.Row].UserData is SELVETIX.Variables.EventClass)
                    {
                        (this.EventsGrid.Rows[e.Row].UserData as SELVETIX.Variables.EventClass).Checked = _check;
                    }
					// For screen type 1 the screen is hidden and shown again so it rebuilds with
					// the new set of checked events.
					if(Device!=null && Device.ScreenType==1)
					{
						Device.HideScreen();
						Device.ShowScreen();
					}
					return;
				}
				if(e.Col==1 && this.EventsGrid.Rows[e.Row].UserData is SELVETIX.Variables.EventClass)
				{
					// The cell holds an index into ColorList, clamped to the valid range; with 8
					// colours, an entry of 12 becomes 7.
					int _color=	(int)this.EventsGrid.GetData(e.Row,e.Col);
					if(_color<0) _color=0;
					if(_color>=SELVETIX.Variables.Constants_Enums.ColorList.Length)_color=SELVETIX.Variables.Constants_Enums.ColorList.Length-1;
					if(_color!=(this.EventsGrid.Rows[e.Row].UserData as SELVETIX.Variables.EventClass).color)
					{
						(this.EventsGrid.Rows[e.Row].UserData as SELVETIX.Variables.EventClass).Set_color((byte)_color);
						// The screen is redrawn only when the colour really changed and the event
						// is checked.
						if(Device!=null && Device.ScreenType==1 && (this.EventsGrid.Rows[e.Row].UserData as SELVETIX.Variables.EventClass).Checked)
						{
							Device.SelectedScreen().ReDrawScreen();
						}
					}
					return;
				}
				if(e.Col==2 && this.EventsGrid.Rows[e.Row].UserData is SELVETIX.Variables.EventClass)
				{
					(this.EventsGrid.Rows[e.Row].UserData as SELVETIX.Variables.EventClass).Comments= (string)this.EventsGrid.GetData(e.Row,e.Col);
				}
			}
			catch
			{}
		}


		// отрисовка ячеек таблицы
		private void EventsGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			// Column 1 of an event row is drawn as a framed swatch of the event's colour, in the
			// same way as the pen colour column.
			if(e.Col==1 && this.EventsGrid.Rows[e.Row].UserData is SELVETIX.Variables.EventClass)
			{
				Rectangle rc=e.Bounds;
				e.DrawCell(DrawCellFlags.Background | DrawCellFlags.Border);
				rc.Inflate(-4,-2);
				e.Graphics.FillRectangle(Brushes.Black,rc);
				rc.Inflate(-1,-1);
				using(SolidBrush br=new SolidBrush((this.EventsGrid.Rows[e.Row].UserData as SELVETIX.Variables.EventClass).Ccolor))
					e.Graphics.FillRectangle(br,rc);
			}
		}
		#endregion
		#region Обработка таблицы временных линий

		/// <summary>
		/// Runs before the grid adds a row, so cancelling here keeps the row from being created.
		/// </summary>
		private void c1FlexGrid1_BeforeAddRow(object sender, RowColEventArgs e)
		{
			// проверяем не превысили ли мы макс. кол-во линий
			if(e.Row > L4ColNum)
			{
				// A row index beyond L4ColNum would need more line columns than the pens grid has.
				MessageBox.Show(SELVETIX.Variables.Constants_Enums.LinAddErrText,SELVETIX.Variables.Constants_Enums.WarningCaption);
				e.Cancel=true;
				return;
			}
			// добавляем линию в коллекцию наших линий
			ValueLabelsCollection vlc = this.SuperChart.ChartArea.AxisX.ValueLabels;
			double Min = this.SuperChart.ChartArea.AxisX.ScrollBar.Min;
			double Max = this.SuperChart.ChartArea.AxisX.ScrollBar.Max;
			// ScrollBar.Value is used as a 0-to-1 fraction of the axis range; with Min=100,
			// Max=200 and Value 0.25 the line starts at 125, the current view position.
			object o=  Min +(Max-Min)* this.SuperChart.ChartArea.AxisX.ScrollBar.Value ; 
			// The label is named "L" plus its grid row, for example "L3" for row 3.
			int pos=vlc.Add(o,"L"+e.Row.ToString());
			vlc[pos].GridLine=true;
			vlc[pos].Appearance=ValueLabelAppearanceEnum.TriangleMarker;
			vlc[pos].Color=Color.Red;
			vlc[pos].BackColor=Color.White;
			vlc[pos].MarkerSize=10;
			// Moveable lets the user drag the line on the chart; ValueChanged then calls
			// LinesGridUpdate so the grids follow the drag.
			vlc[pos].Moveable=true;
			vlc[pos].ValueChanged+= new System.EventHandler(ValueLabelChangedHandler);
			this.LinesGrid.SetCellStyle(e.Row,3,"ColorListStyle");
			this.LinesGrid.SetCellStyle(e.Row,2,"TimeStyle");
			(this.LinesGrid.Rows[e.Row] as RowCol).UserData=vlc[pos];

			// Line columns in both grids depend on the label list, so they are rebuilt after every
			// add.
			LinesGridUpdate(); // обновляем таблицу линий , обновим и все остальное
		}

		// обновление значений в таблице линий
		private void LinesGridUpdate()
		{
			// Per-pen value columns in the lines grid start at column 4, one column per pen in
			// Device.Pen order.
			int _colspos=4;
			DateTime Time= System.DateTime.Now;
			double x1,x2,y1,y2,a,b;
			bool FindValInSerie=false;
			ValueLabelsCollection vlc=this.SuperChart.ChartArea.AxisX.ValueLabels;
			// включаем-отключаем видимость колонок таблицы пенов , где линии
			for(int vc=0;vc<L4ColNum;vc++)
			{
				// Pens-grid line columns (7 onward) are visible only for lines that exist.
				if(vlc.Count>vc)
				{
					this.PensGrid.Cols[vc+7].Visible=true;
				}
				else
				{
					this.PensGrid.Cols[vc+7].Visible=false;
				}

			}
			// Row 0 is the header; only rows holding a ValueLabel are filled.
			for(int r=1;r<this.LinesGrid.Rows.Count ; r++ )
			{
				
				if(this.LinesGrid.Rows[r].UserData is ValueLabel )
				{
					Time=(this.LinesGrid.Rows[r].UserData as ValueLabel).DateTimeValue;
				
					// Column 0 is renumbered from the row index, so the numbers close up after a
					// deletion.
					this.LinesGrid[r,0]=r.ToString();
					this.LinesGrid[r,1]=(this.LinesGrid.Rows[r].UserData as ValueLabel).Text;
					this.LinesGrid[r,2]=Time.ToString("dd.MM.yyyy HH:mm:ss");
					_colspos=4;
					// Each pen's value at the line's time goes into its own column; pens beyond
					// the grid's column count are skipped.
					foreach(object pen12 in Device.Pen)
					{
						SELVETIX.Variables.PenClass pen1 = (SELVETIX.Variables.PenClass)pen12;
						if(this.LinesGrid.Cols.Count>_colspos)
						{
							try
							{
								FindValInSerie = false;
								// A pen gets a value only if the line's time lies between its
								// first and last sample; otherwise the cell is cleared.
								if(pen1.Serie.X.Length>0 
									&& (DateTime)pen1.Serie.X[pen1.Serie.X.Length-1]>=Time
									&& (DateTime)pen1.Serie.X[0] <= Time )
								{
									// Finds the first sample at or after the line's time, assuming
									// X is in ascending order.
									for(int sr=0;sr<pen1.Serie.X.Length;sr++)
									{
										if( (DateTime)pen1.Serie.X[sr]>=Time)
										{
											// The first sample, the last sample and an exact time
											// match are used as they are, with no interpolation.
											if(sr==0 || sr== pen1.Serie.X.Length-1 || (DateTime)pen1.Serie.X[sr]==Time) // перване ухватили - берем первую
											{
												this.LinesGrid[r,_colspos]=  ((double)pen1.Serie.Y[sr]).ToString("#.0000");
												FindValInSerie=true;
												break;
											}
											else
											{
												// Times are converted to OLE Automation day numbers
												// so interpolation can use plain doubles.
												x1=((DateTime)pen1.Serie.X[sr-1]).ToOADate();
												x2=((DateTime)pen1.Serie.X[sr]).ToOADate();
												y1=(double)pen1.Serie.Y[sr-1];
												y2=(double)pen1.Serie.Y[sr];
												// If either neighbour is a gap in the series, no
												// value is interpolated and the cell ends up empty.
												if(pen1.Serie.IsHole(y1) || pen1.Serie.IsHole(y2))
													break;
												// Two samples at the same instant would divide by
												// zero, so the later value is taken.
												if(x1==x2)
												{
													this.LinesGrid[r,_colspos]=  ((double)pen1.Serie.Y[sr]).ToString("#.0000");
													FindValInSerie=true;
													break;
												}
												else
												{
													// b is the intercept and a the slope of the line
													// through both samples; for (1,2) and (3,6), b=0 and
													// a=2, so time 2 gives 4.
													b=(y2*x1-y1*x2)/(x1-x2);
													// The slope is solved from whichever point has a
													// non-zero x, so it never divides by zero.
													if(x1==0)
														a=(y2-b)/x2;
													else
                                                        a = (y1 - b) / x1; 
                                                    
													x1=Time.ToOADate();
													y1=a*x1+b;

													// The "#.0000" format drops a leading zero, so 0.5
													// shows as ".5000".
													this.LinesGrid[r,_colspos]=(y1).ToString("#.0000");
													FindValInSerie=true;
													break;
												}

											}
										}
									}

								}
								if(!FindValInSerie)
								{
									this.LinesGrid[r,_colspos]="";
								}
								foreach(Row pr in this.PensGrid.Rows)
								{
									if(pr.UserData is SELVETIX.Variables.PenClass)
									{
										// Pens are matched by their index in Device.Pen, and the
										// value is copied to pens-grid column 7+r-1 for line r.
										if(Device.Pen.IndexOf(pr.UserData as SELVETIX.Variables.PenClass)==Device.Pen.IndexOf(pen1))
										{
											this.PensGrid[pr.Index,7+r-1]=(string)this.LinesGrid.GetData(r,_colspos);
											break; // нашли перо - закругляемся
										}
									}
								}
							}
							catch(Exception ex)
							{
								// A failure for one pen shows its message in that cell, and the
								// column index still advances so later pens stay aligned.
								this.LinesGrid[r,_colspos]=ex.Message;
							}
							_colspos++;
						}
					}
				}
			}
		}


		// отрисовка ячейки
		private void LinesGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			// отрисовка цветного квадрата -  если в колонке цвета таблицы Линия
			if(e.Col==3 && this.LinesGrid.Rows[e.Row].UserData is ValueLabel)
			{
				// Column 3 of a line row is drawn as a framed swatch of the label's colour.
				Rectangle rc=e.Bounds;
				e.DrawCell(DrawCellFlags.Background | DrawCellFlags.Border);
				rc.Inflate(-4,-2);
				e.Graphics.FillRectangle(Brushes.Black,rc);
				rc.Inflate(-1,-1);
				using(SolidBrush br=new SolidBrush((this.LinesGrid.Rows[e.Row].UserData as ValueLabel).Color))
					e.Graphics.FillRectangle(br,rc);
			}
			
		}

		// редактирование таблицы линий
		private void LinesGrid_AfterEdit(object sender, RowColEventArgs e)
		{
			try
			{
				// Editing the name changes the chart label text at once.
				if(e.Col==1 && this.LinesGrid.Rows[e.Row].UserData is ValueLabel)
				{
					(this.LinesGrid.Rows[e.Row].UserData as ValueLabel).Text = (string)this.LinesGrid.GetData(e.Row,e.Col);
				}
				if(e.Col==2 && this.LinesGrid.Rows[e.Row].UserData is ValueLabel)
				{
					(this.LinesGrid.Rows[e.Row].UserData as ValueLabel).DateTimeValue = (DateTime)this.LinesGrid.GetData(e.Row,e.Col);
					this.SuperChart.Refresh();
					return;
				}
				if(e.Col==3 && this.LinesGrid.Rows[e.Row].UserData is ValueLabel)
				{
					// The colour cell holds an index into ColorList, clamped as in the events
					// grid, and is applied only if it differs from the current colour.
					int _color = (int)this.LinesGrid.GetData(e.Row,e.Col);
					if(_color<0) _color=0;
					if(_color>=SELVETIX.Variables.Constants_Enums.ColorList.Length)_color=SELVETIX.Variables.Constants_Enums.ColorList.Length-1;
					if(SELVETIX.Variables.Constants_Enums.ColorList[_color]!=(this.LinesGrid.Rows[e.Row].UserData as ValueLabel).Color)
					{
							(this.LinesGrid.Rows[e.Row].UserData as ValueLabel).Color=SELVETIX.Variables.Constants_Enums.ColorList[_color];
					}
					return;
				}
			}
			catch(Exception ex)
			{
				// On failure, such as a bad value type, the grid is rebuilt from the labels to
				// undo the bad entry before the message is shown.
				LinesGridUpdate();
				MessageBox.Show(ex.Message,SELVETIX.Variables.Constants_Enums.WarningCaption);
			}
		}

		// значение во всплывающей подсказке было измененио  - ValueLabel был перемещен
		private void ValueLabelChangedHandler(object sender, System.EventArgs e)
		{
			// Fires while a line is dragged on the chart, keeping its time and pen values in step.
			this.LinesGridUpdate();
		}

		private void LinesGrid_BeforeDeleteRow(object sender, RowColEventArgs e)
		{
			ValueLabelsCollection vlc=this.SuperChart.ChartArea.AxisX.ValueLabels;
			if( this.LinesGrid.Rows[e.Row].UserData is ValueLabel)
			{
				// Row r pairs with label r-1, so the label goes before the grid row it belongs to.
				vlc.RemoveAt(e.Row-1);
				this.SuperChart.Refresh();
			}
		}

		private void LinesGrid_AfterDeleteRow(object sender, RowColEventArgs e)
		{
			// After the row is gone, rebuilding renumbers the rows and hides the pens-grid column
			// left unused.
			LinesGridUpdate();
		}

		// показать линию на экране
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Any exception while moving to a line is swallowed.
			try
			{
				ValueLabelsCollection vlc=this.SuperChart.ChartArea.AxisX.ValueLabels;
				int i1=this.LinesGrid.RowSel ;
				// RowSel is a grid row, so line i1 is label i1-1.
				if( vlc.Count >= i1)
				{
					double Min,Max,time,pos;
					if(vlc[i1-1].DateTimeValue.ToOADate() >= this.SuperChart.ChartArea.AxisX.ScrollBar.Min)
					{
						if(vlc[i1-1].DateTimeValue.ToOADate() <= this.SuperChart.ChartArea.AxisX.ScrollBar.Max)
						{
							Min = this.SuperChart.ChartArea.AxisX.ScrollBar.Min;
							Max = this.SuperChart.ChartArea.AxisX.ScrollBar.Max;
							time = vlc[i1-1].DateTimeValue.ToOADate() ;
							// Turns the line's time into the scrollbar's 0-to-1 fraction; with
							// Min=100, Max=200 and time 150 the value is 0.5, which brings the
							// line into view.
							pos = (time - Min)/(Max - Min);
							this.SuperChart.ChartArea.AxisX.ScrollBar.Value=pos;
							return;
						}
					}
					// Reached when the line's time is outside the scrollbar range, so it cannot be
					// scrolled to.
					MessageBox.Show(SELVETIX.Variables.Constants_Enums.NoShowLineText,SELVETIX.Variables.Constants_Enums.WarningCaption);
				}
			}
			catch
			{}

		}
		#endregion

	}
}
