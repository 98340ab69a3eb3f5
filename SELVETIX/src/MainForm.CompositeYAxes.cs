/*
 * Connects the axes editor to the five Y axes (keys axisY1 to axisY5) of the composite chart's
 * first chart area. SetTicksYStyle reads every tick-style and range-type combo box, sets each
 * axis's TickmarkStyle and RangeType, and enables only the numeric editors that the chosen mode
 * uses. tickYEditors_ValueChanged then copies the values from those editors into the one axis
 * whose tab is selected, and also stores the range in the G3L fields.
 * LRaxisPos_SelectedIndexChanged moves one axis between the Y_Axis and Y2_Axis orientation, hides
 * the first five annotations and calls AnnRedraw.
 */
using System;
using System.Windows.Forms;

namespace SELVETIX
{
    public partial class MainForm : Form
    {

        //User specified Axis Y ticks interval type
        private void TiksIntType_ValueChanged(object sender, EventArgs e)
        {
            // SetTicksYStyle reapplies the settings of all five axes, not only axis 1, so a change
            // on any tick-type combo wired here refreshes every axis.
            SetTicksYStyle();
        }//End void TiksIntType_ValueChanged
        //User specified Axis Y ticks interval/percentage values
        private void tickYEditors_ValueChanged(object sender, EventArgs e)
        {
            // The empty catch below swallows any exception. If something fails partway, for
            // example a missing axis key, the remaining assignments are skipped and no message is
            // shown.
            try
            {
                // Only chart area 0 is used, so the axes must live in the first chart area of the
                // composite chart.
                Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea = ultraChart1.CompositeChart.ChartAreas[0];
                Infragistics.UltraChart.Resources.Appearance.AxisItem item;
                // The selected tab index 0 to 4 picks axisY1 to axisY5 and the matching editor
                // set. A tab index outside that range updates nothing.
                if(AxesTabCntrl.SelectedIndex == 0)
                {
                    item = chartArea.Axes.FromKey("axisY1");
                    // Both the interval and the percentage are written every time. Which one the
                    // chart uses depends on the TickmarkStyle that SetTicksYStyle set.
                    item.TickmarkInterval = Convert.ToDouble(NumTickInt.Value);
                    item.TickmarkPercentage = Convert.ToDouble(PercTickInt.Value);
                    // The minimum is accepted only if it is below the axis's current RangeMax. It
                    // is written both to the axis and to the G3L1MinY field.
                    if((double)RangeMin.Value < item.RangeMax)
                        item.RangeMin = G3L1MinY = (double)RangeMin.Value;
                    // This check runs after the minimum may have changed, so it compares against
                    // the new RangeMin. For example, with RangeMax 100, a RangeMin editor of 50
                    // and a RangeMax editor of 40, the minimum becomes 50. Then 40 > 50 fails, so
                    // the maximum stays 100 and the editor value is ignored.
                    if ((double)RangeMax.Value > item.RangeMin)
                        item.RangeMax = G3L1MaxY = (double)RangeMax.Value;
                }
                Infragistics.UltraChart.Resources.Appearance.AxisItem item2;
                // Tabs 1 to 4 repeat the tab 0 logic with the editors whose names end in 2 to 5
                // and the matching G3L2 to G3L5 fields.
                if (AxesTabCntrl.SelectedIndex == 1)
                {
                    item2 = chartArea.Axes.FromKey("axisY2");
                    item2.TickmarkInterval = Convert.ToDouble(NumTickInt2.Value);
                    item2.TickmarkPercentage = Convert.ToDouble(PercTickInt2.Value);
                    if ((double)RangeMin2.Value < item2.RangeMax)
                        item2.RangeMin = G3L2MinY = (double)RangeMin2.Value;
                    if ((double)RangeMax2.Value > item2.RangeMin)
                        item2.RangeMax = G3L2MaxY = (double)RangeMax2.Value;
                }
                Infragistics.UltraChart.Resources.Appearance.AxisItem item3;
                if (AxesTabCntrl.SelectedIndex == 2)
                {
                    item3 = chartArea.Axes.FromKey("axisY3");
                    item3.TickmarkInterval = Convert.ToDouble(NumTickInt3.Value);
                    item3.TickmarkPercentage = Convert.ToDouble(PercTickInt3.Value);
                    if ((double)RangeMin3.Value < item3.RangeMax)
                        item3.RangeMin = G3L3MinY = (double)RangeMin3.Value;
                    if ((double)RangeMax3.Value > item3.RangeMin)
                        item3.RangeMax = G3L3MaxY = (double)RangeMax3.Value;
                }
                Infragistics.UltraChart.Resources.Appearance.AxisItem item4;
                if (AxesTabCntrl.SelectedIndex == 3)
                {
                    item4 = chartArea.Axes.FromKey("axisY4");
                    item4.TickmarkInterval = Convert.ToDouble(NumTickInt4.Value);
                    item4.TickmarkPercentage = Convert.ToDouble(PercTickInt4.Value);
                    if ((double)RangeMin4.Value < item4.RangeMax)
                        item4.RangeMin = G3L4MinY = (double)RangeMin4.Value;
                    if ((double)RangeMax4.Value > item4.RangeMin)
                        item4.RangeMax = G3L4MaxY = (double)RangeMax4.Value;
                }
                Infragistics.UltraChart.Resources.Appearance.AxisItem item5;
                if (AxesTabCntrl.SelectedIndex == 4)
                {
                    item5 = chartArea.Axes.FromKey("axisY5");
                    item5.TickmarkInterval = Convert.ToDouble(NumTickInt5.Value);
                    item5.TickmarkPercentage = Convert.ToDouble(PercTickInt5.Value);
                    if ((double)RangeMin5.Value < item5.RangeMax)
                        item5.RangeMin = G3L5MinY = (double)RangeMin5.Value;
                    if ((double)RangeMax5.Value > item5.RangeMin)
                        item5.RangeMax = G3L5MaxY = (double)RangeMax5.Value;
                }
            }
            catch { }
        }//End void tickYEditors_ValueChanged
        //User specified Axis Y spacing type
        private void SetTicksYStyle()
        {
            // Each pass configures all five axes in turn, reusing one item variable and
            // reassigning it before each block. The blocks for axes 2 to 5 read controls ending in
            // the axis number.
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea = ultraChart1.CompositeChart.ChartAreas[0];
            Infragistics.UltraChart.Resources.Appearance.AxisItem item = chartArea.Axes.FromKey("axisY1");

            // Text that matches none of the cases leaves both the axis style and the editors'
            // Enabled state as they were.
            switch (TiksIntType.Text)
            {
                case "Проценты":
                    // The Percentage style enables only the percentage editor, and the
                    // DataInterval style only the interval editor. Smart disables both, so the
                    // values copied by tickYEditors_ValueChanged matter only for the enabled mode.
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Percentage;
                    NumTickInt.Enabled = false;
                    PercTickInt.Enabled = true;
                    break;
                case "Интервал":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
                    NumTickInt.Enabled = true;
                    PercTickInt.Enabled = false;
                    break;
                case "Автоматически":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
                    NumTickInt.Enabled = false;
                    PercTickInt.Enabled = false;
                    break;
            }
            // A Custom range enables the min and max editors that tickYEditors_ValueChanged copies
            // into RangeMin and RangeMax. Automatic disables them.
            switch (RangeType.Text)
            {
                case "Автоматически":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
                    RangeMin.Enabled = false;
                    RangeMax.Enabled = false;
                    break;
                case "Произвольно":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
                    RangeMin.Enabled = true;
                    RangeMax.Enabled = true;
                    break;
            }
            // From here the same pair of switches is repeated for axisY2, with TiksIntType2,
            // RangeType2 and the editors suffixed 2.
            item = chartArea.Axes.FromKey("axisY2");
            switch (TiksIntType2.Text)
            {
                case "Проценты":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Percentage;
                    NumTickInt2.Enabled = false;
                    PercTickInt2.Enabled = true;
                    break;
                case "Интервал":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
                    NumTickInt2.Enabled = true;
                    PercTickInt2.Enabled = false;
                    break;
                case "Автоматически":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
                    NumTickInt2.Enabled = false;
                    PercTickInt2.Enabled = false;
                    break;
            }
            switch (RangeType2.Text)
            {
                case "Автоматически":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
                    RangeMin2.Enabled = false;
                    RangeMax2.Enabled = false;
                    break;
                case "Произвольно":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
                    RangeMin2.Enabled = true;
                    RangeMax2.Enabled = true;
                    break;
            }
            // Same pair of switches for axisY3 and its controls suffixed 3.
            item = chartArea.Axes.FromKey("axisY3");
            switch (TiksIntType3.Text)
            {
                case "Проценты":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Percentage;
                    NumTickInt3.Enabled = false;
                    PercTickInt3.Enabled = true;
                    break;
                case "Интервал":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
                    NumTickInt3.Enabled = true;
                    PercTickInt3.Enabled = false;
                    break;
                case "Автоматически":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
                    NumTickInt3.Enabled = false;
                    PercTickInt3.Enabled = false;
                    break;
            }
            switch (RangeType3.Text)
            {
                case "Автоматически":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
                    RangeMin3.Enabled = false;
                    RangeMax3.Enabled = false;
                    break;
                case "Произвольно":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
                    RangeMin3.Enabled = true;
                    RangeMax3.Enabled = true;
                    break;
            }
            // Same pair of switches for axisY4 and its controls suffixed 4.
            item = chartArea.Axes.FromKey("axisY4");
            switch (TiksIntType4.Text)
            {
                case "Проценты":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Percentage;
                    NumTickInt4.Enabled = false;
                    PercTickInt4.Enabled = true;
                    break;
                case "Интервал":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
                    NumTickInt4.Enabled = true;
                    PercTickInt4.Enabled = false;
                    break;
                case "Автоматически":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
                    NumTickInt4.Enabled = false;
                    PercTickInt4.Enabled = false;
                    break;
            }
            switch (RangeType4.Text)
            {
                case "Автоматически":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
                    RangeMin4.Enabled = false;
                    RangeMax4.Enabled = false;
                    break;
                case "Произвольно":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
                    RangeMin4.Enabled = true;
                    RangeMax4.Enabled = true;
                    break;
            }
            // Same pair of switches for axisY5 and its controls suffixed 5.
            item = chartArea.Axes.FromKey("axisY5");
            switch (TiksIntType5.Text)
            {
                case "Проценты":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Percentage;
                    NumTickInt5.Enabled = false;
                    PercTickInt5.Enabled = true;
                    break;
                case "Интервал":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
                    NumTickInt5.Enabled = true;
                    PercTickInt5.Enabled = false;
                    break;
                case "Автоматически":
                    item.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
                    NumTickInt5.Enabled = false;
                    PercTickInt5.Enabled = false;
                    break;
            }
            switch (RangeType5.Text)
            {
                case "Автоматически":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
                    RangeMin5.Enabled = false;
                    RangeMax5.Enabled = false;
                    break;
                case "Произвольно":
                    item.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
                    RangeMin5.Enabled = true;
                    RangeMax5.Enabled = true;
                    break;
            }
        }//End void SetTickYStyle
        //Side of Y-axis
        private void LRaxisPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All five position combo boxes share this handler. The sender decides which axis is
            // changed.
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea = ultraChart1.CompositeChart.ChartAreas[0];
            Infragistics.UltraChart.Resources.Appearance.AxisItem axisItem = chartArea.Axes.FromKey("axisY1");
            // The defaults are axisY1 and empty text. If the sender is none of the five combos,
            // the empty text matches no case and the orientation is not changed.
            string text = "";
            // The sender is compared by reference to each combo box. The last match wins, although
            // only one can match.
            if(sender ==  LRaxisPos)
            {
                axisItem = chartArea.Axes.FromKey("axisY1");
                text = LRaxisPos.Text;
            }
            if (sender == LRaxisPos2)
            {
                axisItem = chartArea.Axes.FromKey("axisY2");
                text = LRaxisPos2.Text;
            }
            if (sender == LRaxisPos3)
            {
                axisItem = chartArea.Axes.FromKey("axisY3");
                text = LRaxisPos3.Text;
            }
            if (sender == LRaxisPos4)
            {
                axisItem = chartArea.Axes.FromKey("axisY4");
                text = LRaxisPos4.Text;
            }
            if (sender == LRaxisPos5)
            {
                axisItem = chartArea.Axes.FromKey("axisY5");
                text = LRaxisPos5.Text;
            }
            switch (text)
            {
                case "Слева":
                    // One text value puts the axis in the Y_Axis slot and the other in the Y2_Axis
                    // slot. Any other text leaves the orientation unchanged.
                    axisItem.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis;
                    break;
                case "Справа":
                    axisItem.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y2_Axis;
                    break;
            }
            // The first five chart annotations are cast to BoxAnnotation and hidden before
            // AnnRedraw runs. This requires at least five annotations, each of that type.
            for (int i = 0; i < 5; i++)
            {
                (ultraChart1.Annotations[i] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation).Visible = false;
            }
            AnnRedraw();
        }//End void LRaxisPos_SelectedIndexChanged
        private void AxesTabCntrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs reapplies the styles of all five axes, so the enabled state of the
            // editors matches the combo box values.
            SetTicksYStyle();
        }//End AxesTabCntrl_SelectedIndexChanged
    }//End class MainForm
}//End namespace SELVETIX
