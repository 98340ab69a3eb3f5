/*
 * Sets up the main form's grids, toolbars and chart layers when the form loads, then lets the user
 * open and close archives. Each open archive is a DeviceVariables entry in DevicesList with a tab
 * in DataArrTabCntrl at the same index, and CurDevIndex selects one of them. Opening picks a
 * folder, initialises its database, rejects a device already open and runs the open dialog. It
 * then derives each pen's display range and rebuilds the five G3Layer line layers of ultraChart1,
 * with every pen on the first layer. Closing removes the entry and its tab together and moves the
 * selection.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using C1.C1Excel;
using C1.Win.C1Chart;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Serialization;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinToolbars;
using SELVETIX.Variables;
using C1.C1PrintDocument;
using System.Data.OleDb;
using System.ComponentModel.Design;
using C1.Win.C1PrintPreview;

namespace SELVETIX
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Runs once when the form loads, after Main has already attached the five G3Layer layers
		/// to ultraChart1; leaves the archive views hidden until AddArhive opens one.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			//Balloon style
			SuperChart.ChartLabels["CursorPosLabel"].Style.BackColor = System.Drawing.Color.FromArgb(170, System.Drawing.Color.LightCoral);
			//Fill images for flex grid from image lists
			//Colors
			Hashtable hashTCol1 = new Hashtable();
			Hashtable hashTCol2 = new Hashtable();
			// Each image index i is mapped to its picture and to a string of i spaces, so every
			// value gets a distinct but blank label and only the image shows; for example, value 3
			// draws image 3 with three spaces as text.
			for (int i = 0; i < PensColorList.Images.Count; i++)
			{
				hashTCol1.Add(i, PensColorList.Images[i]);
				hashTCol2.Add(i, new string(' ', i));
			}
			// The cell value is the image index as an int; the same style object is registered in
			// EventsGrid and LinesGrid so all three grids show colours alike.
			ColorListStyle = PensGrid.Styles.Add("ColorListStyle");
			ColorListStyle.DataType = typeof(int);
			ColorListStyle.ImageMap = hashTCol1;
			ColorListStyle.DataMap = hashTCol2;
			ColorListStyle.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			ColorListStyle.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
			EventsGrid.Styles.Add("ColorListStyle", ColorListStyle);
			LinesGrid.Styles.Add("ColorListStyle", ColorListStyle);

			// Typed columns return DateTime and double values from GetData, which the after-edit
			// handler casts directly.
			LinesGrid.Styles["TimeStyle"].DataType = typeof(DateTime);
			PensGrid.Styles["PenDoubleStyle"].DataType = typeof(double);


			//Widths
			Hashtable hashTWidth1 = new Hashtable();
			Hashtable hashTWidth2 = new Hashtable();
			// Same index-to-image and index-to-blank-text mapping as for colours, here for line
			// widths; PensGrid_AfterEdit clamps this value to 0..4 and adds one.
			for (int i = 0; i < PensWidthList.Images.Count; i++)
			{
				hashTWidth1.Add(i, PensWidthList.Images[i]);
				hashTWidth2.Add(i, new string(' ', i));
			}
			WidthListStyle = PensGrid.Styles.Add("WidthListStyle");
			WidthListStyle.DataType = typeof(int);
			WidthListStyle.ImageMap = hashTWidth1;
			WidthListStyle.DataMap = hashTWidth2;
			WidthListStyle.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			WidthListStyle.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;

			//Line Styles
			Hashtable hashTStyle1 = new Hashtable();
			Hashtable hashTStyle2 = new Hashtable();
			// Same mapping for line patterns; the after-edit handler clamps this value to 0..2.
			for (int i = 0; i < LineStyleList.Images.Count; i++)
			{
				hashTStyle1.Add(i, LineStyleList.Images[i]);
				hashTStyle2.Add(i, new string(' ', i));
			}
			LineStyleStyle = PensGrid.Styles.Add("LineStyleStyle");
			LineStyleStyle.DataType = typeof(int);
			LineStyleStyle.ImageMap = hashTStyle1;
			LineStyleStyle.DataMap = hashTStyle2;
			LineStyleStyle.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			LineStyleStyle.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;

			 // Each paper speed entry is added with its position as the item value, starting at 0
			 // and in list order.
			 byte i2=0;
			foreach(string str in Constants_Enums.PaperSpeed)
			{
				ScalePaperCombo.Items.Add(i2, str);
				i2++;
			}
			// Marker series styled here with boxes and a long-dash line and kept out of the
			// legend; it is not added to any chart in this method.
			selSerie = new ChartDataSeries();
			selSerie.SymbolStyle.Shape = SymbolShapeEnum.Box;
			selSerie.SymbolStyle.Color = Color.CornflowerBlue;
			selSerie.SymbolStyle.Size = 12;
			selSerie.SymbolStyle.OutlineColor = Color.MediumBlue;
			selSerie.SymbolStyle.OutlineWidth = 2;
			selSerie.LineStyle.Pattern = LinePatternEnum.LongDash;
			selSerie.LegendEntry = false;
			selSerie.Display = SeriesDisplayEnum.Show;

			
			///********************************************
			//new elements for ultra chart
			///********************************************
			UltraChart UChart = this.ultraChart1;
			// The legend is rebuilt to list exactly the five layers, in order 1 to 5.
			CompositeLegend Legend = UChart.CompositeChart.Legends[0];
			Legend.ChartLayers.Clear();
			Legend.ChartLayers.Add(G3Layer1);
			Legend.ChartLayers.Add(G3Layer2);
			Legend.ChartLayers.Add(G3Layer3);
			Legend.ChartLayers.Add(G3Layer4);
			Legend.ChartLayers.Add(G3Layer5);

			LegendLocationCmb.SelectedIndex = 3;
			LegendVisChk.Checked = true;
			tickmarkStyleEditor.SelectedIndex = 1;
			//***************************************************

			Constants_Enums.ErrorEvent += new VarERROREventHandler(MForm.OnError);
			// Routes global error and event notifications to the single MainForm instance created
			// in Main.
			Constants_Enums.EVENTEvent += new VarEVENTEventHandler(MForm.OnEvent);
			//***************************************************

			GraphikF = new Chart.GraphikForm();
			// Both chart forms are children of the same tab page.
			SimpleTabPage.Controls.Add(GraphikF);
 
			DiskretF = new Chart.DiskretForm();
			SimpleTabPage.Controls.Add(DiskretF);
			
			Controls.Add(ToolTipLabel);
			
			// Initial state with no archive open: archive tabs, general view, one dock area and
			// the archive-dependent toolbars are hidden or disabled; DelArhive restores most of
			// this when the last archive closes.
			DataArrTabCntrl.Visible = false;
			GeneralViewPnl.Visible = false;
			MForm.ultraDockManager1.DockAreas[1].Closed = true;
			DataArrTabCntrl.TabPages.Clear();
			uToolbars.Tools["PrintMenuTool"].SharedProps.Enabled = false;
			uToolbars.Tools["ExcelPopupTool"].SharedProps.Enabled = false;
			uToolbars.Tools["EditArhTool"].SharedProps.Visible = false;			
			uToolbars.Toolbars["GraphPMT59ScaleToolBar"].Visible = false;
			uToolbars.Tools["Graph2menu"].SharedProps.Visible = false;
			uToolbars.Toolbars["GraphPMT59ViewToolBar"].Visible = false;
			uToolbars.Toolbars["SuperGraphViewToolBar"].Visible = false;
			uToolbars.Tools["Graph1menu"].SharedProps.Visible  = false;
			uToolbars.Toolbars["LinesToolbar"].Visible = false;
			uToolbars.Toolbars["DataAnalizeToolbar"].Visible = false;
			uToolbars.Tools["EditPopupMenuTool"].SharedProps.Enabled = false;

		}



		/// <summary>
		/// Ignores a tab index that has no device behind it, so DevicesList is never indexed past
		/// its end.
		/// </summary>
		private void DataArrTabCntrl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (DataArrTabCntrl.SelectedIndex >= DevicesList.Count)
				return;

			ultraDockManager1.ControlPanes["PenPan"].Activate();
			// Pending messages are processed so the pen pane activation is handled before the
			// device switch that setting CurDevIndex starts.
			Application.DoEvents();
			CurDevIndex = DataArrTabCntrl.SelectedIndex;
		}


		#region Add\Delete Arhive

		/// <summary>
		/// Opens one archive folder as a new device. Any early return or exception takes the new
		/// entry back out of DevicesList, so that list and the tabs stay the same length, and the
		/// finally block hides the wait dialog on every path.
		/// </summary>
		private void AddArhive()
        {
			int n = 0;

			try
            {
				if (ArhiveSelectDialog.ShowBrowser())
				{	
					if (Directory.Exists(ArhiveSelectDialog.SelectedPath))
					{
					    UpdateDialog.Show(Constants_Enums.DataUdateCaptionLabel, Constants_Enums.PleaseWaitText, 0);

						// ArrayList.Add appends, so idx is the last index; the duplicate check
						// below and the catch block both rely on the new device being last.
						int idx = DevicesList.Add(new DeviceVariables());
						DeviceVariables Dev = (DeviceVariables)DevicesList[idx];

						// A null result is only checked after the names are parsed, so the entry
						// is removed at that point.
						DBTree.Device_Variables DBDevice = Dev.DataBase.Initiate(ArhiveSelectDialog.SelectedPath);
						UpdateDialog.Hide();

						// Splits the last two path parts; for a path ending in "\A\B", KonfName
						// becomes "B" and DevName becomes "A". With a trailing separator, KonfName
						// is left unchanged.
						n = ArhiveSelectDialog.SelectedPath.LastIndexOfAny(new char[] { '\\', '/' });
						if (ArhiveSelectDialog.SelectedPath.Length > n + 1)
							Dev.KonfName = ArhiveSelectDialog.SelectedPath.Substring(n + 1);
						
						Dev.DevName = ArhiveSelectDialog.SelectedPath.Substring(0, n);
						n = Dev.DevName.LastIndexOfAny(new char[] { '\\', '/' });
						if (Dev.DevName.Length > n + 1)
							Dev.DevName = Dev.DevName.Substring(n + 1);

						if(DBDevice==null)
						{
							DevicesList.RemoveAt(idx);
							MessageBox.Show(Constants_Enums.ErrOpenDBText, Constants_Enums.ErrorCaption); 
							return;
						}

					    // The counter stops the loop one entry short of the end, so the new device
					    // (last) is never compared with itself; any earlier device with the same
					    // name cancels the open.
					    UpdateDialog.Show(Constants_Enums.DataUdateCaptionLabel, Constants_Enums.PleaseWaitText, 0);
						n = 0;
						foreach (DeviceVariables DV in DevicesList)
						{
							n++;
							if (n < DevicesList.Count && DV.Name == DBDevice.Name)
							{
								DevicesList.RemoveAt(idx);
								MessageBox.Show(Constants_Enums.WarningOpenDBText, Constants_Enums.WarningCaption); 
								return;
							}
						}

						// Copies the database description into the device; if it fails, the entry
						// is dropped before any tab is created.
						if (!Dev.FromDBDevice(DBDevice))
						{
							MessageBox.Show(Constants_Enums.ErrOpenDBText, Constants_Enums.ErrorCaption); 
							DevicesList.RemoveAt(idx);
							return;
						}

						// The second graph tab is usable only if the opened database enables it.
						GraphDockingTab.TabPages[1].Enabled = DBDevice.SecondGraphEnable;

						UpdateDialog.Hide();

						try{
						// A cancelled dialog or a thrown error both remove the entry, because no
						// tab exists for it yet.
						if (!ArhivOpenDialog.ShowDialog(Dev, true))
						{
							DevicesList.RemoveAt(idx);
							return;
						}
						}
						catch(Exception ex)
							{
								MessageBox.Show(Constants_Enums.ErrorCaption + ": " + ex.Message, Constants_Enums.ErrorCaption);
								DevicesList.RemoveAt(idx);
								return;
							}
						
						// The selected screen gets every pen of the device.
						Dev.SelectedScreen().Pen.AddRange(Dev.Pen);
							
						// The discrete flag is 1 when the screen has any discrete pens and 0
						// otherwise.
						if (Dev.SelectedScreen().DPen.Count > 0)
							Dev.SelectedScreen().Graphic.Set_DiskrEnable(1);
						else
							Dev.SelectedScreen().Graphic.Set_DiskrEnable(0);
						

						// The tab is added after the device, so the tab index equals idx.
						DataArrTabCntrl.TabPages.Add(new TabPage(Dev.Name));
						
						if (DevicesList.Count == 1)
							pCurDevIndex = -1;
						// Selecting the tab raises SelectedIndexChanged, which also sets
						// CurDevIndex because idx is below DevicesList.Count.
						DataArrTabCntrl.SelectedIndex = idx;
						CurDevIndex = idx;

						// Finds the lowest MinY and highest MaxY across all pens, skipping pens
						// with NaN in either value. If every pen has NaN, both stay 0.
						double MinYVal = 0;
						double MaxYVal = 0;

						bool FirstPenEnum = true;
						foreach (PenClass P in Dev.SelectedScreen().Pen)
                        {
							if (Double.IsNaN(P.Serie.MaxY)||Double.IsNaN(P.Serie.MinY))
							{
								continue;
							}
							else
								if (FirstPenEnum)
							{
								FirstPenEnum = false;

								MinYVal = P.Serie.MinY;
								MaxYVal = P.Serie.MaxY;
							}
								else
								{
									if (P.Serie.MinY < MinYVal)
									    MinYVal = P.Serie.MinY;

									if (P.Serie.MaxY > MaxYVal)
									    MaxYVal = P.Serie.MaxY;
								}
						}


						// Each pen with valid data gets its own range, padded by 5% of its span on
						// both sides. Values outside -1..1 are rounded outward to whole numbers.
						// For MinY 12.3 and MaxY 20.7: padding 0.42 gives 11.88 and 21.12, which
						// become 11 and 22. A span of 0.2..0.6 stays 0.18..0.62.
						double setMinVal = 0;
						double setMaxVal = 0;
						foreach (PenClass P in Dev.SelectedScreen().Pen)
						{
							if (!Double.IsNaN(P.Serie.MaxY) && !Double.IsNaN(P.Serie.MinY))
							{
								setMinVal = P.Serie.MinY;
								setMaxVal = P.Serie.MaxY;
								double range = (setMaxVal - setMinVal) *0.05;
								setMinVal = setMinVal - (range);
								setMaxVal = setMaxVal + (range);
								
								if(setMinVal > 1 || setMinVal< -1)
									setMinVal = Math.Floor(setMinVal);
								if(setMaxVal> 1 || setMaxVal< -1)
									setMaxVal = Math.Ceiling(setMaxVal);

								P.MinVal = setMinVal;
								P.MaxVal = setMaxVal;
							}
							else
							{
								// A pen without valid data falls back to the range over all pens.
								// Only the minimum is floored here; the maximum is used as found.
								if(MinYVal > 1 || MinYVal< -1)
									MinYVal = Math.Floor(MinYVal);

								P.MinVal = MinYVal;
								P.MaxVal = MaxYVal;
							}

						}


						//***************************************************
						//new ultrachart functions
						//***************************************************
						UltraChart UChart = this.ultraChart1;
						// The nested blocks only group the axis and layer setup. Axis keys axisX
						// and axisY1 to axisY5 must exist in the chart area.
						ChartArea MainCArea = UChart.CompositeChart.ChartAreas[0];
						{
							AxisItem axisX = MainCArea.Axes.FromKey("axisX");
							{
								axisX.ScrollScale.Visible = false;
								axisX.ScrollScale.Width = 10;
								axisX.MajorGridLines.Visible = true;
								axisX.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
								axisX.MajorGridLines.Color = Color.Black;
								axisX.MajorGridLines.Thickness = 2;
								
								axisX.RangeType = AxisRangeType.Custom;
								// The X axis works in DateTime.ToBinary numbers cast to double, so
								// the range covers the selected screen's current time window.
								axisX.RangeMin = (double)Device.SelectedScreen().CurMinTime.ToBinary();
								axisX.RangeMax = (double)Device.SelectedScreen().CurMaxTime.ToBinary();
									
								AxisItem axisY1 = MainCArea.Axes.FromKey("axisY1");
								{
									axisY1.Visible = true;
									axisY1.ScrollScale.Visible = false;
									axisY1.ScrollScale.Width = 10;
									axisY1.MajorGridLines.Visible = true;
									axisY1.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
									axisY1.MajorGridLines.Color = Color.Black;
									axisY1.MajorGridLines.Thickness = 1;
									axisY1.MinorGridLines.Visible = true;
									axisY1.MinorGridLines.DrawStyle = LineDrawStyle.DashDotDot;
									axisY1.MinorGridLines.Color = Color.Silver;
									axisY1.MinorGridLines.Thickness = 1;
										
									AxisItem axisY2 = MainCArea.Axes.FromKey("axisY2");
									{
										// The chained assignment unchecks the Y2 checkbox and
										// hides the axis at once; Y3 to Y5 are handled the same
										// way.
										axisY2.Visible = Y2chkBox.Checked = false;
										axisY2.ScrollScale.Visible = false;
										axisY2.ScrollScale.Width = 10;
										AxisItem axisY3 = MainCArea.Axes.FromKey("axisY3");
										{
											axisY3.Visible = Y3chkBox.Checked = false;
											axisY3.ScrollScale.Visible = false;
											axisY3.ScrollScale.Width = 10;
											AxisItem axisY4 = MainCArea.Axes.FromKey("axisY4");
											{
												axisY4.Visible = Y4chkBox.Checked = false;
												axisY4.ScrollScale.Visible = false;
												axisY4.ScrollScale.Width = 10;
												AxisItem axisY5 = MainCArea.Axes.FromKey("axisY5");
												{
													axisY5.Visible = Y5chkBox.Checked = false;
													axisY5.ScrollScale.Visible = false;
													axisY5.ScrollScale.Width = 10;
				
													// All five layers are emptied before the series of
													// the new device are added.
													G3Layer1.Series.Clear();
													G3Layer2.Series.Clear();
													G3Layer3.Series.Clear();
													G3Layer4.Series.Clear();
													G3Layer5.Series.Clear();
					
													G3Layer1.ChartType = ChartType.LineChart;
													G3Layer1.ChartArea = MainCArea;
													G3Layer1.AxisX = axisX;
													G3Layer1.AxisY = axisY1;
													G3Layer1.Visible = true;									
													// Each layer starts its max at the lowest double and
													// its min at the highest, so the first pen compared
													// replaces both. If no pens are added, the values
													// stay at these extremes.
													G3L1MaxY = Double.MinValue;
													G3L1MinY = Double.MaxValue;
													((LineChartAppearance)G3Layer1.ChartTypeAppearance).NullHandling = NullHandling.DontPlot;							
					
													G3Layer2.ChartType = ChartType.LineChart;
													G3Layer2.ChartArea = MainCArea;
													G3Layer2.AxisX = axisX;
													G3Layer2.AxisY = axisY2;
													G3Layer2.Visible = false;									
													G3L2MaxY = Double.MinValue;
													G3L2MinY = Double.MaxValue;
													((LineChartAppearance)G3Layer2.ChartTypeAppearance).NullHandling = NullHandling.DontPlot;							

													G3Layer3.ChartType = ChartType.LineChart;
													G3Layer3.ChartArea = MainCArea;
													G3Layer3.AxisX = axisX;
													G3Layer3.AxisY = axisY3;
													G3Layer3.Visible = false;									
													G3L3MaxY = Double.MinValue;
													G3L3MinY = Double.MaxValue;
													((LineChartAppearance)G3Layer3.ChartTypeAppearance).NullHandling = NullHandling.DontPlot;							

													G3Layer4.ChartType = ChartType.LineChart;
													G3Layer4.ChartArea = MainCArea;
													G3Layer4.AxisX = axisX;
													G3Layer4.AxisY = axisY4;
													G3Layer4.Visible = false;									
													G3L4MaxY = Double.MinValue;
													G3L4MinY = Double.MaxValue;
													((LineChartAppearance)G3Layer4.ChartTypeAppearance).NullHandling = NullHandling.DontPlot;							

													G3Layer5.ChartType = ChartType.LineChart;
													G3Layer5.ChartArea = MainCArea;
													G3Layer5.AxisX = axisX;
													G3Layer5.AxisY = axisY5;
													G3Layer5.Visible = false;									
													G3L5MaxY = Double.MinValue;
													G3L5MinY = Double.MaxValue;
													((LineChartAppearance)G3Layer5.ChartTypeAppearance).NullHandling = NullHandling.DontPlot;							

													// Every pen goes onto layer 1 with its Y1 flag set,
													// matching the Y1 column checked in the pens grid.
													// The layer range is ceiled and floored, for example
													// MaxPoint 12.4 and MinPoint -1.2 give 13 and -2.
													foreach (PenClass localPen in Device.SelectedScreen().Pen)
													{
														if (G3L1MaxY < localPen.MaxPoint)
														{ 
															G3L1MaxY = localPen.MaxPoint;
															G3L1MaxY = Math.Ceiling(G3L1MaxY);
														}
														if (G3L1MinY > localPen.MinPoint)
														{ 
															G3L1MinY = localPen.MinPoint;
															G3L1MinY = Math.Floor(G3L1MinY);
														}
														localPen.Y15mass[0] = true;
														G3Layer1.Series.Add(localPen.INFRAserie);															
													}
					
													// Legend placement and a layer redraw come before
													// the min/max columns of the grid are refreshed from
													// the new values.
													UpdateLegendLocation();
													ultraChart1.InvalidateLayers();
													RefreshMinMaxValCol();
												}
											}
										}
									}
								}
							}
						}
					}
					else
						MessageBox.Show(Constants_Enums.ErrorDirCaption, Constants_Enums.WarningCaption);
				}
			}
			catch(Exception ex)
			{
				// архив, который не открылся (нет вкладки), убираем из списка
				if (DevicesList.Count > DataArrTabCntrl.TabPages.Count)
					DevicesList.RemoveAt(DevicesList.Count - 1);
				MessageBox.Show(Constants_Enums.ErrorCaption + ": " + ex.Message, Constants_Enums.ErrorCaption);
			}
			finally
			{
				UpdateDialog.Hide();
			}
		}
		
		/// <summary>
		/// At most five archives can be open: the click is refused when five are already in
		/// DevicesList.
		/// </summary>
		private void AddArhItem_Click(object sender, System.EventArgs e)
		{
			if(DevicesList.Count>=5)
			{
				MessageBox.Show(Constants_Enums.WarningAddDBText, Constants_Enums.WarningCaption); 
				return;
			}
			AddArhive();
		}

		/// <summary>
		/// Closes the current archive after the user confirms. The device entry and its tab are
		/// removed at the same index, and CurDevIndex is then moved to a remaining device, or set
		/// to -1 when none are left.
		/// </summary>
		private void DelArhive()
		{
            if (Device == null)
			{
				MessageBox.Show(Constants_Enums.NoOpenArhsCaption, Constants_Enums.WarningCaption); 			    
				return;
			}

			if(MessageBox.Show(Constants_Enums.AreUSureOpenArhsCaption + " <" + Device.Name + ">?", Constants_Enums.WarningCaption, MessageBoxButtons.YesNo ) == DialogResult.Yes)
			{
				// The index is read before anything is removed, because removing the tab can
				// change the selection and CurDevIndex.
				int curIndex = CurDevIndex;
				
				DevicesList.RemoveAt(curIndex);
				
				DataArrTabCntrl.TabPages.RemoveAt(curIndex);

				if (curIndex == 0)
				{
					if (DevicesList.Count == 0)
					{
						// With no archives left, the toolbars and menus return to the hidden and
						// disabled state set at load.
						CurDevIndex = -1;
					
						uToolbars.Toolbars["GraphPMT59ScaleToolBar"].Visible = false;
						uToolbars.Tools["Graph2menu"].SharedProps.Visible = false;
						uToolbars.Toolbars["GraphPMT59ViewToolBar"].Visible = false;
						uToolbars.Toolbars["SuperGraphViewToolBar"].Visible = false;
						uToolbars.Tools["Graph1menu"].SharedProps.Visible = false;
						uToolbars.Toolbars["LinesToolbar"].Visible = false;
						uToolbars.Toolbars["DataAnalizeToolbar"].Visible = false;
						uToolbars.Tools["EditPopupMenuTool"].SharedProps.Enabled = false;
						uToolbars.Tools["PrintMenuTool"].SharedProps.Enabled = false;
						uToolbars.Tools["ExcelPopupTool"].SharedProps.Enabled = false;
					}
					else
					{
						// The previous index is reset before selecting device 0, which is now the
						// old second entry.
						pCurDevIndex = -1;
						CurDevIndex = 0;
					}
				}
				else
				{
					// вкладка могла остаться с тем же номером: показываем её архив
					pCurDevIndex = -1;
					CurDevIndex = DataArrTabCntrl.SelectedIndex;
				}
			}
		}

		private void DelArhItem_Click(object sender, System.EventArgs e)
		{
			DelArhive();
		}

		#endregion


	}
}
