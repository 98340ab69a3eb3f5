/*
 * Applies a finished cell edit in PensGrid to the object stored in the edited row's UserData: a
 * PenClass, a PenClass.UstClass or PenClass.TrendClass item, or a string naming a group node. The
 * edited column picks the branch: check, error, colour, width, line style, min or max range, the
 * five Y-axis columns, or comments. After a change, the selected device's screen is redrawn or
 * ultraChart1's layers are invalidated, depending on Device.ScreenType. The Y columns also add or
 * remove the pen's series on one of the five G3Layer layers and recompute that layer's shared
 * min/max fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Style;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;

using SELVETIX.Variables;

namespace SELVETIX
{
	/// <summary>
	/// Сводное описание для MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Any exception not handled by an inner block is shown as a warning, so a failed edit
		/// never leaves this handler with an error.
		/// </summary>
		private void PensGrid_AfterEdit (object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Any check state other than Checked, including unchecked or grayed, counts as false.
			bool res = false;
			try
			{
				if (e.Col == (int)Constants_Enums.GridCols.CheckCol)
				{
					if (PensGrid.GetCellCheck (e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked)
						res = true;

					// Определим какой узел стоит в перерисованной строке
					if (PensGrid.Rows[e.Row].UserData is PenClass)
						(PensGrid.Rows[e.Row].UserData as PenClass).Checked = res;
					else if (PensGrid.Rows[e.Row].UserData is PenClass.UstClass)
						(PensGrid.Rows[e.Row].UserData as PenClass.UstClass).Checked = res;
					else if (PensGrid.Rows[e.Row].UserData is PenClass.TrendClass)
						(PensGrid.Rows[e.Row].UserData as PenClass.TrendClass).Checked = res;
					else if (PensGrid.Rows[e.Row].UserData is string)
					{
						// узел 1-го уровня дерева задан строкой, определим какой это узел
						switch (PensGrid.Rows[e.Row].UserData as string)
						{
							case "ust":
								// A group row copies its own check state to each direct child row,
								// walking from the first child through next siblings as many times
								// as the node has children; children's objects are not updated
								// here.
								int countt 		= PensGrid.Rows[e.Row].Node.Children;
								C1.Win.C1FlexGrid.Node aNode = PensGrid.Rows[e.Row].Node.GetNode (C1.Win.C1FlexGrid.NodeTypeEnum.FirstChild);
								for (int i = 0; i < countt; i++)
								{
									PensGrid.SetCellCheck (aNode.Row.Index, e.Col, PensGrid.GetCellCheck (e.Row, e.Col));
									aNode = aNode.GetNode (C1.Win.C1FlexGrid.NodeTypeEnum.NextSibling);
								}

								// обновим состояние устройства
								if (PensGrid.Rows[e.Row].Node.GetNode (C1.Win.C1FlexGrid.NodeTypeEnum.Root).Row.UserData is PenClass)
									(PensGrid.Rows[e.Row].Node.GetNode (C1.Win.C1FlexGrid.NodeTypeEnum.Root).Row.UserData as PenClass).UstsChecked = res;
								break;
							case "trd":
								countt = PensGrid.Rows[e.Row].Node.Children;
								aNode = PensGrid.Rows[e.Row].Node.GetNode (C1.Win.C1FlexGrid.NodeTypeEnum.FirstChild);
								for (int i = 0; i < countt; i++)
								{
									PensGrid.SetCellCheck (aNode.Row.Index, e.Col, PensGrid.GetCellCheck (e.Row, e.Col));
									aNode = aNode.GetNode (C1.Win.C1FlexGrid.NodeTypeEnum.NextSibling);
								}

								// обновим состояние устройства
								if (PensGrid.Rows[e.Row].Node.GetNode (C1.Win.C1FlexGrid.NodeTypeEnum.Root).Row.UserData is PenClass)
									(PensGrid.Rows[e.Row].Node.GetNode (C1.Win.C1FlexGrid.NodeTypeEnum.Root).Row.UserData as PenClass).TrdsChecked = res;
								break;
							default:
								break;
						}
					}

					// On the digital screen a pen row needs only a redraw, while other rows
					// rebuild the screen by hiding and showing it; the other screen type just
					// invalidates the chart layers.
					if (Device != null)
					{
						if (Device.ScreenType == (int)Constants_Enums.ScreenTypes.digitonscr)
						{
							if (PensGrid.Rows[e.Row].UserData is PenClass)
								Device.SelectedScreen().ReDrawScreen();
							else
							{
								Device.HideScreen();
								Device.ShowScreen();
							}
						}
						else if (Device.ScreenType == (int)Constants_Enums.ScreenTypes.ostvoscr)
						{
							ultraChart1.InvalidateLayers();
						}
					}
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК ДЕФОЛТА
				else if ((e.Col == (int)Constants_Enums.GridCols.ErrCol) && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					if (PensGrid.GetCellCheck (e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked)
						res = true;

					(PensGrid.Rows[e.Row].UserData as PenClass).ErrChecked = res;

					if (Device != null)
					{
						if (Device.ScreenType == (int)Constants_Enums.ScreenTypes.digitonscr)
						{
							Device.HideScreen();
							Device.ShowScreen();
						}
					}
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК ЦВЕТ ПЕРА
				else if ((e.Col == (int)Constants_Enums.GridCols.ColorCol) && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// The colour value is an image index and is clamped into ColorList; for
					// example, -1 becomes 0. The pen is changed only if the value differs from its
					// current colour.
					int t = (int)PensGrid.GetData (e.Row, e.Col);

					if (t < 0) 
						t = 0;
					if (t >= Constants_Enums.ColorList.Length) 
						t = Constants_Enums.ColorList.Length-1;

					if (t != (PensGrid.Rows[e.Row].UserData as PenClass).color)
					{
						(PensGrid.Rows[e.Row].UserData as PenClass).Set_color ((byte)t);

						// перерисуем отображение
						if (Device != null)
						{
							if (Device.ScreenType == (int)Constants_Enums.ScreenTypes.digitonscr
								&& (PensGrid.Rows[e.Row].UserData as PenClass).Checked)
							{
								Device.SelectedScreen().ReDrawScreen();
							}
							else if (Device.ScreenType == (int)Constants_Enums.ScreenTypes.ostvoscr)
							{
								ultraChart1.InvalidateLayers();
							}
						}
					}
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК ТОЛЩИНА ЛИНИИ
				else if (e.Col == (int)Constants_Enums.GridCols.WidthCol && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// The width index is clamped to 0..4 and then shifted up by one, so the pen
					// width is 1..5; for example, image index 2 sets width 3.
					int t = (int)PensGrid.GetData (e.Row, e.Col);

					if (t < 0)
						t = 0;
					if (t > 4)
						t = 4;

					// т.к. отображение начинается с 1 
					t++;

					if (t != (PensGrid.Rows[e.Row].UserData as PenClass).width)
					{
						(PensGrid.Rows[e.Row].UserData as PenClass).Set_width (t.ToString());

						if (Device != null && Device.ScreenType == (int)Constants_Enums.ScreenTypes.digitonscr
							&& (PensGrid.Rows[e.Row].UserData as PenClass).Checked)
						{
							Device.SelectedScreen().ReDrawScreen();
						}
					}
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК СТИЛЬ ЛИНИИ
				else if (e.Col == (int)Constants_Enums.GridCols.LineStyleCol && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// The line style index is clamped to 0..2 before it is compared with the pen's
					// current style.
					int t = (int)PensGrid.GetData (e.Row, e.Col);

					if (t < 0)
						t = 0;
					if (t > 2)
						t = 2;

					if (t != (PensGrid.Rows[e.Row].UserData as PenClass).LineStyle)
					{
						(PensGrid.Rows[e.Row].UserData as PenClass).Set_LineStyle (t.ToString());

						if (Device != null && Device.ScreenType == (int)Constants_Enums.ScreenTypes.digitonscr
							&& (PensGrid.Rows[e.Row].UserData as PenClass).Checked)
						{
							Device.SelectedScreen().ReDrawScreen();
						}
					}
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК МИНИМАЛЬНОЕ ЗНАЧЕНИЕ ДИАПАЗОНА
				else if (e.Col == MinValColNum && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// The cell is read as a double and clamped to ±999999.99. If the read or cast
					// fails, the inner catch puts the pen's current minimum back into the cell.
					try
					{
						double t = (double)PensGrid.GetData (e.Row , e.Col);

						if (t < -999999.99)
							t = -999999.99;
						if (t > 999999.99)
							t = 999999.99;

						if (t != (PensGrid.Rows[e.Row].UserData as PenClass).MinVal)
						{
							(PensGrid.Rows[e.Row].UserData as PenClass).Set_MinVal (t.ToString());

							// If the pen's minimum still differs after Set_MinVal, the setter
							// refused the value. The grid then shows the kept value again, the
							// scroll buttons stop blinking and a warning is shown, with no redraw.
							if (t != (PensGrid.Rows[e.Row].UserData as PenClass).MinVal)
							{
								PensGrid.SetData (e.Row, e.Col, (PensGrid.Rows[e.Row].UserData as PenClass).MinVal);

								// прекратим мигание кнопок скролинга
								Device.SelectedScreen().UpBtn = false;
								Device.SelectedScreen().DownBtn = false;

								MessageBox.Show (Constants_Enums.MinShkalHiText, Constants_Enums.WarningCaption);
								return;
							}
							else
							{
								if (Device != null && Device.ScreenType == (int)Constants_Enums.ScreenTypes.digitonscr
									&& (PensGrid.Rows[e.Row].UserData as PenClass).Checked)
								{
									Device.SelectedScreen().ReDrawScreen();
								}
							}
						}
					}
					catch
					{
						PensGrid.SetData (e.Row, e.Col, (PensGrid.Rows[e.Row].UserData as PenClass).MinVal);
					}
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК МАКСИМАЛЬНОЕ ЗНАЧЕНИЕ ДИАПАЗОНА
				else if (e.Col == MaxValColNum && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// Same flow as the minimum column: clamp to ±999999.99, set it, and restore
					// the cell with a warning if the pen keeps its old maximum.
					try
					{
						double t = (double)PensGrid.GetData (e.Row , e.Col);

						if (t < -999999.99)
							t = -999999.99;
						if (t > 999999.99)
							t = 999999.99;

						if (t != (PensGrid.Rows[e.Row].UserData as PenClass).MaxVal)
						{
							(PensGrid.Rows[e.Row].UserData as PenClass).Set_MaxVal (t.ToString());

							if (t != (PensGrid.Rows[e.Row].UserData as PenClass).MaxVal)
							{
								PensGrid.SetData (e.Row, e.Col, (PensGrid.Rows[e.Row].UserData as PenClass).MaxVal);

								// прекратим мигание кнопок скролинга
								Device.SelectedScreen().UpBtn = false;
								Device.SelectedScreen().DownBtn = false;

								MessageBox.Show (Constants_Enums.MaxShkalLowText, Constants_Enums.WarningCaption);
								return;
							}
							else
							{
								if (Device != null && Device.ScreenType == (int)Constants_Enums.ScreenTypes.digitonscr
									&& (PensGrid.Rows[e.Row].UserData as PenClass).Checked)
								{
									Device.SelectedScreen().ReDrawScreen();
								}
							}
						}
					}
					catch
					{
						PensGrid.SetData (e.Row, e.Col, (PensGrid.Rows[e.Row].UserData as PenClass).MaxVal);
					}
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК Y1
				else if (e.Col == Y1ColNum && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// The Y1 flag is stored in Y15mass[0], and the pen's series is added to layer
					// 1 only when it is checked and not already there, or removed when unchecked.
					// A pen can sit on several layers at once.
					if (PensGrid.GetCellCheck (e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked)
						res = true;
					// включаем /выключаем тик на оси
					G3Layer1.AxisY.RangeType = AxisRangeType.Automatic;

					(PensGrid.Rows[e.Row].UserData as PenClass).Y15mass[0] = res;

					if (G3Layer1.Series.IndexOf ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) == -1)
					{
						if (res)
							G3Layer1.Series.Add ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}
					if (G3Layer1.Series.IndexOf((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) != -1 && !res)
					{
						G3Layer1.Series.Remove ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}

					// определим max и min значения видимых pen'ов
					G3L1MaxY = double.MinValue;
					G3L1MinY = double.MaxValue;
					if (this.RangeType.SelectedIndex == (int)Constants_Enums.YRangeType.Auto)
					{
						foreach (NumericTimeSeries ns in G3Layer1.Series)
						{
							foreach (PenClass pc in Device.SelectedScreen().Pen)
							{
								if (ns == pc.INFRAserie)
								{
									if (G3L1MaxY < pc.MaxPoint)
									{
										G3L1MaxY = pc.MaxPoint;
										G3L1MaxY = Math.Ceiling (G3L1MaxY);
									}
									if (G3L1MinY > pc.MinPoint)
									{
										G3L1MinY = pc.MinPoint;
										G3L1MinY = Math.Floor (G3L1MinY);
									}
								}
							}
						}
					}
					else
					{
						G3L1MinY = (double)RangeMin.Value;
						G3L1MaxY = (double)RangeMax.Value;
					}

					// Shows the axis tab that matches this layer before the tick style is applied
					// and the chart redrawn.
					this.AxesTabCntrl.SelectedIndex = 0;

					SetTicksYStyle();

					ultraChart1.InvalidateLayers();
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК Y2
				else if (e.Col == Y2ColNum && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// Same add-or-remove and range rebuild as for Y1, using Y15mass[1], layer 2,
					// the RangeType2 controls and axis tab 1.
					if (PensGrid.GetCellCheck (e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked)
						res = true;

					(PensGrid.Rows[e.Row].UserData as PenClass).Y15mass[1] = res;

					if (G3Layer2.Series.IndexOf ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) == -1)
					{
						if (res)
							G3Layer2.Series.Add ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}
					if (G3Layer2.Series.IndexOf((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) != -1 && !res)
					{
						G3Layer2.Series.Remove ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}

					// определим max и min значения видимых pen'ов
					G3L2MaxY = double.MinValue;
					G3L2MinY = double.MaxValue;

					if (this.RangeType2.SelectedIndex == (int)Constants_Enums.YRangeType.Auto)
					{
						foreach (NumericTimeSeries ns in G3Layer2.Series)
						{
							foreach (PenClass pc in Device.SelectedScreen().Pen)
							{
								if (ns == pc.INFRAserie)
								{
									if (G3L2MaxY < pc.MaxPoint)
										G3L2MaxY = Math.Ceiling (pc.MaxPoint);
									if (G3L2MinY > pc.MinPoint)
										G3L2MinY = Math.Floor (pc.MinPoint);
								}
							}
						}
					}
					else
					{
						G3L2MinY = (double)RangeMin2.Value;
						G3L2MaxY = (double)RangeMax2.Value;
					}

					AxesTabCntrl.SelectedIndex = 1;

					SetTicksYStyle();

					ultraChart1.InvalidateLayers();
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК Y3
				else if (e.Col == Y3ColNum && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// Same steps for layer 3, with flag Y15mass[2], the RangeType3 controls and
					// axis tab 2.
					if (PensGrid.GetCellCheck (e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked)
						res = true;

					// включаем /выключаем тик на оси
					G3Layer3.AxisY.RangeType = AxisRangeType.Automatic;

					(PensGrid.Rows[e.Row].UserData as PenClass).Y15mass[2] = res;

					if (G3Layer3.Series.IndexOf ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) == -1)
					{
						if (res)
							G3Layer3.Series.Add ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}
					if (G3Layer3.Series.IndexOf((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) != -1 && !res)
					{
						G3Layer3.Series.Remove ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}

					// определим max и min значения видимых pen'ов
					G3L3MaxY = double.MinValue;
					G3L3MinY = double.MaxValue;

					if (this.RangeType3.SelectedIndex == (int)Constants_Enums.YRangeType.Auto)
					{
						foreach (NumericTimeSeries ns in G3Layer3.Series)
						{
							foreach (PenClass pc in Device.SelectedScreen().Pen)
							{
								if (ns == pc.INFRAserie)
								{
									if (G3L3MaxY < pc.MaxPoint)
											G3L3MaxY = Math.Ceiling (pc.MaxPoint);						
									if (G3L3MinY > pc.MinPoint)
											G3L3MinY = Math.Floor (pc.MinPoint);						
								}
							}
						}
					}
					else
					{
						G3L3MinY = (double)RangeMin3.Value;
						G3L3MaxY = (double)RangeMax3.Value;
					}

					AxesTabCntrl.SelectedIndex = 2;

					SetTicksYStyle();

					ultraChart1.InvalidateLayers();
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК Y4
				else if (e.Col == Y4ColNum && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// Same steps for layer 4, with flag Y15mass[3], the RangeType4 controls and
					// axis tab 3.
					if (PensGrid.GetCellCheck (e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked)
						res = true;

					// включаем /выключаем тик на оси
					G3Layer4.AxisY.RangeType = AxisRangeType.Automatic;

					(PensGrid.Rows[e.Row].UserData as PenClass).Y15mass[3] = res;

					if (G3Layer4.Series.IndexOf ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) == -1)
					{
						if (res)
							G3Layer4.Series.Add ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}
					if (G3Layer4.Series.IndexOf((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) != -1 && !res)
					{
						G3Layer4.Series.Remove ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}
					// определим max и min значения видимых pen'ов
					G3L4MaxY = double.MinValue;
					G3L4MinY = double.MaxValue;

					if (this.RangeType4.SelectedIndex == (int)Constants_Enums.YRangeType.Auto)
					{
						foreach (NumericTimeSeries ns in G3Layer4.Series)
						{
							foreach (PenClass pc in Device.SelectedScreen().Pen)
							{
								if (ns == pc.INFRAserie)
								{
									if (G3L4MaxY < pc.MaxPoint)
											G3L4MaxY = Math.Ceiling (pc.MaxPoint);										
									if (G3L4MinY > pc.MinPoint)
										G3L4MinY = Math.Floor (pc.MinPoint);						
								}
							}
						}
					}
					else
					{
						G3L4MinY = (double)RangeMin4.Value;
						G3L4MaxY = (double)RangeMax4.Value;
					}

					AxesTabCntrl.SelectedIndex = 3;

					SetTicksYStyle();

					ultraChart1.InvalidateLayers();
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК Y5
				else if (e.Col == Y5ColNum && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					// Same steps for layer 5, with flag Y15mass[4], the RangeType5 controls and
					// axis tab 4.
					if (PensGrid.GetCellCheck (e.Row , e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked)
						res = true;

					// включаем /выключаем тик на оси
					G3Layer5.AxisY.RangeType = AxisRangeType.Automatic;

					(PensGrid.Rows[e.Row].UserData as PenClass).Y15mass[4] = res;

					if (G3Layer5.Series.IndexOf ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) == -1)
					{
						if (res)
							G3Layer5.Series.Add ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}
					if (G3Layer5.Series.IndexOf((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie) != -1 && !res)
					{
						G3Layer5.Series.Remove ((PensGrid.Rows[e.Row].UserData as PenClass).INFRAserie);
					}

					// определим max и min значения видимых pen'ов
					G3L5MaxY = double.MinValue;
					G3L5MinY = double.MaxValue;

					if (this.RangeType5.SelectedIndex == (int)Constants_Enums.YRangeType.Auto)
					{
						foreach (NumericTimeSeries ns in G3Layer5.Series)
						{
							foreach (PenClass pc in Device.SelectedScreen().Pen)
							{
								if (ns == pc.INFRAserie)
								{
									if (G3L5MaxY < pc.MaxPoint)
										G3L5MaxY = Math.Ceiling (pc.MaxPoint);										
									if (G3L5MinY > pc.MinPoint)
										G3L5MinY = Math.Floor (pc.MinPoint);						
								}
							}
						}
					}
					else
					{
						G3L5MinY = (double)RangeMin5.Value;
						G3L5MaxY = (double)RangeMax5.Value;
					}

					AxesTabCntrl.SelectedIndex = 4;

					SetTicksYStyle();

					ultraChart1.InvalidateLayers();
				}
					// ЕСЛИ ПЕРЕРИСОВАН СТОЛБИК ГОРИЗОНТАЛЬНАЯ ПОДПИСЬ
				else if (e.Col == CommentsColNum && (PensGrid.Rows[e.Row].UserData is PenClass))
				{
					(PensGrid.Rows[e.Row].UserData as PenClass).Comments = (string)PensGrid.GetData (e.Row, e.Col);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message, Constants_Enums.WarningCaption);
			}
			return;
		}
	}
}
