/*
 * Builds the main window's controls: the pen, ruler, event, report and value grids with their
 * context menus and handlers, the scroll-speed bar and the scale and paper-colour selectors, then
 * hands the rest of setup to Part2 through Part8 in order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;
using C1.Win.C1FlexGrid;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid.Util;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using System.Collections.Generic;
using Infragistics.Win.Misc;
using C1.C1Excel;
using C1.Win.C1Command;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Printing;
using C1.C1PrintDocument;


namespace SELVETIX
{
	public partial class MainForm : System.Windows.Forms.Form {

        /// <summary>
        /// Every control is constructed and put into BeginInit or SuspendLayout before any property
        /// is set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ScrollSpeedBar_ToolTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Скорость плавной прокрутки графика по оси времени", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.Appearance ScrollSpeedBar_AppearanceSkinned = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ScalePaperCombo_AppereanceSkinned = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ScalePaperCombo_ToolTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Масштаб", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.Appearance PaperColorCombo_AppereanceSkinned = new Infragistics.Win.Appearance();
            this.PensGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.PensGridCMenu = new System.Windows.Forms.ContextMenu();
            this.AddPenItem = new System.Windows.Forms.MenuItem();
            this.DelPenItem = new System.Windows.Forms.MenuItem();
            this.EditPenItem = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.PrintPenItem = new System.Windows.Forms.MenuItem();
            this.LinesGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.LinesCMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.PrintLinesItem = new System.Windows.Forms.MenuItem();
            this.EventsGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ReportsGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ReportsGridCMenu = new System.Windows.Forms.ContextMenu();
            this.AddRepItem = new System.Windows.Forms.MenuItem();
            this.DelRepItem = new System.Windows.Forms.MenuItem();
            this.EditRepItem = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.PrintRepItem = new System.Windows.Forms.MenuItem();
            this.PrintPageItem = new System.Windows.Forms.MenuItem();
            this.RepToExcelItem = new System.Windows.Forms.MenuItem();
            this.ValuesGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ValuesCMenu = new System.Windows.Forms.ContextMenu();
            this.ShowPointItem = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.ToExcelItem = new System.Windows.Forms.MenuItem();
            this.PrintValItem = new System.Windows.Forms.MenuItem();
            this.ScrollSpeedBar = new System.Windows.Forms.HScrollBar();
            this.ScalePaperCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.PaperColorCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.PensColorList = new System.Windows.Forms.ImageList(this.components);
            this.GridColorCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.GridStepCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ShkalaNumElCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.FontColorCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.GraphTypeCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.GraphTypeList = new System.Windows.Forms.ImageList(this.components);
            this.ArhCloseCmenu = new System.Windows.Forms.ContextMenu();
            this.CloseArhItem = new System.Windows.Forms.MenuItem();
            this.GeneralViewPnl = new System.Windows.Forms.Panel();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.GraphDockingTab = new C1.Win.C1Command.C1DockingTab();
            this.SuperTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.SuperChart = new C1.Win.C1Chart.C1Chart();
            this.GraphCMenu = new System.Windows.Forms.ContextMenu();
            this.SearchInTableItem = new System.Windows.Forms.MenuItem();
            this.SelOffItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.ToTimeItem = new System.Windows.Forms.MenuItem();
            this.AddLineItem = new System.Windows.Forms.MenuItem();
            this.ShowAllItem = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.CopyItem = new System.Windows.Forms.MenuItem();
            this.SaveToFileItem = new System.Windows.Forms.MenuItem();
            this.PrintGraphItem = new System.Windows.Forms.MenuItem();
            this.SimpleTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.c1DockingTabPage1 = new C1.Win.C1Command.C1DockingTabPage();
            this.ultraChart1 = new Infragistics.Win.UltraWinChart.UltraChart();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ScrollCheck = new System.Windows.Forms.CheckBox();
            this.TitleTop = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.LegendLocationCmb = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.LegendVisChk = new System.Windows.Forms.CheckBox();
            this.TextSizeTB = new System.Windows.Forms.TrackBar();
            this.label24 = new System.Windows.Forms.Label();
            this.AxesTabCntrl = new System.Windows.Forms.TabControl();
            this.Y1page = new System.Windows.Forms.TabPage();
            this.LRaxisPos = new System.Windows.Forms.ComboBox();
            this.RangeMax = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeMin = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeType = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.PercTickInt = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.NumTickInt = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.TiksIntType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Y1Name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Y1chkBox = new System.Windows.Forms.CheckBox();
            this.chart1_axisYExtent = new System.Windows.Forms.TrackBar();
            this.Y2page = new System.Windows.Forms.TabPage();
            this.LRaxisPos2 = new System.Windows.Forms.ComboBox();
            this.RangeMax2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeMin2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeType2 = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.PercTickInt2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.NumTickInt2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.TiksIntType2 = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.Y2Name = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chart1_axisY2Extent = new System.Windows.Forms.TrackBar();
            this.Y2chkBox = new System.Windows.Forms.CheckBox();
            this.Y3page = new System.Windows.Forms.TabPage();
            this.LRaxisPos3 = new System.Windows.Forms.ComboBox();
            this.RangeMax3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeMin3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeType3 = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.PercTickInt3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.NumTickInt3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.TiksIntType3 = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.Y3Name = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chart1_axisY3Extent = new System.Windows.Forms.TrackBar();
            this.Y3chkBox = new System.Windows.Forms.CheckBox();
            this.Y4page = new System.Windows.Forms.TabPage();
            this.LRaxisPos4 = new System.Windows.Forms.ComboBox();
            this.RangeMax4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeMin4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeType4 = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.PercTickInt4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.NumTickInt4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.TiksIntType4 = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.Y4Name = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.chart1_axisY4Extent = new System.Windows.Forms.TrackBar();
            this.Y4chkBox = new System.Windows.Forms.CheckBox();
            this.Y5page = new System.Windows.Forms.TabPage();
            this.LRaxisPos5 = new System.Windows.Forms.ComboBox();
            this.RangeMax5 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeMin5 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.RangeType5 = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.PercTickInt5 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.NumTickInt5 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.TiksIntType5 = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.Y5Name = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.chart1_axisY5Extent = new System.Windows.Forms.TrackBar();
            this.Y5chkBox = new System.Windows.Forms.CheckBox();
            this.Xpage = new System.Windows.Forms.TabPage();
            this.TimeTypeChk = new System.Windows.Forms.CheckBox();
            this.tickPercentageEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.tickIntervalTypeEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label5 = new System.Windows.Forms.Label();
            this.tickIntervalEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label6 = new System.Windows.Forms.Label();
            this.tickmarkStyleEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Waiting = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ToolTipLabel = new System.Windows.Forms.Label();
            this.DataArrTabCntrl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MainFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this._MainForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.uToolbars = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._MainForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.UltraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow10 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.SingleImgsList = new System.Windows.Forms.ImageList(this.components);
            this.PensWidthList = new System.Windows.Forms.ImageList(this.components);
            this.maxDateEdit = new C1.Win.C1Input.C1DateEdit();
            this.LineStyleList = new System.Windows.Forms.ImageList(this.components);
            this.ultraToolbarsDockArea1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea2 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea3 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea4 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.c1PrintDocument1 = new C1.C1PrintDocument.C1PrintDocument();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.XLBook = new C1.C1Excel.C1XLBook();
            this.dockableWindow11 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.ultraNumericEditor5 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditor6 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.ultraNumericEditor7 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.ultraNumericEditor8 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.trackBar2 = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.PensGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalePaperCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaperColorCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridColorCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridStepCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShkalaNumElCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontColorCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphTypeCombo)).BeginInit();
            this.GeneralViewPnl.SuspendLayout();
            this.GraphPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphDockingTab)).BeginInit();
            this.GraphDockingTab.SuspendLayout();
            this.SuperTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SuperChart)).BeginInit();
            this.c1DockingTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChart1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextSizeTB)).BeginInit();
            this.AxesTabCntrl.SuspendLayout();
            this.Y1page.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercTickInt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTickInt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1_axisYExtent)).BeginInit();
            this.Y2page.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMax2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMin2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercTickInt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTickInt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1_axisY2Extent)).BeginInit();
            this.Y3page.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMax3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMin3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercTickInt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTickInt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1_axisY3Extent)).BeginInit();
            this.Y4page.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMax4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMin4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercTickInt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTickInt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1_axisY4Extent)).BeginInit();
            this.Y5page.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMax5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeMin5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercTickInt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTickInt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1_axisY5Extent)).BeginInit();
            this.Xpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tickPercentageEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tickIntervalTypeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tickIntervalEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tickmarkStyleEditor)).BeginInit();
            this.panel2.SuspendLayout();
            this.Waiting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.DataArrTabCntrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow7.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uToolbars)).BeginInit();
            this.dockableWindow6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxDateEdit)).BeginInit();
            this.windowDockingArea3.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            this.SuspendLayout();
            // 
            // PensGrid
            // 
            this.PensGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.PensGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.PensGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.PensGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.PensGrid.ColumnInfo = "25,0,1,5,0,85,Columns:";
            this.PensGrid.ContextMenu = this.PensGridCMenu;
            this.PensGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PensGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.PensGrid.ExtendLastCol = true;
            this.PensGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.PensGrid.Location = new System.Drawing.Point(0, 26);
            this.PensGrid.Name = "PensGrid";
            this.PensGrid.Rows.DefaultSize = MinValColNum;
            this.PensGrid.Rows.MinSize = Y2ColNum;
            this.PensGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.PensGrid.ShowSort = false;
            this.PensGrid.Size = new System.Drawing.Size(1099, 159);
            this.PensGrid.StyleInfo = resources.GetString("PensGrid.StyleInfo");
            this.PensGrid.TabIndex = 4;
            this.PensGrid.Tree.Column = 0;
            this.PensGrid.Tree.LineColor = System.Drawing.Color.MediumBlue;
            this.PensGrid.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Complete;
            this.PensGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.PensGrid_AfterEdit);
            this.PensGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PensGrid_MouseDown);
            this.PensGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.PensGrid_OwnerDrawCell);
            this.PensGrid.AfterCollapse += new C1.Win.C1FlexGrid.RowColEventHandler(this.PensGrid_AfterCollapse);
            this.PensGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PensGrid_MouseMove);
            this.PensGrid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.PensGrid_BeforeEdit);
            // 
            // PensGridCMenu
            // 
            this.PensGridCMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AddPenItem,
            this.DelPenItem,
            this.EditPenItem,
            this.menuItem8,
            this.PrintPenItem});
            // 
            // AddPenItem
            // 
            this.AddPenItem.Index = 0;
            this.AddPenItem.Text = "Добавить перо";
            this.AddPenItem.Click += new System.EventHandler(this.AddPenItem_Click);
            // 
            // DelPenItem
            // 
            this.DelPenItem.Index = 1;
            this.DelPenItem.Text = "Удалить перо";
            this.DelPenItem.Click += new System.EventHandler(this.DelPenItem_Click);
            // 
            // EditPenItem
            // 
            this.EditPenItem.Index = 2;
            this.EditPenItem.Text = "Редактировать перо";
            this.EditPenItem.Click += new System.EventHandler(this.EditPenItem_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 3;
            this.menuItem8.Text = "-";
            // 
            // PrintPenItem
            // 
            this.PrintPenItem.Index = 4;
            this.PrintPenItem.Text = "Печать таблицы";
            this.PrintPenItem.Click += new System.EventHandler(this.PrintPenItem_Click);
            // 
            // LinesGrid
            // 
            this.LinesGrid.AllowAddNew = true;
            this.LinesGrid.AllowDelete = true;
            this.LinesGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.LinesGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.LinesGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.LinesGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.LinesGrid.ColumnInfo = "6,1,0,5,0,85,Columns:";
            this.LinesGrid.ContextMenu = this.LinesCMenu;
            this.LinesGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.LinesGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.LinesGrid.Location = new System.Drawing.Point(0, 26);
            this.LinesGrid.Name = "LinesGrid";
            this.LinesGrid.Rows.Count = 5;
            this.LinesGrid.Rows.DefaultSize = MinValColNum;
            this.LinesGrid.Rows.MinSize = Y2ColNum;
            this.LinesGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.LinesGrid.ShowCursor = true;
            this.LinesGrid.ShowSort = false;
            this.LinesGrid.Size = new System.Drawing.Size(1099, 159);
            this.LinesGrid.StyleInfo = resources.GetString("LinesGrid.StyleInfo");
            this.LinesGrid.TabIndex = 29;
            this.LinesGrid.Tree.Column = 0;
            this.LinesGrid.Tree.LineColor = System.Drawing.Color.MediumBlue;
            this.LinesGrid.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Complete;
            this.LinesGrid.BeforeDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.LinesGrid_BeforeDeleteRow);
            this.LinesGrid.BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_BeforeAddRow);
            this.LinesGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.LinesGrid_AfterEdit);
            this.LinesGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LinesGrid_MouseDown);
            this.LinesGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.LinesGrid_OwnerDrawCell);
            this.LinesGrid.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.LinesGrid_AfterDeleteRow);
            // 
            // LinesCMenu
            // 
            this.LinesCMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3,
            this.PrintLinesItem});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "Найти линейку";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "Удалить текущую";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "Добавить";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // PrintLinesItem
            // 
            this.PrintLinesItem.Index = 3;
            this.PrintLinesItem.Text = "Печать";
            this.PrintLinesItem.Click += new System.EventHandler(this.PrintLinesItem_Click);
            // 
            // EventsGrid
            // 
            this.EventsGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.EventsGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.EventsGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.EventsGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.EventsGrid.ColumnInfo = "3,0,1,5,0,85,Columns:";
            this.EventsGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.EventsGrid.ExtendLastCol = true;
            this.EventsGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.EventsGrid.Location = new System.Drawing.Point(0, 26);
            this.EventsGrid.Name = "EventsGrid";
            this.EventsGrid.Rows.DefaultSize = MinValColNum;
            this.EventsGrid.Rows.MinSize = Y2ColNum;
            this.EventsGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.EventsGrid.ShowCellLabels = true;
            this.EventsGrid.ShowSort = false;
            this.EventsGrid.Size = new System.Drawing.Size(1096, 159);
            this.EventsGrid.StyleInfo = resources.GetString("EventsGrid.StyleInfo");
            this.EventsGrid.TabIndex = 28;
            this.EventsGrid.Tree.Column = 0;
            this.EventsGrid.Tree.LineColor = System.Drawing.Color.MediumBlue;
            this.EventsGrid.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Complete;
            this.EventsGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.EventsGrid_AfterEdit);
            this.EventsGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.EventsGrid_OwnerDrawCell);
            // 
            // ReportsGrid
            // 
            this.ReportsGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.ReportsGrid.AllowEditing = false;
            this.ReportsGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.ReportsGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.ReportsGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.ReportsGrid.ColumnInfo = "10,0,1,5,0,85,Columns:";
            this.ReportsGrid.ContextMenu = this.ReportsGridCMenu;
            this.ReportsGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.ReportsGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.ReportsGrid.Location = new System.Drawing.Point(0, 26);
            this.ReportsGrid.Name = "ReportsGrid";
            this.ReportsGrid.Rows.DefaultSize = MinValColNum;
            this.ReportsGrid.Rows.MinSize = Y2ColNum;
            this.ReportsGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.ReportsGrid.ShowSort = false;
            this.ReportsGrid.Size = new System.Drawing.Size(1099, 159);
            this.ReportsGrid.StyleInfo = resources.GetString("ReportsGrid.StyleInfo");
            this.ReportsGrid.TabIndex = 25;
            this.ReportsGrid.Tree.Column = 0;
            this.ReportsGrid.Tree.LineColor = System.Drawing.Color.MediumBlue;
            this.ReportsGrid.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Complete;
            this.ReportsGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ReportsGrid_MouseDown);
            // 
            // ReportsGridCMenu
            // 
            this.ReportsGridCMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AddRepItem,
            this.DelRepItem,
            this.EditRepItem,
            this.menuItem11,
            this.PrintRepItem,
            this.PrintPageItem,
            this.RepToExcelItem});
            // 
            // AddRepItem
            // 
            this.AddRepItem.Index = 0;
            this.AddRepItem.Text = "Добавить отчёт";
            this.AddRepItem.Click += new System.EventHandler(this.AddRepItem_Click);
            // 
            // DelRepItem
            // 
            this.DelRepItem.Index = 1;
            this.DelRepItem.Text = "Удалить отчёт";
            this.DelRepItem.Click += new System.EventHandler(this.DelRepItem_Click);
            // 
            // EditRepItem
            // 
            this.EditRepItem.Index = 2;
            this.EditRepItem.Text = "Редактировать отчёт";
            this.EditRepItem.Click += new System.EventHandler(this.EditRepItem_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 3;
            this.menuItem11.Text = "-";
            // 
            // PrintRepItem
            // 
            this.PrintRepItem.Index = 4;
            this.PrintRepItem.Text = "Печать списка отчётов";
            this.PrintRepItem.Click += new System.EventHandler(this.PrintRepItem_Click);
            // 
            // PrintPageItem
            // 
            this.PrintPageItem.Index = 5;
            this.PrintPageItem.Text = "Печать страницы отчёта";
            this.PrintPageItem.Click += new System.EventHandler(this.PrintPageItem_Click);
            // 
            // RepToExcelItem
            // 
            this.RepToExcelItem.Index = 6;
            this.RepToExcelItem.Text = "Экспорт отчётов в MS Excel";
            this.RepToExcelItem.Click += new System.EventHandler(this.RepToExcelItem_Click);
            // 
            // ValuesGrid
            // 
            this.ValuesGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.ValuesGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.ValuesGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.ValuesGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.ValuesGrid.ColumnInfo = "3,0,1,5,0,85,Columns:";
            this.ValuesGrid.ContextMenu = this.ValuesCMenu;
            this.ValuesGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.ValuesGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.ValuesGrid.Location = new System.Drawing.Point(0, 26);
            this.ValuesGrid.Name = "ValuesGrid";
            this.ValuesGrid.Rows.DefaultSize = MinValColNum;
            this.ValuesGrid.Rows.MinSize = Y2ColNum;
            this.ValuesGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.ValuesGrid.ShowSort = false;
            this.ValuesGrid.Size = new System.Drawing.Size(1096, 159);
            this.ValuesGrid.StyleInfo = resources.GetString("ValuesGrid.StyleInfo");
            this.ValuesGrid.TabIndex = 25;
            this.ValuesGrid.Tree.Column = 0;
            this.ValuesGrid.Tree.LineColor = System.Drawing.Color.MediumBlue;
            this.ValuesGrid.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
            this.ValuesGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ValuesGrid_MouseDown);
            // 
            // ValuesCMenu
            // 
            this.ValuesCMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ShowPointItem,
            this.menuItem5,
            this.ToExcelItem,
            this.PrintValItem});
            // 
            // ShowPointItem
            // 
            this.ShowPointItem.Index = 0;
            this.ShowPointItem.Text = "Найти на графике";
            this.ShowPointItem.Click += new System.EventHandler(this.ShowPointItem_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "-";
            // 
            // ToExcelItem
            // 
            this.ToExcelItem.Index = 2;
            this.ToExcelItem.Text = "Экспорт в MS Excel";
            this.ToExcelItem.Click += new System.EventHandler(this.ToExcelItem_Click);
            // 
            // PrintValItem
            // 
            this.PrintValItem.Index = 3;
            this.PrintValItem.Text = "Печать";
            this.PrintValItem.Visible = false;
            this.PrintValItem.Click += new System.EventHandler(this.PrintValItem_Click);
            // 
            // ScrollSpeedBar
            // 
            this.ScrollSpeedBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ScrollSpeedBar.Cursor = System.Windows.Forms.Cursors.NoMoveHoriz;
            this.ScrollSpeedBar.Location = new System.Drawing.Point(1019, 8);
            this.ScrollSpeedBar.Name = "ScrollSpeedBar";
            this.ScrollSpeedBar.Size = new System.Drawing.Size(72, MinValColNum);
            this.ScrollSpeedBar.TabIndex = 9;
            ScrollSpeedBar_ToolTip.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ScrollSpeedBar_ToolTip.ToolTipText = "Скорость плавной прокрутки графика по оси времени";
            ScrollSpeedBar_AppearanceSkinned.AlphaLevel = ((short)(90));
            ScrollSpeedBar_AppearanceSkinned.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            ScrollSpeedBar_AppearanceSkinned.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            ScrollSpeedBar_AppearanceSkinned.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            ScrollSpeedBar_AppearanceSkinned.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            ScrollSpeedBar_AppearanceSkinned.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            ScrollSpeedBar_AppearanceSkinned.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            ScrollSpeedBar_ToolTip.ToolTipTitleAppearance = ScrollSpeedBar_AppearanceSkinned;
            this.UltraToolTipManager.SetUltraToolTip(this.ScrollSpeedBar, ScrollSpeedBar_ToolTip);
            this.ScrollSpeedBar.ValueChanged += new System.EventHandler(this.ScrollSpeedBar_ValueChanged);
            // 
            // ScalePaperCombo
            // 
            ScalePaperCombo_AppereanceSkinned.BackColor = System.Drawing.Color.WhiteSmoke;
            ScalePaperCombo_AppereanceSkinned.BackColor2 = System.Drawing.Color.Gray;
            ScalePaperCombo_AppereanceSkinned.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            ScalePaperCombo_AppereanceSkinned.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            ScalePaperCombo_AppereanceSkinned.BorderColor = System.Drawing.Color.Gray;
            ScalePaperCombo_AppereanceSkinned.TextHAlignAsString = "Center";
            ScalePaperCombo_AppereanceSkinned.TextVAlignAsString = "Middle";
            this.ScalePaperCombo.Appearance = ScalePaperCombo_AppereanceSkinned;
            this.ScalePaperCombo.AutoSize = true;
            this.ScalePaperCombo.DisplayMember = "";
            this.ScalePaperCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
            this.ScalePaperCombo.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ScalePaperCombo.DropDownListWidth = 110;
            this.ScalePaperCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ScalePaperCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            this.ScalePaperCombo.Location = new System.Drawing.Point(520, 8);
            this.ScalePaperCombo.Name = "ScalePaperCombo";
            this.ScalePaperCombo.Size = new System.Drawing.Size(88, Y3ColNum);
            this.ScalePaperCombo.TabIndex = Y4ColNum;
            ScalePaperCombo_ToolTip.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ScalePaperCombo_ToolTip.ToolTipText = "Масштаб";
            this.UltraToolTipManager.SetUltraToolTip(this.ScalePaperCombo, ScalePaperCombo_ToolTip);
            this.ScalePaperCombo.ValueMember = "";
            this.ScalePaperCombo.SelectionChanged += new System.EventHandler(this.ScalePaperCombo_SelectionChanged);
            // 
            // PaperColorCombo
            // 
            PaperColorCombo_AppereanceSkinned.BackColor = System.Drawing.Color.WhiteSmoke;
            PaperColorCombo_AppereanceSkinned.BackColor2 = System.Drawing.Color.Gray;
            PaperColorCombo_AppereanceSkinned.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            PaperColorCombo_AppereanceSkinned.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            PaperColorCombo_AppereanceSkinned.BorderColor = System.Drawing.Color.Gray;
            this.PaperColorCombo.Appearance = PaperColorCombo_AppereanceSkinned;
            this.PaperColorCombo.AutoSize = true;
            this.PaperColorCombo.DisplayMember = "";
            this.PaperColorCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
            this.PaperColorCombo.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.PaperColorCombo.DropDownListWidth = 39;
            this.PaperColorCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.PaperColorCombo.ImageList = this.PensColorList;
            this.PaperColorCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
            this.InitializeComponentPart8();
        }
    }
}
