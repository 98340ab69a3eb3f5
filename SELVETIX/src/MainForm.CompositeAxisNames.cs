/*
 * Places and labels five Y-axis name annotations on the composite chart, and sets the chart's
 * top-title font size from the TextSizeTB control. Y1Name_TextChanged updates only the annotation
 * for the tab selected in AxesTabCntrl; AnnRedraw runs the same steps for all five in order. Both
 * methods rely on the same index pairing: Annotations[i] goes with axis key "axisY(i+1)", the
 * matching LRaxisPos control, and the Y(i+1)Name box. Both read the first chart area and first
 * legend, and position a label only while it is hidden. Its X position depends on which side its
 * axis is on and on where the legend is docked.
 */
namespace SELVETIX {

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MainForm : System.Windows.Forms.Form {

        /// <summary>
        /// Y-Axis name box change method.
        /// Redraws the annotation when changes are committed
        /// in the Y-Axis name box.
        /// </summary>
        private void Y1Name_TextChanged(object sender, System.EventArgs e) {
            Infragistics.UltraChart.Resources.Appearance.BoxAnnotation boxAnn;
            // Chart area 0 and legend 0 are fetched once and shared by every branch below. The
            // axis keys are looked up in this area and the legend size is taken from this legend.
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1 = this.ultraChart1.CompositeChart.ChartAreas[0];
            Infragistics.UltraChart.Resources.Appearance.CompositeLegend legend1 = this.ultraChart1.CompositeChart.Legends[0];
            Infragistics.UltraChart.Resources.Appearance.AxisItem axisY1;
            // Only the selected tab's annotation changes. Tab index i drives Annotations[i], key
            // "axisY(i+1)", its LRaxisPos control and its name box. Any index outside 0 to 4
            // matches no branch, so nothing is updated.
            if (AxesTabCntrl.SelectedIndex == 0) {
                boxAnn = (System.Object)this.ultraChart1.Annotations[0] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
                // The box is placed only while it is hidden. A label that is already showing stays
                // where it is while the user keeps typing. A label hidden because its text was
                // cleared gets a fresh position when text returns.
                if (!boxAnn.Visible) {
                    axisY1 = chartArea1.Axes.FromKey("axisY1");
                    // LRaxisPos index 0 measures from the chart's right edge, as width minus axis
                    // extent. Any other index uses the extent as a distance from the left edge.
                    if (this.LRaxisPos.SelectedIndex == 0) {
                        boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                    } else {
                        boxAnn.Location.LocationX = axisY1.Extent;
                    }
                    if (this.LRaxisPos.SelectedIndex == 0) {
                        // On the right side, the box width and, if the legend is visible and
                        // LegendLocationCmb is 0, the legend width are taken off. The legend width
                        // is read as a percentage of chart width. Example: width 800, extent 60,
                        // box 100, legend 20 gives 800 − 60 = 740, legend 20 × 800 / 100 = 160, so
                        // X = 740 − 260 = 480.
                        boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                    } else {
                        // On the other side, the legend width counts only for LegendLocationCmb
                        // index 2 with the legend visible, and the box width is always taken off.
                        // Example: extent 60, legend 20 on an 800-wide chart, box 100 gives X = 60
                        // + (160 − 100) = 120. Without that legend, X = 60 − 100 = −40.
                        boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                    }
                    // Y is the chart height minus L6ColNum, minus the legend height as a
                    // percentage of chart height when LegendLocationCmb is 3 and the legend is
                    // visible. Example: height 600 and legend height 10 give 600 − L6ColNum − 60.
                    boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
                }
                // The text is copied on every call. Visibility follows whether the text is
                // non-empty, so clearing the box hides the label and makes the next entry
                // reposition it.
                boxAnn.Text = Y1Name.Text;
                boxAnn.Visible = Y1Name.Text.Length > 0;
            }
            // Second tab: the same placement with LRaxisPos2, key "axisY2" and Y2Name. The legend
            // and L6ColNum offsets are identical to the first axis.
            if (AxesTabCntrl.SelectedIndex == 1) {
                boxAnn = (System.Object)this.ultraChart1.Annotations[1] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
                if (!boxAnn.Visible) {
                    axisY1 = chartArea1.Axes.FromKey("axisY2");
                    if (this.LRaxisPos2.SelectedIndex == 0) {
                        boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                    } else {
                        boxAnn.Location.LocationX = axisY1.Extent;
                    }
                    if (this.LRaxisPos2.SelectedIndex == 0) {
                        boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                    } else {
                        boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                    }
                    boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
                }
                boxAnn.Text = Y2Name.Text;
                boxAnn.Visible = Y2Name.Text.Length > 0;
            }
            // Third tab: the same steps using LRaxisPos3, key "axisY3" and Y3Name on
            // Annotations[2].
            if (AxesTabCntrl.SelectedIndex == 2) {
                boxAnn = (System.Object)this.ultraChart1.Annotations[2] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
                if (!boxAnn.Visible) {
                    axisY1 = chartArea1.Axes.FromKey("axisY3");
                    if (this.LRaxisPos3.SelectedIndex == 0) {
                        boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                    } else {
                        boxAnn.Location.LocationX = axisY1.Extent;
                    }
                    if (this.LRaxisPos3.SelectedIndex == 0) {
                        boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                    } else {
                        boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                    }
                    boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
                }
                boxAnn.Text = Y3Name.Text;
                boxAnn.Visible = Y3Name.Text.Length > 0;
            }
            // Fourth tab: the same steps using LRaxisPos4, key "axisY4" and Y4Name on
            // Annotations[3].
            if (AxesTabCntrl.SelectedIndex == 3) {
                boxAnn = (System.Object)this.ultraChart1.Annotations[3] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
                if (!boxAnn.Visible) {
                    axisY1 = chartArea1.Axes.FromKey("axisY4");
                    if (this.LRaxisPos4.SelectedIndex == 0) {
                        boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                    } else {
                        boxAnn.Location.LocationX = axisY1.Extent;
                    }
                    if (this.LRaxisPos4.SelectedIndex == 0) {
                        boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                    } else {
                        boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                    }
                    boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
                }
                boxAnn.Text = Y4Name.Text;
                boxAnn.Visible = Y4Name.Text.Length > 0;
            }
            // Fifth tab: the same steps using LRaxisPos5, key "axisY5" and Y5Name on
            // Annotations[4].
            if (AxesTabCntrl.SelectedIndex == 4) {
                boxAnn = (System.Object)this.ultraChart1.Annotations[4] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
                if (!boxAnn.Visible) {
                    axisY1 = chartArea1.Axes.FromKey("axisY5");
                    if (this.LRaxisPos5.SelectedIndex == 0) {
                        boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                    } else {
                        boxAnn.Location.LocationX = axisY1.Extent;
                    }
                    if (this.LRaxisPos5.SelectedIndex == 0) {
                        boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                    } else {
                        boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                    }
                    boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
                }
                boxAnn.Text = Y5Name.Text;
                boxAnn.Visible = Y5Name.Text.Length > 0;
            }
        }

        /// <summary>
        /// Annotation redraw method. Redraws the annotations
        /// of all five Y-Axes.
        /// </summary>
        private void AnnRedraw() {
            Infragistics.UltraChart.Resources.Appearance.BoxAnnotation boxAnn;
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1 = this.ultraChart1.CompositeChart.ChartAreas[0];
            Infragistics.UltraChart.Resources.Appearance.CompositeLegend legend1 = this.ultraChart1.CompositeChart.Legends[0];
            // Unlike the text-change handler, this ignores the selected tab and processes
            // annotations 0 to 4 in that fixed order. Each block reuses the same boxAnn and axisY1
            // locals.
            boxAnn = (System.Object)this.ultraChart1.Annotations[0] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
            Infragistics.UltraChart.Resources.Appearance.AxisItem axisY1;
            // As in the handler, only hidden labels are repositioned. A label that is already
            // visible keeps its old place even if chart size, axis side or legend placement has
            // since changed.
            if (!boxAnn.Visible) {
                axisY1 = chartArea1.Axes.FromKey("axisY1");
                if (this.LRaxisPos.SelectedIndex == 0) {
                    // Right-side axis: the starting X is the chart width minus the axis extent.
                    // The box width and any left-docked legend width are then subtracted, exactly
                    // as in the handler.
                    boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                } else {
                    boxAnn.Location.LocationX = axisY1.Extent;
                }
                if (this.LRaxisPos.SelectedIndex == 0) {
                    boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                } else {
                    boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                }
                // Vertical placement is shared by all five labels, so labels on different axes get
                // the same Y whenever they are placed under the same chart height and legend
                // settings.
                boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
            }
            // Text and visibility are reapplied whether or not the box was moved. This keeps every
            // label in step with its name box after a redraw.
            boxAnn.Text = Y1Name.Text;
            boxAnn.Visible = Y1Name.Text.Length > 0;
            // Second axis block: Annotations[1] with LRaxisPos2, key "axisY2" and Y2Name.
            boxAnn = (System.Object)this.ultraChart1.Annotations[1] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
            if (!boxAnn.Visible) {
                axisY1 = chartArea1.Axes.FromKey("axisY2");
                if (this.LRaxisPos2.SelectedIndex == 0) {
                    boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                } else {
                    boxAnn.Location.LocationX = axisY1.Extent;
                }
                if (this.LRaxisPos2.SelectedIndex == 0) {
                    boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                } else {
                    boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                }
                boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
            }
            boxAnn.Text = Y2Name.Text;
            boxAnn.Visible = Y2Name.Text.Length > 0;
            // Third axis block: Annotations[2] with LRaxisPos3, key "axisY3" and Y3Name.
            boxAnn = (System.Object)this.ultraChart1.Annotations[2] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
            if (!boxAnn.Visible) {
                axisY1 = chartArea1.Axes.FromKey("axisY3");
                if (this.LRaxisPos3.SelectedIndex == 0) {
                    boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                } else {
                    boxAnn.Location.LocationX = axisY1.Extent;
                }
                if (this.LRaxisPos3.SelectedIndex == 0) {
                    boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                } else {
                    boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                }
                boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
            }
            boxAnn.Text = Y3Name.Text;
            boxAnn.Visible = Y3Name.Text.Length > 0;
            // Fourth axis block: Annotations[3] with LRaxisPos4, key "axisY4" and Y4Name.
            boxAnn = (System.Object)this.ultraChart1.Annotations[3] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
            if (!boxAnn.Visible) {
                axisY1 = chartArea1.Axes.FromKey("axisY4");
                if (this.LRaxisPos4.SelectedIndex == 0) {
                    boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                } else {
                    boxAnn.Location.LocationX = axisY1.Extent;
                }
                if (this.LRaxisPos4.SelectedIndex == 0) {
                    boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                } else {
                    boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                }
                boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
            }
            boxAnn.Text = Y4Name.Text;
            boxAnn.Visible = Y4Name.Text.Length > 0;
            // Fifth axis block: Annotations[4] with LRaxisPos5, key "axisY5" and Y5Name.
            boxAnn = (System.Object)this.ultraChart1.Annotations[4] as Infragistics.UltraChart.Resources.Appearance.BoxAnnotation;
            if (!boxAnn.Visible) {
                axisY1 = chartArea1.Axes.FromKey("axisY5");
                if (this.LRaxisPos5.SelectedIndex == 0) {
                    boxAnn.Location.LocationX = this.ultraChart1.Width - axisY1.Extent;
                } else {
                    boxAnn.Location.LocationX = axisY1.Extent;
                }
                if (this.LRaxisPos5.SelectedIndex == 0) {
                    boxAnn.Location.LocationX -= (boxAnn.Width + (LegendLocationCmb.SelectedIndex == 0 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0));
                } else {
                    boxAnn.Location.LocationX += ((LegendLocationCmb.SelectedIndex == 2 && LegendVisChk.Checked ? (legend1.Bounds.Width * this.ultraChart1.Width / 100) : 0) - boxAnn.Width);
                }
                boxAnn.Location.LocationY = (this.ultraChart1.Height - L6ColNum) - (LegendLocationCmb.SelectedIndex == 3 && LegendVisChk.Checked ? (legend1.Bounds.Height * this.ultraChart1.Height / 100) : 0);
            }
            boxAnn.Text = Y5Name.Text;
            boxAnn.Visible = Y5Name.Text.Length > 0;
        }

        /// <summary>
        /// Rebuilds the top title font from the current family name and TextSizeTB.Value, so the
        /// value changes the title's point size directly.
        /// </summary>
        private void TextSizeTB_ValueChanged(object sender, System.EventArgs e) {
            // The Font(name, size) constructor keeps only the family and size, so any bold or
            // italic style on the old title font is dropped. Font throws an ArgumentException if
            // the size is zero or less, so a value of 0 would fail here.
            ultraChart1.TitleTop.Font = new Font(ultraChart1.TitleTop.Font.Name, TextSizeTB.Value);
        }
    }
}
