/*
 * Builds part of the main window: it fills the text-colour and chart-type combos with image items,
 * wires the chart's context menu and the view-tab handlers, and sets up the 3D column chart's
 * annotations and axes.
 */
using System;
using System.Data;
using System.Text;
using System.Timers;
using System.Drawing;
using System.Resources;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.C1PrintDocument;
using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.C1Excel;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Layout;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

namespace SELVETIX {
	public partial class MainForm : Form {
		/// <summary>
		/// In the text-colour combo each item's DataValue equals its image index, while the
		/// chart-type combo's data values 0, 1 and 2 show images 2, 1 and 0.
		/// </summary>
		private void InitializeComponentPart3() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Цвет текста на графике", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Тип графика", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
			Infragistics.UltraChart.Resources.Appearance.BoxAnnotation boxAnnotation1 = new Infragistics.UltraChart.Resources.Appearance.BoxAnnotation();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement12 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.BoxAnnotation boxAnnotation2 = new Infragistics.UltraChart.Resources.Appearance.BoxAnnotation();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement13 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.BoxAnnotation boxAnnotation3 = new Infragistics.UltraChart.Resources.Appearance.BoxAnnotation();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement14 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.BoxAnnotation boxAnnotation4 = new Infragistics.UltraChart.Resources.Appearance.BoxAnnotation();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement15 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.BoxAnnotation boxAnnotation5 = new Infragistics.UltraChart.Resources.Appearance.BoxAnnotation();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement16 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			//
			//FontColorCombo
			//
			appearance1.Image = 0;
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem1.Appearance = appearance1;
			valueListItem1.DataValue = ((byte)(0));
			valueListItem1.DisplayText = ".";
			appearance2.Image = 1;
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem2.Appearance = appearance2;
			valueListItem2.DataValue = ((byte)(1));
			valueListItem2.DisplayText = ".";
			appearance3.Image = 2;
			appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem3.Appearance = appearance3;
			valueListItem3.DataValue = ((byte)(2));
			valueListItem3.DisplayText = ".";
			appearance4.Image = 3;
			appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem4.Appearance = appearance4;
			valueListItem4.DataValue = ((byte)(3));
			valueListItem4.DisplayText = ".";
			appearance5.Image = 4;
			appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem5.Appearance = appearance5;
			valueListItem5.DataValue = ((byte)(4));
			valueListItem5.DisplayText = ".";
			appearance6.Image = 5;
			appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem6.Appearance = appearance6;
			valueListItem6.DataValue = ((byte)(5));
			valueListItem6.DisplayText = ".";
			appearance7.Image = 6;
			appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem7.Appearance = appearance7;
			valueListItem7.DataValue = ((byte)(6));
			valueListItem7.DisplayText = ".";
			appearance8.Image = 7;
			appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance8.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem8.Appearance = appearance8;
			valueListItem8.DataValue = ((byte)(7));
			valueListItem8.DisplayText = ".";
			appearance9.Image = 8;
			appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance9.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem9.Appearance = appearance9;
			valueListItem9.DataValue = ((byte)(8));
			valueListItem9.DisplayText = ".";
			appearance10.Image = 9;
			appearance10.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem10.Appearance = appearance10;
			valueListItem10.DataValue = ((byte)(9));
			valueListItem10.DisplayText = ".";
			appearance11.Image = L4ColNum;
			appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance11.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem11.Appearance = appearance11;
			valueListItem11.DataValue = ((byte)(L4ColNum));
			valueListItem11.DisplayText = ".";
			appearance12.Image = L5ColNum;
			appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem12.Appearance = appearance12;
			valueListItem12.DataValue = ((byte)(L5ColNum));
			valueListItem12.DisplayText = ".";
			appearance13.Image = L6ColNum;
			appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem13.Appearance = appearance13;
			valueListItem13.DataValue = ((byte)(L6ColNum));
			valueListItem13.DisplayText = ".";
			appearance14.Image = L7ColNum;
			appearance14.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance14.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem14.Appearance = appearance14;
			valueListItem14.DataValue = ((byte)(L7ColNum));
			valueListItem14.DisplayText = ".";
			appearance15.Image = L8ColNum;
			appearance15.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance15.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem15.Appearance = appearance15;
			valueListItem15.DataValue = ((byte)(L8ColNum));
			valueListItem15.DisplayText = ".";
			appearance16.Image = L9ColNum;
			appearance16.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance16.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem16.Appearance = appearance16;
			valueListItem16.DataValue = ((byte)(L9ColNum));
			valueListItem16.DisplayText = ".";
			appearance17.Image = 16;
			appearance17.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance17.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem17.Appearance = appearance17;
			valueListItem17.DataValue = ((byte)(16));
			valueListItem17.DisplayText = ".";
			appearance18.Image = MinValColNum;
			appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem18.Appearance = appearance18;
			valueListItem18.DataValue = ((byte)(MinValColNum));
			valueListItem18.DisplayText = ".";
			appearance19.Image = MaxValColNum;
			appearance19.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance19.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem19.Appearance = appearance19;
			valueListItem19.DataValue = ((byte)(MaxValColNum));
			valueListItem19.DisplayText = ".";
			appearance20.Image = Y1ColNum;
			appearance20.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance20.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem20.Appearance = appearance20;
			valueListItem20.DataValue = ((byte)(Y1ColNum));
			valueListItem20.DisplayText = ".";
			appearance21.Image = Y2ColNum;
			appearance21.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance21.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem21.Appearance = appearance21;
			valueListItem21.DataValue = ((byte)(Y2ColNum));
			valueListItem21.DisplayText = ".";
			appearance22.Image = Y3ColNum;
			appearance22.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance22.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem22.Appearance = appearance22;
			valueListItem22.DataValue = ((byte)(Y3ColNum));
			valueListItem22.DisplayText = ".";
			appearance23.Image = Y4ColNum;
			appearance23.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance23.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem23.Appearance = appearance23;
			valueListItem23.DataValue = ((byte)(Y4ColNum));
			valueListItem23.DisplayText = ".";
			appearance24.Image = Y5ColNum;
			appearance24.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance24.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem24.Appearance = appearance24;
			valueListItem24.DataValue = ((byte)(Y5ColNum));
			valueListItem24.DisplayText = ".";
			appearance25.Image = CommentsColNum;
			appearance25.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance25.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem25.Appearance = appearance25;
			valueListItem25.DataValue = ((byte)(CommentsColNum));
			valueListItem25.DisplayText = ".";
			appearance26.Image = 25;
			appearance26.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance26.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem26.Appearance = appearance26;
			valueListItem26.DataValue = ((byte)(25));
			valueListItem26.DisplayText = ".";
			appearance27.Image = 26;
			appearance27.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance27.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem27.Appearance = appearance27;
			valueListItem27.DataValue = ((byte)(26));
			valueListItem27.DisplayText = ".";
			appearance28.Image = 27;
			appearance28.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance28.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem28.Appearance = appearance28;
			valueListItem28.DataValue = ((byte)(27));
			valueListItem28.DisplayText = ".";
			FontColorCombo.Items.Add(valueListItem1);
			FontColorCombo.Items.Add(valueListItem2);
			FontColorCombo.Items.Add(valueListItem3);
			FontColorCombo.Items.Add(valueListItem4);
			FontColorCombo.Items.Add(valueListItem5);
			FontColorCombo.Items.Add(valueListItem6);
			FontColorCombo.Items.Add(valueListItem7);
			FontColorCombo.Items.Add(valueListItem8);
			FontColorCombo.Items.Add(valueListItem9);
			FontColorCombo.Items.Add(valueListItem10);
			FontColorCombo.Items.Add(valueListItem11);
			FontColorCombo.Items.Add(valueListItem12);
			FontColorCombo.Items.Add(valueListItem13);
			FontColorCombo.Items.Add(valueListItem14);
			FontColorCombo.Items.Add(valueListItem15);
			FontColorCombo.Items.Add(valueListItem16);
			FontColorCombo.Items.Add(valueListItem17);
			FontColorCombo.Items.Add(valueListItem18);
			FontColorCombo.Items.Add(valueListItem19);
			FontColorCombo.Items.Add(valueListItem20);
			FontColorCombo.Items.Add(valueListItem21);
			FontColorCombo.Items.Add(valueListItem22);
			FontColorCombo.Items.Add(valueListItem23);
			FontColorCombo.Items.Add(valueListItem24);
			FontColorCombo.Items.Add(valueListItem25);
			FontColorCombo.Items.Add(valueListItem26);
			FontColorCombo.Items.Add(valueListItem27);
			FontColorCombo.Items.Add(valueListItem28);
			this.FontColorCombo.Location = new System.Drawing.Point(616, 8);
			this.FontColorCombo.Name = "FontColorCombo";
			this.FontColorCombo.Size = new System.Drawing.Size(CommentsColNum, Y3ColNum);
			this.FontColorCombo.TabIndex = Y2ColNum;
			ultraToolTipInfo2.Enabled = Infragistics.Win.DefaultableBoolean.True;
			ultraToolTipInfo2.ToolTipText = "Цвет текста на графике";
			this.UltraToolTipManager.SetUltraToolTip(this.FontColorCombo, ultraToolTipInfo2);
			this.FontColorCombo.ValueMember = "";
			this.FontColorCombo.SelectionChanged += new System.EventHandler(this.FontColorCombo_SelectionChanged);
			//
			//GraphTypeCombo
			//
			appearance29.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance29.BackColor2 = System.Drawing.Color.Gray;
			appearance29.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance29.BorderColor = System.Drawing.Color.Gray;
			this.GraphTypeCombo.Appearance = appearance29;
			this.GraphTypeCombo.AutoSize = true;
			this.GraphTypeCombo.DisplayMember = "";
			this.GraphTypeCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
			this.GraphTypeCombo.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.GraphTypeCombo.DropDownListWidth = Y5ColNum;
			this.GraphTypeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.GraphTypeCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.GraphTypeCombo.ImageList = this.GraphTypeList;
			this.GraphTypeCombo.ImageTransparentColor = System.Drawing.Color.Silver;
			appearance30.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.GraphTypeCombo.ItemAppearance = appearance30;
			appearance31.Image = 2;
			appearance31.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance31.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem29.Appearance = appearance31;
			valueListItem29.DataValue = ((byte)(0));
			valueListItem29.DisplayText = ".";
			appearance32.Image = 1;
			appearance32.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance32.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem30.Appearance = appearance32;
			valueListItem30.DataValue = ((byte)(1));
			valueListItem30.DisplayText = ".";
			appearance33.Image = 0;
			appearance33.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance33.ImageVAlign = Infragistics.Win.VAlign.Middle;
			valueListItem31.Appearance = appearance33;
			valueListItem31.DataValue = ((byte)(2));
			valueListItem31.DisplayText = ".";
			this.GraphTypeCombo.Items.Add(valueListItem29);
			this.GraphTypeCombo.Items.Add(valueListItem30);
			this.GraphTypeCombo.Items.Add(valueListItem31);
			this.GraphTypeCombo.Location = new System.Drawing.Point(368, 16);
			this.GraphTypeCombo.Name = "GraphTypeCombo";
			this.GraphTypeCombo.Size = new System.Drawing.Size(Y4ColNum, CommentsColNum);
			this.GraphTypeCombo.TabIndex = CommentsColNum;
			ultraToolTipInfo3.Enabled = Infragistics.Win.DefaultableBoolean.True;
			ultraToolTipInfo3.ToolTipText = "Тип графика";
			this.UltraToolTipManager.SetUltraToolTip(this.GraphTypeCombo, ultraToolTipInfo3);
			this.GraphTypeCombo.ValueMember = "";
			this.GraphTypeCombo.SelectionChanged += new System.EventHandler(this.GraphTypeCombo_SelectionChanged);
			//
			//GraphTypeList
			//
			this.GraphTypeList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("GraphTypeList.ImageStream")));
			this.GraphTypeList.TransparentColor = System.Drawing.Color.Transparent;
			this.GraphTypeList.Images.SetKeyName(0, "");
			this.GraphTypeList.Images.SetKeyName(1, "");
			this.GraphTypeList.Images.SetKeyName(2, "");
			//
			//CloseArhItem
			//
			this.ArhCloseCmenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.CloseArhItem});
			this.CloseArhItem.Index = 0;
			this.CloseArhItem.Text = "Закрыть архив";
			this.CloseArhItem.Click += new System.EventHandler(this.DelArhItem_Click);
			//
			//GeneralViewPnl
			//
			this.GeneralViewPnl.BackColor = System.Drawing.SystemColors.GrayText;
			this.GeneralViewPnl.Controls.Add(this.GraphPanel);
			this.GeneralViewPnl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GeneralViewPnl.Location = new System.Drawing.Point(0, 109);
			this.GeneralViewPnl.Name = "GeneralViewPnl";
			this.GeneralViewPnl.Size = new System.Drawing.Size(1099, 628);
			this.GeneralViewPnl.TabIndex = 3;
			//
			//GraphPanel
			//
			this.GraphPanel.BackColor = System.Drawing.Color.Silver;
			this.GraphPanel.Controls.Add(this.GraphDockingTab);
			this.GraphPanel.Controls.Add(this.panel2);
			this.GraphPanel.Controls.Add(this.DataArrTabCntrl);
			this.GraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GraphPanel.Location = new System.Drawing.Point(0, 0);
			this.GraphPanel.Name = "GraphPanel";
			this.GraphPanel.Size = new System.Drawing.Size(1099, 628);
			this.GraphPanel.TabIndex = MaxValColNum;
			//
			//GraphDockingTab
			//
			this.GraphDockingTab.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.GraphDockingTab.AcceptsCtrlTab = false;
			this.GraphDockingTab.Animate = false;
			this.GraphDockingTab.BackColor = System.Drawing.SystemColors.Control;
			this.GraphDockingTab.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.GraphDockingTab.Controls.Add(this.SuperTabPage);
			this.GraphDockingTab.Controls.Add(this.SimpleTabPage);
			this.GraphDockingTab.Controls.Add(this.c1DockingTabPage1);
			this.GraphDockingTab.Cursor = System.Windows.Forms.Cursors.Default;
			this.GraphDockingTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GraphDockingTab.Indent = 1;
			this.GraphDockingTab.ItemSize = new System.Drawing.Size(0, MaxValColNum);
			this.GraphDockingTab.Location = new System.Drawing.Point(0, Y3ColNum);
			this.GraphDockingTab.Name = "GraphDockingTab";
			this.GraphDockingTab.SelectedIndex = 2;
			this.GraphDockingTab.ShowSingleTab = false;
			this.GraphDockingTab.Size = new System.Drawing.Size(1099, 551);
			this.GraphDockingTab.TabIndex = 16;
			this.GraphDockingTab.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Fixed;
			this.GraphDockingTab.TabsSpacing = -1;
			this.GraphDockingTab.TabStyle = C1.Win.C1Command.TabStyleEnum.VsNet2;
			this.GraphDockingTab.SelectedIndexChanged += new System.EventHandler(this.GraphDockingTab_SelectedIndexChanged);
			//
			//SuperTabPage
			//
			this.SuperTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.SuperTabPage.Controls.Add(this.SuperChart);
			this.SuperTabPage.ForeColor = System.Drawing.SystemColors.ControlText;
			this.SuperTabPage.Location = new System.Drawing.Point(0, 0);
			this.SuperTabPage.Name = "SuperTabPage";
			this.SuperTabPage.Size = new System.Drawing.Size(1099, 530);
			this.SuperTabPage.TabBackColorSelected = System.Drawing.SystemColors.Control;
			this.SuperTabPage.TabForeColorSelected = System.Drawing.Color.Black;
			this.SuperTabPage.TabIndex = 0;
			this.SuperTabPage.Text = "Тип графика 1";
			//
			//SuperChart
			//
			this.SuperChart.BackColor = System.Drawing.Color.DarkGray;
			this.SuperChart.ContextMenu = this.GraphCMenu;
			this.SuperChart.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.SuperChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SuperChart.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.SuperChart.Interaction.Enabled = true;
			this.SuperChart.Location = new System.Drawing.Point(0, 0);
			this.SuperChart.Name = "SuperChart";
			this.SuperChart.PropBag = resources.GetString("SuperChart.PropBag");
			this.SuperChart.Size = new System.Drawing.Size(1099, 530);
			this.SuperChart.TabIndex = 0;
			this.SuperChart.ToolTip.Enabled = true;
			this.SuperChart.DrawDataSeries += new C1.Win.C1Chart.DrawDataSeriesEventHandler(this.SuperChart_DrawDataSeries);
			this.SuperChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SuperChart_MouseMove);
			this.SuperChart.Transform += new C1.Win.C1Chart.TransformEventHandler(this.SuperChart_Transform);
			this.SuperChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SuperChart_MouseDown);
			//
			//GraphCMenu
			//
			this.GraphCMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.SearchInTableItem,
				this.SelOffItem,
				this.menuItem6,
				this.ToTimeItem,
				this.AddLineItem,
				this.ShowAllItem,
				this.menuItem7,
				this.CopyItem,
				this.SaveToFileItem,
				this.PrintGraphItem});
			//
			//SearchInTableItem
			//
			this.SearchInTableItem.Index = 0;
			this.SearchInTableItem.Text = "Найти точку в таблице";
			this.SearchInTableItem.Click += new System.EventHandler(this.SearchInTableItem_Click);
			//
			//SelOffItem
			//
			this.SelOffItem.Index = 1;
			this.SelOffItem.Text = "Снять выделение";
			this.SelOffItem.Click += new System.EventHandler(this.SelOffItem_Click);
			//
			//menuItem6
			//
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "-";
			//
			//ToTimeItem
			//
			this.ToTimeItem.Index = 3;
			this.ToTimeItem.Text = "Сменить интервал";
			this.ToTimeItem.Click += new System.EventHandler(this.ToTimeItem_Click);
			//
			//AddLineItem
			//
			this.AddLineItem.Index = 4;
			this.AddLineItem.Text = "Добавить линейку";
			this.AddLineItem.Click += new System.EventHandler(this.AddLineItem_Click);
			//
			//ShowAllItem
			//
			this.ShowAllItem.Index = 5;
			this.ShowAllItem.Text = "Показать всё";
			this.ShowAllItem.Click += new System.EventHandler(this.ShowAllItem_Click);
			//
			//menuItem7
			//
			this.menuItem7.Index = 6;
			this.menuItem7.Text = "-";
			//
			//CopyItem
			//
			this.CopyItem.Index = 7;
			this.CopyItem.Text = "Копировать";
			this.CopyItem.Click += new System.EventHandler(this.CopyItem_Click);
			//
			//SaveToFileItem
			//
			this.SaveToFileItem.Index = 8;
			this.SaveToFileItem.Text = "Сохранить в файл";
			this.SaveToFileItem.Click += new System.EventHandler(this.SaveToFileItem_Click);
			//
			//PrintGraphItem
			//
			this.PrintGraphItem.Index = 9;
			this.PrintGraphItem.Text = "Печать";
			this.PrintGraphItem.Click += new System.EventHandler(this.PrintGraphItem_Click);
			//
			//SimpleTabPage
			//
			this.SimpleTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.SimpleTabPage.ForeColor = System.Drawing.Color.Black;
			this.SimpleTabPage.Location = new System.Drawing.Point(0, 0);
			this.SimpleTabPage.Name = "SimpleTabPage";
			this.SimpleTabPage.Size = new System.Drawing.Size(1099, 530);
			this.SimpleTabPage.TabForeColorSelected = System.Drawing.Color.Black;
			this.SimpleTabPage.TabIndex = 1;
			this.SimpleTabPage.Text = "Тип графика 2";
			this.SimpleTabPage.Visible = false;
			//
			//c1DockingTabPage1
			//
			this.c1DockingTabPage1.Controls.Add(ultraChart1);
			this.c1DockingTabPage1.Controls.Add(this.panel1);
			this.c1DockingTabPage1.Controls.Add(this.AxesTabCntrl);
			this.c1DockingTabPage1.Location = new System.Drawing.Point(0, 0);
			this.c1DockingTabPage1.Name = "c1DockingTabPage1";
			this.c1DockingTabPage1.Size = new System.Drawing.Size(1099, 530);
			this.c1DockingTabPage1.TabIndex = 2;
			this.c1DockingTabPage1.Text = "Тип графика 3";
			//
			//ultraChart1
			//
			this.ultraChart1.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart3D;
			this.ultraChart1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			boxAnnotation1.Border.Color = System.Drawing.Color.DarkGray;
			boxAnnotation1.Height = -1;
			boxAnnotation1.Location.Column = 0;
			boxAnnotation1.Location.LocationX = 20;
			boxAnnotation1.Location.LocationY = 20;
			boxAnnotation1.Location.Row = 0;
			boxAnnotation1.Location.Type = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
			boxAnnotation1.Location.ValueX = 0;
			boxAnnotation1.Location.ValueY = 0;
			boxAnnotation1.PE = paintElement12;
			boxAnnotation1.Text = "";
			boxAnnotation1.TextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			boxAnnotation1.TextStyle.HorizontalAlign = System.Drawing.StringAlignment.Center;
			boxAnnotation1.Visible = false;
			boxAnnotation1.Width = -1;
			boxAnnotation2.Border.Color = System.Drawing.Color.DarkGray;
			boxAnnotation2.Height = -1;
			boxAnnotation2.Location.Column = 0;
			boxAnnotation2.Location.LocationX = 0;
			boxAnnotation2.Location.LocationY = 0;
			boxAnnotation2.Location.Row = 0;
			boxAnnotation2.Location.Type = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
			boxAnnotation2.Location.ValueX = 0;
			boxAnnotation2.Location.ValueY = 0;
			boxAnnotation2.PE = paintElement13;
			boxAnnotation2.Text = "";
			boxAnnotation2.TextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			boxAnnotation2.TextStyle.HorizontalAlign = System.Drawing.StringAlignment.Center;
			boxAnnotation2.Visible = false;
			boxAnnotation2.Width = -1;
			boxAnnotation3.Border.Color = System.Drawing.Color.DarkGray;
			boxAnnotation3.Height = -1;
			boxAnnotation3.Location.Column = 0;
			boxAnnotation3.Location.LocationX = 0;
			boxAnnotation3.Location.LocationY = 0;
			boxAnnotation3.Location.Row = 0;
			boxAnnotation3.Location.Type = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
			boxAnnotation3.Location.ValueX = 0;
			boxAnnotation3.Location.ValueY = 0;
			boxAnnotation3.PE = paintElement14;
			boxAnnotation3.Text = null;
			boxAnnotation3.TextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			boxAnnotation3.TextStyle.HorizontalAlign = System.Drawing.StringAlignment.Center;
			boxAnnotation3.Visible = false;
			boxAnnotation3.Width = -1;
			boxAnnotation4.Border.Color = System.Drawing.Color.DarkGray;
			boxAnnotation4.Height = -1;
			boxAnnotation4.Location.Column = 0;
			boxAnnotation4.Location.LocationX = 0;
			boxAnnotation4.Location.LocationY = 0;
			boxAnnotation4.Location.Row = 0;
			boxAnnotation4.Location.Type = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
			boxAnnotation4.Location.ValueX = 0;
			boxAnnotation4.Location.ValueY = 0;
			boxAnnotation4.PE = paintElement15;
			boxAnnotation4.Text = null;
			boxAnnotation4.TextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			boxAnnotation4.TextStyle.HorizontalAlign = System.Drawing.StringAlignment.Center;
			boxAnnotation4.Visible = false;
			boxAnnotation4.Width = -1;
			boxAnnotation5.Border.Color = System.Drawing.Color.DarkGray;
			boxAnnotation5.Height = -1;
			boxAnnotation5.Location.Column = 0;
			boxAnnotation5.Location.LocationX = 0;
			boxAnnotation5.Location.LocationY = 0;
			boxAnnotation5.Location.Row = 0;
			boxAnnotation5.Location.Type = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
			boxAnnotation5.Location.ValueX = 0;
			boxAnnotation5.Location.ValueY = 0;
			boxAnnotation5.PE = paintElement16;
			boxAnnotation5.Text = null;
			boxAnnotation5.TextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			boxAnnotation5.TextStyle.HorizontalAlign = System.Drawing.StringAlignment.Center;
			boxAnnotation5.Visible = false;
			boxAnnotation5.Width = -1;
			ultraChart1.Annotations.Annotations.Add(boxAnnotation1);
			ultraChart1.Annotations.Annotations.Add(boxAnnotation2);
			ultraChart1.Annotations.Annotations.Add(boxAnnotation3);
			ultraChart1.Annotations.Annotations.Add(boxAnnotation4);
			ultraChart1.Annotations.Annotations.Add(boxAnnotation5);
			ultraChart1.Axis.X.Extent = 44;
			ultraChart1.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			ultraChart1.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			ultraChart1.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
			ultraChart1.Axis.X.Labels.SeriesLabels.FormatString = "";
			ultraChart1.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			ultraChart1.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			ultraChart1.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.X.MajorGridLines.Color = System.Drawing.Color.BlanchedAlmond;
			ultraChart1.Axis.X.Margin.Near.Value = -1.1764705882352942;
			ultraChart1.Axis.X.MinorGridLines.Color = System.Drawing.Color.Maroon;
			ultraChart1.Axis.X.MinorGridLines.Visible = true;
			ultraChart1.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			ultraChart1.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			ultraChart1.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
			ultraChart1.Axis.X2.Labels.SeriesLabels.FormatString = "";
			ultraChart1.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			ultraChart1.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.Y.Extent = L4ColNum;
			ultraChart1.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			ultraChart1.Axis.Y.Labels.ItemFormatString = "0.##";
			ultraChart1.Axis.Y.Labels.SeriesLabels.FormatString = "";
			ultraChart1.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			ultraChart1.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			ultraChart1.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Black;
			ultraChart1.Axis.Y.Margin.Near.Value = -2.3529411764705883;
			ultraChart1.Axis.Y.MinorGridLines.Color = System.Drawing.Color.Transparent;
			ultraChart1.Axis.Y.MinorGridLines.Visible = true;
			ultraChart1.Axis.Y.TickmarkInterval = 50;
			ultraChart1.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			ultraChart1.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			ultraChart1.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			ultraChart1.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			ultraChart1.Axis.Y2.Labels.SeriesLabels.FormatString = "";
			ultraChart1.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			ultraChart1.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			ultraChart1.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			ultraChart1.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			ultraChart1.Axis.Z.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			ultraChart1.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			ultraChart1.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			ultraChart1.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			ultraChart1.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			ultraChart1.Axis.Z2.Labels.ItemFormatString = "";
			ultraChart1.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			ultraChart1.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			ultraChart1.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			ultraChart1.Border.CornerRadius = 5;
			ultraChart1.ColorModel.AlphaLevel = ((byte)(150));
		}
	}
}
