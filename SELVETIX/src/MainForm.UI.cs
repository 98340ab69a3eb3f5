/*
 * Handles the form's chart controls: a date editor that moves the device screen to a typed time,
 * X-axis tickmark settings, and five Y-axis checkboxes and extent editors. Each set of five shares
 * one handler that tells its sender apart by reference. Legend and plot-area bounds are always set
 * together, in percent of the chart, so the plot is moved out of the legend's strip. Legend
 * changes hide the five box annotations and call AnnRedraw. Extent changes place annotation i
 * beside axis i, allowing for the legend's width when it is on the same side.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using C1.Win.C1Input;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using C1.C1Excel;
using C1.C1PrintDocument;
using C1.Win.C1Command;

using SELVETIX.Variables;
using Infragistics.UltraChart.Shared.Styles;

namespace SELVETIX
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Return applies the typed date and Escape only hides the editor; other keys do nothing.
		/// </summary>
		private void maxDateEdit_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				// The null check guards only the Return path, so Escape hides the editor even with
				// no device.
				if (Device == null)
					return;
                // Parsing comes before the screen is hidden, so text that Convert.ToDateTime
                // rejects throws before the screen changes.
                DateTime tdt = Convert.ToDateTime(maxDateEdit.Text);
                // TimeToShow changes only while the screen is hidden; Application.DoEvents lets
                // the editor's hiding be processed before the new time is set and the screen is
                // shown again.
                Device.HideScreen(); maxDateEdit.Visible = false; Application.DoEvents();
                Device.SelectedScreen().TimeToShow = tdt;
				Device.ShowScreen();
			}
			if (e.KeyCode == Keys.Escape) {
				maxDateEdit.Visible = false;
			}
		}

		/// <summary>
		/// Losing focus hides the editor without applying the typed date.
		/// </summary>
		private void maxDateEdit_Leave(object sender, EventArgs e)
		{
			maxDateEdit.Visible = false;
		}


		private void ultraDockManager1_AfterSplitterDrag(object sender, Infragistics.Win.UltraWinDock.PanesEventArgs e)
		{
			if (Device == null)
				return;
			// Only the SuperPMT59 screen type is rebuilt after a splitter drag, by hiding and
			// showing it again; other types are left as they are.
			if (Device.ScreenType == DeviceVariables.ScreenTypes.SuperPMT59) {
				Device.HideScreen();
				Device.ShowScreen();
			}
		}






		private void tickmarkStyleEditor_ValueChanged(object sender, EventArgs e)
		{
			SetTicksStyle();
		}

		/// <summary>
		/// Interval and percentage are copied from both editors on every change, whatever the tick
		/// style; SetTicksStyle only decides which editors the user can change.
		/// </summary>
		private void tickEditors_ValueChanged(object sender, EventArgs e)
		{
			Infragistics.UltraChart.Resources.Appearance.ChartArea chartarea = ultraChart1.CompositeChart.ChartAreas[0];
			Infragistics.UltraChart.Resources.Appearance.AxisItem axisX = chartarea.Axes.FromKey("axisX");
			axisX.TickmarkInterval = Convert.ToDouble(tickIntervalEditor.Value);
			axisX.TickmarkPercentage = Convert.ToDouble(tickPercentageEditor.Value);
			// The unit is matched against the combo's Russian text; any text not listed, including
			// empty text, selects Automatic.
			switch (tickIntervalTypeEditor.Text)
			{
				case "Наносекунды":
					axisX.TickmarkIntervalType = AxisIntervalType.Nanoseconds;
					break;
				case "Миллисекунды":
					axisX.TickmarkIntervalType = AxisIntervalType.Milliseconds;
					break;
				case "Секунды":
					axisX.TickmarkIntervalType = AxisIntervalType.Seconds;
					break;
				case "Минуты":
					axisX.TickmarkIntervalType = AxisIntervalType.Minutes;
					break;
				case "Часы":
					axisX.TickmarkIntervalType = AxisIntervalType.Hours;
					break;
				case "Дни":
					axisX.TickmarkIntervalType = AxisIntervalType.Days;
					break;
				case "Недели":
					axisX.TickmarkIntervalType = AxisIntervalType.Weeks;
					break;
				case "Месяцы":
					axisX.TickmarkIntervalType = AxisIntervalType.Months;
					break;
				case "Годы":
					axisX.TickmarkIntervalType = AxisIntervalType.Years;
					break;
				case "Нет":
					axisX.TickmarkIntervalType = AxisIntervalType.None;
					break;
				default:
					axisX.TickmarkIntervalType = AxisIntervalType.Automatic;
					break;
			}
		}






		/// <summary>
		/// Each style enables only the editors it needs: Percentage the percentage editor,
		/// DataInterval the unit and interval editors, Smart none. Text matching no case leaves the
		/// axis and editors unchanged.
		/// </summary>
		private void SetTicksStyle()
		{
			Infragistics.UltraChart.Resources.Appearance.ChartArea chartarea = ultraChart1.CompositeChart.ChartAreas[0];
			Infragistics.UltraChart.Resources.Appearance.AxisItem axisX = chartarea.Axes.FromKey("axisX");
			switch (tickmarkStyleEditor.Text) {
			case "Проценты":
				axisX.TickmarkStyle = AxisTickStyle.Percentage;
				tickIntervalTypeEditor.Enabled = false;
				tickIntervalEditor.Enabled = false;
				tickPercentageEditor.Enabled = true;
				break;
			case "Период":
				axisX.TickmarkStyle = AxisTickStyle.DataInterval;
				tickIntervalTypeEditor.Enabled = true;
				tickIntervalEditor.Enabled = true;
				tickPercentageEditor.Enabled = false;
				break;
			case "Автоматически":
				axisX.TickmarkStyle = AxisTickStyle.Smart;
				tickIntervalTypeEditor.Enabled = false;
				tickIntervalEditor.Enabled = false;
				tickPercentageEditor.Enabled = false;
				break;
			}
		}

		/// <summary>
		/// Shared by the five Y checkboxes. The sender picks axis axisY1..axisY5 and layer
		/// G3Layer1..G3Layer5, which get the same visibility, so a series and its axis are shown or
		/// hidden together. InvalidateLayers then redraws.
		/// </summary>
		private void Y1chkBox_CheckedChanged(object sender, EventArgs e)
		{
			Infragistics.UltraChart.Resources.Appearance.ChartArea chartarea = ultraChart1.CompositeChart.ChartAreas[0];
			Infragistics.UltraChart.Resources.Appearance.AxisItem axisY;
			if (sender == Y1chkBox) {
				axisY = chartarea.Axes.FromKey("axisY1");
				G3Layer1.Visible = axisY.Visible = Y1chkBox.Checked;
			}
			if (sender == Y2chkBox) {
				axisY = chartarea.Axes.FromKey("axisY2");
				G3Layer2.Visible = axisY.Visible = Y2chkBox.Checked;
			}
			if (sender == Y3chkBox) {
				axisY = chartarea.Axes.FromKey("axisY3");
				G3Layer3.Visible = axisY.Visible = Y3chkBox.Checked;
			}
			if (sender == Y4chkBox) {
				axisY = chartarea.Axes.FromKey("axisY4");
				G3Layer4.Visible = axisY.Visible = Y4chkBox.Checked;
			}
			if (sender == Y5chkBox) {
				axisY = chartarea.Axes.FromKey("axisY5");
				G3Layer5.Visible = axisY.Visible = Y5chkBox.Checked;
			}
			ultraChart1.InvalidateLayers();
		}

		private void LegendVisChk_CheckedChanged(object sender, EventArgs e)
		{
			// The LegendTool toolbar button is kept in the same checked state as the checkbox.
			Infragistics.UltraChart.Resources.Appearance.CompositeLegend compositelegend = ultraChart1.CompositeChart.Legends[0];
			(uToolbars.Tools["LegendTool"] as StateButtonTool).Checked = LegendVisChk.Checked;
			if (LegendVisChk.Checked) {
				UpdateLegendLocation();
			} else {
				// A hidden legend is collapsed to zero width at the top-left, and the plot area
				// takes the whole chart, 100 by 100 percent.
				compositelegend.BoundsMeasureType = MeasureType.Percentage;
				compositelegend.Bounds = new Rectangle(0, 0, 0, 2);
				ultraChart1.CompositeChart.ChartAreas[0].BoundsMeasureType = MeasureType.Percentage;
				ultraChart1.CompositeChart.ChartAreas[0].Bounds = new Rectangle(0,0,100,100);
			}
			// Annotations 0 to 4, one per Y axis, are hidden and then AnnRedraw runs after the
			// layout change; the cast expects each to be a BoxAnnotation.
			for (int i = 0; i < 5; i++) {
				(ultraChart1.Annotations[i] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation).Visible = false;
			}
			AnnRedraw();
		}

		private void LegendLocationCmb_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateLegendLocation();
			for (int i = 0; i < 5; i++) {
				(ultraChart1.Annotations[i] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation).Visible = false;
			}
			AnnRedraw();
		}

		/// <summary>
		/// Does nothing while the legend is hidden. Index 0 puts the legend in a strip starting 80%
		/// across, with the plot in the left 80%. Index 1 puts it on top, Y2ColNum high, with the
		/// plot below. Index 2 puts it on the left, Y2ColNum wide, with the plot shifted right.
		/// Index 3 puts it 80% down, with the plot above. Any other index leaves the bounds
		/// unchanged.
		/// </summary>
		private void UpdateLegendLocation() {
			if (LegendVisChk.Checked) {
				Infragistics.UltraChart.Resources.Appearance.CompositeLegend compositelegend = ultraChart1.CompositeChart.Legends[0];
				switch (LegendLocationCmb.SelectedIndex) {
					case 0:
						compositelegend.BoundsMeasureType = MeasureType.Percentage;
						compositelegend.Bounds = new Rectangle(80, 0, Y2ColNum, 100);
						ultraChart1.CompositeChart.ChartAreas[0].BoundsMeasureType = MeasureType.Percentage;
						ultraChart1.CompositeChart.ChartAreas[0].Bounds = new Rectangle(0, 0, 80, 100);
						break;
					case 1:
						compositelegend.BoundsMeasureType = MeasureType.Percentage;
						compositelegend.Bounds = new Rectangle(0, 0, 100, Y2ColNum);
						ultraChart1.CompositeChart.ChartAreas[0].BoundsMeasureType = MeasureType.Percentage;
						ultraChart1.CompositeChart.ChartAreas[0].Bounds = new Rectangle(0, Y2ColNum, 100, 80);
						break;
					case 2:
						compositelegend.BoundsMeasureType = MeasureType.Percentage;
						compositelegend.Bounds = new Rectangle(0, 0, Y2ColNum, 100);
						ultraChart1.CompositeChart.ChartAreas[0].BoundsMeasureType = MeasureType.Percentage;
						ultraChart1.CompositeChart.ChartAreas[0].Bounds = new Rectangle(Y2ColNum, 0, 80, 100);
						break;
					case 3:
						compositelegend.BoundsMeasureType = MeasureType.Percentage;
						compositelegend.Bounds = new Rectangle(0, 80, 100, Y2ColNum);
						ultraChart1.CompositeChart.ChartAreas[0].BoundsMeasureType = MeasureType.Percentage;
						ultraChart1.CompositeChart.ChartAreas[0].Bounds = new Rectangle(0, 0, 100, 80);
						break;
				}
			}
		}

		private void TitleTop_TextChanged(object sender, EventArgs e)
		{
			ultraChart1.TitleTop.Text = TitleTop.Text;
			// Empty text hides the title; any text makes it visible.
			ultraChart1.TitleTop.Visible = (ultraChart1.TitleTop.Text.Length != 0);
		}

		/// <summary>
		/// Shared by the five extent editors. The sender selects axis axisY1..axisY5 and annotation
		/// 0..4, sets that axis's extent, and moves the annotation beside it in the same units as
		/// the chart width.
		/// </summary>
		private void chart1_axisYExtent_ValueChanged(object sender, EventArgs e)
		{
			Infragistics.UltraChart.Resources.Appearance.ChartArea chartarea = ultraChart1.CompositeChart.ChartAreas[0];
			Infragistics.UltraChart.Resources.Appearance.CompositeLegend compositelegend = ultraChart1.CompositeChart.Legends[0];

			Infragistics.UltraChart.Resources.Appearance.AxisItem axisY;
			Infragistics.UltraChart.Resources.Appearance.BoxAnnotation thisannotation;

			if (sender == chart1_axisYExtent) {
				axisY = chartarea.Axes.FromKey("axisY1");
				axisY.Extent = chart1_axisYExtent.Value;

				thisannotation = ultraChart1.Annotations[0] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
				// Position 0 measures from the right edge: X = width − extent − annotation width −
				// legend pixels when a visible legend is on the right. With width 1000, extent 60,
				// annotation 40 and a 20% legend: 1000 − 60 − (40 + 200) = 700.
				if (LRaxisPos.SelectedIndex == 0) {
					thisannotation.Location.LocationX =  ultraChart1.Width - axisY.Extent;
				} else {
					thisannotation.Location.LocationX =  axisY.Extent;
				}

				if (LRaxisPos.SelectedIndex == 0) {
					// The legend width is a percentage, converted as Bounds.Width * chart width /
					// 100 in integer arithmetic, so 15% of 1010 gives 151.
					thisannotation.Location.LocationX = thisannotation.Location.LocationX - (thisannotation.Width + ((LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0));
				} else {
					// Any other position measures from the left: X = extent + legend pixels when a
					// visible legend is on the left − annotation width, e.g. 60 + 200 − 40 = 220.
					thisannotation.Location.LocationX = thisannotation.Location.LocationX + ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0) - thisannotation.Width;
				}

			} else if (sender == chart1_axisY2Extent) {
				// Same placement as the first axis, driven by LRaxisPos2 and annotation 1.
				axisY = chartarea.Axes.FromKey("axisY2");
				axisY.Extent = chart1_axisY2Extent.Value;

				thisannotation = ultraChart1.Annotations[1] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
				if (LRaxisPos2.SelectedIndex == 0) {
					thisannotation.Location.LocationX =  ultraChart1.Width - axisY.Extent;
				} else {
					thisannotation.Location.LocationX =  axisY.Extent;
				}

				if (LRaxisPos2.SelectedIndex == 0) {
					thisannotation.Location.LocationX = thisannotation.Location.LocationX - (thisannotation.Width + ((LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0));
				} else {
					thisannotation.Location.LocationX = thisannotation.Location.LocationX + ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0) - thisannotation.Width;
				}

			} else if (sender == chart1_axisY3Extent) {
				// Same placement, driven by LRaxisPos3 and annotation 2.
				axisY = chartarea.Axes.FromKey("axisY3");
				axisY.Extent = chart1_axisY3Extent.Value;

				thisannotation = ultraChart1.Annotations[2] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
				if (LRaxisPos3.SelectedIndex == 0) {
					thisannotation.Location.LocationX =  ultraChart1.Width - axisY.Extent;
				} else {
					thisannotation.Location.LocationX =  axisY.Extent;
				}

				if (LRaxisPos3.SelectedIndex == 0) {
					thisannotation.Location.LocationX = thisannotation.Location.LocationX - (thisannotation.Width + ((LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0));
				} else {
					thisannotation.Location.LocationX = thisannotation.Location.LocationX + ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0) - thisannotation.Width;
				}

			} else if (sender == chart1_axisY4Extent) {
				// Same placement, driven by LRaxisPos4 and annotation 3.
				axisY = chartarea.Axes.FromKey("axisY4");
				axisY.Extent = chart1_axisY4Extent.Value;

				thisannotation = ultraChart1.Annotations[3] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
				if (LRaxisPos4.SelectedIndex == 0) {
					thisannotation.Location.LocationX =  ultraChart1.Width - axisY.Extent;
				} else {
					thisannotation.Location.LocationX =  axisY.Extent;
				}

				if (LRaxisPos4.SelectedIndex == 0) {
					thisannotation.Location.LocationX = thisannotation.Location.LocationX - (thisannotation.Width + ((LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0));
				} else {
					thisannotation.Location.LocationX = thisannotation.Location.LocationX + ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0) - thisannotation.Width;
				}

			} else if (sender == chart1_axisY5Extent) {
				// Same placement, driven by LRaxisPos5 and annotation 4; a sender matching none of
				// the five editors changes nothing.
				axisY = chartarea.Axes.FromKey("axisY5");
				axisY.Extent = chart1_axisY5Extent.Value;

				thisannotation = ultraChart1.Annotations[4] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
				if (LRaxisPos5.SelectedIndex == 0) {
					thisannotation.Location.LocationX =  ultraChart1.Width - axisY.Extent;
				} else {
					thisannotation.Location.LocationX =  axisY.Extent;
				}

				if (LRaxisPos5.SelectedIndex == 0) {
					thisannotation.Location.LocationX = thisannotation.Location.LocationX - (thisannotation.Width + ((LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0));
				} else {
					thisannotation.Location.LocationX = thisannotation.Location.LocationX + ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked) ? compositelegend.Bounds.Width * ultraChart1.Width / 100 : 0) - thisannotation.Width;
				}
			}
		}
	}
}
