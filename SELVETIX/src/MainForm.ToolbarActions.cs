/*
 * Handles toolbar commands for the chart view: fitting value ranges, zoom and scale modes, graph
 * type, project new/open/save, printing and saving images. ZoomAll and ChangeTimeInt share one
 * two-pass range calculation over the pens of Device.SelectedScreen(): first an overall min/max,
 * then a padded and rounded range for each pen. SuperZoomAll instead changes the SuperChart axes
 * directly. Project commands go through SaveProject and LoadProject and use
 * Constants_Enums.PrjFile and PrjDir to decide whether a Save needs a file dialog. The print
 * methods point each grid's or the chart's print document at PrintPreviewForm and open it as a
 * modal dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;

using SELVETIX;
using SELVETIX.Variables;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinChart;
using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.Win.C1PrintPreview;
using System.Drawing.Imaging;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using C1.C1PrintDocument;
using C1.C1Excel;

namespace SELVETIX
{
	public partial class MainForm : Form
    {
        #region Toolbars_Click

        /// <summary>
        /// The guard checks Device.Pen.Count, while the loops below walk the pens of the selected
        /// screen.
        /// </summary>
        private void ZoomAll()
        {
            if (this.Device != null && this.Device.Pen.Count > 0)
            {
                double minY = 0.0;
                double maxY = 0.0;

                // First pass: collects the overall minimum and maximum over all pens whose series
                // MinY and MaxY are not NaN; First stays true if there is none, and both values
                // stay 0.
                bool First = true;
                foreach (SELVETIX.Variables.PenClass item in Device.SelectedScreen().Pen)
                {
                    if ((!double.IsNaN(item.Serie.MaxY)) && (!double.IsNaN(item.Serie.MinY)))
                    {
                        if (First)
                        {
                            minY = item.Serie.MinY;
                            maxY = item.Serie.MaxY;
                            First = false;
                        }
                        else
                        {
                            if (item.Serie.MinY < minY)
                                minY = item.Serie.MinY;
                            if (item.Serie.MaxY > maxY)
                                maxY = item.Serie.MaxY;
                        }
                    }
                }

                // Second pass: each pen with a valid range gets its own range padded by 5% on both
                // sides, e.g. 10..30 gives diap 1 and so 9..31.
                double minVall = 0.0;
                double maxVall = 0.0;
                double diap = 0.0;
                foreach (SELVETIX.Variables.PenClass item in Device.SelectedScreen().Pen)
                {
                    if ((!double.IsNaN(item.Serie.MaxY)) && (!double.IsNaN(item.Serie.MinY)))
                    {
                        minVall = item.Serie.MinY;
                        maxVall = item.Serie.MaxY;
                        diap = maxVall - minVall;
                        diap = diap * 0.05;
                        minVall -= diap;
                        maxVall += diap;
                        // Bounds beyond ±1 are rounded outward to whole numbers, e.g. 9.4 becomes
                        // 9 and 30.2 becomes 31; small ranges such as 0.18..0.62 keep their
                        // fractions.
                        if (minVall > 1 || minVall < -1)
                            minVall = Math.Floor(minVall);
                        if (maxVall > 1 || maxVall < -1)
                            maxVall = Math.Ceiling(maxVall);
                        
                        item .MinVal = minVall;
                        item .MaxVal = maxVall;
                    }
                    else
                    {
                        // Pens without a valid range get the overall range from the first pass,
                        // rounded outward the same way but without the 5% padding.
                        if (minY > 1 || minY < -1)
                            minY = Math.Floor(minY);
                        if (maxY > 1 || maxY < -1)
                            maxY = Math.Ceiling(maxY);
                        item.MinVal = minY;
                        item.MaxVal = maxY;
                    }
                    
                }

                // The min/max column is refreshed before the screen is redrawn, so both show the
                // new ranges.
                RefreshMinMaxValCol();
                Device.SelectedScreen().ReDrawScreen();
            }
        }

        /// <summary>
        /// Places the date editor over the scale combo, loads it with the screen's TimeToShow, and
        /// gives it focus.
        /// </summary>
        private void ShowDateEdit()
        {
            if (this.Device != null)
            {
                maxDateEdit.BringToFront();
                System.Drawing.Rectangle Bound = ScalePaperCombo.Bounds;
                maxDateEdit.Location = new System.Drawing.Point(Bound.X, Bound.Y);
                maxDateEdit.Value = this.Device.SelectedScreen().TimeToShow;

                maxDateEdit.Visible = true;

                maxDateEdit.Focus();
            }
        }

        /// <summary>
        /// Type 1 and Type 2 are mutually exclusive mouse modes: turning one on unchecks the other
        /// tool.
        /// </summary>
        private void VertScaleVisToolChecked(bool GrVis, byte Type)
        {
            if (this.Device != null)
            {
                if (GrVis)
                {
                    if (Type == 1)
                    {
                        GraphikF.SetMouseState(Chart.graphmouse.Moveup);
                        (uToolbars.Tools["VertZoom-Tool"] as StateButtonTool).Checked = false;
                    }
                    if (Type == 2)
                    {
                        GraphikF.SetMouseState(Chart.graphmouse.Movedown);
                        (uToolbars.Tools["VertZoom+Tool"] as StateButtonTool).Checked = false;
                    }
                }
                else
                {
                    // Turning a tool off returns the mouse to None only when both zoom tools are
                    // now unchecked.
                    if ((!(uToolbars.Tools["VertZoom+Tool"] as StateButtonTool).Checked) && (!(uToolbars.Tools["VertZoom-Tool"] as StateButtonTool).Checked))
                        GraphikF.SetMouseState(Chart.graphmouse.None);
                }
            }
        }

        /// <summary>
        /// Scale mode 1 or 0 is applied to the selected screen's graphic, and the tooltip is
        /// switched to describe the other state.
        /// </summary>
        private void ScaleVisToolChecked(bool GrVis)
        {
            if (this.Device != null)
            {
                if (GrVis)
                {
                    this.Device.SelectedScreen().Graphic.Set_Scale(1);
                    (uToolbars.Tools["ScaleVisTool"] as StateButtonTool).SharedProps.ToolTipText = Constants_Enums.ScaleVisLabel0;
                }
                else
                {
                    this.Device.SelectedScreen().Graphic.Set_Scale(0);
                    (uToolbars.Tools["ScaleVisTool"] as StateButtonTool).SharedProps.ToolTipText = Constants_Enums.ScaleVisLabel1;
                }
                // Only the multiscreen layout needs an explicit redraw after the scale change.
                if (this.Device.ScreenType == (byte)Constants_Enums.Screenum.Multiscreen)
                {
                    this.Device.SelectedScreen().ReDrawScreen();
                }
            }
        }

        #endregion

        private void SaveBtnClick()
        {
            // An empty PrjFile means the project has never been saved, so the user is asked for a
            // file name.
            if (Constants_Enums.PrjFile == "")
            {
                SaveASBtnClick();
            }
            else
            {
                SaveProject(Constants_Enums.PrjFile);
            }
        }

        private void SaveASBtnClick()
        {
            SaveFileDialog.InitialDirectory = Constants_Enums.PrjDir;
            SaveFileDialog.Filter = "Project files (*.prj)|*.prj";
            SaveFileDialog.DefaultExt = "prj";
            SaveFileDialog.FileName = "new project";
            SaveFileDialog.OverwritePrompt = true;
            SaveFileDialog.CheckPathExists = true;
            SaveFileDialog.RestoreDirectory = false;
            SaveFileDialog.ValidateNames = true;
            if (this.SaveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                SaveProject(SaveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Asks for confirmation only when archives are already open; with none open the file
        /// dialog appears at once.
        /// </summary>
        private void OpenBtnClick()
        {
            bool nalZapRegistr = false;
            if (DevicesList.Count > 0)
            {
                if (MessageBox.Show(Constants_Enums.AreUSureLoadPrjCaption, Constants_Enums.WarningCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    nalZapRegistr = true;
            }
            else
            {
                nalZapRegistr = true;
            }

            if (nalZapRegistr)
            {
                this.OpenFileDialog.InitialDirectory = Constants_Enums.PrjDir;
                this.OpenFileDialog.Filter = "Project files (*.prj)|*.prj";
                this.OpenFileDialog.DefaultExt = "prj";
                this.OpenFileDialog.FileName = "";
				if (this.OpenFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadProject(OpenFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when archives are already open.
        /// </summary>
        private void NewBtnClick()
        {
            bool nalZapRegistr = false;
            if (DevicesList.Count > 0)
            {
                if (MessageBox.Show(Constants_Enums.AreUSureNewPrjCaption, Constants_Enums.WarningCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    nalZapRegistr = true;
            }
            else
            {
                nalZapRegistr = true;
            }

            if (nalZapRegistr)
            {
                // Clears all archives and their tabs and sets CurDevIndex to -1, so no archive is
                // current until AddArhive runs.
                DevicesList.Clear();
                DataArrTabCntrl.TabPages.Clear();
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
                // Clearing PrjFile makes the next Save prompt for a file name.
                Constants_Enums.PrjFile = "";
                AddArhive();
            }
        }

        private void ExportBtnClick()
        {
            DialogResult OurDialogResult =
                MessageBox.Show(Constants_Enums.AreUSureExportPrjCaption,
                Constants_Enums.WarningCaption, MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Does nothing unless the combo value differs from the current graph type; then it stores
        /// the new type and sets the matching SuperChart type.
        /// </summary>
        private void GraphTypeCombo_SelectionChanged(object sender, EventArgs e)
        {
            if (this.Device != null)
            {
                if (this.Device.SelectedScreen().Graphic.GraphType != (byte)GraphTypeCombo.Value)
                {
                    this.Device.SelectedScreen().Graphic.Set_GraphType(((byte)GraphTypeCombo.Value).ToString());
                    // Line maps to XYPlot, Bar to Step and Point to Area; any other value leaves
                    // the chart type as it is.
                    switch (this.Device.SelectedScreen().Graphic.GraphType)
                    {
                        case (byte)(SELVETIX.Variables.Deviation_Enums.Graphtype.Line):
                            this.SuperChart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
                            break;
                        case (byte)(SELVETIX.Variables.Deviation_Enums.Graphtype.Bar):
                            this.SuperChart.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
                            break;
                        case (byte)(SELVETIX.Variables.Deviation_Enums.Graphtype.Point):
                            this.SuperChart.ChartGroups[0].ChartType = Chart2DTypeEnum.Area;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The chart is hidden while the archive dialog is open and shown again on every path out,
        /// including the exception path.
        /// </summary>
        private void ChangeTimeInt()
        {
            try 
            {
                // DoEvents lets the hidden chart repaint before the modal dialog opens.
                SuperChart.Visible = false;
                Application.DoEvents();


                // The dialog returns false when nothing was loaded; then only the chart is shown
                // again.
                if (ArhivOpenDialog.ShowDialog(this.Device, false))
                {
                    System.Windows.Forms.Application.DoEvents();
                    GeneralTabRefresh();


                    // The range pass here matches ZoomAll: an overall min/max first, then per-pen
                    // ranges padded by 5% and rounded outward beyond ±1.
                    double minY = 0.0;
                    double maxY = 0.0;

                    bool First = true;
                    foreach (SELVETIX.Variables.PenClass item in Device.SelectedScreen().Pen)
                    {
                        if ((!double.IsNaN(item.Serie.MaxY)) && (!double.IsNaN(item.Serie.MinY)))
                        {
                            if (First)
                            {
                                minY = item.Serie.MinY;
                                maxY = item.Serie.MaxY;
                                First = false;
                            }
                            else
                            {
                                if (item.Serie.MinY < minY)
                                    minY = item.Serie.MinY;
                                if (item.Serie.MaxY > maxY)
                                    maxY = item.Serie.MaxY;
                            }
                        }
                    }

                    double minVall = 0.0;
                    double maxVall = 0.0;
                    double diap = 0.0;
                    foreach (SELVETIX.Variables.PenClass item in Device.SelectedScreen().Pen)
                    {
                        if ((!double.IsNaN(item.Serie.MaxY)) && (!double.IsNaN(item.Serie.MinY)))
                        {
                            minVall = item.Serie.MinY;
                            maxVall = item.Serie.MaxY;
                            diap = maxVall - minVall;
                            diap = diap * 0.05;
                            minVall -= diap;
                            maxVall += diap;
                            if (minVall > 1 || minVall < -1)
                                minVall = Math.Floor(minVall);
                            if (maxVall > 1 || maxVall < -1)
                                maxVall = Math.Ceiling(maxVall);

                            item.MinVal = minVall;
                            item.MaxVal = maxVall;
                        }
                        else
                        {
                            if (minY > 1 || minY < -1)
                                minY = Math.Floor(minY);
                            if (maxY > 1 || maxY < -1)
                                maxY = Math.Ceiling(maxY);
                            item.MinVal = minY;
                            item.MaxVal = maxY;
                        }

                    }

                    // Unlike ZoomAll, this refreshes only the min/max column and does not call
                    // ReDrawScreen.
                    RefreshMinMaxValCol();
                }
                SuperChart.Visible = true;
            }
            catch (Exception exc)
            {
                SuperChart.Visible = true;
                MessageBox.Show(Constants_Enums.ErrorCaption + ": " + exc.Message, Constants_Enums.ErrorCaption);
            }
        }

        /// <summary>
        /// Setting the scrollbar scale to 1 shows the full X span.
        /// </summary>
        private void SuperZoomAll()
        {
            this.SuperChart.ChartArea.AxisX.ScrollBar.Scale = 1;
            double minY = 0.0;
            double maxY = 0.0;

            bool First = true;
            foreach (SELVETIX.Variables.PenClass item in Device.SelectedScreen().Pen)
            {
                // Only checked pens with non-NaN ranges affect the Y axis here, unlike ZoomAll,
                // which uses every pen.
                if ((!double.IsNaN(item.Serie.MaxY)) && (!double.IsNaN(item.Serie.MinY))&&item.Checked)
                {
                    if (First)
                    {
                        minY = item.Serie.MinY;
                        maxY = item.Serie.MaxY;
                        First = false;
                    }
                    else
                    {
                        if (item.Serie.MinY < minY)
                            minY = item.Serie.MinY;
                        if (item.Serie.MaxY > maxY)
                            maxY = item.Serie.MaxY;
                    }
                }
            }

            // With no qualifying pen the Y axis is left unchanged.
            if (First)
                return;
            // Pads the combined range by 5% on each side without rounding, e.g. 0..100 gives
            // -5..105.
            double diap = maxY - minY;
            diap = diap * 0.05;
            maxY += diap;
            minY -= diap;
            SuperChart.ChartArea.AxisY.Max = maxY;
            SuperChart.ChartArea.AxisY.Min = minY;
        }

        private void PrintGraph()
        {
            if (this.Device != null)
            {
                

                // The cursor-position label is hidden and the chart made non-opaque only while the
                // image is taken; both are restored after the preview closes.
                SuperChart.ChartLabels["CursorPosLabel"].Visible = false;
                
                this.SuperChart.Style.Opaque = false;
                SuperChart.Refresh();
                this.c1PrintDocument1.DocEngine.Clear();
                this.c1PrintDocument1.PageSettings.Landscape = true;

                this.c1PrintDocument1.PageSettings.Margins.Bottom = 30;
                this.c1PrintDocument1.PageSettings.Margins.Top = 30;
                this.c1PrintDocument1.PageSettings.Margins.Left = 60;
                this.c1PrintDocument1.PageSettings.Margins.Right = 30;

                this.c1PrintDocument1.StartDoc();
                // The SuperChart image is always taken first; in SupperScreen mode it is disposed
                // and replaced by a copy of ultraChart1's image.
                System.Drawing.Image image = this.SuperChart.GetImage();
                if (Device.ScreenType == (byte)Constants_Enums.Screenum.SupperScreen)
                {
                    image.Dispose();
                    image = (System.Drawing.Bitmap)ultraChart1.Image.Clone();
                }
                // The layout is landscape, with the image aligned bottom-centre in the area set by
                // the numeric arguments.
                this.c1PrintDocument1.RenderDirectImage(0, 0, image, 274, 180, new ImageAlignDef (ImageAlignHorzEnum.Center, ImageAlignVertEnum.Bottom, true, true, true, false, false));
                // The title holds the device name and the visible X-axis range of SuperChart; it
                // goes at the top in normal mode and below the image in SupperScreen mode.
                if (Device.ScreenType != (byte)Constants_Enums.Screenum.SupperScreen)
                {
                    using (Font titleFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
                    {
                        c1PrintDocument1.RenderDirectText(0, 5, Device.Name + "   ( " +
                            DateTime.FromOADate(SuperChart.ChartArea.AxisX.Min).ToString("dd.MM.yyyy HH:mm:ss") + " ... " +
                            DateTime.FromOADate(SuperChart.ChartArea.AxisX.Max).ToString("dd.MM.yyyy HH:mm:ss") + " )", 200,
                            titleFont, Color.Black, AlignHorzEnum.Center);
                    }
                }
                else
                {
                    Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea = this.ultraChart1.CompositeChart.ChartAreas[0];

                    chartArea.Axes.FromKey("axisX");

                    using (Font titleFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold))
                    {
                        c1PrintDocument1.RenderDirectText(0, 185, Device.Name + "   ( " +
                            DateTime.FromOADate(SuperChart.ChartArea.AxisX.Min).ToString("dd.MM.yyyy HH:mm:ss") + " ... " +
                            DateTime.FromOADate(SuperChart.ChartArea.AxisX.Max).ToString("dd.MM.yyyy HH:mm:ss") + " )", 200,
                            titleFont, Color.Black, AlignHorzEnum.Center);
                    }
                }

                // The footer line carries the print date in dd.MM.yyyy format.
                using (Font footerFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular))
                {
                    c1PrintDocument1.RenderDirectText(0, 190,
                                "Zalvorio DataViewStudio            " +  Constants_Enums.PrintDateText + ": " +
                                DateTime.Now.ToString("dd.MM.yyyy") +
                                "                                                              www.zalvorio.example",
                                200, footerFont, System.Drawing.Color.Black, AlignHorzEnum.Left);
                }
                // The image is disposed only after EndDoc, once the document has been completed.
                this.c1PrintDocument1.EndDoc();
                image.Dispose();

                PrintPreviewForm.Text = Constants_Enums.PrintGraphText;
                PrintPreviewForm.Document = this.c1PrintDocument1;
                // Toolbar button 3 of the preview is hidden while the dialog is open and shown
                // again afterwards, because PrintPreviewForm is shared with the other print
                // methods.
                PrintPreviewForm._ppv.ToolBar.Buttons[3].Visible = false;
                PrintPreviewForm.ShowDialog();
                PrintPreviewForm._ppv.ToolBar.Buttons[3].Visible = true;
                SuperChart.ChartLabels["CursorPosLabel"].Visible = true;
                this.SuperChart.Style.Opaque = true;
            }
        }

        private void SaveToFileGraph()
        {
            // если это полноэкр граф - (по индексу вкладки)
            SaveFileDialog.InitialDirectory = Constants_Enums.ImagesDIR;
            SaveFileDialog.Filter = "Bitmap (*.bmp)|*.bmp|EMF Enhanced Metafile " +
                "Format (*.emf)|*.emf|Graphics Interchange Format " +
                "(*.gif)|*.gif|Joint Photographic Experts Group " +
                "(*.jpg)|*.jpg|W3C Portable Network Graphics (*.png)|*.png";
            SaveFileDialog.DefaultExt = "bmp";
            SaveFileDialog.FileName = "image1";
            SaveFileDialog.OverwritePrompt = true;
            SaveFileDialog.CheckPathExists = true;
            SaveFileDialog.RestoreDirectory = false;
            SaveFileDialog.ValidateNames = true;
            if (this.SaveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Tab index 2 saves a copy of ultraChart1's image; every other tab saves
                // SuperChart through its own SaveImage.
                if (GraphDockingTab.SelectedIndex != 2)
                {
                    SuperChart.SaveImage(this.SaveFileDialog.FileName, this.getImageFormatFromDlg(this.SaveFileDialog.FilterIndex));
                }
                else
                {
                    // The cloned bitmap is disposed by the using block once it has been saved.
                    using (System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)ultraChart1.Image.Clone())
                    {
                        bmp.Save(this.SaveFileDialog.FileName, this.getImageFormatFromDlg(this.SaveFileDialog.FilterIndex));
                    }
                }
            }
        }

        /// <summary>
        /// FilterIndex is 1-based and follows the order of the SaveToFileGraph filter: 1 Bmp, 2
        /// Emf, 3 Gif, 4 Jpeg, 5 Png.
        /// </summary>
        private ImageFormat getImageFormatFromDlg(int index)
        {
            switch (index)
            {
                // Any index outside 1–5 falls through to Bmp.
                default:
                case 1: return ImageFormat.Bmp;
                case 2: return ImageFormat.Emf;
                case 3: return ImageFormat.Gif;
                case 4: return ImageFormat.Jpeg;
                case 5: return ImageFormat.Png;
            }
        }

        /// <summary>
        /// Sets the pens grid's print document to landscape, fit to page width, with the device
        /// name in the header and a dated footer, then opens it in the shared preview dialog.
        /// </summary>
        private void PrintPens()
        {
            if (this.Device != null)
            {
                // These are standard PrintDocument page settings, so the margins below are in
                // hundredths of an inch (bottom 1.6 in, others 0.4–0.6 in).
                this.PensGrid.PrintParameters.PrintDocument.DefaultPageSettings.Landscape = true;

                this.PensGrid.PrintParameters.Header = this.Device.Name + ":    " + Constants_Enums.PenPrintNameLabel;
                this.PensGrid.PrintParameters.Footer = "Zalvorio DataViewStudio            " + Constants_Enums.PrintDateText  + ": " +
                                                        DateTime.Now.ToString("dd.MM.yyyy") +
                                                        "                                                              www.zalvorio.example";

                this.PensGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Bottom = 160;
                this.PensGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Top = 40;
                this.PensGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Right = 40;
                this.PensGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Left = 60;

                // FitToPageWidth shrinks wide grids so every column fits on one page.
                this.PensGrid.PrintParameters.PrintGridFlags = C1.Win.C1FlexGrid.PrintGridFlags.FitToPageWidth;

                PrintPreviewForm.Text = Constants_Enums.PrintPensText;
                PrintPreviewForm.Document = this.PensGrid.PrintParameters.PrintDocument;
                PrintPreviewForm.ShowDialog();
            }
        }

        /// <summary>
        /// Sets up the lines grid the same way as PrintPens but without FitToPageWidth, so its
        /// columns print at their own widths.
        /// </summary>
        private void PrintLines()
        {
            if (this.Device != null)
            {
                this.LinesGrid.PrintParameters.PrintDocument.DefaultPageSettings.Landscape = true;

                this.LinesGrid.PrintParameters.Header = this.Device.Name + ":    " + Constants_Enums.LinPrintNameLabel;
                this.LinesGrid.PrintParameters.Footer = "Zalvorio DataViewStudio            " + Constants_Enums.PrintDateText  + ": " +
                                                        DateTime.Now.ToString("dd.MM.yyyy") +
                                                        "                                                              www.zalvorio.example";


                this.LinesGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Bottom = 160;
                this.LinesGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Top = 40;
                this.LinesGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Right = 40;
                this.LinesGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Left = 60;

                PrintPreviewForm.Text = Constants_Enums.PrintLinesText;
                PrintPreviewForm.Document = this.LinesGrid.PrintParameters.PrintDocument;
                PrintPreviewForm.ShowDialog();
            }
        }

        /// <summary>
        /// Events print in portrait orientation, unlike the other grids.
        /// </summary>
        private void PrintEvents()
        {
            if (this.Device != null)
            {
                this.EventsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Landscape = false;

                this.EventsGrid.PrintParameters.Header = this.Device.Name + ":    " + Constants_Enums.EventPrintNameLabel;
                this.EventsGrid.PrintParameters.Footer = "Zalvorio DataViewStudio            " + Constants_Enums.PrintDateText  + ": " +
                                                        DateTime.Now.ToString("dd.MM.yyyy") +
                                                        "                                                              www.zalvorio.example";

                this.EventsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Bottom = 160;
                this.EventsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Top = 40;
                this.EventsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Right = 40;
                this.EventsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Left = 60;

                this.EventsGrid.PrintParameters.PrintGridFlags = C1.Win.C1FlexGrid.PrintGridFlags.FitToPageWidth;

                PrintPreviewForm.Text = Constants_Enums.PrintEventsText;
                PrintPreviewForm.Document = this.EventsGrid.PrintParameters.PrintDocument;
                PrintPreviewForm.ShowDialog();
            }
        }

        /// <summary>
        /// The report tree prints landscape and fitted to page width, with the same margins as the
        /// other grids.
        /// </summary>
        private void PrintReps()
        {
            if (this.Device != null)
            {
                this.ReportsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Landscape = true;

                this.ReportsGrid.PrintParameters.Header = this.Device.Name + ":    " + Constants_Enums.RepNameLabel;
                this.ReportsGrid.PrintParameters.Footer = "Zalvorio DataViewStudio            " + Constants_Enums.PrintDateText  + ": " +
                                                        DateTime.Now.ToString("dd.MM.yyyy") +
                                                        "                                                              www.zalvorio.example";


                this.ReportsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Bottom = 160;
                this.ReportsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Top = 40;
                this.ReportsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Right = 40;
                this.ReportsGrid.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Left = 60;

                this.ReportsGrid.PrintParameters.PrintGridFlags = C1.Win.C1FlexGrid.PrintGridFlags.FitToPageWidth;

                PrintPreviewForm.Text = Constants_Enums.PrintRepsText;
                PrintPreviewForm.Document = this.ReportsGrid.PrintParameters.PrintDocument;
                PrintPreviewForm.ShowDialog();
            }
        }

        private void PrintValues()
        {
            if (this.Device != null)
            {
            }
        }
	}
}
