/*
 * Builds and edits the report tree grid, handles mouse and menu actions on the chart and the
 * values grid, and saves settings and projects to disk. ReportsGridRefresh rebuilds the tree from
 * Device.Report and tags each row's UserData with the object it shows. The add, edit and delete
 * handlers change Device.Report, rebuild the tree, and later find the selected report again
 * through that UserData. The chart handlers share selSerie, which holds the single highlighted
 * point, with the values-grid handlers. SaveSettings writes Settings.ini as three lines in the
 * same order that LoadSettings reads them back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinChart;
using C1.Win.C1FlexGrid;
using C1.Win.C1Chart;
using Infragistics.Win;
using SELVETIX.Variables;
using System.Xml.Serialization;

namespace SELVETIX
{
	/// <summary>
	/// „Сводное описание для MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        //Обновить данные в дереве отчетов
		#region
		private void ReportsGridRefresh()
		{
			// The tree is rebuilt from scratch on every call, so existing rows, selection and
			// expansion state are lost; row 0 is the column header row.
			int i=0;
			ReportsGrid.Clear();
			ReportsGrid.Rows.Count = 1;
            i = 0;
			ReportsGrid[i,0] = Variables.Constants_Enums.RepTreeNameLabel;
            ReportsGrid[i, 1] = Variables.Constants_Enums.RepTreeTypeLabel;
            ReportsGrid[i, 2] = Variables.Constants_Enums.RepTreePerLabel;
			i++;
			int ind,ind1,k=0;
			string s="";
			// Each report becomes a level-0 node whose UserData is the ReportClass itself;
			// EditRepFunc and DelRepFunc rely on that to find the report again.
			foreach (ReportClass Rep in Device.Report)
			{
				ind = i;
				ReportsGrid.Rows.InsertNode(ind,0);
				ReportsGrid.Rows[ind].UserData = Rep;
				ReportsGrid.Rows[ind].Style = ReportsGrid.Styles["PenCellsStyle"];
				ReportsGrid.SetCellStyle(ind,0,"PenCellStyle");
				ReportsGrid[ind,0] = Rep.Name;
                // A report with no DBRep gets ReportState[1] and a period label chosen by
                // ReportType; a report with DBRep gets ReportState[0] and a blank period.
                if (Rep.DBRep == null)
                {
					ReportsGrid[ind, 1] = Variables.Constants_Enums.ReportState[1];
					switch (Rep.ReportType)
					{
						case (int)ReportClass.RepModeEnum.ByPeriod:
							s = Variables.Constants_Enums.RepPeriod[Rep.RepPeriodID];
							break;
						case (int)ReportClass.RepModeEnum.Last24hours:
							s = Variables.Constants_Enums.RepTreePer1dLabel;
							break;
						case (int)ReportClass.RepModeEnum.LastMonth:
							s = Variables.Constants_Enums.RepTreePer1mLabel;
							break;
						case (int)ReportClass.RepModeEnum.LastYear:
							s = Variables.Constants_Enums.RepTreePer1yLabel;
							break;
					}
                }
                else
                {
                    ReportsGrid[ind, 1] = Variables.Constants_Enums.ReportState[0];
                    s = " ";
                }
                // s is assigned once per report here, after the branch has chosen the text.
                ReportsGrid[ind, 2] = s;
				i++;
				// Reports with no pages get no child rows, leaving only the level-0 node.
				if (Rep.PageList.Count>0)
				{
					ind1 = i;
					ReportsGrid.Rows.InsertNode(ind1,1);
					ReportsGrid[ind1, 0] = Variables.Constants_Enums.RepTreePageNameLabel;
					ReportsGrid[ind1, 1] = Variables.Constants_Enums.RepTreeStartColLabel;
					ReportsGrid[ind1, 2] = Variables.Constants_Enums.RepTreeEndColLabel;
					ReportsGrid[ind1, 3] = Variables.Constants_Enums.RepTreeAverageColLabel;
					ReportsGrid[ind1, 4] = Variables.Constants_Enums.RepTreeMinColLabel;
					ReportsGrid[ind1, 5] = Variables.Constants_Enums.RepTreeMinTimeColLabel;					
					ReportsGrid[ind1, 6] = Variables.Constants_Enums.RepTreeMaxColLabel;
					ReportsGrid[ind1, 7] = Variables.Constants_Enums.RepTreeMaxTimeColLabel;
                    ReportsGrid[ind1, 8] = Variables.Constants_Enums.RepTreeIntegrColLabel;
                    ReportsGrid[ind1, 9] = Variables.Constants_Enums.RepTreeBreaksColLabel;
                    // The string "Pages" marks this level-1 caption row; the edit and delete
                    // handlers map a row holding a string to its parent report.
                    ReportsGrid.Rows[ind1].UserData = "Pages";
					ReportsGrid.Rows[ind1].Style = ReportsGrid.Styles["TrUstRowHeadersStyle"];
					ReportsGrid.SetCellStyle(ind1,0,"TrUstHeaderStyle");
					i++;
					k =0;
					// Each page becomes a level-2 row holding its ReportPageClass, numbered from 1
					// through k.
					foreach(ReportClass.ReportPageClass RPage in Rep.PageList)
					{
						k++;
						ReportsGrid.Rows.InsertNode(i,2);
						ReportsGrid[i, 0] = Variables.Constants_Enums.RepTreePageLabel + k.ToString();
						ReportsGrid[i, 1] = RPage.onEvent.ToString("dd.MM.yyyy HH:mm:ss");
						ReportsGrid[i, 2] = RPage.offEvent.ToString("dd.MM.yyyy HH:mm:ss");
						// "#.0000" drops the leading zero, so 0.5 prints as ".5000" and 12.3456 as
						// "12.3456", followed by the report's unit.
						ReportsGrid[i, 3] = RPage.Average.ToString("#.0000")+" "+Rep.Razm;
						ReportsGrid[i, 4] = RPage.MinVal.ToString("#.0000")+" "+Rep.Razm;
						ReportsGrid[i, 5] = RPage.MinValTime.ToString("dd.MM.yyyy HH:mm:ss");
						ReportsGrid[i, 6] = RPage.MaxVal.ToString("#.0000")+" "+Rep.Razm;
						ReportsGrid[i, 7] = RPage.MaxValTime.ToString("dd.MM.yyyy HH:mm:ss");
						ReportsGrid[i, 8] = RPage.Integr.ToString("#.0000")+" "+Rep.RazmInt;
                        ReportsGrid[i, 9] = RPage.BreaksCount.ToString();
						ReportsGrid.Rows[i].UserData = RPage;
						ReportsGrid.SetCellStyle(i,0,"ErrUstCellStyle");
						i++;
					}
				}
				// Every report node starts collapsed, so only the report names show after a
				// refresh.
				ReportsGrid.Rows[ind].Node.Collapsed = true;
			}
			// The widths are set after the rows exist, for all ten columns used by the page rows.
			ReportsGrid.Cols[0].Width = 160;
            ReportsGrid.Cols[1].Width = 150;
			ReportsGrid.Cols[2].Width = 150;
            ReportsGrid.Cols[3].Width = 110;
			ReportsGrid.Cols[4].Width = 110;
			ReportsGrid.Cols[5].Width = 150;
			ReportsGrid.Cols[6].Width = 110;
			ReportsGrid.Cols[7].Width = 150;
			ReportsGrid.Cols[8].Width = 100;
			ReportsGrid.Cols[9].Width = 100;
			ReportsGrid.Cols[9].TextAlign = TextAlignEnum.CenterCenter;
		}
		#endregion

		#region
		//Добавить отчет с добавлением элемента в дерево данных и выделением в нем вновь созданного отчета
		private void AddRepFunc()
		{
			// The report is added to Device.Report before the dialog opens; a cancelled dialog has
			// to remove it again, or an empty report would stay in the list.
			ReportClass Rep = Device.AddReport("");
			if (!RepAddDialog.ShowDialog(Device, Rep))
			{
				Device.Report.Remove(Rep);
				return;
			}
			// The wait dialog is visible only while the tree is rebuilt.
			UpdateDialog.Show(Variables.Constants_Enums.DataUdateCaptionLabel,Variables.Constants_Enums.PleaseWaitText,0);
			ReportsGridRefresh();
			UpdateDialog.Hide();
			ultraDockManager1.ControlPanes["RepPan"].Activate();
		}
		//редактировать отчет с обновлением элемента в дереве данных
		private void EditRepFunc()
		{
			// Row 0 is the header, so a selection on it does nothing.
			if (ReportsGrid.Selection.r1>0)
			{
				ReportClass Rep = null;
				// The report is resolved from the row type: a report row directly, the "Pages"
				// caption row through its parent node, and any other row (a page row) through its
				// root node.
				if (ReportsGrid.Rows[ReportsGrid.Selection.r1].UserData is ReportClass)
				{
					Rep= (ReportClass)(ReportsGrid.Rows[ReportsGrid.Selection.r1].UserData);
				}
				else if (ReportsGrid.Rows[ReportsGrid.Selection.r1].UserData is string)
				{
					if (ReportsGrid.Rows[ReportsGrid.Selection.r1].Node.GetNode(NodeTypeEnum.Parent).Row.UserData is ReportClass)
						Rep= (ReportClass)(ReportsGrid.Rows[ReportsGrid.Selection.r1].Node.GetNode(NodeTypeEnum.Parent).Row.UserData);
				}
				else if (ReportsGrid.Rows[ReportsGrid.Selection.r1].Node.GetNode(NodeTypeEnum.Root).Row.UserData is ReportClass)
				{
					Rep= (ReportClass)(ReportsGrid.Rows[ReportsGrid.Selection.r1].Node.GetNode(NodeTypeEnum.Root).Row.UserData);
				}
				if (Rep!=null)
				{
                    // Reports that have a DBRep are not editable here; the user gets a warning and
                    // the dialog is not opened.
                    if (Rep.DBRep != null)
                    {
                        MessageBox.Show(Variables.Constants_Enums.RepAddBasePenData, Variables.Constants_Enums.WarningCaption);
                        return;
                    }
					// The tree is rebuilt only when the dialog returns true.
					if (RepAddDialog.ShowDialog(Device,Rep))
					{
						ReportsGridRefresh();
					}
					ultraDockManager1.ControlPanes["RepPan"].Activate();
				}
			}
		}

		//Удалить отчет с удалением элемента в дереве данных
		private void DelRepFunc()
		{
			// Uses the same row-to-report resolution as EditRepFunc.
			if (ReportsGrid.Selection.r1>0)
			{
				ReportClass Rep = null;
				if (ReportsGrid.Rows[ReportsGrid.Selection.r1].UserData is ReportClass)
				{
					Rep= (ReportClass)(ReportsGrid.Rows[ReportsGrid.Selection.r1].UserData);
				}
				else if (ReportsGrid.Rows[ReportsGrid.Selection.r1].UserData is string)
				{
					if (ReportsGrid.Rows[ReportsGrid.Selection.r1].Node.GetNode(NodeTypeEnum.Parent).Row.UserData is ReportClass)
						Rep= (ReportClass)(ReportsGrid.Rows[ReportsGrid.Selection.r1].Node.GetNode(NodeTypeEnum.Parent).Row.UserData);
				}
				else if (ReportsGrid.Rows[ReportsGrid.Selection.r1].Node.GetNode(NodeTypeEnum.Root).Row.UserData is ReportClass)
				{
					Rep= (ReportClass)(ReportsGrid.Rows[ReportsGrid.Selection.r1].Node.GetNode(NodeTypeEnum.Root).Row.UserData);
				}
				if (Rep!=null)
				{
					// Nothing changes unless the user answers Yes to a prompt that shows the
					// report name.
					if (MessageBox.Show(Variables.Constants_Enums.RepAddRemoveText+" <"+Rep.Name+">?",Variables.Constants_Enums.WarningCaption,MessageBoxButtons.YesNo)==DialogResult.Yes)
					{
						// Deleted is set before the report is taken out of Device.Report, so code
						// that still holds a reference can see the flag.
						Rep.Deleted = true;
						Device.Report.Remove(Rep);
						ReportsGridRefresh();
						ultraDockManager1.ControlPanes["RepPan"].Activate();
					}
				}
			}
		}
		#endregion

        //функции графика
        #region
        //движение мышью по графику -отображение координат курсора на графике
		private void SuperChart_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any failure in the conversion, such as an X value that FromOADate rejects, is
			// swallowed so moving the mouse never raises an error.
			try
			{
				double x=0,y=0;
				// Converts the pixel position into data units; X comes back as an OLE Automation
				// date, which is why FromOADate turns it into a DateTime.
				SuperChart.ChartGroups[0].CoordToDataCoord(e.X,e.Y,ref x,ref y);
				DateTime dt = DateTime.FromOADate(x);				
				System.Globalization.DateTimeFormatInfo frm = DateTimeFormatInfo.InvariantInfo;				
				string s = dt.ToString("dd.MM.yyyy", frm);
				s+= "  "+dt.ToString("T", frm);				
				// The label shows Y rounded to 5 decimals, the date as dd.MM.yyyy and the
				// invariant long time pattern.
				SuperChart.ChartLabels[0].Text = "Значение: "+Math.Round(y,5)+"\nВремя: "+s;
			}
			catch
			{
			}
		}
		//нажатие мыши на графике -определение ближайшей к курсору мыши точки на серии и выбор ее
		private void SuperChart_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try 
			{
				// CoordToDataIndex fills the three ref arguments; a hit counts only when it
				// returns true, the distance is at most 6 pixels and the first index output is not
				// negative.
				if (SuperChart.ChartGroups[0].CoordToDataIndex(e.X,e.Y,CoordinateFocusEnum.YCoord, ref si,ref pi,ref dist)&&(dist<=6)&&(si > -1))
				{
					// selSerie holds at most one point: it is cleared before the picked X and Y
					// are copied in.
					selSerie.PointData.Clear();
								 
					selSerie.X.Add(SuperChart.ChartGroups[0].ChartData.SeriesList[si].X[pi]);
					selSerie.Y.Add(SuperChart.ChartGroups[0].ChartData.SeriesList[si].Y[pi]);
					SearchInTableItem.Visible = true;
				}
				else
					SearchInTableItem.Visible = false;
				// The unselect menu item is shown only while a point is highlighted, including one
				// left over from an earlier click.
				if (selSerie.PointData.Length>0)
					SelOffItem.Visible = true;
				else
					SelOffItem.Visible = false;				
			}
			catch
			{
			}
		}
		//масштабирование графика (по умолчанию)
		private void SuperChart_Transform(object sender, TransformEventArgs e)
		{
		}

		private void SuperChart_DrawDataSeries(object sender, DrawDataSeriesEventArgs e)
		{
		}
        #endregion

        //выбор линии в таблице значений
        #region
        //Поиск линии в таблице значений
		private void SearchInTableItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Series whose label starts with '#' have no matching pen and are skipped; an
				// empty label makes s[0] throw, and the catch block absorbs it.
				string s= SuperChart.ChartGroups[0].ChartData.SeriesList[si].Label;
				if (s[0]!='#')
				{
					foreach (PenClass Pen in Device.Pen)
					{
						if (Pen.Name==s)
						{
							int ind = Device.Pen.IndexOf(Pen);
							// Grid column = pen index + 1 and grid row = point index + 1, because
							// column 0 and row 0 are headers; the bounds check keeps both inside
							// the grid.
							if ((ind > -1)&&(ind < ValuesGrid.Cols.Count-1)&&(pi > -1)&&(pi < ValuesGrid.Rows.Count-1) )
							{
								// Selecting the cell and activating the "valgrid" pane brings the
								// matching value into view.
								ValuesGrid.Select(pi+1,ind+1 );
								ultraDockManager1.ControlPanes["valgrid"].Activate();
								break;
							}
						}
					}
				}
			}
			catch
			{
			}
		}
		//Убрать выделение точки
		private void SelOffItem_Click(object sender, System.EventArgs e)
		{
			// Clearing selSerie removes the highlight from the chart.
			if (selSerie.PointData.Length>0)
				selSerie.PointData.Clear();
		}
        #endregion
 	
        #region
        //Добавление вертикальной линии к последней выделенной точке на графике
		private void ToTimeItem_Click(object sender, System.EventArgs e)
		{
			ChangeTimeInt();
		}
        //Добавление вертикальной линии для более точного отображения дат на графике
		private void AddLineItem_Click(object sender, System.EventArgs e)
		{
			menuItem3_Click(sender,e);
			ultraDockManager1.ControlPanes["LinPan"].Activate();
		}
        //Отображение данных в полном масштабе
		private void ShowAllItem_Click(object sender, System.EventArgs e)
		{
			SuperZoomAll();
		}
        //Копирование изображения графика в буфер обмена
		private void CopyItem_Click(object sender, System.EventArgs e)
		{
			SuperChart.SaveImage(System.Drawing.Imaging.ImageFormat.Bmp);
		}
        //Вывод графика в файл
		private void SaveToFileItem_Click(object sender, System.EventArgs e)
		{
			SaveToFileGraph();
		}
        //Печать графика
		private void PrintGraphItem_Click(object sender, System.EventArgs e)
		{
			PrintGraph();
		}
        #endregion

        //функции таблицы
        #region

        //Выбор строки таблицы значений (для меню ValuesGrid_MouseDown)
		private void ValuesGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int cind = ValuesGrid.MouseRow;	
			// A right-click first selects the cell under the mouse, so context-menu actions work
			// on that cell; clicks on header row 0 are ignored.
			if ((e.Button == System.Windows.Forms.MouseButtons.Right)&&(cind>0))
			{
				ValuesGrid.Select(cind,ValuesGrid.MouseCol);
			}
		}

        //Отображение выделенной в таблице значений точки на графике
		private void ShowPointItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The scrollbar range is read in OLE date units so the selected time can be turned
				// into a scroll position.
				double xmin = SuperChart.ChartArea.AxisX.ScrollBar.Min;
				double xmax = SuperChart.ChartArea.AxisX.ScrollBar.Max;
				string val = (string)ValuesGrid.Selection.Data;
				int ci = ValuesGrid.Selection.c1-1;
				int ri = ValuesGrid.Selection.r1-1;
				if ((ci < Device.Pen.Count)&&(ri < ((PenClass)Device.Pen[ci]).Serie.PointData.Length))
				{
					DateTime dt = (DateTime)((PenClass)Device.Pen[ci]).Serie.X[ri];
					double xf = dt.ToOADate();
					// Normalises the point's time into the 0–1 scroll range, e.g. xmin 100, xmax
					// 200, xf 150 gives 0.5.
					double xv = (xf-xmin)/(xmax-xmin);
					SuperChart.ChartArea.AxisX.ScrollBar.Value = xv;
					double yv = (double)((PenClass)Device.Pen[ci]).Serie.Y[ri];
					// When Y equals -11111, the loop walks back to the nearest earlier Y greater
					// than -11111; if there is none, yv stays at -11111.
					if (yv==-11111)
					{
						int j=ri;
						while (j>-1)
						{
							if ((double)((PenClass)Device.Pen[ci]).Serie.Y[j]>-11111)
							{
								yv = (double)((PenClass)Device.Pen[ci]).Serie.Y[j];
								break;
							}
							j--;
						}
					}
					// Re-centres the Y axis on the point while keeping its span, e.g. Min 0, Max
					// 10 and yv 7 give kkk 5, so the new range is 2 to 12.
					double kkk=(SuperChart.ChartArea.AxisY.Max-SuperChart.ChartArea.AxisY.Min)/2;					
					SuperChart.ChartArea.AxisY.Max= yv+kkk;
					SuperChart.ChartArea.AxisY.Min= yv-kkk;
					// The highlight is moved to this point, replacing any earlier one.
					selSerie.PointData.Clear();
					selSerie.X.Add(dt);
					selSerie.Y.Add(yv);
				}
			}
			catch
			{
			}
		}
		//Сохранение выделенных в таблице данных в Excel
		private void ToExcelItem_Click(object sender, System.EventArgs e)
		{
			ToExcel();
		}
        //Вывод выделенных в таблице данных на печать
		private void PrintValItem_Click(object sender, System.EventArgs e)
		{
			PrintValues();
		}
        #endregion

// функции настроек и проекта
        #region
        //***** Общие настройки *******
		//Сохранить настройки в файл Settings.ini в каталоге Application
		private bool SaveSettings() 
		{
			try 
			{
				// The old file is deleted and a new one created, so the file holds only the three
				// lines written below.
				FileInfo SetFile = new FileInfo(Variables.Constants_Enums.ApplicationDIR+"\\Settings.ini");
				if (SetFile.Exists) SetFile.Delete();
				using (StreamWriter sw = new StreamWriter(SetFile.Create())) 
				{
					// The line order (archive folder, language ID, milliseconds flag) must match
					// the order of reads in LoadSettings.
					sw.WriteLine(Variables.Constants_Enums.ArhivesDIR);
					sw.WriteLine(Variables.Constants_Enums.LanguageID.ToString());
                    sw.WriteLine(Variables.Constants_Enums.ShowMilliseconds.ToString());
				}
			}
			catch (Exception err) 
			{				
				MessageBox.Show(Variables.Constants_Enums.ErrorCaption+": "+err.Message,Variables.Constants_Enums.ErrorCaption);
				return false;
			}
			return true;
		}
		//Загрузить настройки из файла Application\Settings.ini
		private bool LoadSettings() 
		{
			try 
			{
                byte err;
				FileInfo SetFile = new FileInfo(Variables.Constants_Enums.ApplicationDIR + "\\Settings.ini");
				if (SetFile.Exists) 
				{
					using (StreamReader sr = SetFile.OpenText()) 
					{
						Variables.Constants_Enums.ArhivesDIR = sr.ReadLine();
						// The second line is converted to a byte by NamesClass.sStrToByte; its
						// error output is not checked.
						Variables.Constants_Enums.LanguageID = NamesClass.sStrToByte(sr.ReadLine(), out err);
                        string sdd = sr.ReadLine();
                        // Older files with only two lines have no third line; the milliseconds
                        // display then defaults to on.
                        if (sdd == null)
                            sdd = "True";
                        // Convert.ToBoolean throws on text other than True or False; the catch
                        // then reports it and returns false, and the two values already read stay
                        // assigned.
                        Variables.Constants_Enums.ShowMilliseconds = Convert.ToBoolean(sdd);
					}
				}
				else
					return false;
			}
			catch (Exception err) 
			{				
				MessageBox.Show(Variables.Constants_Enums.ErrorCaption+": "+err.Message,Variables.Constants_Enums.ErrorCaption);
				return false;
			}
			return true;
		}

		private bool SaveProject(string PrjFile)
		{
			// With no archives open, the user is warned and true is returned without writing
			// anything.
			if (DevicesList.Count==0)
			{
				MessageBox.Show(Variables.Constants_Enums.NoOpenArhsCaption,Variables.Constants_Enums.WarningCaption);
				return true;
			}
			FileInfo ProjFile;
			string SubDir;
			try 
			{
				// The .prj file holds only three fixed text lines; the actual data is written to a
				// folder with the same name next to it.
				ProjFile = new FileInfo(PrjFile);
				if (ProjFile.Exists) 
					ProjFile.Delete();
				using (StreamWriter sw = new StreamWriter(ProjFile.Create())) 
				{
					sw.WriteLine("Zalvorio DataViewStudio project file");
					sw.WriteLine("Arhives count: "+DevicesList.Count.ToString());
					sw.WriteLine("See the same name directory for data view");
				}
				// PrjDir is updated as soon as the header file is written, even if saving the
				// archives fails later.
				SELVETIX.Variables.Constants_Enums.PrjDir = ProjFile.DirectoryName;
				// The folder name is the file name minus its last four characters, e.g.
				// "plant.prj" gives folder "plant"; any old folder is deleted with all of its
				// contents.
				SubDir = ProjFile.DirectoryName+@"\"+ProjFile.Name.Remove(ProjFile.Name.Length-4,4);
				if (Directory.Exists(SubDir))
					Directory.Delete(SubDir,true);
				// Сохранение линий
				ValueLabelsCollection lc = SuperChart.ChartArea.AxisX.ValueLabels;
				string SubDir2 = SubDir+@"\Lines\";
				if (Directory.Exists(SubDir2))
					Directory.Delete(SubDir2,true);
				// Each X-axis value label becomes its own file, numbered from Line0, holding three
				// lines: text, dd.MM.yyyy HH:mm:ss time and ARGB colour as an integer.
				Directory.CreateDirectory(SubDir2);
				int k=0;
				foreach (ValueLabel L in lc)
				{
					using (StreamWriter sw = new StreamWriter(File.Create(SubDir2+"\\Line"+k.ToString()+".selvetix")))
					{
						sw.WriteLine(L.Text);
						sw.WriteLine(L.DateTimeValue.ToString("dd.MM.yyyy HH:mm:ss"));
						sw.WriteLine(L.Color.ToArgb().ToString());
					}
					k++;
				}
				int i=0;
				// Each archive saves into a numbered subfolder 0, 1, 2… in DevicesList order; the
				// first failure stops the save and returns false.
				foreach (DeviceVariables Arch in DevicesList)
				{
					if (!Arch.SaveProject(SubDir+@"\"+i.ToString()))
						return false;
					i++;
				}
				// PrjFile is recorded only after every archive has saved, so later plain Save
				// calls reuse this path.
				SELVETIX.Variables.Constants_Enums.PrjFile = PrjFile;
			}
			catch (Exception err) 
			{				
				MessageBox.Show(Variables.Constants_Enums.ErrorCaption+": "+err.Message,Variables.Constants_Enums.ErrorCaption);
				return false;
			}
			return true;
		}
		#endregion
	}
}
