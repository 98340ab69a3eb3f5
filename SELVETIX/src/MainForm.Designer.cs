#define TRACE
namespace SELVETIX
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	using System.Windows.Forms;
	using System.Data.SqlClient;
	using System.Data.OleDb;

	using Microsoft.Win32;

	using C1.C1Excel;
	using C1.Win.C1Chart;
	using C1.Win.C1FlexGrid;

	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinDock;

	using Infragistics.UltraChart.Shared.Serialization;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Provider;
	using Infragistics.UltraChart.Core.Data;
	using Infragistics.UltraChart.Layout;

	using Infragistics.Win.Layout;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinChart;

	public partial class MainForm
	{
		private void InitializeComponentPart4()
		{
			Infragistics.UltraChart.Resources.Appearance.ChartArea followingParameterChartArea = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
			Infragistics.UltraChart.Resources.Appearance.AxisItem followingParameterAxisItem = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			Infragistics.UltraChart.Resources.Appearance.AxisItem followingParameterAxisItem2 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			Infragistics.UltraChart.Resources.Appearance.AxisItem followingParameterAxisItem3 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			Infragistics.UltraChart.Resources.Appearance.AxisItem followingParameterAxisItem4 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			Infragistics.UltraChart.Resources.Appearance.AxisItem followingParameterAxisItem5 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			Infragistics.UltraChart.Resources.Appearance.AxisItem followingParameterAxisItem6 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			Infragistics.UltraChart.Resources.Appearance.PaintElement followingParameterPaintElement = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.CompositeLegend followingParameterCompositeLegend = new Infragistics.UltraChart.Resources.Appearance.CompositeLegend();
			Infragistics.UltraChart.Resources.Appearance.PaintElement followingParameterPaintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.GradientEffect followingparameterGradientEffect = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
			Infragistics.UltraChart.Resources.Appearance.View3DAppearance followingParameterView3DAppearance = new Infragistics.UltraChart.Resources.Appearance.View3DAppearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo followingParameterUltraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Масштабирование графика - колесиком мыши", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
			//
			//followingParameterAxisItem
			//
			followingParameterAxisItem.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.DateTime;
			followingParameterAxisItem.Extent = 40;
			followingParameterAxisItem.Key = "axisX";
			followingParameterAxisItem.Labels.ItemFormatString = "<ITEM_LABEL: dd.MM.yyyy HH:mm:ss>";
			followingParameterAxisItem.Labels.Layout.Padding = 8;
			followingParameterAxisItem.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			followingParameterAxisItem.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			followingParameterAxisItem.MajorGridLines.Visible = true;
			followingParameterAxisItem.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.X_Axis;
			followingParameterAxisItem.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.GroupBySeries;
			followingParameterAxisItem.StripLines.Interval = 30;
			followingParameterAxisItem.TickmarkInterval = 5;
			followingParameterAxisItem.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Minutes;
			followingParameterAxisItem.TickmarkPercentage = 15;
			//
			//followingParameterAxisItem2
			//
			followingParameterAxisItem2.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
			followingParameterAxisItem2.Extent = 30;
			followingParameterAxisItem2.Key = "axisY1";
			followingParameterAxisItem2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			followingParameterAxisItem2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			followingParameterAxisItem2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			followingParameterAxisItem2.MajorGridLines.Visible = true;
			followingParameterAxisItem2.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis;
			followingParameterAxisItem2.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.ContinuousData;
			followingParameterAxisItem2.TickmarkInterval = 0.1;
			followingParameterAxisItem2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			followingParameterAxisItem2.Visible = false;
			//
			//followingParameterAxisItem3
			//
			followingParameterAxisItem3.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
			followingParameterAxisItem3.Extent = 60;
			followingParameterAxisItem3.Key = "axisY2";
			followingParameterAxisItem3.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem3.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			followingParameterAxisItem3.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			followingParameterAxisItem3.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem3.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem3.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem3.LineColor = System.Drawing.Color.ForestGreen;
			followingParameterAxisItem3.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			followingParameterAxisItem3.MajorGridLines.Visible = true;
			followingParameterAxisItem3.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis;
			followingParameterAxisItem3.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.ContinuousData;
			followingParameterAxisItem3.TickmarkInterval = 0.1;
			followingParameterAxisItem3.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			followingParameterAxisItem3.Visible = false;
			//
			//followingParameterAxisItem4
			//
			followingParameterAxisItem4.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
			followingParameterAxisItem4.Extent = 90;
			followingParameterAxisItem4.Key = "axisY3";
			followingParameterAxisItem4.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem4.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			followingParameterAxisItem4.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			followingParameterAxisItem4.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem4.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem4.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem4.LineColor = System.Drawing.Color.Yellow;
			followingParameterAxisItem4.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			followingParameterAxisItem4.MajorGridLines.Visible = true;
			followingParameterAxisItem4.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis;
			followingParameterAxisItem4.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.ContinuousData;
			followingParameterAxisItem4.TickmarkInterval = 0.1;
			followingParameterAxisItem4.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			followingParameterAxisItem4.Visible = false;
			//
			//followingParameterAxisItem5
			//
			followingParameterAxisItem5.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
			followingParameterAxisItem5.Extent = 120;
			followingParameterAxisItem5.Key = "axisY4";
			followingParameterAxisItem5.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem5.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			followingParameterAxisItem5.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			followingParameterAxisItem5.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem5.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem5.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem5.LineColor = System.Drawing.Color.Red;
			followingParameterAxisItem5.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			followingParameterAxisItem5.MajorGridLines.Visible = true;
			followingParameterAxisItem5.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis;
			followingParameterAxisItem5.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.ContinuousData;
			followingParameterAxisItem5.TickmarkInterval = 0.1;
			followingParameterAxisItem5.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			followingParameterAxisItem5.Visible = false;
			//
			//followingParameterAxisItem6
			//
			followingParameterAxisItem6.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
			followingParameterAxisItem6.Extent = 150;
			followingParameterAxisItem6.Key = "axisY5";
			followingParameterAxisItem6.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			followingParameterAxisItem6.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			followingParameterAxisItem6.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			followingParameterAxisItem6.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem6.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			followingParameterAxisItem6.LineColor = System.Drawing.Color.Blue;
			followingParameterAxisItem6.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			followingParameterAxisItem6.MajorGridLines.Visible = true;
			followingParameterAxisItem6.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis;
			followingParameterAxisItem6.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.ContinuousData;
			followingParameterAxisItem6.TickmarkInterval = 0.1;
			followingParameterAxisItem6.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			followingParameterAxisItem6.Visible = false;
			//
			//followingParameterChartArea
			//
			followingParameterChartArea.Axes.Add(followingParameterAxisItem);
			followingParameterChartArea.Axes.Add(followingParameterAxisItem2);
			followingParameterChartArea.Axes.Add(followingParameterAxisItem3);
			followingParameterChartArea.Axes.Add(followingParameterAxisItem4);
			followingParameterChartArea.Axes.Add(followingParameterAxisItem5);
			followingParameterChartArea.Axes.Add(followingParameterAxisItem6);
			followingParameterChartArea.Key = "area1";
			followingParameterChartArea.PE = followingParameterPaintElement;
			ultraChart1.CompositeChart.ChartAreas.Add(followingParameterChartArea);
			//
			//followingParameterCompositeLegend
			//
			followingParameterCompositeLegend.Bounds = new System.Drawing.Rectangle(0, 0, 0, 2);
			followingParameterCompositeLegend.BoundsMeasureType = Infragistics.UltraChart.Shared.Styles.MeasureType.Percentage;
			followingParameterCompositeLegend.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			followingParameterPaintElement2.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			followingParameterPaintElement2.Fill = System.Drawing.Color.White;
			followingParameterPaintElement2.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.ForwardDiagonal;
			followingParameterPaintElement2.FillStopColor = System.Drawing.Color.White;
			followingParameterCompositeLegend.PE = followingParameterPaintElement2;
			ultraChart1.CompositeChart.Legends.Add(followingParameterCompositeLegend);
			ultraChart1.Data.EmptyStyle.EnableLineStyle = true;
			ultraChart1.Data.EmptyStyle.EnablePE = true;
			ultraChart1.Data.EmptyStyle.LineStyle.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dash;
			ultraChart1.Data.EmptyStyle.LineStyle.EndStyle = Infragistics.UltraChart.Shared.Styles.LineCapStyle.Flat;
			ultraChart1.Data.EmptyStyle.LineStyle.StartStyle = Infragistics.UltraChart.Shared.Styles.LineCapStyle.Flat;
			ultraChart1.Effects.Effects.Add(followingparameterGradientEffect);
			ultraChart1.ForeColor = System.Drawing.SystemColors.ControlText;
			ultraChart1.Legend.AlphaLevel = ((byte)(189));
			ultraChart1.Location = new System.Drawing.Point(0, 0);
			ultraChart1.Name = "ultraChart1";
			ultraChart1.Size = new System.Drawing.Size(823, 530);
			ultraChart1.TabIndex = 27;
			ultraChart1.TitleTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			ultraChart1.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.TitleTop.Visible = false;
			ultraChart1.Tooltips.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			ultraChart1.Tooltips.HighlightDataPoint = false;
			followingParameterView3DAppearance.Perspective = 100F;
			followingParameterView3DAppearance.Scale = 54F;
			followingParameterView3DAppearance.XRotation = 150F;
			followingParameterView3DAppearance.YRotation = 21F;
			ultraChart1.Transform3D = followingParameterView3DAppearance;
			followingParameterUltraToolTipInfo1.Enabled = Infragistics.Win.DefaultableBoolean.True;
			followingParameterUltraToolTipInfo1.ToolTipText = "Масштабирование графика - колесиком мыши";
			UltraToolTipManager.SetUltraToolTip(ultraChart1, followingParameterUltraToolTipInfo1);
			ultraChart1.MouseWheel += new System.Windows.Forms.MouseEventHandler(ultraChart1_MouseWheel);
			ultraChart1.MouseEnter += new System.EventHandler(ultraChart1_MouseEnter);
			ultraChart1.Resize += new System.EventHandler(ultraChart1_Resize);
			//
			//panel1
			//
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.ScrollCheck);
			this.panel1.Controls.Add(this.TitleTop);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.LegendLocationCmb);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.LegendVisChk);
			this.panel1.Controls.Add(this.TextSizeTB);
			this.panel1.Controls.Add(this.label24);
			this.panel1.Location = new System.Drawing.Point(825, 343);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(274, 184);
			this.panel1.TabIndex = 31;
			//
			//ScrollCheck
			//
			this.ScrollCheck.Location = new System.Drawing.Point(L4ColNum, 116);
			this.ScrollCheck.Name = "ScrollCheck";
			this.ScrollCheck.Size = new System.Drawing.Size(249, CommentsColNum);
			this.ScrollCheck.TabIndex = 27;
			this.ScrollCheck.Text = "Показывать масштабирование по осям";
			this.ScrollCheck.CheckedChanged += new System.EventHandler(this.ScrollCheck_CheckedChanged);
			//
			//TitleTop
			//
			this.TitleTop.Location = new System.Drawing.Point(130, 92);
			this.TitleTop.Name = "TitleTop";
			this.TitleTop.Size = new System.Drawing.Size(132, Y2ColNum);
			this.TitleTop.TabIndex = 7;
			this.TitleTop.TextChanged += new System.EventHandler(this.TitleTop_TextChanged);
			//
			//label9
			//
			this.label9.Location = new System.Drawing.Point(7, 92);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(128, MaxValColNum);
			this.label9.TabIndex = 6;
			this.label9.Text = "Название графика";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//LegendLocationCmb
			//
			this.LegendLocationCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LegendLocationCmb.Items.AddRange(new object[] {
            "Справа",
            "Сверху",
            "Слева",
            "Снизу",
            ""});
			this.LegendLocationCmb.Location = new System.Drawing.Point(147, 29);
			this.LegendLocationCmb.Name = "LegendLocationCmb";
			this.LegendLocationCmb.Size = new System.Drawing.Size(121, Y3ColNum);
			this.LegendLocationCmb.TabIndex = 5;
			this.LegendLocationCmb.SelectedIndexChanged += new System.EventHandler(this.LegendLocationCmb_SelectedIndexChanged);
			//
			//label8
			//
			this.label8.Location = new System.Drawing.Point(L7ColNum, 33);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(128, L8ColNum);
			this.label8.TabIndex = 4;
			this.label8.Text = "Положение легенды";
			//
			//LegendVisChk
			//
			this.LegendVisChk.Location = new System.Drawing.Point(L4ColNum, 6);
			this.LegendVisChk.Name = "LegendVisChk";
			this.LegendVisChk.Size = new System.Drawing.Size(249, CommentsColNum);
			this.LegendVisChk.TabIndex = 3;
			this.LegendVisChk.Text = "Отображение легенды";
			this.LegendVisChk.CheckedChanged += new System.EventHandler(this.LegendVisChk_CheckedChanged);
			//
			//TextSizeTB
			//
			this.TextSizeTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.TextSizeTB.Location = new System.Drawing.Point(4, 65);
			this.TextSizeTB.Maximum = Y2ColNum;
			this.TextSizeTB.Minimum = 6;
			this.TextSizeTB.Name = "TextSizeTB";
			this.TextSizeTB.Size = new System.Drawing.Size(255, 45);
			this.TextSizeTB.TabIndex = 25;
			this.TextSizeTB.TickFrequency = 5;
			this.TextSizeTB.TickStyle = System.Windows.Forms.TickStyle.None;
			this.TextSizeTB.Value = L6ColNum;
			this.TextSizeTB.ValueChanged += new System.EventHandler(this.TextSizeTB_ValueChanged);
			//
			//label24
			//
			this.label24.Location = new System.Drawing.Point(0, 46);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(98, Y5ColNum);
			this.label24.TabIndex = 26;
			this.label24.Text = "Размер шрифта";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//AxesTabCntrl
			//
			this.AxesTabCntrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.AxesTabCntrl.Controls.Add(this.Y1page);
			this.AxesTabCntrl.Controls.Add(this.Y2page);
			this.AxesTabCntrl.Controls.Add(this.Y3page);
			this.AxesTabCntrl.Controls.Add(this.Y4page);
			this.AxesTabCntrl.Controls.Add(this.Y5page);
			this.AxesTabCntrl.Controls.Add(this.Xpage);
			this.AxesTabCntrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.AxesTabCntrl.Location = new System.Drawing.Point(825, 0);
			this.AxesTabCntrl.Name = "AxesTabCntrl";
			this.AxesTabCntrl.SelectedIndex = 0;
			this.AxesTabCntrl.Size = new System.Drawing.Size(274, 341);
			this.AxesTabCntrl.TabIndex = 29;
			this.AxesTabCntrl.SelectedIndexChanged += new System.EventHandler(this.AxesTabCntrl_SelectedIndexChanged);
			//
			//Y1page
			//
			this.Y1page.BackColor = System.Drawing.Color.Transparent;
			this.Y1page.Controls.Add(this.LRaxisPos);
			this.Y1page.Controls.Add(this.RangeMax);
			this.Y1page.Controls.Add(this.RangeMin);
			this.Y1page.Controls.Add(this.RangeType);
			this.Y1page.Controls.Add(this.label21);
			this.Y1page.Controls.Add(this.label22);
			this.Y1page.Controls.Add(this.label23);
			this.Y1page.Controls.Add(this.PercTickInt);
			this.Y1page.Controls.Add(this.NumTickInt);
			this.Y1page.Controls.Add(this.TiksIntType);
			this.Y1page.Controls.Add(this.label18);
			this.Y1page.Controls.Add(this.label19);
			this.Y1page.Controls.Add(this.label20);
			this.Y1page.Controls.Add(this.label2);
			this.Y1page.Controls.Add(this.Y1Name);
			this.Y1page.Controls.Add(this.label3);
			this.Y1page.Controls.Add(this.Y1chkBox);
			this.Y1page.Controls.Add(this.chart1_axisYExtent);
			this.Y1page.Location = new System.Drawing.Point(4, Y4ColNum);
			this.Y1page.Name = "Y1page";
			this.Y1page.Padding = new System.Windows.Forms.Padding(3);
			this.Y1page.Size = new System.Drawing.Size(266, 315);
			this.Y1page.TabIndex = 0;
			this.Y1page.Text = "Y1";
			this.Y1page.UseVisualStyleBackColor = true;
			//
			//LRaxisPos
			//
			this.LRaxisPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LRaxisPos.Items.AddRange(new object[] {
            "Справа",
            "Слева"});
			this.LRaxisPos.Location = new System.Drawing.Point(155, 6);
			this.LRaxisPos.Name = "LRaxisPos";
			this.LRaxisPos.Size = new System.Drawing.Size(108, Y3ColNum);
			this.LRaxisPos.TabIndex = 37;
			this.LRaxisPos.SelectedIndexChanged += new System.EventHandler(this.LRaxisPos_SelectedIndexChanged);
			//
			//RangeMax
			//
			this.RangeMax.Location = new System.Drawing.Point(132, 246);
			this.RangeMax.MaskInput = "{double:-9.4}";
			this.RangeMax.Name = "RangeMax";
			this.RangeMax.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RangeMax.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeMax.TabIndex = 33;
			this.RangeMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//RangeMin
			//
			this.RangeMin.Location = new System.Drawing.Point(132, 218);
			this.RangeMin.MaskInput = "{double:-9.4}";
			this.RangeMin.Name = "RangeMin";
			this.RangeMin.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RangeMin.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeMin.TabIndex = 32;
			this.RangeMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//RangeType
			//
			this.RangeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RangeType.Items.AddRange(new object[] {
            "Автоматически",
            "Произвольно"});
			this.RangeType.Location = new System.Drawing.Point(132, 190);
			this.RangeType.Name = "RangeType";
			this.RangeType.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeType.TabIndex = 31;
			this.RangeType.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
			//
			//label21
			//
			this.label21.Location = new System.Drawing.Point(6, 249);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(131, L8ColNum);
			this.label21.TabIndex = 36;
			this.label21.Text = "Граница MAX";
			//
			//label22
			//
			this.label22.Location = new System.Drawing.Point(6, 221);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(131, L8ColNum);
			this.label22.TabIndex = 35;
			this.label22.Text = "Граница MIN";
			//
			//label23
			//
			this.label23.Location = new System.Drawing.Point(6, 193);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(131, L8ColNum);
			this.label23.TabIndex = 34;
			this.label23.Text = "Пределы шкалы";
			//
			//PercTickInt
			//
			this.PercTickInt.Location = new System.Drawing.Point(132, 154);
			this.PercTickInt.MaskInput = "{double:9.4}";
			this.PercTickInt.MinValue = ((object)(0));
			this.PercTickInt.Name = "PercTickInt";
			this.PercTickInt.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.PercTickInt.Size = new System.Drawing.Size(126, Y3ColNum);
			this.PercTickInt.TabIndex = 30;
			this.PercTickInt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//NumTickInt
			//
			this.NumTickInt.FormatString = "";
			this.NumTickInt.Location = new System.Drawing.Point(132, 126);
			this.NumTickInt.MaskInput = "{double:9.4}";
			this.NumTickInt.MinValue = ((object)(0));
			this.NumTickInt.Name = "NumTickInt";
			this.NumTickInt.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.NumTickInt.Size = new System.Drawing.Size(126, Y3ColNum);
			this.NumTickInt.TabIndex = 29;
			this.NumTickInt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//TiksIntType
			//
			this.TiksIntType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TiksIntType.Items.AddRange(new object[] {
            "Автоматически",
            "Проценты",
            "Интервал"});
			this.TiksIntType.Location = new System.Drawing.Point(132, 98);
			this.TiksIntType.Name = "TiksIntType";
			this.TiksIntType.Size = new System.Drawing.Size(126, Y3ColNum);
			this.TiksIntType.TabIndex = 25;
			this.TiksIntType.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
			//
			//label18
			//
			this.label18.Location = new System.Drawing.Point(7, 156);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(130, MaxValColNum);
			this.label18.TabIndex = 28;
			this.label18.Text = "Процент разметки";
			//
			//label19
			//
			this.label19.Location = new System.Drawing.Point(7, 128);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(130, MaxValColNum);
			this.label19.TabIndex = 27;
			this.label19.Text = "Период разметки";
			//
			//label20
			//
			this.label20.Location = new System.Drawing.Point(7, 101);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(130, L8ColNum);
			this.label20.TabIndex = 26;
			this.label20.Text = "Тип разметки";
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, L7ColNum);
			this.label2.TabIndex = 1;
			this.label2.Text = "Название";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Y1Name
			//
			this.Y1Name.Location = new System.Drawing.Point(69, 72);
			this.Y1Name.Name = "Y1Name";
			this.Y1Name.Size = new System.Drawing.Size(189, Y2ColNum);
			this.Y1Name.TabIndex = 0;
			this.Y1Name.TextChanged += new System.EventHandler(this.Y1Name_TextChanged);
			//
			//label3
			//
			this.label3.Location = new System.Drawing.Point(3, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, Y5ColNum);
			this.label3.TabIndex = Y5ColNum;
			this.label3.Text = "Позиция шкалы";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Y1chkBox
			//
			this.Y1chkBox.Checked = true;
			this.Y1chkBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Y1chkBox.Location = new System.Drawing.Point(6, 6);
			this.Y1chkBox.Name = "Y1chkBox";
			this.Y1chkBox.Size = new System.Drawing.Size(176, CommentsColNum);
			this.Y1chkBox.TabIndex = 2;
			this.Y1chkBox.Text = "Показывать шкалу Y1";
			this.Y1chkBox.CheckedChanged += new System.EventHandler(this.Y1chkBox_CheckedChanged);
			//
			//chart1_axisYExtent
			//
			this.chart1_axisYExtent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.chart1_axisYExtent.Location = new System.Drawing.Point(9, 47);
			this.chart1_axisYExtent.Maximum = 200;
			this.chart1_axisYExtent.Minimum = 30;
			this.chart1_axisYExtent.Name = "chart1_axisYExtent";
			this.chart1_axisYExtent.Size = new System.Drawing.Size(255, 45);
			this.chart1_axisYExtent.TabIndex = CommentsColNum;
			this.chart1_axisYExtent.TickFrequency = 5;
			this.chart1_axisYExtent.TickStyle = System.Windows.Forms.TickStyle.None;
			this.chart1_axisYExtent.Value = 30;
			this.chart1_axisYExtent.ValueChanged += new System.EventHandler(this.chart1_axisYExtent_ValueChanged);
			//
			//Y2page
			//
			this.Y2page.BackColor = System.Drawing.Color.Transparent;
			this.Y2page.Controls.Add(this.LRaxisPos2);
			this.Y2page.Controls.Add(this.RangeMax2);
			this.Y2page.Controls.Add(this.RangeMin2);
			this.Y2page.Controls.Add(this.RangeType2);
			this.Y2page.Controls.Add(this.label40);
			this.Y2page.Controls.Add(this.label41);
			this.Y2page.Controls.Add(this.label42);
			this.Y2page.Controls.Add(this.PercTickInt2);
			this.Y2page.Controls.Add(this.NumTickInt2);
			this.Y2page.Controls.Add(this.TiksIntType2);
			this.Y2page.Controls.Add(this.label43);
			this.Y2page.Controls.Add(this.label44);
			this.Y2page.Controls.Add(this.label45);
			this.Y2page.Controls.Add(this.label10);
			this.Y2page.Controls.Add(this.Y2Name);
			this.Y2page.Controls.Add(this.label11);
			this.Y2page.Controls.Add(this.chart1_axisY2Extent);
			this.Y2page.Controls.Add(this.Y2chkBox);
			this.Y2page.Location = new System.Drawing.Point(4, Y4ColNum);
			this.Y2page.Name = "Y2page";
			this.Y2page.Padding = new System.Windows.Forms.Padding(3);
			this.Y2page.Size = new System.Drawing.Size(266, 315);
			this.Y2page.TabIndex = 1;
			this.Y2page.Text = "Y2";
			this.Y2page.UseVisualStyleBackColor = true;
			//
			//LRaxisPos2
			//
			this.LRaxisPos2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LRaxisPos2.Items.AddRange(new object[] {
            "Справа",
            "Слева"});
			this.LRaxisPos2.Location = new System.Drawing.Point(155, 6);
			this.LRaxisPos2.Name = "LRaxisPos2";
			this.LRaxisPos2.Size = new System.Drawing.Size(108, Y3ColNum);
			this.LRaxisPos2.TabIndex = 50;
			this.LRaxisPos2.SelectedIndexChanged += new System.EventHandler(this.LRaxisPos_SelectedIndexChanged);
			//
			//RangeMax2
			//
			this.RangeMax2.Location = new System.Drawing.Point(132, 246);
			this.RangeMax2.Name = "RangeMax2";
			this.RangeMax2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RangeMax2.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeMax2.TabIndex = 46;
			this.RangeMax2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//RangeMin2
			//
			this.RangeMin2.Location = new System.Drawing.Point(132, 218);
			this.RangeMin2.Name = "RangeMin2";
			this.RangeMin2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RangeMin2.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeMin2.TabIndex = 45;
			this.RangeMin2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//RangeType2
			//
			this.RangeType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RangeType2.Items.AddRange(new object[] {
            "Автоматически",
            "Произвольно"});
			this.RangeType2.Location = new System.Drawing.Point(132, 190);
			this.RangeType2.Name = "RangeType2";
			this.RangeType2.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeType2.TabIndex = 44;
			this.RangeType2.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
			//
			//label40
			//
			this.label40.Location = new System.Drawing.Point(6, 249);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(131, L8ColNum);
			this.label40.TabIndex = 49;
			this.label40.Text = "Граница MAX";
			//
			//label41
			//
			this.label41.Location = new System.Drawing.Point(6, 221);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(131, L8ColNum);
			this.label41.TabIndex = 48;
			this.label41.Text = "Граница MIN";
			//
			//label42
			//
			this.label42.Location = new System.Drawing.Point(6, 193);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(131, L8ColNum);
			this.label42.TabIndex = 47;
			this.label42.Text = "Пределы шкалы";
			//
			//PercTickInt2
			//
			this.PercTickInt2.Location = new System.Drawing.Point(132, 154);
			this.PercTickInt2.MinValue = ((object)(0));
			this.PercTickInt2.Name = "PercTickInt2";
			this.PercTickInt2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.PercTickInt2.Size = new System.Drawing.Size(126, Y3ColNum);
			this.PercTickInt2.TabIndex = 43;
			this.PercTickInt2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//NumTickInt2
			//
			this.NumTickInt2.Location = new System.Drawing.Point(132, 126);
			this.NumTickInt2.MinValue = ((object)(0));
			this.NumTickInt2.Name = "NumTickInt2";
			this.NumTickInt2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.NumTickInt2.Size = new System.Drawing.Size(126, Y3ColNum);
			this.NumTickInt2.TabIndex = 42;
			this.NumTickInt2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//TiksIntType2
			//
			this.TiksIntType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TiksIntType2.Items.AddRange(new object[] {
            "Автоматически",
            "Проценты",
            "Интервал"});
			this.TiksIntType2.Location = new System.Drawing.Point(132, 98);
			this.TiksIntType2.Name = "TiksIntType2";
			this.TiksIntType2.Size = new System.Drawing.Size(126, Y3ColNum);
			this.TiksIntType2.TabIndex = 38;
			this.TiksIntType2.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
			//
			//label43
			//
			this.label43.Location = new System.Drawing.Point(7, 156);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(130, MaxValColNum);
			this.label43.TabIndex = 41;
			this.label43.Text = "Процент разметки";
			//
			//label44
			//
			this.label44.Location = new System.Drawing.Point(7, 128);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(130, MaxValColNum);
			this.label44.TabIndex = 40;
			this.label44.Text = "Период разметки";
			//
			//label45
			//
			this.label45.Location = new System.Drawing.Point(7, 101);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(130, L8ColNum);
			this.label45.TabIndex = 39;
			this.label45.Text = "Тип разметки";
			//
			//label10
			//
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 75);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(57, L7ColNum);
			this.label10.TabIndex = 26;
			this.label10.Text = "Название";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Y2Name
			//
			this.Y2Name.Location = new System.Drawing.Point(69, 72);
			this.Y2Name.Name = "Y2Name";
			this.Y2Name.Size = new System.Drawing.Size(189, Y2ColNum);
			this.Y2Name.TabIndex = 25;
			this.Y2Name.TextChanged += new System.EventHandler(this.Y1Name_TextChanged);
			//
			//label11
			//
			this.label11.Location = new System.Drawing.Point(3, 26);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(98, Y5ColNum);
			this.label11.TabIndex = 27;
			this.label11.Text = "Позиция шкалы";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//chart1_axisY2Extent
			//
			this.chart1_axisY2Extent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.chart1_axisY2Extent.Location = new System.Drawing.Point(9, 47);
			this.chart1_axisY2Extent.Maximum = 200;
			this.chart1_axisY2Extent.Minimum = 60;
			this.chart1_axisY2Extent.Name = "chart1_axisY2Extent";
			this.chart1_axisY2Extent.Size = new System.Drawing.Size(255, 45);
			this.chart1_axisY2Extent.TabIndex = 28;
			this.chart1_axisY2Extent.TickFrequency = 5;
			this.chart1_axisY2Extent.TickStyle = System.Windows.Forms.TickStyle.None;
			this.chart1_axisY2Extent.Value = 60;
			this.chart1_axisY2Extent.ValueChanged += new System.EventHandler(this.chart1_axisYExtent_ValueChanged);
			//
			//Y2chkBox
			//
			this.Y2chkBox.Location = new System.Drawing.Point(6, 6);
			this.Y2chkBox.Name = "Y2chkBox";
			this.Y2chkBox.Size = new System.Drawing.Size(176, CommentsColNum);
			this.Y2chkBox.TabIndex = 3;
			this.Y2chkBox.Text = "Показывать шкалу Y2";
			this.Y2chkBox.CheckedChanged += new System.EventHandler(this.Y1chkBox_CheckedChanged);
			//
			//Y3page
			//
			this.Y3page.BackColor = System.Drawing.Color.Transparent;
			this.Y3page.Controls.Add(this.LRaxisPos3);
			this.Y3page.Controls.Add(this.RangeMax3);
			this.Y3page.Controls.Add(this.RangeMin3);
			this.Y3page.Controls.Add(this.RangeType3);
			this.Y3page.Controls.Add(this.label46);
			this.Y3page.Controls.Add(this.label47);
			this.Y3page.Controls.Add(this.label48);
			this.Y3page.Controls.Add(this.PercTickInt3);
			this.Y3page.Controls.Add(this.NumTickInt3);
			this.Y3page.Controls.Add(this.TiksIntType3);
			this.Y3page.Controls.Add(this.label49);
			this.Y3page.Controls.Add(this.label50);
			this.Y3page.Controls.Add(this.label51);
			this.Y3page.Controls.Add(this.label12);
			this.Y3page.Controls.Add(this.Y3Name);
			this.Y3page.Controls.Add(this.label13);
			this.Y3page.Controls.Add(this.chart1_axisY3Extent);
			this.Y3page.Controls.Add(this.Y3chkBox);
			this.Y3page.Location = new System.Drawing.Point(4, Y4ColNum);
			this.Y3page.Name = "Y3page";
			this.Y3page.Size = new System.Drawing.Size(266, 315);
			this.Y3page.TabIndex = 2;
			this.Y3page.Text = "Y3";
			this.Y3page.UseVisualStyleBackColor = true;
			//
			//LRaxisPos3
			//
			this.LRaxisPos3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LRaxisPos3.Items.AddRange(new object[] {
            "Справа",
            "Слева"});
			this.LRaxisPos3.Location = new System.Drawing.Point(155, 6);
			this.LRaxisPos3.Name = "LRaxisPos3";
			this.LRaxisPos3.Size = new System.Drawing.Size(108, Y3ColNum);
			this.LRaxisPos3.TabIndex = 50;
			this.LRaxisPos3.SelectedIndexChanged += new System.EventHandler(this.LRaxisPos_SelectedIndexChanged);
			//
			//RangeMax3
			//
			this.RangeMax3.Location = new System.Drawing.Point(132, 246);
			this.RangeMax3.Name = "RangeMax3";
			this.RangeMax3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RangeMax3.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeMax3.TabIndex = 46;
			this.RangeMax3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//RangeMin3
			//
			this.RangeMin3.Location = new System.Drawing.Point(132, 218);
			this.RangeMin3.Name = "RangeMin3";
			this.RangeMin3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RangeMin3.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeMin3.TabIndex = 45;
			this.RangeMin3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//RangeType3
			//
			this.RangeType3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RangeType3.Items.AddRange(new object[] {
            "Автоматически",
            "Произвольно"});
			this.RangeType3.Location = new System.Drawing.Point(132, 190);
			this.RangeType3.Name = "RangeType3";
			this.RangeType3.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeType3.TabIndex = 44;
			this.RangeType3.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
			//
			//label46
			//
			this.label46.Location = new System.Drawing.Point(6, 249);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(131, L8ColNum);
			this.label46.TabIndex = 49;
			this.label46.Text = "Граница MAX";
			//
			//label47
			//
			this.label47.Location = new System.Drawing.Point(6, 221);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(131, L8ColNum);
			this.label47.TabIndex = 48;
			this.label47.Text = "Граница MIN";
			//
			//label48
			//
			this.label48.Location = new System.Drawing.Point(6, 193);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(131, L8ColNum);
			this.label48.TabIndex = 47;
			this.label48.Text = "Пределы шкалы";
			//
			//PercTickInt3
			//
			this.PercTickInt3.Location = new System.Drawing.Point(132, 154);
			this.PercTickInt3.MinValue = ((object)(0));
			this.PercTickInt3.Name = "PercTickInt3";
			this.PercTickInt3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.PercTickInt3.Size = new System.Drawing.Size(126, Y3ColNum);
			this.PercTickInt3.TabIndex = 43;
			this.PercTickInt3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//NumTickInt3
			//
			this.NumTickInt3.Location = new System.Drawing.Point(132, 126);
			this.NumTickInt3.MinValue = ((object)(0));
			this.NumTickInt3.Name = "NumTickInt3";
			this.NumTickInt3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.NumTickInt3.Size = new System.Drawing.Size(126, Y3ColNum);
			this.NumTickInt3.TabIndex = 42;
			this.NumTickInt3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//TiksIntType3
			//
			this.TiksIntType3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TiksIntType3.Items.AddRange(new object[] {
            "Автоматически",
            "Проценты",
            "Интервал"});
			this.TiksIntType3.Location = new System.Drawing.Point(132, 98);
			this.TiksIntType3.Name = "TiksIntType3";
			this.TiksIntType3.Size = new System.Drawing.Size(126, Y3ColNum);
			this.TiksIntType3.TabIndex = 38;
			this.TiksIntType3.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
			//
			//label49
			//
			this.label49.Location = new System.Drawing.Point(7, 156);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(130, MaxValColNum);
			this.label49.TabIndex = 41;
			this.label49.Text = "Процент разметки";
			//
			//label50
			//
			this.label50.Location = new System.Drawing.Point(7, 128);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(130, MaxValColNum);
			this.label50.TabIndex = 40;
			this.label50.Text = "Период разметки";
			//
			//label51
			//
			this.label51.Location = new System.Drawing.Point(7, 101);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(130, L8ColNum);
			this.label51.TabIndex = 39;
			this.label51.Text = "Тип разметки";
			//
			//label12
			//
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(6, 75);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(57, L7ColNum);
			this.label12.TabIndex = 26;
			this.label12.Text = "Название";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Y3Name
			//
			this.Y3Name.Location = new System.Drawing.Point(69, 72);
			this.Y3Name.Name = "Y3Name";
			this.Y3Name.Size = new System.Drawing.Size(189, Y2ColNum);
			this.Y3Name.TabIndex = 25;
			this.Y3Name.TextChanged += new System.EventHandler(this.Y1Name_TextChanged);
			//
			//label13
			//
			this.label13.Location = new System.Drawing.Point(3, 26);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(98, Y5ColNum);
			this.label13.TabIndex = 27;
			this.label13.Text = "Позиция шкалы";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//chart1_axisY3Extent
			//
			this.chart1_axisY3Extent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.chart1_axisY3Extent.Location = new System.Drawing.Point(9, 47);
			this.chart1_axisY3Extent.Maximum = 200;
			this.chart1_axisY3Extent.Minimum = 90;
			this.chart1_axisY3Extent.Name = "chart1_axisY3Extent";
			this.chart1_axisY3Extent.Size = new System.Drawing.Size(255, 45);
			this.chart1_axisY3Extent.TabIndex = 28;
			this.chart1_axisY3Extent.TickFrequency = 5;
			this.chart1_axisY3Extent.TickStyle = System.Windows.Forms.TickStyle.None;
			this.chart1_axisY3Extent.Value = 90;
			this.chart1_axisY3Extent.ValueChanged += new System.EventHandler(this.chart1_axisYExtent_ValueChanged);
			//
			//Y3chkBox
			//
			this.Y3chkBox.Location = new System.Drawing.Point(6, 6);
			this.Y3chkBox.Name = "Y3chkBox";
			this.Y3chkBox.Size = new System.Drawing.Size(176, CommentsColNum);
			this.Y3chkBox.TabIndex = 3;
			this.Y3chkBox.Text = "Показывать шкалу Y3";
			this.Y3chkBox.CheckedChanged += new System.EventHandler(this.Y1chkBox_CheckedChanged);
			//
			//Y4page
			//
			this.Y4page.BackColor = System.Drawing.Color.Transparent;
			this.Y4page.Controls.Add(this.LRaxisPos4);
			this.Y4page.Controls.Add(this.RangeMax4);
			this.Y4page.Controls.Add(this.RangeMin4);
			this.Y4page.Controls.Add(this.RangeType4);
			this.Y4page.Controls.Add(this.label52);
			this.Y4page.Controls.Add(this.label53);
			this.Y4page.Controls.Add(this.label54);
			this.Y4page.Controls.Add(this.PercTickInt4);
			this.Y4page.Controls.Add(this.NumTickInt4);
			this.Y4page.Controls.Add(this.TiksIntType4);
			this.Y4page.Controls.Add(this.label55);
			this.Y4page.Controls.Add(this.label56);
			this.Y4page.Controls.Add(this.label57);
			this.Y4page.Controls.Add(this.label14);
			this.Y4page.Controls.Add(this.Y4Name);
			this.Y4page.Controls.Add(this.label15);
			this.Y4page.Controls.Add(this.chart1_axisY4Extent);
			this.Y4page.Controls.Add(this.Y4chkBox);
			this.Y4page.Location = new System.Drawing.Point(4, Y4ColNum);
			this.Y4page.Name = "Y4page";
			this.Y4page.Size = new System.Drawing.Size(266, 315);
			this.Y4page.TabIndex = 3;
			this.Y4page.Text = "Y4";
			this.Y4page.UseVisualStyleBackColor = true;
			//
			//LRaxisPos4
			//
			this.LRaxisPos4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LRaxisPos4.Items.AddRange(new object[] {
            "Справа",
            "Слева"});
			this.LRaxisPos4.Location = new System.Drawing.Point(155, 6);
			this.LRaxisPos4.Name = "LRaxisPos4";
			this.LRaxisPos4.Size = new System.Drawing.Size(108, Y3ColNum);
			this.LRaxisPos4.TabIndex = 50;
			this.LRaxisPos4.SelectedIndexChanged += new System.EventHandler(this.LRaxisPos_SelectedIndexChanged);
			//
			//RangeMax4
			//
			this.RangeMax4.Location = new System.Drawing.Point(132, 246);
			this.RangeMax4.Name = "RangeMax4";
			this.RangeMax4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RangeMax4.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeMax4.TabIndex = 46;
			this.RangeMax4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//RangeMin4
			//
			this.RangeMin4.Location = new System.Drawing.Point(132, 218);
			this.RangeMin4.Name = "RangeMin4";
			this.RangeMin4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.RangeMin4.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeMin4.TabIndex = 45;
			this.RangeMin4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//RangeType4
			//
			this.RangeType4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RangeType4.Items.AddRange(new object[] {
            "Автоматически",
            "Произвольно"});
			this.RangeType4.Location = new System.Drawing.Point(132, 190);
			this.RangeType4.Name = "RangeType4";
			this.RangeType4.Size = new System.Drawing.Size(127, Y3ColNum);
			this.RangeType4.TabIndex = 44;
			this.RangeType4.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
			//
			//label52
			//
			this.label52.Location = new System.Drawing.Point(6, 249);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(131, L8ColNum);
			this.label52.TabIndex = 49;
			this.label52.Text = "Граница MAX";
			//
			//label53
			//
			this.label53.Location = new System.Drawing.Point(6, 221);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(131, L8ColNum);
			this.label53.TabIndex = 48;
			this.label53.Text = "Граница MIN";
			//
			//label54
			//
			this.label54.Location = new System.Drawing.Point(6, 193);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(131, L8ColNum);
			this.label54.TabIndex = 47;
			this.label54.Text = "Пределы шкалы";
			//
			//PercTickInt4
			//
			this.PercTickInt4.Location = new System.Drawing.Point(132, 154);
			this.PercTickInt4.MinValue = ((object)(0));
			this.PercTickInt4.Name = "PercTickInt4";
			this.PercTickInt4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.PercTickInt4.Size = new System.Drawing.Size(126, Y3ColNum);
			this.PercTickInt4.TabIndex = 43;
			this.PercTickInt4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
			//
			//NumTickInt4
			//
			this.NumTickInt4.Location = new System.Drawing.Point(132, 126);
			this.NumTickInt4.MinValue = ((object)(0));
			this.NumTickInt4.Name = "NumTickInt4";
			this.NumTickInt4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.NumTickInt4.Size = new System.Drawing.Size(126, Y3ColNum);
		}
	}
}
