/*
 * Context-menu and mouse handlers for the lines grid and the reports grid. Removing and adding
 * lines keep the lines-grid rows paired with the chart's X-axis value labels (row r with label
 * r-1) and end with LinesGridUpdate. A right click first selects the row under the mouse, so the
 * menu items act on that row. Most report items pass to shared functions. PrintPageItem_Click
 * renders a single report page's summary into the print document and opens it in print preview.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using C1.C1PrintDocument;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using System.Data.SqlClient;
using DB;
using SELVETIX.Variables;
using static SELVETIX.Variables.ReportClass;
using Infragistics.Win.UltraWinToolbars;

namespace SELVETIX
{
    /// <summary>
    /// MainForm - основная форма приложения
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            // Убираем линию на графике по этой строке в таблице
            int row = LinesGrid.RowSel;
            // Row 0 is the header, and RowSel can be out of range when nothing is selected.
            if (row < 1 || row >= LinesGrid.Rows.Count)
                return;
            ValueLabelsCollection lColl = SuperChart.ChartArea.AxisX.ValueLabels;
            if (LinesGrid.Rows[row].UserData is ValueLabel)
            {
                // The label is removed before the grid row, because the row's index gives the
                // label index row-1.
                lColl.RemoveAt(row - 1);
                SuperChart.Refresh();
            }
            // The grid row is removed even if it held no label, and LinesGridUpdate then renumbers
            // the rest.
            LinesGrid.Rows.Remove(row);
            // Обновляем список линий
            LinesGridUpdate();
        }

        /// <summary>
        /// Adds a line the same way as the grid's own add-row handler, but from the menu.
        /// </summary>
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            // Проверяем количество уже сделанных линий
            if (LinesGrid.Rows.Count > L4ColNum)
            {
                // Rows.Count includes the header row, and the limit matches the pens grid's line
                // columns.
                System.Windows.Forms.MessageBox.Show(Constants_Enums.LinAddErrText, Constants_Enums.WarningCaption);
                return;
            }
            // Вставляем новую строку
            int newLin = LinesGrid.Rows.Add().Index;
            // На графике
            ValueLabelsCollection lColl = SuperChart.ChartArea.AxisX.ValueLabels;
            // Для начала найдем положение - середину графика
            // минимум временной шкалы
            double min = SuperChart.ChartArea.AxisX.ScrollBar.Min;
            // максимум временной шкалы
            double max = SuperChart.ChartArea.AxisX.ScrollBar.Max;
            // положение texScale
            double tpos = (min + (max-min) * SuperChart.ChartArea.AxisX.ScrollBar.Value);
            // Добавляем линию
            int ind = lColl.Add(tpos, "L"+newLin.ToString());
            // The new label is a red triangle marker with a grid line, placed at the current
            // scroll position.
            lColl[ind].GridLine = true;
            lColl[ind].Appearance = ValueLabelAppearanceEnum.TriangleMarker;
            lColl[ind].Color = System.Drawing.Color.Red;
            lColl[ind].BackColor = System.Drawing.Color.White;
            lColl[ind].MarkerSize = L4ColNum;
            // Делаем подвижной
            lColl[ind].Moveable = true;
            // Обработчик
            lColl[ind].ValueChanged += new System.EventHandler(this.ValueLabelChangedHandler);            
            // Ячейки
            LinesGrid.SetCellStyle(newLin, 3, "ColorListStyle");
            // The time and colour cells get their editor styles so they are edited as a date and a
            // colour index.
            LinesGrid.SetCellStyle(newLin, 2, "TimeStyle");
            // Сохраняем ссылку на линию в строке
            LinesGrid.Rows[newLin].UserData = lColl[ind];
            // Обновляем
            LinesGridUpdate();
        }

        private void LinesGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int Row = LinesGrid.MouseRow;
            // Выделяем строку при нажатии правой кнопки мыши
            if ((e.Button == MouseButtons.Right) && (Row > 0))
            {
                // Selecting on right-click makes RowSel point at the clicked row before the
                // context menu acts on it.
                LinesGrid.Select(Row, 0);
            }
        }

        private void PrintLinesItem_Click(object sender, System.EventArgs e)
        {
            PrintLines();
        }

        private void ReportsGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int Row = ReportsGrid.MouseRow;
            // Выделяем строку при нажатии правой кнопки мыши
            if ((e.Button == MouseButtons.Right) && (Row > 0))
            {
                // Same as in the lines grid: the clicked report row is selected first, ignoring
                // the header.
                ReportsGrid.Select(Row, 0);
            }
        }

        private void AddRepItem_Click(object sender, System.EventArgs e)
        {
            AddRepFunc();
        }

        private void DelRepItem_Click(object sender, System.EventArgs e)
        {
            DelRepFunc();
        }

        private void EditRepItem_Click(object sender, System.EventArgs e)
        {
            EditRepFunc();
        }

        private void PrintRepItem_Click(object sender, System.EventArgs e)
        {
            PrintReps();
        }

        /// <summary>
        /// Prints the selected report page's summary; other row types, such as a report row, print
        /// nothing.
        /// </summary>
        private void PrintPageItem_Click(object sender, System.EventArgs e)
        {
            // Any error while building or showing the document is reported in a message box.
            try
            {

            // Выбран ли отчет
            if (ReportsGrid.Selection.r1 > 0)
            {
                // Only rows whose UserData is a ReportPageClass can be printed as a page.
                SELVETIX.Variables.ReportClass.ReportPageClass page = null;
                if (ReportsGrid.Rows[ReportsGrid.Selection.r1].UserData is ReportPageClass)
                {
                    page = ReportsGrid.Rows[ReportsGrid.Selection.r1].UserData as ReportPageClass;
                    // Чистим печать
                    c1PrintDocument1.DocEngine.Clear();
                    // Задаем метрики печати
                    c1PrintDocument1.PageSettings.Landscape = false;
                    // Margins are set before StartDoc so the page layout uses them.
                    c1PrintDocument1.PageSettings.Margins.Bottom = 30;
                    c1PrintDocument1.PageSettings.Margins.Top = 30;
                    c1PrintDocument1.PageSettings.Margins.Left = 80;
                    c1PrintDocument1.PageSettings.Margins.Right = 30;
                    // Начинаем документ
                    c1PrintDocument1.StartDoc();
                    // Печать заголовка
                    c1PrintDocument1.RenderDirectText(0, 5, Constants_Enums.ArhOWindowName + " " + Device.Name, 200, new Font(FontFamily.GenericSansSerif, 16, System.Drawing.FontStyle.Bold), Color.MediumBlue, AlignHorzEnum.Left);
                    // ReportType is cast to int to index the array of type names for the title.
                    c1PrintDocument1.RenderDirectText(0, MainForm.L9ColNum, Constants_Enums.RepPrintNameLabel + ": " + page.ParentReport.Name + " (" + Constants_Enums.ReportType[(int)page.ParentReport.ReportType] + ")", 200, new Font(FontFamily.GenericSansSerif, 14, System.Drawing.FontStyle.Bold), Color.Maroon, AlignHorzEnum.Left);

                    //** Страница
                    c1PrintDocument1.RenderDirectText(0, 45, Constants_Enums.RepTreeStartColLabel + ":        " + page.onEvent.ToString("dd.MM.yyyy HH:mm:ss"), 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);
                    // Each summary line has a fixed vertical place; the unit strings Razm and
                    // RazmInt come from the parent report.
                    c1PrintDocument1.RenderDirectText(0, 52, Constants_Enums.RepTreeEndColLabel + ":          " + page.offEvent.ToString("dd.MM.yyyy HH:mm:ss"), 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);
                    c1PrintDocument1.RenderDirectText(0, 65, Constants_Enums.RepTreeAverageColLabel + ":      " + page.Average.ToString("#.0000") + " " + page.ParentReport.Razm, 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);
                    c1PrintDocument1.RenderDirectText(0, 75, Constants_Enums.RepTreeMinColLabel + ":               " + page.MinVal.ToString("#.0000") + " " + page.ParentReport.Razm, 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);
                    c1PrintDocument1.RenderDirectText(0, 82, Constants_Enums.RepTreeMinTimeColLabel + ":  " + page.MinValTime.ToString("dd.MM.yyyy HH:mm:ss"), 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);
                    c1PrintDocument1.RenderDirectText(0, 95, Constants_Enums.RepTreeMaxColLabel + ":               " + page.MaxVal.ToString("#.0000") + " " + page.ParentReport.Razm, 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);
                    c1PrintDocument1.RenderDirectText(0, 102, Constants_Enums.RepTreeMaxTimeColLabel + ": " + page.MaxValTime.ToString("dd.MM.yyyy HH:mm:ss"), 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);
                    c1PrintDocument1.RenderDirectText(0, 115, Constants_Enums.RepTreeIntegrColLabel + ":    " + page.Integr.ToString("#.0000") + " " + page.ParentReport.RazmInt, 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);
                    c1PrintDocument1.RenderDirectText(0, 125, Constants_Enums.RepTreeBreaksColLabel + ":  " + page.BreaksCount.ToString(), 200, new Font(FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold), Color.Black, AlignHorzEnum.Left);

                    // Конец печати две строки низ листа
                    c1PrintDocument1.RenderDirectText(0, 265, "Zalvorio DataViewStudio            " + Constants_Enums.PrintDateText + ": " + System.DateTime.Now.ToString("dd.MM.yyyy") + "                                                              www.zalvorio.ru", 200, new Font(FontFamily.GenericSansSerif, 8), Color.Black, AlignHorzEnum.Left);
                    // EndDoc must come before the document is given to the preview, or the
                    // rendered pages are incomplete.
                    c1PrintDocument1.EndDoc();
                    PrintPreviewForm.Text = Constants_Enums.PrintRepsPageText;
                    PrintPreviewForm.Document = c1PrintDocument1;
                    // The preview is modal, so the handler returns only after the user closes it.
                    PrintPreviewForm.ShowDialog();
                }
            }
            }catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(Constants_Enums.ErrorCaption + ": " + ex.Message, Constants_Enums.ErrorCaption);
            }
        }

        private void RepToExcelItem_Click(object sender, System.EventArgs e)
        {
            RepToExcel();
        }
    }
}
