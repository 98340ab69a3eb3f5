/*
 * Declares the state and controls of the main viewer window, which lets the user switch between
 * loaded devices. A device entry is chosen by index from DevicesList. The CurDevIndex setter first
 * lets the current device refuse to hide its screen, then shows or hides the data tabs, the
 * general view panel and dock area 1. It also calls GeneralTabRefresh for the new index. Constant
 * tables give column positions for three grid layouts, and five chart layers keep their own
 * running Y range. The constructor builds the controls, and Dispose releases the designer
 * container.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Resources;
using Microsoft.Win32;

using C1.Win.C1Input;
using C1.Win.C1Command;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;
using C1.C1PrintDocument;
using C1.C1Excel;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Chart.Util;
using C1.Win.C1Chart.Export;

namespace SELVETIX
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region [  defines  ]

        /// <summary>
        /// As public const strings, these values are copied into any referencing assembly when it
        /// is compiled, so a change here reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const string prgVersion = "version 2.16";
        public const string prgDate = "date 20.06.2019";

        /// <summary>
        /// The CurDevIndex setter reaches the dock manager through this static field rather than
        /// through this, so MForm must refer to this form before the index is set; otherwise that
        /// access throws a NullReferenceException.
        /// </summary>
        public static MainForm MForm;

        //    номера полей описания устройства
        const int NameColNum = 0;
        /// <summary>
        /// Several names share a number (1 through 5 each appear twice) because they index
        /// different grid layouts; a column number is only meaningful with the grid whose layout it
        /// belongs to, so mixing the two sets reads the wrong field.
        /// </summary>
        const int RazmColNum = 1;
        const int UstValColNum = 1;
        const int ErrColNum = 2;
        const int UstTypeColNum = 2;
        const int ColorColNum = 3;
        const int UstGisterColNum = 3;
        const int WidthColNum = 4;
        const int UstMajorColNum = 4;
        const int LineStyleColNum = 5;
        const int UstDelayColNum = 5;
        const int FiltrColNum = 6;
        /// <summary>
        /// L1 through L10 take ten consecutive columns, 7 to 16, so the Nth of them is at column 6
        /// + N, e.g. L4 at 10.
        /// </summary>
        const int L1ColNum = 7;
        const int L2ColNum = 8;
        const int L3ColNum = 9;
        const int L4ColNum = 10;
        const int L5ColNum = 11;
        const int L6ColNum = 12;
        const int L7ColNum = 13;
        const int L8ColNum = 14;
        const int L9ColNum = 15;
        const int L10ColNum = 16;
        /// <summary>
        /// The range pair at columns 17 and 18 sits between the L block and the Y block, so
        /// inserting a column anywhere earlier shifts every number from here to CommentsColNum.
        /// </summary>
        const int MinValColNum = 17;
        const int MaxValColNum = 18;
        /// <summary>
        /// Five axis columns, 19 to 23, one for each of the Y1 to Y5 tab pages and checkboxes
        /// declared below, so the Nth axis column is 18 + N.
        /// </summary>
        const int Y1ColNum = 19;
        const int Y2ColNum = 20;
        const int Y3ColNum = 21;
        const int Y4ColNum = 22;
        const int Y5ColNum = 23;
        const int CommentsColNum = 24;
        //    номера полей таблицы значений
        const int TypeColNum = 1;
        /// <summary>
        /// Column 0 has no name in this table, and the pairs Type/Start at 1 and Per/End at 2 again
        /// reuse a position for two meanings.
        /// </summary>
        const int StartColNum = 1;
        const int PerColNum = 2;
        const int EndColNum = 2;
        const int AverageColNum = 3;
        /// <summary>
        /// Each extreme is followed by its time column (Min 4 then MinTime 5, Max 6 then MaxTime
        /// 7), so a value and its timestamp always sit side by side.
        /// </summary>
        const int MinColNum = 4;
        const int MinTimeColNum = 5;
        const int MaxColNum = 6;
        const int MaxTimeColNum = 7;
        const int IntegrColNum = 8;
        const int BreaksColNum = 9;
        //    номера полей таблицы ивентов
        const int evNameColNum = 0;
        /// <summary>
        /// Event table layout: name, color, comments at columns 0, 1 and 2.
        /// </summary>
        const int evColorColNum = 1;
        const int evCommentsColNum = 2;

        #endregion
        #region [  forms  ]

        /// <summary>
        /// These dialogs are created as field initializers, so they exist before
        /// InitializeComponent runs and one instance of each is reused for every opening; GraphikF
        /// and DiskretF are not created here and stay null until assigned.
        /// </summary>
        public ArhivOpenForm ArhivOpenDialog = new ArhivOpenForm();
		public Chart.GraphikForm GraphikF;
		public Chart.DiskretForm DiskretF;
		public DataUpdate UpdateDialog = new DataUpdate();
		public SettingsForm SettingsF = new SettingsForm();
		public ArhivSelectForm ArhiveSelectDialog = new ArhivSelectForm();
		public ArhivCopyForm ArhivCopyDialog = new ArhivCopyForm();
		public ArhivDelForm ArhivDelDialog = new ArhivDelForm();
		public ArhivADDForm ArhivADDialog = new ArhivADDForm();
		public PenAddForm PenAddDialog = new PenAddForm();
		public ReportAddForm RepAddDialog = new ReportAddForm();
		public C1PrintPreviewForm PrintPreviewForm = new C1PrintPreviewForm();
		public AboutForm AboutWindow = new AboutForm();

        #endregion
        #region [  vars  ]

        /// <summary>
        /// The Device getter casts every entry to DeviceVariables, so anything else stored here
        /// makes that cast throw.
        /// </summary>
        private System.Collections.ArrayList DevicesList = new System.Collections.ArrayList();
        /// <summary>
        /// -1 is the starting value and means no device is selected, which makes Device return
        /// null.
        /// </summary>
        private int pCurDevIndex = -1;
        public int CurDevIndex
        {
            set
            {
                // Assigning the value already held does nothing, so reselecting the current device
                // neither asks it to hide nor refreshes the general tab.
                if (value != pCurDevIndex)
                {
                    // If the outgoing device's HideScreen returns false, the setter returns at
                    // once, the previous device stays current and no view is changed.
                    if ((pCurDevIndex != -1) && (Device != null))
                        if (!Device.HideScreen())
                            return;

                    // -1 clears the index and hides the data tabs, the general panel and dock
                    // area 1; no refresh is done for it.
                    if (value == -1)
                    {
                        pCurDevIndex = value;
                        DataArrTabCntrl.Visible = false;
                        GeneralViewPnl.Visible = false;
                        MForm.ultraDockManager1.DockAreas[1].Closed = true;
                    }
                    else
                    {
                        // The index is stored before GeneralTabRefresh, so the refresh and
                        // anything it calls see the new device through Device.
                        pCurDevIndex = value;
                        GeneralTabRefresh();
                        DataArrTabCntrl.Visible = true;
                        GeneralViewPnl.Visible = true;
                        // Dock area 1 is open exactly when a device index other than -1 was set
                        // last, and closed on -1.
                        MForm.ultraDockManager1.DockAreas[1].Closed = false;
                    }
                }
            }
            get { return pCurDevIndex; }
        }

        public SELVETIX.Variables.DeviceVariables Device
        {
            get
            {
                // The bounds check returns null for a stale index, e.g. with 2 devices an index of
                // 2 gives null rather than an out-of-range exception, so callers must test the
                // result.
                if ((CurDevIndex >= 0) && (CurDevIndex < DevicesList.Count))
                    return (SELVETIX.Variables.DeviceVariables)(DevicesList[CurDevIndex]);
                else
                    return null;
            }
        }

        #endregion
        #region [  controls definition  ]

		/// <summary>
		/// Grid cell styles kept as fields so the same style objects can be reused across cells
		/// rather than rebuilt.
		/// </summary>
		private C1.Win.C1FlexGrid.CellStyle ColorListStyle;
		private C1.Win.C1FlexGrid.CellStyle WidthListStyle;
        private C1.Win.C1FlexGrid.CellStyle LineStyleStyle;
		/// <summary>
		/// Public so code outside this form can read or set the chart series it works on.
		/// </summary>
		public C1.Win.C1Chart.ChartDataSeries selSerie;
		public System.Windows.Forms.Panel GraphPanel;
		private System.Windows.Forms.Panel GeneralViewPnl;
		private System.Windows.Forms.HScrollBar ScrollSpeedBar;
		private System.Windows.Forms.ContextMenu ArhCloseCmenu;
		private System.Windows.Forms.MenuItem CloseArhItem;
        /// <summary>
        /// The CurDevIndex setter opens and closes DockAreas[1] of this manager, so reordering its
        /// dock areas changes which pane follows device selection.
        /// </summary>
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _MainFormAutoHideControl;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
        private C1.Win.C1FlexGrid.C1FlexGrid PensGrid;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private System.Windows.Forms.ImageList SingleImgsList;
        private System.Windows.Forms.ImageList PensColorList;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ShkalaNumElCombo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor GridStepCombo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor PaperColorCombo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor FontColorCombo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor GridColorCombo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ScalePaperCombo;
        private System.Windows.Forms.ImageList PensWidthList;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager UltraToolTipManager;
        private C1.Win.C1Input.C1DateEdit maxDateEdit;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
        private C1.Win.C1FlexGrid.C1FlexGrid ValuesGrid;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow10;
        private C1.Win.C1FlexGrid.C1FlexGrid EventsGrid;
        private System.Windows.Forms.ImageList LineStyleList;
        private System.Windows.Forms.ImageList GraphTypeList;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor GraphTypeCombo;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager uToolbars;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea2;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea3;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea4;
        /// <summary>
        /// Shown only while a device is selected, as set in CurDevIndex.
        /// </summary>
        private System.Windows.Forms.TabControl DataArrTabCntrl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label ToolTipLabel;
        private C1.Win.C1Command.C1DockingTab GraphDockingTab;
        private C1.Win.C1Command.C1DockingTabPage SuperTabPage;
        private C1.Win.C1Chart.C1Chart SuperChart;
        public C1.Win.C1Command.C1DockingTabPage SimpleTabPage;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private C1.Win.C1FlexGrid.C1FlexGrid LinesGrid;
        private System.Windows.Forms.ContextMenu LinesCMenu;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem PrintLinesItem;
        private C1.C1PrintDocument.C1PrintDocument c1PrintDocument1;
        private System.Windows.Forms.ContextMenu GraphCMenu;
        private System.Windows.Forms.MenuItem ToTimeItem;
        private System.Windows.Forms.MenuItem AddLineItem;
        private System.Windows.Forms.MenuItem ShowAllItem;
        private System.Windows.Forms.MenuItem CopyItem;
        private System.Windows.Forms.MenuItem SaveToFileItem;
        private System.Windows.Forms.MenuItem PrintGraphItem;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        private C1.C1Excel.C1XLBook XLBook;
        private System.Windows.Forms.ContextMenu PensGridCMenu;
        private System.Windows.Forms.MenuItem AddPenItem;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem DelPenItem;
        private System.Windows.Forms.MenuItem EditPenItem;
        private System.Windows.Forms.MenuItem PrintPenItem;
        private System.Windows.Forms.ContextMenu ValuesCMenu;
        private System.Windows.Forms.MenuItem ToExcelItem;
        private System.Windows.Forms.MenuItem PrintValItem;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem ShowPointItem;
        private System.Windows.Forms.MenuItem SearchInTableItem;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem SelOffItem;
        private C1.Win.C1FlexGrid.C1FlexGrid ReportsGrid;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow11;
        private System.Windows.Forms.ContextMenu ReportsGridCMenu;
        private System.Windows.Forms.MenuItem AddRepItem;
        private System.Windows.Forms.MenuItem DelRepItem;
        private System.Windows.Forms.MenuItem EditRepItem;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem PrintRepItem;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
		private System.Windows.Forms.MenuItem PrintPageItem;
        private System.Windows.Forms.MenuItem RepToExcelItem;
        private System.Windows.Forms.Panel Waiting;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage1;
        private Infragistics.Win.UltraWinChart.UltraChart ultraChart1;
        /// <summary>
        /// One tab per Y axis, Y1 to Y5, plus one for X; the Y tabs line up with the five axis
        /// columns of the device description table.
        /// </summary>
        private System.Windows.Forms.TabControl AxesTabCntrl;
        private System.Windows.Forms.TabPage Y1page;
        private System.Windows.Forms.TabPage Y2page;
        private System.Windows.Forms.TabPage Y3page;
        private System.Windows.Forms.TabPage Y4page;
        private System.Windows.Forms.TabPage Y5page;
        private System.Windows.Forms.TabPage Xpage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox Y1Name;
        private System.Windows.Forms.CheckBox Y1chkBox;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor tickPercentageEditor;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor tickIntervalTypeEditor;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor tickIntervalEditor;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor tickmarkStyleEditor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox Y2chkBox;
        private System.Windows.Forms.CheckBox Y3chkBox;
        private System.Windows.Forms.CheckBox Y4chkBox;
        private System.Windows.Forms.CheckBox Y5chkBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox LegendLocationCmb;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox LegendVisChk;
        private System.Windows.Forms.TextBox TitleTop;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TrackBar chart1_axisYExtent;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox Y2Name;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TrackBar chart1_axisY2Extent;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox Y3Name;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TrackBar chart1_axisY3Extent;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox Y4Name;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TrackBar chart1_axisY4Extent;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox Y5Name;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TrackBar chart1_axisY5Extent;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        /// <summary>
        /// The tick, range and position editors repeat for each Y axis; unsuffixed names belong to
        /// the first axis and suffixes 2 to 5 to the others, so an edit to one axis's handling
        /// usually has to be repeated for the rest.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor PercTickInt;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor NumTickInt;
        private System.Windows.Forms.ComboBox TiksIntType;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMax;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMin;
        private System.Windows.Forms.ComboBox RangeType;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox LRaxisPos;
        private System.Windows.Forms.ComboBox LRaxisPos2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMax2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMin2;
        private System.Windows.Forms.ComboBox RangeType2;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor PercTickInt2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor NumTickInt2;
        private System.Windows.Forms.ComboBox TiksIntType2;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox LRaxisPos3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMax3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMin3;
        private System.Windows.Forms.ComboBox RangeType3;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor PercTickInt3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor NumTickInt3;
        private System.Windows.Forms.ComboBox TiksIntType3;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox LRaxisPos4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMax4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMin4;
        private System.Windows.Forms.ComboBox RangeType4;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor PercTickInt4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor NumTickInt4;
        private System.Windows.Forms.ComboBox TiksIntType4;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.ComboBox LRaxisPos5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMax5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor RangeMin5;
        private System.Windows.Forms.ComboBox RangeType5;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor PercTickInt5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor NumTickInt5;
        private System.Windows.Forms.ComboBox TiksIntType5;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.ComboBox comboBox4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor6;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor7;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor8;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TrackBar trackBar2;
        private System.Windows.Forms.TrackBar TextSizeTB;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox ScrollCheck;
        private System.Windows.Forms.CheckBox TimeTypeChk;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region [  Vars  ]

        /// <summary>
        /// Both start at -1, an index no grid row or column has, so the first real cell seen never
        /// matches the start value.
        /// </summary>
        private int _lastRow = -1;
        private int _lastCol = -1;
        private int si = 0;
        private int pi = 0;

        /// <summary>
        /// Zero until set elsewhere; axisXmin and axisXmax being equal at 0.0 describes an empty X
        /// range.
        /// </summary>
        private int dist = 0;
        private double axisXmin = 0.0;
        private double axisXmax = 0.0;

        // переменные для 3D графика
        Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance G3Layer1 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
        /// <summary>
        /// Each layer's max starts at double.MinValue and min at double.MaxValue, so the first real
        /// value compared with them replaces both; until then min is greater than max, which marks
        /// a layer that has seen no value.
        /// </summary>
        double G3L1MaxY = double.MinValue;
        double G3L1MinY = double.MaxValue;

        /// <summary>
        /// Layers 2 to 5 repeat the same layer-plus-range pattern, one per Y axis, so the five sets
        /// must be kept in step when the pattern changes.
        /// </summary>
        Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance G3Layer2 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
        double G3L2MaxY = double.MinValue;
        double G3L2MinY = double.MaxValue;

        Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance G3Layer3 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
        double G3L3MaxY = double.MinValue;
        double G3L3MinY = double.MaxValue;

        Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance G3Layer4 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
        double G3L4MaxY = double.MinValue;
        double G3L4MinY = double.MaxValue;

        Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance G3Layer5 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
        double G3L5MaxY = double.MinValue;
        double G3L5MinY = double.MaxValue;

        #endregion

		/// <summary>
		/// Both scales start at 1, which leaves values unscaled until they are changed.
		/// </summary>
		double xScale=1;
		double yScale=1;
		/// <summary>
		/// Field initializers run when the instance is created, so this holds the moment the form
		/// object was constructed, not the moment it was shown.
		/// </summary>
		DateTime dTime = DateTime.Now;

            /// <summary>
            /// The field initializers above have already run when this body starts, so the dialogs
            /// and chart layers exist before InitializeComponent creates and lays out the designer
            /// controls.
            /// </summary>
            public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
		}

		// Mono's autoscale first fits each tab page to its scaled tab control, which moves the page's anchored
		// controls by the growth, and then scales those controls too; so the pages lay out after the scaling.
		protected override void ScaleCore(float dx, float dy)
		{
			TabControl[] tabs = { GraphDockingTab, AxesTabCntrl };
			foreach (TabControl t in tabs) foreach (TabPage p in t.TabPages) p.SuspendLayout();
			base.ScaleCore(dx, dy);
			foreach (TabControl t in tabs) foreach (TabPage p in t.TabPages) p.ResumeLayout();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose (disposing true); on the
			// finalizer path they are left alone.
			if( disposing )
			{
				// components can be null when the designer added nothing that needs it, hence the
				// check before disposing.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call always runs, on both paths, so the form's own window resources are
			// released even when disposing is false.
			base.Dispose( disposing );
		}

    }
}
