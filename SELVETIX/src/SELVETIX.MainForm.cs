/*
 * Fills the toolbar pickers: each colour item's byte value equals its image index, and grid-step
 * values are list positions rather than millimetres.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;


namespace SELVETIX
{
	public partial class MainForm : Form
	{
        #region InitializeComponentPart2
        private void InitializeComponentPart2() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            ValueListItem valueListItem1 = new ValueListItem();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem2 = new ValueListItem();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem3 = new ValueListItem();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem4 = new ValueListItem();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem5 = new ValueListItem();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem6 = new ValueListItem();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem7 = new ValueListItem();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem8 = new ValueListItem();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem9 = new ValueListItem();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem10 = new ValueListItem();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem11 = new ValueListItem();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem12 = new ValueListItem();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem13 = new ValueListItem();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem14 = new ValueListItem();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem15 = new ValueListItem();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem16 = new ValueListItem();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem17 = new ValueListItem();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem18 = new ValueListItem();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem19 = new ValueListItem();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem20 = new ValueListItem();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem21 = new ValueListItem();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem22 = new ValueListItem();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem23 = new ValueListItem();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem24 = new ValueListItem();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem25 = new ValueListItem();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem26 = new ValueListItem();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem27 = new ValueListItem();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem28 = new ValueListItem();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            UltraToolTipInfo ultraToolTipInfo3 = new UltraToolTipInfo("Цвет фона графика", ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem29 = new ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem30 = new ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem31 = new ValueListItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem32 = new ValueListItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem33 = new ValueListItem();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem34 = new ValueListItem();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem35 = new ValueListItem();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem36 = new ValueListItem();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem37 = new ValueListItem();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem38 = new ValueListItem();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem39 = new ValueListItem();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem62 = new ValueListItem();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem63 = new ValueListItem();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem64 = new ValueListItem();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem65 = new ValueListItem();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem66 = new ValueListItem();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem67 = new ValueListItem();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem68 = new ValueListItem();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem69 = new ValueListItem();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem70 = new ValueListItem();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem71 = new ValueListItem();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem72 = new ValueListItem();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem73 = new ValueListItem();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem74 = new ValueListItem();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem75 = new ValueListItem();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem76 = new ValueListItem();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem77 = new ValueListItem();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem78 = new ValueListItem();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            UltraToolTipInfo ultraToolTipInfo4 = new UltraToolTipInfo("Цвет сетки", ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem40 = new ValueListItem();
            ValueListItem valueListItem41 = new ValueListItem();
            ValueListItem valueListItem42 = new ValueListItem();
            ValueListItem valueListItem43 = new ValueListItem();
            ValueListItem valueListItem44 = new ValueListItem();
            ValueListItem valueListItem45 = new ValueListItem();
            ValueListItem valueListItem46 = new ValueListItem();
            ValueListItem valueListItem47 = new ValueListItem();
            ValueListItem valueListItem48 = new ValueListItem();
            ValueListItem valueListItem49 = new ValueListItem();
            ValueListItem valueListItem50 = new ValueListItem();
            UltraToolTipInfo ultraToolTipInfo2 = new UltraToolTipInfo("Шаг сетки по оси времени", ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            ValueListItem valueListItem51 = new ValueListItem();
            ValueListItem valueListItem52 = new ValueListItem();
            ValueListItem valueListItem53 = new ValueListItem();
            ValueListItem valueListItem54 = new ValueListItem();
            ValueListItem valueListItem55 = new ValueListItem();
            ValueListItem valueListItem56 = new ValueListItem();
            ValueListItem valueListItem57 = new ValueListItem();
            ValueListItem valueListItem58 = new ValueListItem();
            ValueListItem valueListItem59 = new ValueListItem();
            ValueListItem valueListItem60 = new ValueListItem();
            ValueListItem valueListItem61 = new ValueListItem();
            UltraToolTipInfo ultraToolTipInfo5 = new UltraToolTipInfo("Число делений шкалы", ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();

            appearance12.Image = 0;
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem1.Appearance = appearance12;
            valueListItem1.DataValue = ((byte)(0));
            valueListItem1.DisplayText = ".";
            appearance13.Image = 1;
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem2.Appearance = appearance13;
            valueListItem2.DataValue = ((byte)(1));
            valueListItem2.DisplayText = ".";
            appearance17.Image = 2;
            appearance17.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance17.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem3.Appearance = appearance17;
            valueListItem3.DataValue = ((byte)(2));
            valueListItem3.DisplayText = ".";
            appearance21.Image = 3;
            appearance21.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance21.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem4.Appearance = appearance21;
            valueListItem4.DataValue = ((byte)(3));
            valueListItem4.DisplayText = ".";
            appearance18.Image = 4;
            appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem5.Appearance = appearance18;
            valueListItem5.DataValue = ((byte)(4));
            valueListItem5.DisplayText = ".";
            appearance19.Image = 5;
            appearance19.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance19.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem6.Appearance = appearance19;
            valueListItem6.DataValue = ((byte)(5));
            valueListItem6.DisplayText = ".";
            appearance20.Image = 6;
            appearance20.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance20.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem7.Appearance = appearance20;
            valueListItem7.DataValue = ((byte)(6));
            valueListItem7.DisplayText = ".";
            appearance23.Image = 7;
            appearance23.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance23.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem8.Appearance = appearance23;
            valueListItem8.DataValue = ((byte)(7));
            valueListItem8.DisplayText = ".";
            appearance25.Image = 8;
            appearance25.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance25.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem9.Appearance = appearance25;
            valueListItem9.DataValue = ((byte)(8));
            valueListItem9.DisplayText = ".";
            appearance28.Image = 9;
            appearance28.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance28.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem10.Appearance = appearance28;
            valueListItem10.DataValue = ((byte)(9));
            valueListItem10.DisplayText = ".";
            appearance31.Image = 10;
            appearance31.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance31.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem11.Appearance = appearance31;
            valueListItem11.DataValue = ((byte)(10));
            valueListItem11.DisplayText = ".";
            appearance42.Image = 11;
            appearance42.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance42.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem12.Appearance = appearance42;
            valueListItem12.DataValue = ((byte)(11));
            valueListItem12.DisplayText = ".";
            appearance35.Image = 12;
            appearance35.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance35.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem13.Appearance = appearance35;
            valueListItem13.DataValue = ((byte)(12));
            valueListItem13.DisplayText = ".";
            appearance36.Image = 13;
            appearance36.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance36.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem14.Appearance = appearance36;
            valueListItem14.DataValue = ((byte)(13));
            valueListItem14.DisplayText = ".";
            appearance38.Image = 14;
            appearance38.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance38.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem15.Appearance = appearance38;
            valueListItem15.DataValue = ((byte)(14));
            valueListItem15.DisplayText = ".";
            appearance41.Image = 15;
            appearance41.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance41.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem16.Appearance = appearance41;
            valueListItem16.DataValue = ((byte)(15));
            valueListItem16.DisplayText = ".";
            appearance43.Image = 16;
            appearance43.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance43.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem17.Appearance = appearance43;
            valueListItem17.DataValue = ((byte)(16));
            valueListItem17.DisplayText = ".";
            appearance45.Image = 17;
            appearance45.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance45.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem18.Appearance = appearance45;
            valueListItem18.DataValue = ((byte)(17));
            valueListItem18.DisplayText = ".";
            appearance47.Image = 18;
            appearance47.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance47.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem19.Appearance = appearance47;
            valueListItem19.DataValue = ((byte)(18));
            valueListItem19.DisplayText = ".";
            appearance50.Image = 19;
            appearance50.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance50.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem20.Appearance = appearance50;
            valueListItem20.DataValue = ((byte)(19));
            valueListItem20.DisplayText = ".";
            appearance51.Image = 20;
            appearance51.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance51.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem21.Appearance = appearance51;
            valueListItem21.DataValue = ((byte)(20));
            valueListItem21.DisplayText = ".";
            appearance54.Image = 21;
            appearance54.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance54.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem22.Appearance = appearance54;
            valueListItem22.DataValue = ((byte)(21));
            valueListItem22.DisplayText = ".";
            appearance56.Image = 22;
            appearance56.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance56.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem23.Appearance = appearance56;
            valueListItem23.DataValue = ((byte)(22));
            valueListItem23.DisplayText = ".";
            appearance59.Image = 23;
            appearance59.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance59.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem24.Appearance = appearance59;
            valueListItem24.DataValue = ((byte)(23));
            valueListItem24.DisplayText = ".";
            appearance61.Image = 24;
            appearance61.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance61.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem25.Appearance = appearance61;
            valueListItem25.DataValue = ((byte)(24));
            valueListItem25.DisplayText = ".";
            appearance62.Image = 25;
            appearance62.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance62.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem26.Appearance = appearance62;
            valueListItem26.DataValue = ((byte)(25));
            valueListItem26.DisplayText = ".";
            appearance63.Image = 26;
            appearance63.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance63.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem27.Appearance = appearance63;
            valueListItem27.DataValue = ((byte)(26));
            valueListItem27.DisplayText = ".";
            appearance64.Image = 27;
            appearance64.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance64.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem28.Appearance = appearance64;
            valueListItem28.DataValue = ((byte)(27));
            valueListItem28.DisplayText = ".";
            this.PaperColorCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13,
            valueListItem14,
            valueListItem15,
            valueListItem16,
            valueListItem17,
            valueListItem18,
            valueListItem19,
            valueListItem20,
            valueListItem21,
            valueListItem22,
            valueListItem23,
            valueListItem24,
            valueListItem25,
            valueListItem26,
            valueListItem27,
            valueListItem28});
            this.PaperColorCombo.Location = new System.Drawing.Point(648, 32);
            this.PaperColorCombo.Name = "PaperColorCombo";
            this.PaperColorCombo.Size = new System.Drawing.Size(24, 21);
            this.PaperColorCombo.TabIndex = 15;
            ultraToolTipInfo3.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo3.ToolTipText = "Цвет фона графика";
            this.UltraToolTipManager.SetUltraToolTip(this.PaperColorCombo, ultraToolTipInfo3);
            this.PaperColorCombo.ValueMember = "";
            this.PaperColorCombo.SelectionChanged += new System.EventHandler(this.PaperColorCombo_SelectionChanged);
            this.PensColorList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PensColorList.ImageStream")));
            this.PensColorList.TransparentColor = System.Drawing.Color.Transparent;
            this.PensColorList.Images.SetKeyName(0, "");
            this.PensColorList.Images.SetKeyName(1, "");
            this.PensColorList.Images.SetKeyName(2, "");
            this.PensColorList.Images.SetKeyName(3, "");
            this.PensColorList.Images.SetKeyName(4, "");
            this.PensColorList.Images.SetKeyName(5, "");
            this.PensColorList.Images.SetKeyName(6, "");
            this.PensColorList.Images.SetKeyName(7, "");
            this.PensColorList.Images.SetKeyName(8, "");
            this.PensColorList.Images.SetKeyName(9, "");
            this.PensColorList.Images.SetKeyName(10, "");
            this.PensColorList.Images.SetKeyName(11, "");
            this.PensColorList.Images.SetKeyName(12, "");
            this.PensColorList.Images.SetKeyName(13, "");
            this.PensColorList.Images.SetKeyName(14, "");
            this.PensColorList.Images.SetKeyName(15, "");
            this.PensColorList.Images.SetKeyName(16, "");
            this.PensColorList.Images.SetKeyName(17, "");
            this.PensColorList.Images.SetKeyName(18, "");
            this.PensColorList.Images.SetKeyName(19, "");
            this.PensColorList.Images.SetKeyName(20, "");
            this.PensColorList.Images.SetKeyName(21, "");
            this.PensColorList.Images.SetKeyName(22, "");
            this.PensColorList.Images.SetKeyName(23, "");
            this.PensColorList.Images.SetKeyName(24, "");
            this.PensColorList.Images.SetKeyName(25, "");
            this.PensColorList.Images.SetKeyName(26, "");
            this.PensColorList.Images.SetKeyName(27, "");

            appearance3.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance3.BackColor2 = System.Drawing.Color.Gray;
            appearance3.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.Color.Gray;
            this.GridColorCombo.Appearance = appearance3;
            this.GridColorCombo.AutoSize = true;
            this.GridColorCombo.DisplayMember = "";
            this.GridColorCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
            this.GridColorCombo.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.GridColorCombo.DropDownListWidth = 39;
            this.GridColorCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.GridColorCombo.ImageList = this.PensColorList;
            this.GridColorCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            appearance4.Image = 0;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem29.Appearance = appearance4;
            valueListItem29.DataValue = ((byte)(0));
            valueListItem29.DisplayText = ".";
            appearance5.Image = 1;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem30.Appearance = appearance5;
            valueListItem30.DataValue = ((byte)(1));
            valueListItem30.DisplayText = ".";
            appearance6.Image = 2;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem31.Appearance = appearance6;
            valueListItem31.DataValue = ((byte)(2));
            valueListItem31.DisplayText = ".";
            appearance7.Image = 3;
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem32.Appearance = appearance7;
            valueListItem32.DataValue = ((byte)(3));
            valueListItem32.DisplayText = ".";
            appearance69.Image = 4;
            appearance69.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance69.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem33.Appearance = appearance69;
            valueListItem33.DataValue = ((byte)(4));
            valueListItem33.DisplayText = ".";
            appearance70.Image = 5;
            appearance70.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance70.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem34.Appearance = appearance70;
            valueListItem34.DataValue = ((byte)(5));
            valueListItem34.DisplayText = ".";
            appearance71.Image = 6;
            appearance71.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance71.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem35.Appearance = appearance71;
            valueListItem35.DataValue = ((byte)(6));
            valueListItem35.DisplayText = ".";
            appearance72.Image = 7;
            appearance72.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance72.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem36.Appearance = appearance72;
            valueListItem36.DataValue = ((byte)(7));
            valueListItem36.DisplayText = ".";
            appearance73.Image = 8;
            appearance73.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance73.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem37.Appearance = appearance73;
            valueListItem37.DataValue = ((byte)(8));
            valueListItem37.DisplayText = ".";
            appearance74.Image = 9;
            appearance74.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance74.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem38.Appearance = appearance74;
            valueListItem38.DataValue = ((byte)(9));
            valueListItem38.DisplayText = ".";
            appearance75.Image = 10;
            appearance75.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance75.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem39.Appearance = appearance75;
            valueListItem39.DataValue = ((byte)(10));
            valueListItem39.DisplayText = ".";
            appearance76.Image = 11;
            appearance76.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance76.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem62.Appearance = appearance76;
            valueListItem62.DataValue = ((byte)(11));
            valueListItem62.DisplayText = ".";
            appearance77.Image = 12;
            appearance77.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance77.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem63.Appearance = appearance77;
            valueListItem63.DataValue = ((byte)(12));
            valueListItem63.DisplayText = ".";
            appearance78.Image = 13;
            appearance78.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance78.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem64.Appearance = appearance78;
            valueListItem64.DataValue = ((byte)(13));
            valueListItem64.DisplayText = ".";
            appearance79.Image = 14;
            appearance79.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance79.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem65.Appearance = appearance79;
            valueListItem65.DataValue = ((byte)(14));
            valueListItem65.DisplayText = ".";
            appearance80.Image = 15;
            appearance80.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance80.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem66.Appearance = appearance80;
            valueListItem66.DataValue = ((byte)(15));
            valueListItem66.DisplayText = ".";
            appearance81.Image = 16;
            appearance81.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance81.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem67.Appearance = appearance81;
            valueListItem67.DataValue = ((byte)(16));
            valueListItem67.DisplayText = ".";
            appearance82.Image = 17;
            appearance82.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance82.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem68.Appearance = appearance82;
            valueListItem68.DataValue = ((byte)(17));
            valueListItem68.DisplayText = ".";
            appearance83.Image = 18;
            appearance83.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance83.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem69.Appearance = appearance83;
            valueListItem69.DataValue = ((byte)(18));
            valueListItem69.DisplayText = ".";
            appearance84.Image = 19;
            appearance84.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance84.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem70.Appearance = appearance84;
            valueListItem70.DataValue = ((byte)(19));
            valueListItem70.DisplayText = ".";
            appearance85.Image = 20;
            appearance85.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance85.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem71.Appearance = appearance85;
            valueListItem71.DataValue = ((byte)(20));
            valueListItem71.DisplayText = ".";
            appearance86.Image = 21;
            appearance86.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance86.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem72.Appearance = appearance86;
            valueListItem72.DataValue = ((byte)(21));
            valueListItem72.DisplayText = ".";
            appearance87.Image = 22;
            appearance87.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance87.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem73.Appearance = appearance87;
            valueListItem73.DataValue = ((byte)(22));
            valueListItem73.DisplayText = ".";
            appearance88.Image = 23;
            appearance88.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance88.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem74.Appearance = appearance88;
            valueListItem74.DataValue = ((byte)(23));
            valueListItem74.DisplayText = ".";
            appearance89.Image = 24;
            appearance89.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance89.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem75.Appearance = appearance89;
            valueListItem75.DataValue = ((byte)(24));
            valueListItem75.DisplayText = ".";
            appearance90.Image = 25;
            appearance90.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance90.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem76.Appearance = appearance90;
            valueListItem76.DataValue = ((byte)(25));
            valueListItem76.DisplayText = ".";
            appearance91.Image = 26;
            appearance91.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance91.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem77.Appearance = appearance91;
            valueListItem77.DataValue = ((byte)(26));
            valueListItem77.DisplayText = ".";
            appearance92.Image = 27;
            appearance92.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance92.ImageVAlign = Infragistics.Win.VAlign.Middle;
            valueListItem78.Appearance = appearance92;
            valueListItem78.DataValue = ((byte)(27));
            valueListItem78.DisplayText = ".";
            this.GridColorCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem29,
            valueListItem30,
            valueListItem31,
            valueListItem32,
            valueListItem33,
            valueListItem34,
            valueListItem35,
            valueListItem36,
            valueListItem37,
            valueListItem38,
            valueListItem39,
            valueListItem62,
            valueListItem63,
            valueListItem64,
            valueListItem65,
            valueListItem66,
            valueListItem67,
            valueListItem68,
            valueListItem69,
            valueListItem70,
            valueListItem71,
            valueListItem72,
            valueListItem73,
            valueListItem74,
            valueListItem75,
            valueListItem76,
            valueListItem77,
            valueListItem78});
            this.GridColorCombo.Location = new System.Drawing.Point(648, 8);
            this.GridColorCombo.Name = "GridColorCombo";
            this.GridColorCombo.Size = new System.Drawing.Size(24, 21);
            this.GridColorCombo.TabIndex = 21;
            ultraToolTipInfo4.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo4.ToolTipText = "Цвет сетки";
            this.UltraToolTipManager.SetUltraToolTip(this.GridColorCombo, ultraToolTipInfo4);
            this.GridColorCombo.ValueMember = "";
            this.GridColorCombo.SelectionChanged += new System.EventHandler(this.GridColorCombo_SelectionChanged);
            appearance66.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance66.BackColor2 = System.Drawing.Color.Gray;
            appearance66.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance66.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance66.BorderColor = System.Drawing.Color.Gray;
            appearance66.TextHAlignAsString = "Center";
            appearance66.TextVAlignAsString = "Middle";
            this.GridStepCombo.Appearance = appearance66;
            this.GridStepCombo.AutoSize = true;
            this.GridStepCombo.DisplayMember = "";
            this.GridStepCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
            this.GridStepCombo.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.GridStepCombo.DropDownListWidth = 70;
            this.GridStepCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.GridStepCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            valueListItem40.DataValue = ((byte)(0));
            valueListItem40.DisplayText = "1 мм";
            valueListItem41.DataValue = ((byte)(1));
            valueListItem41.DisplayText = "5 мм";
            valueListItem42.DataValue = ((byte)(2));
            valueListItem42.DisplayText = "10 мм";
            valueListItem43.DataValue = ((byte)(3));
            valueListItem43.DisplayText = "15 мм";
            valueListItem44.DataValue = ((byte)(4));
            valueListItem44.DisplayText = "20 мм";
            valueListItem45.DataValue = ((byte)(5));
            valueListItem45.DisplayText = "25 мм";
            valueListItem46.DataValue = ((byte)(6));
            valueListItem46.DisplayText = "30 мм";
            valueListItem47.DataValue = ((byte)(7));
            valueListItem47.DisplayText = "35 мм";
            valueListItem48.DataValue = ((byte)(8));
            valueListItem48.DisplayText = "40 мм";
            valueListItem49.DataValue = ((byte)(9));
            valueListItem49.DisplayText = "45 мм";
            valueListItem50.DataValue = ((byte)(10));
            valueListItem50.DisplayText = "50 мм";
            this.GridStepCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem40,
            valueListItem41,
            valueListItem42,
            valueListItem43,
            valueListItem44,
            valueListItem45,
            valueListItem46,
            valueListItem47,
            valueListItem48,
            valueListItem49,
            valueListItem50});
            this.GridStepCombo.Location = new System.Drawing.Point(520, 32);
            this.GridStepCombo.Name = "GridStepCombo";
            this.GridStepCombo.Size = new System.Drawing.Size(48, 21);
            this.GridStepCombo.TabIndex = 18;
            ultraToolTipInfo2.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo2.ToolTipText = "Шаг сетки по оси времени";
            this.UltraToolTipManager.SetUltraToolTip(this.GridStepCombo, ultraToolTipInfo2);
            this.GridStepCombo.ValueMember = "";
            this.GridStepCombo.SelectionChanged += new System.EventHandler(this.GridStepCombo_SelectionChanged);
            appearance67.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance67.BackColor2 = System.Drawing.Color.Gray;
            appearance67.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance67.BorderColor = System.Drawing.Color.Gray;
            appearance67.TextHAlignAsString = "Center";
            appearance67.TextVAlignAsString = "Middle";
            this.ShkalaNumElCombo.Appearance = appearance67;
            this.ShkalaNumElCombo.AutoSize = true;
            this.ShkalaNumElCombo.DisplayMember = "";
            this.ShkalaNumElCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
            this.ShkalaNumElCombo.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ShkalaNumElCombo.DropDownListWidth = 50;
            this.ShkalaNumElCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.ShkalaNumElCombo.ImageTransparentColor = System.Drawing.Color.Silver;
            valueListItem51.DataValue = ((byte)(2));
            valueListItem51.DisplayText = "2";
            valueListItem52.DataValue = ((byte)(4));
            valueListItem52.DisplayText = "4";
            valueListItem53.DataValue = ((byte)(6));
            valueListItem53.DisplayText = "6";
            valueListItem54.DataValue = ((byte)(8));
            valueListItem54.DisplayText = "8";
            valueListItem55.DataValue = ((byte)(10));
            valueListItem55.DisplayText = "10";
            valueListItem56.DataValue = ((byte)(12));
            valueListItem56.DisplayText = "12";
            valueListItem57.DataValue = ((byte)(14));
            valueListItem57.DisplayText = "14";
            valueListItem58.DataValue = ((byte)(16));
            valueListItem58.DisplayText = "16";
            valueListItem59.DataValue = ((byte)(18));
            valueListItem59.DisplayText = "18";
            valueListItem60.DataValue = ((byte)(20));
            valueListItem60.DisplayText = "20";
            valueListItem61.DataValue = ((byte)(22));
            valueListItem61.DisplayText = "22";
            this.ShkalaNumElCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem51,
            valueListItem52,
            valueListItem53,
            valueListItem54,
            valueListItem55,
            valueListItem56,
            valueListItem57,
            valueListItem58,
            valueListItem59,
            valueListItem60,
            valueListItem61});
            this.ShkalaNumElCombo.Location = new System.Drawing.Point(576, 32);
            this.ShkalaNumElCombo.Name = "ShkalaNumElCombo";
            this.ShkalaNumElCombo.Size = new System.Drawing.Size(32, 21);
            this.ShkalaNumElCombo.TabIndex = 19;
            ultraToolTipInfo5.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo5.ToolTipText = "Число делений шкалы";
            this.UltraToolTipManager.SetUltraToolTip(this.ShkalaNumElCombo, ultraToolTipInfo5);
            this.ShkalaNumElCombo.ValueMember = "";
            this.ShkalaNumElCombo.SelectionChanged += new System.EventHandler(this.ShkalaNumElCombo_SelectionChanged);
            appearance68.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance68.BackColor2 = System.Drawing.Color.Gray;
            appearance68.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance68.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance68.BorderColor = System.Drawing.Color.Gray;
            this.FontColorCombo.Appearance = appearance68;
            this.FontColorCombo.AutoSize = true;
            this.FontColorCombo.DisplayMember = "";
            this.FontColorCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
            this.FontColorCombo.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.FontColorCombo.DropDownListWidth = 39;
            this.FontColorCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.FontColorCombo.ImageList = this.PensColorList;
            this.FontColorCombo.ImageTransparentColor = System.Drawing.Color.Silver;
	}
        #endregion
	}
}
