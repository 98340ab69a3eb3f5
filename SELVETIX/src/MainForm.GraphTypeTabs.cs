/*
 * Reconfigures the main form whenever the user switches graph tabs, and guards the pens grid
 * against unwanted edits and wrong right-click selection. The selected tab index becomes
 * Device.ScreenType, and one of three branches runs for it. Each branch sets which toolbars,
 * tools, grid columns and dock panes are visible. Screen 0 shows the SuperChart line view with the
 * lines pane, screen 1 hands drawing to Device.ShowScreen, and screen 2 loads the Infragistics
 * composite chart's axes into the editor controls and then forces fixed ranges and titles. The
 * grid handlers use each row's UserData to decide which rows may be edited.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

namespace SELVETIX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs on every tab change, including repeated switches to the same view, so each branch
        /// must set every shared toolbar and column it cares about rather than rely on the state
        /// left by the previous branch.
        /// </summary>
        private void GraphDockingTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index (no tab selected) or a null Device leaves the whole UI unchanged,
            // since every step below reads Device.
            if (GraphDockingTab.SelectedIndex >= 0 &&Device != null)
            {
                // These four are enabled for every screen type; only the branches below differ.
                uToolbars.Tools["PrintMenuTool"].SharedProps.Enabled = true;
                uToolbars.Tools["ExcelPopupTool"].SharedProps.Enabled = true;
                uToolbars.Toolbars["DataAnalizeToolbar"].Visible = true;
                  uToolbars.Tools["EditPopupMenuTool"].SharedProps.Enabled = true;


                // The tab index is narrowed to a byte, so tab 0, 1 and 2 select the three branches
                // below; any other index runs none of them and only hides the zoom and pan tools
                // at the end.
                Device.ScreenType = (byte)GraphDockingTab.SelectedIndex;

                // The second tab's availability is re-read from the device database settings on
                // each selection change, so it follows SecondGraphEnable even after a tab switch.
                GraphDockingTab.TabPages[1].Enabled = Device.DBDevice.SecondGraphEnable;

                // The five Y columns are visible only on screen 2, where they correspond to the
                // composite chart's five Y axes; on screens 0 and 1 they are hidden.
                PensGrid.Cols[Y1ColNum].Visible =PensGrid.Cols[Y2ColNum].Visible= PensGrid.Cols[Y3ColNum].Visible=PensGrid.Cols[Y4ColNum].Visible=PensGrid.Cols[Y5ColNum].Visible=Device.ScreenType==2;

                // Line view: the device's own screen is hidden and the SuperChart toolbars, lines
                // menu and lines dock pane are shown.
                if (Device.ScreenType == 0)
                {
                    Device.HideScreen();

                    uToolbars.Toolbars["GraphPMT59ScaleToolBar"].Visible = false;
                    uToolbars.Toolbars["GraphPMT59ViewToolBar"].Visible = false;
                    uToolbars.Tools["Graph2menu"].SharedProps.Visible = false;

                    uToolbars.Toolbars["LinesToolbar"].Visible = true;
                    uToolbars.Tools["LinesPopupMenuTool"].SharedProps.Enabled = true;
                    uToolbars.Tools["PrintLinesTool"].SharedProps.Visible = true;
                    uToolbars.Toolbars["SuperGraphViewToolBar"].Visible = true;
                    uToolbars.Tools["Graph1menu"].SharedProps.Visible = true;

                    PensGrid.Cols[4].Visible = true;
                    PensGrid.Cols[5].Visible = true;
                    PensGrid.Cols[6].Visible = true;

                    C1.Win.C1Chart.ValueLabelsCollection vc = SuperChart.ChartArea.AxisX.ValueLabels;

                    // Shows column i+7 only when the X axis has more than i value labels. For
                    // example, with 3 labels and L4ColNum = 10, columns 7, 8 and 9 are shown and
                    // columns 10 through 16 are hidden.
                    for (int i = 0; i < L4ColNum; i++)
                    {
                        if (vc.Count > i)
                            PensGrid.Cols[i + 7].Visible = true;
                        else
                            PensGrid.Cols[i + 7].Visible = false;
                    }

                    // Min and max value columns only belong to screen 1, so they are hidden here.
                    PensGrid.Cols[MinValColNum].Visible = false;
                    PensGrid.Cols[MaxValColNum].Visible = false;
                    ultraDockManager1.ControlPanes["LinPan"].Show();
                }

                // Device screen view: the PMT59 scale and view toolbars replace the line toolbars,
                // and the lines pane is closed because line settings do not apply here.
                if (Device.ScreenType == 1)
                {
                    uToolbars.Toolbars["GraphPMT59ScaleToolBar"].Visible = true;
                    uToolbars.Tools["Graph2menu"].SharedProps.Visible = true;
                    uToolbars.Toolbars["GraphPMT59ViewToolBar"].Visible = true;

                    uToolbars.Toolbars["LinesToolbar"].Visible = false;
                    uToolbars.Tools["LinesPopupMenuTool"].SharedProps.Enabled = false;
                    uToolbars.Tools["PrintLinesTool"].SharedProps.Visible = false;
                    uToolbars.Toolbars["SuperGraphViewToolBar"].Visible = false;
                    uToolbars.Tools["Graph1menu"].SharedProps.Visible = false;

                    // Only column 4 and the min/max columns stay visible; the line columns are
                    // hidden by both fixed index and named constant.
                    PensGrid.Cols[4].Visible = true;
                    PensGrid.Cols[5].Visible = false;
                    PensGrid.Cols[6].Visible = false;
                    PensGrid.Cols[7].Visible = false;
                    PensGrid.Cols[8].Visible = false;
                    PensGrid.Cols[9].Visible = false;
                    PensGrid.Cols[L4ColNum].Visible = false;
                    PensGrid.Cols[L5ColNum].Visible = false;
                    PensGrid.Cols[L6ColNum].Visible = false;
                    PensGrid.Cols[L7ColNum].Visible = false;
                    PensGrid.Cols[L8ColNum].Visible = false;
                    PensGrid.Cols[L9ColNum].Visible = false;
                    PensGrid.Cols[16].Visible = false;
                    PensGrid.Cols[MinValColNum].Visible = true;
                    PensGrid.Cols[MaxValColNum].Visible = true;

                    // ShowScreen is called after the grid and toolbars are set, while screens 0
                    // and 2 call HideScreen before changing them.
                    Device.ShowScreen();

                    ultraDockManager1.ControlPanes["LinPan"].Close();
                }

                // Composite chart view: first the current axis settings are mirrored into the
                // editor controls, and then several of them are overwritten with fixed values for
                // temperature, vacuum and pressure.
                if (Device.ScreenType == 2)
                {
                    Device.HideScreen();

                    uToolbars.Toolbars["GraphPMT59ScaleToolBar"].Visible = false;
                    uToolbars.Toolbars["GraphPMT59ViewToolBar"].Visible = false;
                    uToolbars.Tools["Graph2menu"].SharedProps.Visible = false;

                    uToolbars.Toolbars["LinesToolbar"].Visible = false;
                    uToolbars.Tools["LinesPopupMenuTool"].SharedProps.Enabled = false;
                    uToolbars.Tools["PrintLinesTool"].SharedProps.Visible = false;
                    uToolbars.Toolbars["SuperGraphViewToolBar"].Visible = true;
                    uToolbars.Tools["Graph1menu"].SharedProps.Visible = true;
                    
                    PensGrid.Cols[4].Visible = false;
                    PensGrid.Cols[5].Visible = false;
                    PensGrid.Cols[6].Visible = true;

                    C1.Win.C1Chart.ValueLabelsCollection vc = SuperChart.ChartArea.AxisX.ValueLabels;

                    // Hides one column per X value label starting at column 7, so the number of
                    // hidden columns follows the label count rather than L4ColNum.
                    for (int i = 0; i < vc.Count; i++)
                    {
                        PensGrid.Cols[i + 7].Visible = false;
                    }

                    PensGrid.Cols[MinValColNum].Visible = false;
                    PensGrid.Cols[MaxValColNum].Visible = false;

                    ultraDockManager1.ControlPanes["LinPan"].Close();

                    // All axes are looked up by key on the first chart area of ultraChart1.
                    ChartArea p3 = ultraChart1.CompositeChart.ChartAreas[0];

                    AxisItem xAxis = p3.Axes.FromKey("axisX");

                    // Maps Smart, DataInterval and Percentage to editor indices 0, 1 and 2; any
                    // other tick style leaves the editor's previous selection in place.
                    switch (xAxis.TickmarkStyle)
                    {
                        case AxisTickStyle.Smart:
                            tickmarkStyleEditor.SelectedIndex = 0;
                            break;
                        case AxisTickStyle.DataInterval:
                            tickmarkStyleEditor.SelectedIndex = 1;
                            break;
                        case AxisTickStyle.Percentage:
                            tickmarkStyleEditor.SelectedIndex = 2;
                            break;
                    }
                    tickIntervalEditor.Value = xAxis.TickmarkInterval;
                    tickPercentageEditor.Value = xAxis.TickmarkPercentage;
                    // Called only after the interval and percentage editors hold the X axis
                    // values.
                    SetTicksStyle();

                    AxisItem y1Axis = p3.Axes.FromKey("axisY1");
                    // The side selector is ordered opposite to the enum: Y_Axis selects index 1
                    // and Y2_Axis selects index 0. The same mapping is repeated for axes 2 to 5.
                    switch (y1Axis.OrientationType)
                    {
                        case AxisNumber.Y_Axis:
                            LRaxisPos.SelectedIndex = 1;
                            break;
                        case AxisNumber.Y2_Axis:
                            LRaxisPos.SelectedIndex = 0;
                            break;
                    }

                    switch (y1Axis.TickmarkStyle)
                    {
                        case AxisTickStyle.Smart:
                            TiksIntType.SelectedIndex = 0;
                            break;
                        case AxisTickStyle.DataInterval:
                            TiksIntType.SelectedIndex = 1;
                            break;
                        case AxisTickStyle.Percentage:
                            TiksIntType.SelectedIndex = 2;
                            break;
                    }
                    // Chained assignment: the axis interval is set to 10 first and the editor
                    // receives that same 10, so the interval the axis had before is not shown.
                    NumTickInt.Value = y1Axis.TickmarkInterval = 10;
                    PercTickInt.Value = y1Axis.TickmarkPercentage;

                    switch (y1Axis.RangeType)
                    {
                        case AxisRangeType.Automatic:
                            RangeType.SelectedIndex = 0;
                            break;
                        case AxisRangeType.Custom:
                            RangeType.SelectedIndex = 1;
                            break;
                    }
                    try
                    {
                        // Fixes the range at 0 to 300 and stores it in both the editor and the
                        // G3L1 fields. An exception is swallowed so the remaining axes are still
                        // configured; if setting the minimum throws, the maximum line is skipped
                        // as well.
                        RangeMin.Value = G3L1MinY = y1Axis.RangeMin = 0;
                        RangeMax.Value = G3L1MaxY = y1Axis.RangeMax = 300;
                    }
                    catch { };

                    // The 0.## pattern shows at most two decimals and no trailing zeros, so 12.5
                    // appears as 12.5 and 7.0 as 7.
                    y1Axis.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
                    // These overwrite the indices just read from the axis: percentage ticks and a
                    // custom range are always selected, whatever the axis held.
                    TiksIntType.SelectedIndex = 2;
                    RangeType.SelectedIndex = 1;
                    chart1_axisYExtent.Value = 50;

                    // Title for the first Y axis, which reads "Temperature".
                    Y1Name.Text = "Температура";
                    
                    AxisItem y2Axis = p3.Axes.FromKey("axisY2");

                    switch (y2Axis.OrientationType)
                    {
                        case AxisNumber.Y_Axis:
                            LRaxisPos2.SelectedIndex = 1;
                            break;
                        case AxisNumber.Y2_Axis:
                            LRaxisPos2.SelectedIndex = 0;
                            break;
                    }

                    switch (y2Axis.TickmarkStyle)
                    {
                        case AxisTickStyle.Smart:
                            TiksIntType2.SelectedIndex = 0;
                            break;
                        case AxisTickStyle.DataInterval:
                            TiksIntType2.SelectedIndex = 1;
                            break;
                        case AxisTickStyle.Percentage:
                            TiksIntType2.SelectedIndex = 2;
                            break;
                    }
                    // Second axis gets a fixed interval of 0.2 and a range of -1 to 1, set through
                    // the same chained pattern as the first axis.
                    NumTickInt2.Value = y2Axis.TickmarkInterval = 0.2;
                    PercTickInt2.Value = y2Axis.TickmarkPercentage;

                    switch (y2Axis.RangeType)
                    {
                        case AxisRangeType.Automatic:
                            RangeType2.SelectedIndex = 0;
                            break;
                        case AxisRangeType.Custom:
                            RangeType2.SelectedIndex = 1;
                            break;
                    }
                    try
                    {
                        RangeMin2.Value = G3L2MinY = y2Axis.RangeMin = -1;
                        RangeMax2.Value = G3L2MaxY = y2Axis.RangeMax = 1;
                    }
                    catch { };
                    y2Axis.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
                    // The second axis is switched on and given side index 0, which the mapping
                    // above pairs with Y2_Axis.
                    Y2chkBox.Checked = true;
                    LRaxisPos2.SelectedIndex = 0;
                    TiksIntType2.SelectedIndex = 2;
                    RangeType2.SelectedIndex = 1;

                    // Title for the second Y axis, which reads "Vacuum".
                    Y2Name.Text = "Вакуум";

                    // The series of pen 6 is attached to layer 2 only if that pen exists and the
                    // series is not already there. Without the IndexOf check, every return to this
                    // tab would add a duplicate series.
                    if (Device.Pen.Count > 6 &&  G3Layer2.Series.IndexOf((Device.Pen[6] as Variables.PenClass).INFRAserie) == -1)
                        G3Layer2.Series.Add((Device.Pen[6] as Variables.PenClass).INFRAserie);

                    AxisItem y3Axis = p3.Axes.FromKey("axisY3");

                    switch (y3Axis.OrientationType)
                    {
                        case AxisNumber.Y_Axis:
                            LRaxisPos3.SelectedIndex = 1;
                            break;
                        case AxisNumber.Y2_Axis:
                            LRaxisPos3.SelectedIndex = 0;
                            break;
                    }

                    switch (y3Axis.TickmarkStyle)
                    {
                        case AxisTickStyle.Smart:
                            TiksIntType3.SelectedIndex = 0;
                            break;
                        case AxisTickStyle.DataInterval:
                            TiksIntType3.SelectedIndex = 1;
                            break;
                        case AxisTickStyle.Percentage:
                            TiksIntType3.SelectedIndex = 2;
                            break;
                    }
                    // Third axis: interval 0.5 and a fixed range of 0 to 15, with the editors and
                    // the G3L3 fields kept equal to the axis.
                    NumTickInt3.Value = y3Axis.TickmarkInterval = 0.5;
                    PercTickInt3.Value = y3Axis.TickmarkPercentage;

                    switch (y3Axis.RangeType)
                    {
                        case AxisRangeType.Automatic:
                            RangeType3.SelectedIndex = 0;
                            break;
                        case AxisRangeType.Custom:
                            RangeType3.SelectedIndex = 1;
                            break;
                    }
                    try
                    {
                        RangeMin3.Value = G3L3MinY = y3Axis.RangeMin = 0;
                        RangeMax3.Value = G3L3MaxY = y3Axis.RangeMax = 15;
                    }
                    catch { };
                    y3Axis.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
                    Y3chkBox.Checked = true;
                    LRaxisPos3.SelectedIndex = 0;
                    TiksIntType3.SelectedIndex = 2;
                    RangeType3.SelectedIndex = 1;
                    // Extent for the third axis is 120, compared with 50 for the first.
                    chart1_axisY3Extent.Value = 120;
                    // Title for the third Y axis, which reads "Pressure".
                    Y3Name.Text = "Давление";
                    // Same duplicate guard as for pen 6, using pen 7 and layer 3.
                    if (Device.Pen.Count > 7 && G3Layer3.Series.IndexOf((Device.Pen[7] as Variables.PenClass).INFRAserie) == -1)
                        G3Layer3.Series.Add((Device.Pen[7] as Variables.PenClass).INFRAserie);

                    
                    // Axes 4 and 5 are only mirrored into their editors and G3L4/G3L5 fields; no
                    // fixed interval, range or title is forced on them.
                    AxisItem y4Axis = p3.Axes.FromKey("axisY4");

                    switch (y4Axis.OrientationType)
                    {
                        case AxisNumber.Y_Axis:
                            LRaxisPos4.SelectedIndex = 1;
                            break;
                        case AxisNumber.Y2_Axis:
                            LRaxisPos4.SelectedIndex = 0;
                            break;
                    }

                    switch (y4Axis.TickmarkStyle)
                    {
                        case AxisTickStyle.Smart:
                            TiksIntType4.SelectedIndex = 0;
                            break;
                        case AxisTickStyle.DataInterval:
                            TiksIntType4.SelectedIndex = 1;
                            break;
                        case AxisTickStyle.Percentage:
                            TiksIntType4.SelectedIndex = 2;
                            break;
                    }
                    NumTickInt4.Value = y4Axis.TickmarkInterval;
                    PercTickInt4.Value = y4Axis.TickmarkPercentage;

                    switch (y4Axis.RangeType)
                    {
                        case AxisRangeType.Automatic:
                            RangeType4.SelectedIndex = 0;
                            break;
                        case AxisRangeType.Custom:
                            RangeType4.SelectedIndex = 1;
                            break;
                    }
                    try
                    {
                        RangeMin4.Value = G3L4MinY = y4Axis.RangeMin;
                        RangeMax4.Value = G3L4MaxY = y4Axis.RangeMax;
                    }
                    catch { };
                    y4Axis.Labels.ItemFormatString = "<DATA_VALUE:0.##>";

                    AxisItem y5Axis = p3.Axes.FromKey("axisY5");

                    switch (y5Axis.OrientationType)
                    {
                        case AxisNumber.Y_Axis:
                            LRaxisPos5.SelectedIndex = 1;
                            break;
                        case AxisNumber.Y2_Axis:
                            LRaxisPos5.SelectedIndex = 0;
                            break;
                    }

                    switch (y5Axis.TickmarkStyle)
                    {
                        case AxisTickStyle.Smart:
                            TiksIntType5.SelectedIndex = 0;
                            break;
                        case AxisTickStyle.DataInterval:
                            TiksIntType5.SelectedIndex = 1;
                            break;
                        case AxisTickStyle.Percentage:
                            TiksIntType5.SelectedIndex = 2;
                            break;
                    }
                    NumTickInt5.Value = y5Axis.TickmarkInterval;
                    PercTickInt5.Value = y5Axis.TickmarkPercentage;

                    switch (y5Axis.RangeType)
                    {
                        case AxisRangeType.Automatic:
                            RangeType5.SelectedIndex = 0;
                            break;
                        case AxisRangeType.Custom:
                            RangeType5.SelectedIndex = 1;
                            break;
                    }
                    try
                    {
                        RangeMin5.Value = G3L5MinY = y5Axis.RangeMin;
                        RangeMax5.Value = G3L5MaxY = y5Axis.RangeMax;
                    }
                    catch { };
                    y5Axis.Labels.ItemFormatString = "<DATA_VALUE:0.##>";

                   // Called once all Y editors hold their final values, after the fixed overrides
                   // above.
                   SetTicksYStyle();
                    // The time-type option is cleared every time this view is entered.
                    TimeTypeChk.Checked = false;
                }
                // Anti-aliasing, graph type, alignment, zoom and pan tools are shown only for
                // screen 0 and hidden for screens 1 and 2, so they apply only to the SuperChart
                // line view.
                uToolbars.Tools["AntiAliasTool"].SharedProps.Visible = Device.ScreenType == 0;
                uToolbars.Tools["GraphTypeTool"].SharedProps.Visible = Device.ScreenType == 0;
                uToolbars.Tools["sAlignVisTool"].SharedProps.Visible = Device.ScreenType == 0;

                uToolbars.Tools["ZoomingTool"].SharedProps.Visible = Device.ScreenType == 0;
                uToolbars.Tools["SqZoomTool"].SharedProps.Visible = Device.ScreenType == 0;
                uToolbars.Tools["sZoomAllTool"].SharedProps.Visible = Device.ScreenType == 0;
                uToolbars.Tools["PanTool"].SharedProps.Visible = Device.ScreenType == 0;
            }
        }

        /// <summary>
        /// On a right click, moves the grid selection to the clicked row so anything acting on the
        /// current row uses the row under the mouse. Row 0 and negative values are ignored.
        /// </summary>
        private void PensGrid_MouseDown(object sender, MouseEventArgs e)
        {
            int row = PensGrid.MouseRow; // use this because HitTest doesn't always get the right row at first
            if (e.Button == MouseButtons.Right && row > 0)
            {
                PensGrid.Select(row, 0);
            }
        }
        /// <summary>
        /// Blocks editing for every column after the first in rows whose UserData is a UstClass, a
        /// TrendClass or a string. Column 0 stays editable on all rows, and rows with other
        /// UserData, including null, stay fully editable.
        /// </summary>
        private void PensGrid_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col > 0)
            {
                if (PensGrid.Rows[e.Row].UserData is Variables.PenClass.UstClass || PensGrid.Rows[e.Row].UserData is string || PensGrid.Rows[e.Row].UserData is Variables.PenClass.TrendClass)
                {
                    e.Cancel = true;
                }
            }
        }
    }

}
