/*
 * Rebuilds everything that shows the current device's data, starting from the device's pens,
 * events, setpoints and trends and from the settings of its selected screen. The main C1 chart is
 * refilled with series and alarm zones and given fixed axis ranges. The toolbar, combos and the
 * Infragistics composite chart are set to match the selected screen. The pens, values, lines and
 * events grids are then rebuilt from scratch. A progress dialog is shown first, advanced once per
 * pen while the values grid fills, and hidden before the pen pane is activated and the graph tab
 * is switched. The method keeps state between calls: the cached filter header image, the reused
 * selSerie series, the layer min/max fields, and the selected screen's dMin/dMax, which are stored
 * back after being computed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1Input;
using Infragistics.UltraChart.Shared.Styles;
using Microsoft.Win32;
using DB;
using SELVETIX;
using SELVETIX.Variables;

namespace SELVETIX
{
	/// <summary>
	/// Dialog doings
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region Обработка данных перед вызовом диалога обновления данных

        /// <summary>
        /// Filled on the first refresh and reused after that. The picture is copied into a new
        /// Bitmap so the file on disk is not kept open.
        /// </summary>
        private System.Drawing.Image filterHeadImage; // заголовок столбца фильтра, загружается один раз

        /// <summary>
        /// Does nothing when Device is null. Otherwise the main chart, toolbar, second chart and
        /// all grids are rebuilt in a fixed order, so calling it again replaces what is shown
        /// rather than adding to it.
        /// </summary>
        public void GeneralTabRefresh()
        {
            // Обновление данных, выводимых на панели "Данные графиков
            if (Device != null)  // если прибор и есть
            {
                // The progress maximum is the pen count. The values-grid loop below calls
                // SetProgress with c running from 1 to that count, so the bar is full once the
                // last pen column is written.
                UpdateDialog.Show(Constants_Enums.DataUdateCaptionLabel, Constants_Enums.PleaseWaitText, Device.Pen.Count);
                // Series and alarm zones are cleared first so that repeated refreshes don't pile
                // up duplicates on the chart.
                SuperChart.ChartGroups[0].ChartData.SeriesList.RemoveAll();  //удаление всех серись
                SuperChart.ChartArea.PlotArea.AlarmZones.Clear();
                // The point style would otherwise keep pointing at an index in the series list
                // that was just emptied.
                SuperChart.ChartGroups[0].ChartData.PointStylesList[0].SeriesIndex = -1; // Чтобы не привязывался к удаленной сери

                int SerieIndex;
                // Zones, series and both axis ranges are set only when the device has pens. With
                // zero pens the chart stays empty and the axes keep whatever range they had
                // before.
                if (Device.Pen.Count > 0)
                {
                    foreach (EventClass evt in Device.Event)  // составление списка аляприязанных зон
                    {
                        // An event with more than 120 zones is skipped as a whole: a warning is
                        // shown and none of its zones reach the chart. Events at or below the
                        // limit add all their zones.
                        if (evt.AlZones.Count > 120)
                        {
                            MessageBox.Show(this, evt.Name + " - " + Constants_Enums.WarningDataLimitText + evt.Name,
                                            Constants_Enums.WarningCaption);
                        }
                        else
                        {
                            foreach (AlarmZone azone in evt.AlZones)
                            {
                                SuperChart.ChartArea.PlotArea.AlarmZones.Add(azone);
                            }
                        }
                    }
                    foreach (PenClass pen in Device.Pen)   // масштабирование всех перьев
                    {
                        // A pen's series needs at least two points to be added. Its setpoint and
                        // trend series are checked inside this branch, so they are never added for
                        // a pen whose own series was skipped, even if they have enough points
                        // themselves.
                        if (pen.SerieArray.Count > 1)
                        {
                            SuperChart.ChartGroups[0].ChartData.SeriesList.Add(pen.Serie); // Добавление серии - сняток данных

                            foreach (PenClass.UstClass ust in pen.Ust)
                            {
                                if (ust.SerieArray.Count > 1)
                                {
                                    // Add returns the position of the new series in the list. That
                                    // index is written into the setpoint's alarm-zone polygon so
                                    // the zone is drawn against this series; it can only be known
                                    // after the Add call.
                                    SerieIndex = SuperChart.ChartGroups[0].ChartData.SeriesList.Add(ust.Serie); // Добавление серии - её значения
                                    SuperChart.ChartArea.PlotArea.AlarmZones.Add(ust.AlZone);
                                    ust.AlZone.PolygonData.SeriesIndex = SerieIndex;
                                }
                            }
                            foreach (PenClass.TrendClass trd in pen.Trend)
                            {
                                if (trd.SerieArray.Count > 1)
                                {
                                    SuperChart.ChartGroups[0].ChartData.SeriesList.Add(trd.Serie); // Добавление серии - её значения
                                }
                            }
                        }
                        // The error-point series is checked separately from the pen's main series,
                        // so error points can appear even when the pen series itself was left out.
                        if (pen.ErrSerie.PointData.Length > 1)
                        {
                            SuperChart.ChartGroups[0].ChartData.SeriesList.Add(pen.ErrSerie); // Добавление серии - err точек
                        }
                    }
                    // The selected-point series is emptied and appended after all pen series, so
                    // it always sits last in the list on each refresh.
                    selSerie.PointData.Clear(); // Обнуление серии для значения у выделенной точки
                    SuperChart.ChartGroups[0].ChartData.SeriesList.Add(selSerie);

                    // Масштабирование 
                    Axis cax = SuperChart.ChartArea.AxisX;
                    // Auto scaling is turned off so the scroll range comes only from the screen's
                    // current time window, converted to OLE Automation dates.
                    cax.AutoMax = false;
                    cax.AutoMin = false;
                    cax.ScrollBar.Min = Device.SelectedScreen().CurMinTime.ToOADate();
                    cax.ScrollBar.Max = Device.SelectedScreen().CurMaxTime.ToOADate();

                    Axis cay = SuperChart.ChartArea.AxisY;
                    cay.AutoMax = false;
                    cay.AutoMin = false;

                    // Both limits being zero is taken to mean "not yet computed". The range is
                    // then the union of all pens' Y extents, skipping pens with NaN limits, padded
                    // by 5% on each side and stored on the screen for later refreshes. Example:
                    // pen minimums 10 and 12 and maximums 25 and 30 give 10..30, a pad of 1, and a
                    // stored range of 9..31.
                    if ((Device.SelectedScreen().dMin == 0 && Device.SelectedScreen().dMax == 0))
                    {
                        double dMin = 0;
                        double dMax = 0;
                        // Marks that no valid pen has been seen yet, so the first pen with numeric
                        // limits seeds dMin and dMax instead of comparing against the initial
                        // zeros.
                        bool pochMas = true;

                        // All device pens are scanned, including those whose series was not added
                        // above because it had fewer than two points.
                        foreach (PenClass pen in Device.Pen)
                        {
                            if (!(Double.IsNaN(pen.Serie.MaxY) || Double.IsNaN(pen.Serie.MinY)))
                            {
                                if (pochMas)
                                {
                                    dMin = pen.Serie.MinY;
                                    dMax = pen.Serie.MaxY;
                                    pochMas = false;
                                }
                                else
                                {
                                    if (pen.Serie.MinY < dMin) { dMin = pen.Serie.MinY; }
                                    if (pen.Serie.MaxY > dMax) { dMax = pen.Serie.MaxY; }
                                }
                            }
                        }
                        // If every pen had NaN limits, dMin and dMax stay 0, the pad is 0, and 0/0
                        // is stored again, so the range will be recomputed on the next refresh.
                        double siod = (dMax - dMin) * 0.05d;
                        dMin = dMin - siod;
                        dMax = dMax + siod;
                        Device.SelectedScreen().dMin = dMin;
                        Device.SelectedScreen().dMax = dMax;
                    }

                    // The Y axis always takes the screen's stored range, whether it was just
                    // computed or kept from an earlier refresh.
                    cay.Min = Device.SelectedScreen().dMin;
                    cay.Max = Device.SelectedScreen().dMax;
                }

                // GraphType 0 maps to an XY line plot, 1 to a step chart and 2 to an area chart.
                // Any other value leaves the chart type as it was, though the combo still shows
                // it.
                GraphTypeCombo.Value = Device.SelectedScreen().Graphic.GraphType; // отражение вида графика
                switch (Device.SelectedScreen().Graphic.GraphType)
                {
                    case 0: // линия
                        SuperChart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
                        break;
                    case 1: // столбцы
                        SuperChart.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
                        break;
                    case 2: // область
                        SuperChart.ChartGroups[0].ChartType = Chart2DTypeEnum.Area;
                        break;
                }
                (uToolbars.Tools["AntiAliasTool"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = SuperChart.UseAntiAliasedGraphics;  //отражение сглаживания графиков
                (uToolbars.Tools["sAlignVisTool"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = SuperChart.ChartArea.Inverted;  //отражение признака горизонтального выравнивания графика в панели инструментов
                // The controls below only mirror the selected screen's stored settings; this
                // method changes none of those settings.
                ScrollSpeedBar.Value = Device.SelectedScreen().ScrollSpeed; // отражение скорости прокрутки

                PaperColorCombo.Value = Device.SelectedScreen().Graphic.PaperColor; // отражение цвета бумаги
                GridColorCombo.Value = Device.SelectedScreen().Graphic.GridColor; // отражение цвета сетки
                FontColorCombo.Value = Device.SelectedScreen().Graphic.FontColor; // отражение цвета текста
                // Among the state buttons that follow, the grid, date, time and align buttons are
                // checked when their setting is false (the value is negated). The perf, setpoint
                // and scale buttons are checked when their setting is true.
                ScalePaperCombo.Value = Device.SelectedScreen().Graphic.PaperSpeed; // отражение масштаба печати

                (uToolbars.Tools["GridVisBtn"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = !Convert.ToBoolean(Device.SelectedScreen().Graphic.GridEnable);
                (uToolbars.Tools["DateVisTool"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = !Convert.ToBoolean(Device.SelectedScreen().Graphic.DateEnable);
                (uToolbars.Tools["TimeVisTool"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = !Convert.ToBoolean(Device.SelectedScreen().Graphic.TimeEnable);
                (uToolbars.Tools["PerfVisTool"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = Convert.ToBoolean(Device.SelectedScreen().Graphic.PerfEnable);
                (uToolbars.Tools["UstVisTool"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = Convert.ToBoolean(Device.SelectedScreen().Graphic.UstEnable);
                (uToolbars.Tools["AlignVisTool"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = !Convert.ToBoolean(Device.SelectedScreen().Align);
                (uToolbars.Tools["ScaleVisTool"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = Convert.ToBoolean(Device.SelectedScreen().Graphic.Scale);

                uToolbars.Tools["GoToTimeTool"].SharedProps.ToolTipText = Constants_Enums.GoToTimeLabel;
                uToolbars.Tools["ZoomAllTool"].SharedProps.ToolTipText = Constants_Enums.ZoomAllLabel;

                // The grid step is shown divided by 5 and rounded down, so a stored step of 25
                // shows as 5 and 27 also shows as 5.
                GridStepCombo.Value = (byte)Math.Floor((double)(Device.SelectedScreen().Graphic.GridStep / 5));
                ShkalaNumElCombo.Value = Device.SelectedScreen().Graphic.ShkalaNumElements;

                //Галвный графиги графек

                Infragistics.UltraChart.Resources.Appearance.AxisItem axisX, axisY1, axisY4, axisY2, axisY3, axisY5;
                Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1_Chart;
                // Only the first chart area of the composite chart is used; all five layers below
                // are attached to it.
                chartArea1_Chart = ultraChart1.CompositeChart.ChartAreas[0];
                axisX = chartArea1_Chart.Axes.FromKey("axisX");
                axisX.ScrollScale.Visible = false;
                axisX.ScrollScale.Width = 10;
                axisX.MajorGridLines.Visible = true;
                axisX.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
                axisX.MajorGridLines.Color = Color.Black;
                // The X axis gets thick solid black major grid lines and no scroll scale.
                axisX.MajorGridLines.Thickness = 2;

                //только для перьев  меняем свойства AXYY
                axisX.RangeType = AxisRangeType.Custom;
                // This chart's X range covers the same time window as the main chart's scroll bar.
                // Here it is encoded with DateTime.ToBinary, whereas the C1 axis above uses OLE
                // Automation dates.
                axisX.RangeMin = Device.SelectedScreen().CurMinTime.ToBinary();
                axisX.RangeMax = Device.SelectedScreen().CurMaxTime.ToBinary();


                // Y1 is the only Y axis made visible, with solid black major lines and dotted
                // silver minor lines.
                axisY1 = chartArea1_Chart.Axes.FromKey("axisY1");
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


                // Y2 to Y5 are hidden on each refresh, whatever state they were left in.
                axisY2 = chartArea1_Chart.Axes.FromKey("axisY2");
                axisY2.Visible = false;
                axisY2.ScrollScale.Visible = false;
                axisY2.ScrollScale.Width = 10;

                axisY3 = chartArea1_Chart.Axes.FromKey("axisY3");
                axisY3.Visible = false;
                axisY3.ScrollScale.Visible = false;
                axisY3.ScrollScale.Width = 10;

                axisY4 = chartArea1_Chart.Axes.FromKey("axisY4");
                axisY4.Visible = false;
                axisY4.ScrollScale.Visible = false;
                axisY4.ScrollScale.Width = 10;

                axisY5 = chartArea1_Chart.Axes.FromKey("axisY5");
                axisY5.Visible = false;
                axisY5.ScrollScale.Visible = false;
                axisY5.ScrollScale.Width = 10;

                //создаем слои графиков
                G3Layer1.Series.Clear();
                // All five layers are emptied before being set up again, so the series added below
                // don't repeat across refreshes.
                G3Layer2.Series.Clear();
                G3Layer3.Series.Clear();
                G3Layer4.Series.Clear();
                G3Layer5.Series.Clear();
          
                // Every layer is a line chart that skips null points. Each layer is tied to its
                // own Y axis, and only layer 1 is made visible.
                G3Layer1.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
                G3Layer1.ChartArea = chartArea1_Chart;
                G3Layer1.AxisX = axisX;
                G3Layer1.AxisY = axisY1;

                G3Layer1.Visible = true;
                // Each layer's max starts at double.MinValue and its min at double.MaxValue, so
                // the first pen compared replaces them. A layer that gets no pens keeps these
                // extremes.
                G3L1MaxY = double.MinValue;
                G3L1MinY = double.MaxValue;
                (G3Layer1.ChartTypeAppearance as Infragistics.UltraChart.Resources.Appearance.LineChartAppearance).NullHandling = NullHandling.DontPlot;

            

                G3Layer2.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
                G3Layer2.ChartArea = chartArea1_Chart;
                G3Layer2.AxisX = axisX;
                G3Layer2.AxisY = axisY2;
                G3Layer2.Visible = false;
                // Layers 2 to 5 start hidden, with the same starting min/max extremes as layer 1.
                G3L2MaxY = double.MinValue;
                G3L2MinY = double.MaxValue;
                (G3Layer2.ChartTypeAppearance as Infragistics.UltraChart.Resources.Appearance.LineChartAppearance).NullHandling = NullHandling.DontPlot;

                G3Layer3.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
                G3Layer3.ChartArea = chartArea1_Chart;
                G3Layer3.AxisX = axisX;
                G3Layer3.AxisY = axisY3;
                G3Layer3.Visible = false;
                G3L3MaxY = double.MinValue;
                G3L3MinY = double.MaxValue;
                (G3Layer3.ChartTypeAppearance as Infragistics.UltraChart.Resources.Appearance.LineChartAppearance).NullHandling = NullHandling.DontPlot;

                G3Layer4.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
                G3Layer4.ChartArea = chartArea1_Chart;
                G3Layer4.AxisX = axisX;
                G3Layer4.AxisY = axisY4;
                G3Layer4.Visible = false;
                G3L4MaxY = double.MinValue;
                G3L4MinY = double.MaxValue;
                (G3Layer4.ChartTypeAppearance as Infragistics.UltraChart.Resources.Appearance.LineChartAppearance).NullHandling = NullHandling.DontPlot;

                G3Layer5.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
                G3Layer5.ChartArea = chartArea1_Chart;
                G3Layer5.AxisX = axisX;
                G3Layer5.AxisY = axisY5;

                G3Layer5.Visible = false;
                G3L5MaxY = double.MinValue;
                G3L5MinY = double.MaxValue;
                (G3Layer5.ChartTypeAppearance as Infragistics.UltraChart.Resources.Appearance.LineChartAppearance).NullHandling = NullHandling.DontPlot;

                //добавляем перья на график
                foreach (PenClass pen in Device.SelectedScreen().Pen)
                {
                    // This loop runs over the selected screen's pens, not over Device.Pen. The
                    // layer maximum is rounded up and the minimum rounded down to whole numbers.
                    // Example: MaxPoint 12.3 gives 13 and MinPoint -0.4 gives -1. Rounding happens
                    // only when a new extreme is found, so the result is the rounded value of the
                    // largest maximum and the smallest minimum.
                    if (G3L1MaxY < pen.MaxPoint)
                    {
                        G3L1MaxY = pen.MaxPoint;
                        G3L1MaxY=Math.Ceiling(G3L1MaxY);
                    }
                    if (G3L1MinY > pen.MinPoint)
                    {
                        G3L1MinY = pen.MinPoint;
                        G3L1MinY=Math.Floor(G3L1MinY);
                    }
                    // Every pen is flagged as belonging to Y1 (slot 0) and its series is placed on
                    // layer 1.
                    pen.Y15mass[0] = true;
                
                       G3Layer1.Series.Add(pen.INFRAserie);//раскидали перья по оси
                }

                // With more than seven pens on the screen, pens 6 and 7 of Device.Pen get their Y1
                // flag cleared and Y2 and Y3 set instead. Only the flags change here; their series
                // were already added to layer 1 in the loop above.
                if (Device.SelectedScreen().Pen.Count > 7) { //заодно и заменим перья заранее
                    (Device.Pen[6] as PenClass).Y15mass[0] = false;
                    (Device.Pen[7] as PenClass).Y15mass[0] = false;
                    (Device.Pen[6] as PenClass).Y15mass[1] = true;
                    (Device.Pen[7] as PenClass).Y15mass[2] = true;                
                }

                //...у какой строчке располагается легенда
                UpdateLegendLocation();
                // Forces the second chart to redraw with the rebuilt layers before the min/max
                // column refresh runs.
                ultraChart1.InvalidateLayers();//обновить граффик rs
                RefreshMinMaxValCol();
        



                // Обновление данных, выводимых на панели "Выбор графиков
                int r = 0, i = 1;

                // The pens grid is rebuilt from nothing: cleared, then left with only the header
                // row that is filled next.
                PensGrid.Clear();
                PensGrid.Rows.Count = 1;
                r = 0;
                // Размещение на панели "Выбор графиков"
                // ...заголовки столбцов
                PensGrid[r, 0] = Constants_Enums.PenTreeNameLabel;
                // Header images come from fixed positions 0 and 1 of SingleImgsList, so that list
                // must hold at least those entries.
                PensGrid.SetCellImage(r, 2, SingleImgsList.Images[0]);
                PensGrid[r, 3] = Constants_Enums.PenTreeColorLabel;
                PensGrid.SetCellImage(r, 4, SingleImgsList.Images[1]);
                PensGrid[r, 5] = Constants_Enums.PenTreeStyleLabel;
                // The header image is read from FilterHead.bmp in the application folder only on
                // the first refresh. Copying it into a new Bitmap inside using lets the file be
                // closed at once. A missing file throws here.
                if (filterHeadImage == null)
                {
                    using (System.Drawing.Image img = System.Drawing.Image.FromFile(Constants_Enums.ApplicationDIR + "\\FilterHead.bmp"))
                    {
                        filterHeadImage = new Bitmap(img);
                    }
                }
                PensGrid.SetCellImage(r, 6, filterHeadImage);
                // Header layout: columns 7 to 16 are numbered 1 to 10, 17 and 18 carry the min and
                // max labels, 19 to 23 are Y1 to Y5, and 24 holds comments.
                PensGrid[r, 7] = "1"; PensGrid[r, 8] = "2"; PensGrid[r, 9] = "3"; PensGrid[r, 10] = "4"; PensGrid[r, 11] = "5";
                PensGrid[r, 12] = "6"; PensGrid[r, 13] = "7"; PensGrid[r, 14] = "8"; PensGrid[r, 15] = "9"; PensGrid[r, 16] = "10";
                PensGrid[r, 17] = Constants_Enums.MinValLabel;
                PensGrid[r, 18] = Constants_Enums.MaxValLabel;
                PensGrid[r, 19] = "Y1"; PensGrid[r, 20] = "Y2"; PensGrid[r, 21] = "Y3"; PensGrid[r, 22] = "Y4"; PensGrid[r, 23] = "Y5";
                PensGrid[r, 24] = Constants_Enums.CommentsLabel;
                r++;
                // ...строки перьев
                foreach (PenClass pen in Device.Pen)
                {
                    // Each pen is a top-level tree node. The row carries the pen object itself in
                    // UserData, which ties the row back to its pen.
                    int vr = r;
                    PensGrid.Rows.InsertNode(vr, 0);
                    PensGrid.Rows[vr].UserData = pen;
                    PensGrid.Rows[vr].Style = PensGrid.Styles["PenCellsStyle"];
                    PensGrid.SetCellStyle(vr, 0, "PenCellStyle");
                    PensGrid[vr, 0] = pen.Name;
                    if (pen.Checked) { PensGrid.SetCellCheck(vr, 0, C1.Win.C1FlexGrid.CheckEnum.Checked); }
                    else { PensGrid.SetCellCheck(vr, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked); }
                    PensGrid[vr, 1] = pen.StrRazm;
                    if (pen.ErrChecked) { PensGrid.SetCellCheck(vr, 2, C1.Win.C1FlexGrid.CheckEnum.Checked); }
                    else { PensGrid.SetCellCheck(vr, 2, C1.Win.C1FlexGrid.CheckEnum.Unchecked); }
                    PensGrid.SetCellStyle(vr, 3, "ColorListStyle");
                    // The color enum is stored as an int so the cell style's color list can show
                    // it.
                    PensGrid.SetData(vr, 3, (int)pen.color);
                    PensGrid.SetCellStyle(vr, 4, "WidthListStyle");
                    // The width list counts from zero, so a pen width of 1 is stored as item 0.
                    PensGrid.SetData(vr, 4, pen.width - 1);
                    PensGrid.SetCellStyle(vr, 5, "LineStyleStyle");
                    PensGrid.SetData(vr, 5, pen.LineStyle);
                    // The filter column shows half of FilterStep as "1/n". Example: FilterStep 8
                    // shows "1/4", while FilterStep 1 shows "1/0".
                    PensGrid[vr, 6] = "1/" + (pen.FilterStep >> 1);
                    PensGrid.SetCellStyle(vr, 17, "PenDoubleStyle");
                    // Both values are rounded to five decimals before being turned into text.
                    PensGrid[vr, 17] = Math.Round(pen.MaxVal, 5).ToString();
                    PensGrid.SetCellStyle(vr, 18, "PenDoubleStyle");
                    PensGrid[vr, 18] = Math.Round(pen.MinVal, 5).ToString();
                    // Check columns 19 to 23 mirror Y15mass slots 0 to 4, so every pen's array
                    // must hold at least five entries.
                    if (pen.Y15mass[0]) { PensGrid.SetCellCheck(vr, 19, C1.Win.C1FlexGrid.CheckEnum.Checked); }
                    else { PensGrid.SetCellCheck(vr, 19, C1.Win.C1FlexGrid.CheckEnum.Unchecked); }
                    if (pen.Y15mass[1]) { PensGrid.SetCellCheck(vr, 20, C1.Win.C1FlexGrid.CheckEnum.Checked); }
                    else { PensGrid.SetCellCheck(vr, 20, C1.Win.C1FlexGrid.CheckEnum.Unchecked); }
                    if (pen.Y15mass[2]) { PensGrid.SetCellCheck(vr, 21, C1.Win.C1FlexGrid.CheckEnum.Checked); }
                    else { PensGrid.SetCellCheck(vr, 21, C1.Win.C1FlexGrid.CheckEnum.Unchecked); }
                    if (pen.Y15mass[3]) { PensGrid.SetCellCheck(vr, 22, C1.Win.C1FlexGrid.CheckEnum.Checked); }
                    else { PensGrid.SetCellCheck(vr, 22, C1.Win.C1FlexGrid.CheckEnum.Unchecked); }
                    if (pen.Y15mass[4]) { PensGrid.SetCellCheck(vr, 23, C1.Win.C1FlexGrid.CheckEnum.Checked); }
                    else { PensGrid.SetCellCheck(vr, 23, C1.Win.C1FlexGrid.CheckEnum.Unchecked); }
                    PensGrid[vr, 24] = pen.Comments;
                    r++;
                    // ...строки уставок
                    if (pen.Ust.Count > 0)
                    {
                        // Setpoints form a level-1 header row marked with the string "ust" in
                        // UserData. Each setpoint follows as a level-2 row carrying its UstClass
                        // object.
                        int ustr = r;
                        PensGrid.Rows.InsertNode(ustr, 1);
                        PensGrid[ustr, 0] = Constants_Enums.UstTreeNameLabel;
                        PensGrid[ustr, 1] = "";
                        PensGrid[ustr, 3] = Constants_Enums.UstTreeGisterLabel;
                        PensGrid[ustr, 4] = Constants_Enums.UstTreeMajorLabel;
                        PensGrid[ustr, 5] = Constants_Enums.UstTreeDelayLabel;
                        PensGrid.Rows[ustr].UserData = "ust";
                        if (pen.UstsChecked)
                        {
                            PensGrid.SetCellCheck(ustr, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                        }
                        else
                        {
                            PensGrid.SetCellCheck(ustr, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                        }
                        PensGrid.Rows[ustr].Style = PensGrid.Styles["TrUstRowHeadersStyle"];
                        PensGrid.SetCellStyle(ustr, 0, "TrUstHeaderStyle");

                        // r moves past the header row so the first setpoint is inserted directly
                        // below it.
                        r++;
                        foreach (PenClass.UstClass ust in pen.Ust)
                        {
                            int ustr2 = r;
                            PensGrid.Rows.InsertNode(ustr2, 2);
                            PensGrid[ustr2, 0] = ust.Name;
                            // The "0.#####" format keeps up to five decimals and drops trailing
                            // zeros, so 2.50 shows as "2.5" and 3 as "3".
                            PensGrid[ustr2, 1] = ust.Value.ToString("0.#####");
                            // Type 1 and type 2 pick images 2 and 3 of SingleImgsList; any other
                            // type leaves the cell without an image.
                            if (ust.Type == 1) { PensGrid.SetCellImage(ustr2, 2, SingleImgsList.Images[2]); }
                            if (ust.Type == 2) { PensGrid.SetCellImage(ustr2, 2, SingleImgsList.Images[3]); }
                            PensGrid[ustr2, 3] = ust.Gister.ToString();
                            // ust.Major is used directly as an index into MajorType, so it must
                            // fall inside that array.
                            PensGrid[ustr2, 4] = Constants_Enums.MajorType[ust.Major];
                            PensGrid[ustr2, 5] = ust.TimeOut + " " + Constants_Enums.UstTreeDelayUnit;
                            PensGrid.Rows[ustr2].UserData = ust;

                            if (ust.Checked)
                            {
                                PensGrid.SetCellCheck(ustr2, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                            }
                            else
                            {
                                PensGrid.SetCellCheck(ustr2, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                            }
                            PensGrid.SetCellStyle(ustr2, 0, "ErrUstCellStyle");

                            // This is the same as r++, and it leaves r on the row after the last
                            // setpoint so the trend block starts there.
                            r = ustr2 + 1;
                        }
                        // The collapsed state is applied only after all child rows are inserted
                        // under the header node.
                        PensGrid.Rows[ustr].Node.Collapsed = pen.UstCollapsed;
                    }
                    //...trends
                    if (pen.Trend.Count > 0)
                    {
                        // Trends follow the same two-level layout as setpoints. Their header row
                        // is marked "trd", and their period is shown with the same unit label as
                        // setpoint delays.
                        int ustr = r;
                        PensGrid.Rows.InsertNode(ustr, 1);
                        PensGrid[ustr, 0] = Constants_Enums.TrendTreeNameLabel;
                        PensGrid[ustr, 1] = "";
                        PensGrid[ustr, 3] = Constants_Enums.TrendTreeTimeLabel;
                        PensGrid.Rows[ustr].UserData = "trd";
                        if (pen.TrdsChecked)
                        {
                            PensGrid.SetCellCheck(ustr, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                        }
                        else
                        {
                            PensGrid.SetCellCheck(ustr, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                        }
                        PensGrid.Rows[ustr].Style = PensGrid.Styles["TrUstRowHeadersStyle"];
                        PensGrid.SetCellStyle(ustr, 0, "TrUstHeaderStyle");
                        r++;
                        foreach (PenClass.TrendClass trd in pen.Trend)
                        {
                            int ustr2 = r;
                            PensGrid.Rows.InsertNode(ustr2, 2);
                            PensGrid[ustr2, 0] = trd.Name;
                            PensGrid[ustr2, 1] = trd.Value.ToString("0.#####");
                            if (trd.Type == 1) { PensGrid.SetCellImage(ustr2, 2, SingleImgsList.Images[2]); }
                            if (trd.Type == 2) { PensGrid.SetCellImage(ustr2, 2, SingleImgsList.Images[3]); }
                            PensGrid[ustr2, 3] = trd.TimeTrend + " " + Constants_Enums.UstTreeDelayUnit;
                            PensGrid.Rows[ustr2].UserData = trd;

                            if (trd.Checked)
                            {
                                PensGrid.SetCellCheck(ustr2, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                            }
                            else
                            {
                                PensGrid.SetCellCheck(ustr2, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                            }
                            PensGrid.SetCellStyle(ustr2, 0, "ErrUstCellStyle");
                            r = ustr2 + 1;
                        }
                        PensGrid.Rows[ustr].Node.Collapsed = pen.TrdCollapsed;
                    }
                    // A pen's own node is collapsed or expanded last, after its setpoint and trend
                    // subtrees exist.
                    PensGrid.Rows[vr].Node.Collapsed = pen.PenCollapsed;
                }

                // Fixed widths are set for the first seven columns. Columns 1 and 6 are made
                // read-only because they show derived text.
                PensGrid.Cols[0].Width = 185;
                PensGrid.Cols[1].Width = 70; PensGrid.Cols[1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                PensGrid.Cols[1].AllowEditing = false;
                PensGrid.Cols[2].Width = 17; PensGrid.Cols[2].AllowResizing = false;
                PensGrid.Cols[3].Width = 60; PensGrid.Cols[3].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                PensGrid.Cols[3].AllowResizing = false;
                PensGrid.Cols[5].Width = 60; PensGrid.Cols[5].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                PensGrid.Cols[5].AllowResizing = false;
                PensGrid.Cols[4].Width = 60; PensGrid.Cols[4].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                PensGrid.Cols[4].AllowResizing = false;
                PensGrid.Cols[6].Width = 60; PensGrid.Cols[6].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                PensGrid.Cols[6].AllowEditing = false;
                //
                ValuesGrid.BeginInit();
                ValuesGrid.Clear();
                ValuesGrid.Rows.Count = 1;
                ValuesGrid.Cols.Count = Device.Pen.Count + 1;
                int c = 1; r = 0;
                ValuesGrid[0, 0] = "№";
                string stroka = "";
                foreach (PenClass pen in Device.Pen)
                {
                    // Each pen's column header shows its name and how many points it has.
                    ValuesGrid[0, c] = pen.Name + " (" + pen.SerieArray.Count + ")";

                    r = 1;
                    DB.PenData pd = null;
                    foreach (DB.PenData penData in pen.SerieArray)
                    {
                        // A row is added only when this pen has more points than every earlier
                        // column. The row number is written only on the row's creation.
                        if (ValuesGrid.Rows.Count < r + 1)
                        {
                            ValuesGrid.Rows.Add();
                            ValuesGrid[r, 0] = r.ToString();
                        }
                        // ShowMilliseconds only decides whether the timestamp text includes
                        // milliseconds.
                        if (Constants_Enums.ShowMilliseconds) { stroka = penData.DT.ToString("dd.MM.yyyy HH:mm:ss.fff") + " - "; }
                        else { stroka = penData.DT.ToString("dd.MM.yyyy HH:mm:ss") + " - "; }

                        // pd holds the latest timestamp seen so far in this column. A point
                        // earlier than pd gets LowTimeStyle and does not move pd, so later points
                        // are still compared with that maximum. Example: 10:00, 10:05, 10:03,
                        // 10:04 marks both 10:03 and 10:04.
                        if (r > 1)
                        {
                            if (pd.DT > penData.DT)
                            {
                                ValuesGrid.SetCellStyle(r, c, "LowTimeStyle");
                            }
                            else { pd = penData; }
                        }
                        else { pd = penData; }

                        // A non-zero Error replaces the value text. Codes 190 and 191 each have
                        // their own label and style. All other codes share ErrorStyle, with
                        // specific labels for 1, 3 and 99 and the generic error caption for
                        // anything else.
                        if (penData.Error != 0)
                        {
                            if (penData.Error == 190)
                            {
                                stroka = stroka + Constants_Enums.ValGridPowerOnLabel;    //Power ON
                                ValuesGrid.SetCellStyle(r, c, "PowerOn190Style");
                            }
                            else if (penData.Error == 191)
                            {
                                stroka = stroka + Constants_Enums.ValGridRegOnOffLabel;    //Reg ON/OFF
                                ValuesGrid.SetCellStyle(r, c, "RegOnOff191Style");
                            }
                            else
                            {
                                ValuesGrid.SetCellStyle(r, c, "ErrorStyle");
                                if (penData.Error == 1)
                                {  //Error in ATS mesurment
                                    stroka = stroka + Constants_Enums.ValGridErrorALLabel;

                                }
                                else if (penData.Error == 3)
                                {   //Error in point comperison
                                    stroka = stroka + Constants_Enums.ValGridErrorCutLabel;

                                }
                                else if (penData.Error == 99)
                                {   //No data

                                    stroka = stroka + Constants_Enums.ValGridErrorConnectLabel;
                                }
                                else { stroka = stroka + Constants_Enums.ErrorCaption; }
                            }

                        }
                        else { stroka = stroka + penData.Value.ToString("#.0000"); }
                        // A valid value uses "#.0000", which drops a lone leading zero: 0.5 shows
                        // as ".5000" and 12.3 as "12.3000".
                        ValuesGrid[r, c] = stroka;
                        r++;
                    }
                    ValuesGrid.Cols[c].Width = 240;
                    ValuesGrid.Cols[c].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                    ValuesGrid.Cols[c].AllowEditing = false;
                    // Progress advances once per finished pen column, so the dialog tracks the
                    // slowest part of the refresh.
                    UpdateDialog.SetProgress(c);
                    c++;
                }
                ValuesGrid.Cols[0].AllowEditing = false;
                ValuesGrid.EndInit();

                // The reports grid is refreshed here, between the values grid and the lines
                // editor.
                ReportsGridRefresh();
                // Редактор линий
                // ...создание грида
                // ... - заголовки
                LinesGrid.BeginInit();
                LinesGrid.Clear();
                LinesGrid.Rows.Count = 1;
                // The lines grid has four fixed columns (number, name, time, color) followed by
                // one read-only column per pen.
                LinesGrid.Cols.Count = Device.Pen.Count + 4;
                c = 4;
                LinesGrid[0, 0] = "№"; LinesGrid[0, 1] = Constants_Enums.LinTreeNameLabel;
                LinesGrid[0, 2] = Constants_Enums.LinTreeTimeLabel; LinesGrid[0, 3] = Constants_Enums.PenTreeColorLabel;
                foreach (PenClass pen in Device.Pen)
                {
                    LinesGrid[0, c] = pen.Name;
                    LinesGrid.Cols[c].AllowEditing = false;
                    LinesGrid.Cols[c].Width = 150; LinesGrid.Cols[c].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                    LinesGrid.Cols[c].AllowResizing = true;
                    c++;
                }
                // ... - линии
                Axis tAxis = SuperChart.ChartArea.AxisX;
                ValueLabelsCollection labels = tAxis.ValueLabels;
                r = 1;
                // The test is true on every pass because r and the row count grow together, so
                // each value label on the main chart's X axis gets exactly one row. The row holds
                // the label in UserData, while the number, time and color styles are set on the
                // row's creation. Name and per-pen cells are left for LinesGridUpdate to fill.
                foreach (ValueLabel label in labels)
                {
                    if (LinesGrid.Rows.Count < r + 1)
                    {
                        LinesGrid.Rows.Add();
                        LinesGrid[r, 0] = r.ToString();
                        LinesGrid.SetCellStyle(r, 3, "ColorListStyle");
                        LinesGrid.SetCellStyle(r, 2, "TimeStyle");
                        LinesGrid.Rows[r].UserData = label;
                        r++;
                    }
                }

                // Runs after every label row exists and carries its label, so the update can fill
                // all rows.
                LinesGridUpdate();

                // Only the name and color columns stay editable; the number column is fixed and
                // narrow.
                LinesGrid.Cols[0].AllowEditing = false;
                LinesGrid.Cols[0].Width = 30; LinesGrid.Cols[0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                LinesGrid.Cols[0].AllowResizing = false;
                LinesGrid.Cols[1].AllowEditing = true;
                LinesGrid.Cols[1].Width = 100; LinesGrid.Cols[1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                LinesGrid.Cols[1].AllowResizing = true;
                LinesGrid.Cols[2].Width = 150; LinesGrid.Cols[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                LinesGrid.Cols[2].AllowResizing = true;
                LinesGrid.Cols[3].AllowEditing = true;
                LinesGrid.Cols[3].Width = 60; LinesGrid.Cols[3].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                LinesGrid.Cols[3].AllowResizing = false;
                LinesGrid.EndInit();

                // Редактор событий
                // ... - создание грида
                EventsGrid.Clear();
                EventsGrid.Rows.Count = 1;
                r = 0; // Размещение на панели "Выбор графиков"
                // ... - заголовки столбцов
                EventsGrid[r, 0] = Constants_Enums.PenTreeNameLabel;
                EventsGrid[r, 1] = Constants_Enums.PenTreeColorLabel;     // Цвет
                EventsGrid[r, 2] = Constants_Enums.CommentsLabel;    // Комментарии                              
                r++;
                // ...строки событий                     
                foreach (EventClass evt in Device.Event)
                {
                    int vr = r;
                    EventsGrid.Rows.InsertNode(vr, 0);
                    EventsGrid.Rows[vr].UserData = evt;
                    EventsGrid.Rows[vr].Style = EventsGrid.Styles["PenCellsStyle"];
                    // Relay events get their own name-cell style; all other events share the pen
                    // name style.
                    if (!evt.IsItRelay) EventsGrid.SetCellStyle(vr, 0, "PenCellStyle");
                    else EventsGrid.SetCellStyle(vr, 0, "RelayCellStyle");

                    EventsGrid[vr, 0] = evt.Name;
                    if (evt.Checked)
                    {
                        EventsGrid.SetCellCheck(vr, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                    }
                    else
                    {
                        EventsGrid.SetCellCheck(vr, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                    }
                    EventsGrid.SetCellStyle(vr, 1, "ColorListStyle");
                    // As in the pens grid, the color enum is stored as an int for the color list.
                    EventsGrid.SetData(vr, 1, (int)evt.color);
                    EventsGrid[vr, 2] = evt.Comments;
                    EventsGrid.Cols[0].Width = 185;

                }


                // The progress dialog is closed only after all grids are built.
                UpdateDialog.Hide();                                                   // Закрытие диалога обновления

                ultraDockManager1.ControlPanes["PenPan"].Activate();                              // Активация панели "Выбора графиков"           

                if (Device != null)                                                       // Обработка худшего случая
                {
                    // Both scroll button flags are reset on the selected screen.
                    Device.SelectedScreen().UpBtn = Device.SelectedScreen().DownBtn = false;
                    // Changing the index fires the selection handler on its own. When the tab
                    // already matches ScreenType, the handler is called directly so that it runs
                    // in both cases.
                    if (GraphDockingTab.SelectedIndex != Device.ScreenType) { GraphDockingTab.SelectedIndex = Device.ScreenType; }
                    else
                    {
                        GraphDockingTab_SelectedIndexChanged(null, null);
                    }
                    // The screen is always hidden and is shown again only when ScreenType is 1.
                    Device.HideScreen();
                    if (Device.ScreenType == 1) Device.ShowScreen();

                }
            }
        }

        #endregion
    }
}
