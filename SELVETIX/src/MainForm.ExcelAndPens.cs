/*
 * Exports the current device's pens and reports to .xls workbooks through C1Excel, and keeps the
 * pen grids in step when a pen is added, edited or deleted. ToExcel writes one sheet per pen with
 * time, value and error columns. RepToExcel writes one sheet per report with one row per report
 * page. AddPenFunc creates a pen through Device.AddPen and PenAddDialog, then appends it to the
 * chart series, PensGrid, ValuesGrid and LinesGrid. EditPenFunc and DelPenFunc act on the pen in
 * the selected PensGrid row and leave the rebuild to GeneralTabRefresh. The export methods reuse
 * the shared XLBook, SaveFileDialog and UpdateDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using C1.Win.C1PrintPreview;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;
using C1.C1Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinToolbars;
using DB;
using SELVETIX.Variables;

namespace SELVETIX
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes every pen of Device to its own sheet, saves the workbook where the user chooses,
		/// then tries to open it. Does nothing if Device is null or the dialog is cancelled.
		/// </summary>
		public void ToExcel() 
		{
			try 
			{
				if (Device != null) 
				{

					C1.C1Excel.XLSheet XLSheet;
					// These styles belong to the shared XLBook: silver for header cells, a
					// date-time format for the time column, and yellow, green and red backgrounds
					// for status rows.
					C1.C1Excel.XLStyle XLStyle = new C1.C1Excel.XLStyle(XLBook);
					XLStyle.BackColor = System.Drawing.Color.Silver;
					C1.C1Excel.XLStyle dtXLStyle = new C1.C1Excel.XLStyle(XLBook);
					dtXLStyle.Format = "DD.MM.YYYY hh:mm:ss";
					C1.C1Excel.XLStyle reXLStyle1 = new C1.C1Excel.XLStyle(XLBook);
					reXLStyle1.BackColor = Color.Yellow;
					C1.C1Excel.XLStyle reXLStyle2 = new C1.C1Excel.XLStyle(XLBook);
					reXLStyle2.BackColor = Color.Green;
					C1.C1Excel.XLStyle reXLStyle3 = new C1.C1Excel.XLStyle(XLBook);
					reXLStyle3.BackColor = Color.Red;

					int serieIndex=0, totalcount=0;
					DateTime PenMax = 
						DateTime.FromOADate(SuperChart.ChartArea.AxisX.Max);
					DateTime PenMin = 
						DateTime.FromOADate(SuperChart.ChartArea.AxisX.Min);

					SaveFileDialog.InitialDirectory = Constants_Enums.ExcelFilesDIR;
					SaveFileDialog.Filter = "Excel Format (*.xls)|*.xls";
					SaveFileDialog.DefaultExt = "xls";
					// The file name proposed in the dialog is the device name.
					SaveFileDialog.FileName = Device.Name;
					SaveFileDialog.OverwritePrompt = true;
					SaveFileDialog.CheckPathExists = true;
					SaveFileDialog.RestoreDirectory = false;
					SaveFileDialog.ValidateNames = true;
					
					if (SaveFileDialog.ShowDialog(this) == DialogResult.OK) 
					{
						// The sum of all pens' point counts is the progress maximum, cast to int
						// for UpdateDialog. Two pens of 500 and 300 points give 800.
						long totalValues = 0;
						foreach (PenClass Pen in Device.Pen) 
						{
							totalValues += Pen.SerieArray.Count;
						}
						this.Refresh();
						UpdateDialog.Show(Constants_Enums.DataExportCaptionLabel, Constants_Enums.PleaseWaitText, (int)totalValues);

						// The shared book is cleared first so sheets from an earlier export are
						// not saved again.
						XLBook.Clear();
						XLBook.Sheets.Clear();
						totalcount = 0;
						foreach (PenClass Pen in Device.Pen) 
						{
							// The sheet is named after the pen, so pen names must be valid and
							// unique sheet names or Sheets.Add may fail and the catch below
							// reports it.
							XLSheet = XLBook.Sheets.Add(Pen.Name);
							XLSheet[0, 0].Value = Constants_Enums.TimeText;
							XLSheet.Columns[0].Width = 3000;
							XLSheet[0, 0].Style = XLStyle;
							XLSheet[0, 1].Value = Constants_Enums.ValueText;
							XLSheet.Columns[1].Width = 1500;
							XLSheet[0, 1].Style = XLStyle;
							XLSheet[0, 2].Value = Constants_Enums.ErrorCaption;
							XLSheet.Columns[2].Width = 900;
							XLSheet[0, 2].Style = XLStyle;
							// Row 0 holds the headers, so data rows start at 1.
							serieIndex = 1;
							foreach (PenData pd in Pen.SerieArray) 
							{
								XLSheet[serieIndex, 0].Value = pd.DT;
								XLSheet[serieIndex, 0].Style = dtXLStyle;
								XLSheet[serieIndex, 2].Value = pd.Error;
								// A nonzero Error replaces the value with a label. For codes 190
								// and 191 the error column is then reset to 0, so only the other
								// codes keep their code in column 2.
								if (pd.Error != 0) 
								{
									if (pd.Error == 190) 
									{
										XLSheet[serieIndex, 1].Value = Constants_Enums.ValGridPowerOnLabel;
										XLSheet[serieIndex, 1].Style = reXLStyle2;
										XLSheet[serieIndex, 2].Value = 0;
									}
									else if (pd.Error == 191) 
									{
										XLSheet[serieIndex, 1].Value = Constants_Enums.ValGridRegOnOffLabel;
										XLSheet[serieIndex, 1].Style = reXLStyle1;
										XLSheet[serieIndex, 2].Value = 0;
									}
									else 
									{
										// Every other nonzero code is styled red. Codes 1, 3 and
										// 99 get their own labels, and all others get the generic
										// error caption.
										XLSheet[serieIndex, 1].Style = reXLStyle3;
										if (pd.Error == 1) 
										{
											XLSheet[serieIndex, 1].Value = Constants_Enums.ValGridErrorALLabel;
										}
										else if (pd.Error == 3) 
										{
											XLSheet[serieIndex, 1].Value = Constants_Enums.ValGridErrorCutLabel;
										}
										else if (pd.Error == 99) 
										{
											XLSheet[serieIndex, 1].Value = Constants_Enums.ValGridErrorConnectLabel;
										}
										else 
										{
											XLSheet[serieIndex, 1].Value = Constants_Enums.ErrorCaption;
										}
									}
								}
								else 
								{
									// Valid values are rounded to 4 decimals, so 12.345678 is
									// written as 12.3457.
									XLSheet[serieIndex, 1].Value = Math.Round(pd.Value, 4);
								}
								serieIndex++;
								totalcount++;
							}
							// Progress advances once per pen, by the running total of rows
							// written, not once per row.
							UpdateDialog.SetProgress(totalcount);
						}
						XLBook.Save(SaveFileDialog.FileName);
						UpdateDialog.Hide();
						try { System.Diagnostics.Process.Start(SaveFileDialog.FileName); } catch (System.ComponentModel.Win32Exception) { }	//try to open Excel file (no program for .xls: the file stays saved)
					}
				}

			}
			catch (Exception e) 
			{
				// Any failure, such as a write error or a bad sheet name, ends the export with a
				// message box. Nothing is saved if the failure comes before XLBook.Save.
				MessageBox.Show(Constants_Enums.ErrorCaption + ": " + e.Message, Constants_Enums.ErrorCaption);
			}
		}
		/// <summary>
		/// Writes each report of Device to its own sheet, one row per page, after a Yes/No
		/// confirmation and the save dialog.
		/// </summary>
		public void RepToExcel() 
		{
			string sheetName = "";
			try 
			{
				if (Device != null) 
				{
					if (MessageBox.Show(Constants_Enums.ExcelRepExportText, 
						Constants_Enums.ExcelRepExportCaption, MessageBoxButtons.YesNo) == DialogResult.Yes) 
					{

						C1.C1Excel.XLSheet XLSheet;
						C1.C1Excel.XLStyle XLStyle = new C1.C1Excel.XLStyle(XLBook);
						XLStyle.BackColor = System.Drawing.Color.Silver;
						XLStyle.AlignHorz = C1.C1Excel.XLAlignHorzEnum.Center;
						C1.C1Excel.XLStyle dtXLStyle = new C1.C1Excel.XLStyle(XLBook);
						dtXLStyle.Format = "DD.MM.YYYY hh:mm:ss";

						int pageIndex=0;

						SaveFileDialog.InitialDirectory = Constants_Enums.ExcelFilesDIR;
						SaveFileDialog.Filter = "Excel Format (*.xls)|*.xls";
						SaveFileDialog.DefaultExt = "xls";
						SaveFileDialog.FileName = Device.Name + " reports";
						SaveFileDialog.OverwritePrompt = true;
						SaveFileDialog.CheckPathExists = true;
						SaveFileDialog.RestoreDirectory = false;
						SaveFileDialog.ValidateNames = true;
					
						if (SaveFileDialog.ShowDialog(this) == DialogResult.OK) 
						{
							this.Refresh();
							// The progress maximum is 0 and progress is never updated here, so the
							// dialog only signals that work is in progress.
							UpdateDialog.Show(Constants_Enums.DataExportCaptionLabel, Constants_Enums.PleaseWaitText, 0);

							// The last four characters, the extension the dialog added, are cut
							// off and ".xls" is put back. For example, "Dev reports.xls" becomes
							// "Dev reports" and then "Dev reports.xls" again. This assumes the
							// chosen name ends in a four-character extension.
							string folderName = SaveFileDialog.FileName.Remove(SaveFileDialog.FileName.Length - 4, 4);
							string filename = folderName + ".xls";
							XLBook.Clear();
							XLBook.Sheets.Clear();
							foreach (ReportClass report in Device.Report) 
							{
								sheetName = report.Name;
								// Excel limits sheet names to 31 characters. A 40-character report
								// name becomes its first 28 characters plus "...", which is
								// exactly 31.
								if (report.Name.Length > 31) 
								{
									sheetName = report.Name.Substring(0, 28) + "...";
								}
								XLSheet = XLBook.Sheets.Add(sheetName);
                                XLSheet[0, 0].Value = Constants_Enums.RepTreePageNameLabel;
								XLSheet.Columns[0].Width = 1500;
								XLSheet[0, 0].Style = XLStyle;
                                XLSheet[0, 1].Value = Constants_Enums.RepTreeStartColLabel;
								XLSheet.Columns[1].Width = 3000;
								XLSheet[0, 1].Style = XLStyle;
                                XLSheet[0, 2].Value = Constants_Enums.RepTreeEndColLabel;
								XLSheet.Columns[2].Width = 3000;
								XLSheet[0, 2].Style = XLStyle;
                                // The unit in Razm, or RazmInt for the integral column, is
                                // appended after a comma to the headers of the value columns.
                                XLSheet[0, 3].Value = Constants_Enums.RepTreeAverageColLabel + "," + report.Razm;
								XLSheet.Columns[3].Width = 2250;
								XLSheet[0, 3].Style = XLStyle;
                                XLSheet[0, 4].Value = Constants_Enums.RepTreeMinColLabel + "," + report.Razm;
								XLSheet.Columns[4].Width = 2250;
								XLSheet[0, 4].Style = XLStyle;
                                XLSheet[0, 5].Value = Constants_Enums.RepTreeMinTimeColLabel;
								XLSheet.Columns[5].Width = 3000;
								XLSheet[0, 5].Style = XLStyle;
                                XLSheet[0, 6].Value = Constants_Enums.RepTreeMaxColLabel + "," + report.Razm;
								XLSheet.Columns[6].Width = 2250;
								XLSheet[0, 6].Style = XLStyle;
                                XLSheet[0, 7].Value = Constants_Enums.RepTreeMaxTimeColLabel;
								XLSheet.Columns[7].Width = 3000;
								XLSheet[0, 7].Style = XLStyle;
                                XLSheet[0, 8].Value = Constants_Enums.RepTreeIntegrColLabel + "," + report.RazmInt;
								XLSheet.Columns[8].Width = 2250;
								XLSheet[0, 8].Style = XLStyle;
                                XLSheet[0, 9].Value = Constants_Enums.RepTreeBreaksColLabel;
								XLSheet.Columns[9].Width = 1500;
								XLSheet[0, 9].Style = XLStyle;
								// Pages are numbered from 1 in column 0. The same number is also
								// the sheet row, below the header in row 0.
								pageIndex=1;
								foreach (ReportClass.ReportPageClass page in report.PageList) 
								{
									XLSheet[pageIndex, 0].Value = pageIndex;
									XLSheet[pageIndex, 1].Value = page.onEvent;
									XLSheet[pageIndex, 1].Style = dtXLStyle;
									XLSheet[pageIndex, 2].Value = page.offEvent;
									XLSheet[pageIndex, 2].Style = dtXLStyle;
									XLSheet[pageIndex, 3].Value = Math.Round(page.Average, 4);
									XLSheet[pageIndex, 4].Value = Math.Round(page.MinVal, 4);
									XLSheet[pageIndex, 5].Value = page.MinValTime;
									XLSheet[pageIndex, 5].Style = dtXLStyle;
									XLSheet[pageIndex, 6].Value = Math.Round(page.MaxVal, 4);
									XLSheet[pageIndex, 7].Value = page.MaxValTime;
									XLSheet[pageIndex, 7].Style = dtXLStyle;
									XLSheet[pageIndex, 8].Value = Math.Round(page.Integr, 4);
									XLSheet[pageIndex, 9].Value = page.BreaksCount;
									pageIndex++;
								}
							}
							// Here the progress dialog is hidden before the save, so a slow save
							// runs without it.
							UpdateDialog.Hide();
							XLBook.Save(filename);
							try { System.Diagnostics.Process.Start(SaveFileDialog.FileName); } catch (System.ComponentModel.Win32Exception) { }	//try to open Excel file (no program for .xls: the file stays saved)
						}
					}
				}
			}
			catch (Exception e) 
			{
				MessageBox.Show(Constants_Enums.ErrorCaption + ": " + e.Message, Constants_Enums.ErrorCaption);
			}
		}
		/// <summary>
		/// Adds a pen to Device, lets the user fill it in, and if confirmed, adds it to the chart
		/// and appends it to the three grids.
		/// </summary>
		private void AddPenFunc() 
		{
			if (Device == null)
				return;
			// AddPen places the new pen in Device.Pen, so a cancelled dialog must remove it again.
			PenClass NewPen = Device.AddPen(Constants_Enums.PenAddNewText);
			if (!PenAddDialog.ShowDialog(Device, NewPen)) 
			{
				Device.Pen.Remove(NewPen);
				return;
			}
			else 
			{
				UpdateDialog.Show(Constants_Enums.DataUdateCaptionLabel, Constants_Enums.PleaseWaitText, 0);
				// The value series is added to the chart only if it has more than one point, and
				// the error series only if its PointData has more than one element.
				if (NewPen.SerieArray.Count > 1) 
				{
					SuperChart.ChartGroups[0].ChartData.SeriesList.Add(NewPen.Serie);
				}
                if (NewPen.ErrSerie.PointData.Length > 1)
                {
                    SuperChart.ChartGroups[0].ChartData.SeriesList.Add(NewPen.ErrSerie);
                }
				// The new row goes after the last existing row. UserData links the row to the pen,
				// which EditPenFunc and DelPenFunc rely on.
				int PensGridRow = PensGrid.Rows.Count; 
				PensGrid.Rows.InsertNode(PensGridRow, 0);
				PensGrid.Rows[PensGridRow].UserData = NewPen;
				PensGrid.Rows[PensGridRow].Style = PensGrid.Styles["PenCellsStyle"];
				PensGrid.SetCellStyle(PensGridRow, 0, "PenCellStyle");
				PensGrid[PensGridRow, 0] = NewPen.Name;
				if (NewPen.Checked) 
				{
					PensGrid.SetCellCheck(PensGridRow, 0, CheckEnum.Checked);
				}
				else 
				{
					PensGrid.SetCellCheck(PensGridRow, 0, CheckEnum.Unchecked);
				}
				PensGrid[PensGridRow, 1] = NewPen.StrRazm;
				if (NewPen.ErrChecked) 
				{
					PensGrid.SetCellCheck(PensGridRow, 2, CheckEnum.Checked);
				}
				else 
				{
					PensGrid.SetCellCheck(PensGridRow, 2, CheckEnum.Unchecked);
				}
				PensGrid.SetCellStyle(PensGridRow, 3, "ColorListStyle");
				PensGrid.SetData(PensGridRow, 3, (int)NewPen.color);
				PensGrid.SetCellStyle(PensGridRow, 4, "WidthListStyle");
				// The width is stored as width minus one, so a width of 1 is written as 0.
				PensGrid.SetData(PensGridRow, 4, NewPen.width - 1);
				PensGrid.SetCellStyle(PensGridRow, 5, "LineStyleStyle");
				PensGrid.SetData(PensGridRow, 5, NewPen.LineStyle);
				PensGrid[PensGridRow, 6] = "1/1";
				PensGrid.Styles["PenDoubleStyle"].DataType = typeof(System.Double);
				PensGrid.SetCellStyle(PensGridRow, MaxValColNum, "PenDoubleStyle");
                // The maximum and minimum are rounded to 5 decimals and stored as strings in the
                // double-typed style.
                PensGrid[PensGridRow, MaxValColNum] = 
					((double)Math.Round(NewPen.MaxVal, 5)).ToString();
				PensGrid.SetCellStyle(PensGridRow, MinValColNum, "PenDoubleStyle");
                PensGrid[PensGridRow, MinValColNum] = 
					((double)Math.Round(NewPen.MinVal, 5)).ToString();

                PensGrid[PensGridRow, CommentsColNum] = Constants_Enums.PenAddNewText;

                // The five Y15mass flags map in order to the check cells of columns Y1ColNum to
                // Y5ColNum.
                if (NewPen.Y15mass[0])
                {
                    PensGrid.SetCellCheck(PensGridRow, Y1ColNum, 
                        CheckEnum.Checked);
                }
                else
                {
                    PensGrid.SetCellCheck(PensGridRow, Y1ColNum, 
                        CheckEnum.Unchecked);
                }
                if (NewPen.Y15mass[1])
                {
                    PensGrid.SetCellCheck(PensGridRow, Y2ColNum, 
                        CheckEnum.Checked);
                }
                else
                {
                    PensGrid.SetCellCheck(PensGridRow, Y2ColNum, 
                        CheckEnum.Unchecked);
                }
                if (NewPen.Y15mass[2])
                {
                    PensGrid.SetCellCheck(PensGridRow, Y3ColNum, 
                        CheckEnum.Checked);
                }
                else
                {
                    PensGrid.SetCellCheck(PensGridRow, Y3ColNum, 
                        CheckEnum.Unchecked);
                }
                if (NewPen.Y15mass[3])
                {
                    PensGrid.SetCellCheck(PensGridRow, Y4ColNum, 
                        CheckEnum.Checked);
                }
                else
                {
                    PensGrid.SetCellCheck(PensGridRow, Y4ColNum, 
                        CheckEnum.Unchecked);
                }
                if (NewPen.Y15mass[4])
                {
                    PensGrid.SetCellCheck(PensGridRow, Y5ColNum, 
                        CheckEnum.Checked);
                }
                else
                {
                    PensGrid.SetCellCheck(PensGridRow, Y5ColNum, 
                        CheckEnum.Unchecked);
                }

				ValuesGrid.BeginInit();
				// Column 0 holds row numbers. Because the new pen is already in Device.Pen, its
				// column index is Pen.Count, the last column.
				ValuesGrid.Cols.Count = Device.Pen.Count + 1;
				int ValuesGridCol = Device.Pen.Count;
				string strValue = "";
				ValuesGrid[0, ValuesGridCol] = 
					NewPen.Name + " (" + NewPen.SerieArray.Count.ToString() + ")";
				int i = 1;
				PenData fPenData = null;
				foreach(PenData Pd in NewPen.SerieArray) 
				{
					// Rows are added only when this pen has more points than any earlier pen. Each
					// new row is numbered in column 0.
					if (ValuesGrid.Rows.Count < i + 1) 
					{
						ValuesGrid.Rows.Add();
						ValuesGrid[i, 0] = i.ToString();
					}
					strValue = Pd.DT.ToString("dd.MM.yyyy HH:mm:ss") + " - ";
					// fPenData holds the latest in-order point. A point older than it is styled
					// LowTimeStyle and does not replace it. For times 10:00, 10:05, 10:02 and
					// 10:06, only 10:02 is flagged, and 10:06 is compared against 10:05.
					if (i > 1) 
					{
						if (fPenData.DT > Pd.DT) 
						{ 
							//Check Date Error
							ValuesGrid.SetCellStyle(i, ValuesGridCol, "LowTimeStyle");
						}
						else 
						{
							fPenData = Pd;
						}
					}
					else 
					{
						fPenData = Pd;
					}
					// The same error codes and labels as in ToExcel are used, but each gets a grid
					// cell style instead of an Excel style.
					if (Pd.Error != 0) 
					{
						if (Pd.Error == 190) 
						{
							strValue += Constants_Enums.ValGridPowerOnLabel;
							ValuesGrid.SetCellStyle(i, ValuesGridCol, "PowerOn190Style");
						}
						else if (Pd.Error == 191) 
						{
							strValue += Constants_Enums.ValGridRegOnOffLabel;
							ValuesGrid.SetCellStyle(i, ValuesGridCol, "RegOnOff191Style");
						}
						else 
						{
							ValuesGrid.SetCellStyle(i, ValuesGridCol, "ErrorStyle");
							if (Pd.Error == 1) 
							{
								strValue += Constants_Enums.ValGridErrorALLabel;
							}
							else if (Pd.Error == 3) 
							{
								strValue += Constants_Enums.ValGridErrorCutLabel;
							}
							else if (Pd.Error == 99) 
							{
								strValue += Constants_Enums.ValGridErrorConnectLabel;
							}
							else 
							{
								strValue += Constants_Enums.ErrorCaption;
							}
						}
					}
					else 
					{
						// The "#.0000" format gives four decimals with no forced leading zero, so
						// 3.14159 becomes "3.1416" and 0.5 becomes ".5000".
						strValue += Pd.Value.ToString("#.0000");
					}
					ValuesGrid[i, ValuesGridCol] = strValue;
					i++;
				}
				ValuesGrid.Cols[ValuesGridCol].Width = 240;
				ValuesGrid.Cols[ValuesGridCol].TextAlign = 
					C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
				ValuesGrid.Cols[ValuesGridCol].AllowEditing = false;
				ValuesGrid.EndInit();

				LinesGrid.BeginInit();
				// LinesGrid has four columns beyond one per pen. The new pen takes the last
				// column, and LinesGridUpdate fills it before EndInit.
				LinesGrid.Cols.Count = Device.Pen.Count + 4;
				ValuesGridCol = LinesGrid.Cols.Count - 1;
				LinesGrid[0, ValuesGridCol] = NewPen.Name;
				LinesGrid.Cols[ValuesGridCol].AllowEditing = false;
				LinesGrid.Cols[ValuesGridCol].Width = 150;
				LinesGrid.Cols[ValuesGridCol].TextAlign = 
					C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
				LinesGrid.Cols[ValuesGridCol].AllowResizing = true;
				LinesGridUpdate();
				LinesGrid.EndInit();
				UpdateDialog.Hide();
				ultraDockManager1.ControlPanes["PenPan"].Activate();
			}
		}
		private void EditPenFunc() 
		{
			// Row 0 is the header, so only a data row whose UserData is a PenClass is edited.
			if (PensGrid.Selection.r1 > 0 && 
				PensGrid.Rows[PensGrid.Selection.r1].UserData is PenClass) 
			{
				PenClass EditPen = 
					(PenClass)PensGrid.Rows[PensGrid.Selection.r1].UserData;
				// Pens with a DBPen cannot be edited here. The user gets a warning and the dialog
				// is not opened.
				if (EditPen.DBPen != null) 
				{
					MessageBox.Show(Constants_Enums.PenAddBasePenData, 
						Constants_Enums.WarningCaption);
					return;
				}
				if (PenAddDialog.ShowDialog(Device, EditPen)) 
				{
					// The grids are rebuilt only if the dialog returns true.
					GeneralTabRefresh();
				}
			}
		}
		private void DelPenFunc() 
		{
			// Uses the same selection rule as EditPenFunc. Pens with a DBPen are also refused
			// here.
			if (PensGrid.Selection.r1 > 0 && PensGrid.Rows[PensGrid.Selection.r1].UserData is PenClass) 
			{
				PenClass DelPen = (PenClass)PensGrid.Rows[PensGrid.Selection.r1].UserData;
				if (DelPen.DBPen != null) 
				{
					MessageBox.Show(Constants_Enums.PenAddBasePenData, 
						Constants_Enums.WarningCaption);
					return;
				}
				ultraDockManager1.ControlPanes["PenPan"].Activate();
				if (MessageBox.Show(Constants_Enums.PenAddRemoveText + " <" + DelPen.Name + ">?",
					Constants_Enums.WarningCaption, MessageBoxButtons.YesNo) == DialogResult.Yes) 
				{         
					// The pen is flagged Deleted before it is removed from Device.Pen.
					// GeneralTabRefresh then rebuilds the views without it.
					DelPen.Deleted = true;
					Device.Pen.Remove(DelPen);
					GeneralTabRefresh();
				}
			}
		}
	}
}
