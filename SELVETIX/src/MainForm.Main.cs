/*
 * Entry point: sets the data folder paths, creating them when missing, and stops if DB.dll is not
 * beside the executable. It then shows a splash form while the single MainForm instance is built,
 * its charts are cleared and the five G3Layer layers are attached, and settings are loaded. The
 * static MForm is assigned before Application.Run, and Form1_Load relies on it to attach OnError
 * and OnEvent.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using C1.Common;
using C1.Win.C1Input;
using C1.Win.C1Command;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;
using C1.Win.C1PrintPreview;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.UltraChart.Core.Events;
using System.IO.Ports;
using SELVETIX.Variables;

namespace SELVETIX
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        [STAThread]
        static void Main()
        {
            
            // The data folders are built from this fixed base; ApplicationDIR is overwritten with
            // the startup folder further down, so only the derived folder paths keep the base.
            Constants_Enums.ApplicationDIR = @"C:\Zalvorio\DataViewStudio";

            Constants_Enums.ArhivesDIR = Constants_Enums.ApplicationDIR + "\\Arhives";
            if (!Directory.Exists(Constants_Enums.ArhivesDIR))
            {
                Directory.CreateDirectory(Constants_Enums.ArhivesDIR);
            }
            Constants_Enums.PrjDir = Constants_Enums.ApplicationDIR + "\\Projects";
            if (!Directory.Exists(Constants_Enums.PrjDir))
            {
                Directory.CreateDirectory(Constants_Enums.PrjDir);
            }
            Constants_Enums.ImagesDIR = Constants_Enums.ApplicationDIR + "\\Images";
            if (!Directory.Exists(Constants_Enums.ImagesDIR))
            {
                Directory.CreateDirectory(Constants_Enums.ImagesDIR);
            }
            Constants_Enums.ExcelFilesDIR = Constants_Enums.ApplicationDIR + "\\ExcelFiles";
            if (!Directory.Exists(Constants_Enums.ExcelFilesDIR))
            {
                Directory.CreateDirectory(Constants_Enums.ExcelFilesDIR);
            }
            // The report folder path is set but, unlike the other folders, not created here.
            Constants_Enums.ReportFilesDIR = Constants_Enums.ApplicationDIR + "\\ReportFiles";

            Constants_Enums.ApplicationDIR = Application.StartupPath;
            // Without DB.dll the program exits before any form is created.
            if (!File.Exists(Constants_Enums.ApplicationDIR + "\\DB.dll"))
            {
                MessageBox.Show("File DB.dll not found.\n Не найден файл DB.dll.", "ERROR | ОШИБКА");
                return;
            }


            LogoForm MLogo = new LogoForm();
            MLogo.Show("Copyright © 2016 НПП 'ЭЛЕМЕР', version 2.16, date 20.06.2019");

            MForm = new MainForm();
            // Starts the chart with no data series and no alarm zones, and with the first point
            // style not bound to any series.
            MForm.SuperChart.ChartGroups[0].ChartData.SeriesList.RemoveAll();
            MForm.SuperChart.ChartArea.PlotArea.AlarmZones.Clear();
            MForm.SuperChart.ChartGroups[0].ChartData.PointStylesList[0].SeriesIndex = -1;

            MForm.ultraChart1.LineChart.NullHandling = Infragistics.UltraChart.Shared.Styles.NullHandling.DontPlot;
            // Layers are attached in order 1 to 5; Form1_Load later puts the same five, in the
            // same order, into the legend.
            MForm.ultraChart1.CompositeChart.ChartLayers.Clear();
            MForm.ultraChart1.CompositeChart.ChartLayers.Add(MForm.G3Layer1);
            MForm.ultraChart1.CompositeChart.ChartLayers.Add(MForm.G3Layer2);
            MForm.ultraChart1.CompositeChart.ChartLayers.Add(MForm.G3Layer3);
            MForm.ultraChart1.CompositeChart.ChartLayers.Add(MForm.G3Layer4);
            MForm.ultraChart1.CompositeChart.ChartLayers.Add(MForm.G3Layer5);

            MForm.LoadSettings();
            // LoadSettings runs before the splash closes, and the splash then stays up for two
            // more seconds before the main form runs.
            System.Threading.Thread.Sleep(2000);
            MLogo.Hide();
            MLogo.Dispose();
            MLogo = null;

            Application.Run(MForm);
        }

        #region _________ ERROR _________
        /// <summary>
        /// Attached to Constants_Enums.ErrorEvent in Form1_Load; the body does nothing with the
        /// event.
        /// </summary>
        public void OnError(object sender, ErrorEventArgs e)
        {
        }
        #endregion
        #region _________ EVENT _________
        /// <summary>
        /// Attached to Constants_Enums.EVENTEvent in Form1_Load; the body does nothing with the
        /// event.
        /// </summary>
        public void OnEvent(object sender, EVENTEventArgs e)
        {
        }
        #endregion

    }
}
