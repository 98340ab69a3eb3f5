/*
 * Builds the form's seven docked toolbars and embeds its combo and slider controls in them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SELVETIX
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Docked rows: main menu at row 0; general, data-analysis and ruler toolbars at row 1;
        /// scaling and view at row 2; chart options at row 3.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenuBar");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem1");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem6");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem9");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HelpBaseMenuTool");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("GeneralToolBar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewPrjBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenBtn");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PrintMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ExcelPopupTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadArhBtnTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyArhTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditArhTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddArhBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelArhBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SettingsBtnTool");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar7 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("GraphPMT59ScaleToolBar");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool25 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ScrollSpeedTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LeftScrollToolBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StopScrollToolBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RightScrollToolBtn");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool26 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ScalePaperTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GoToTimeTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("VertZoom+Tool", "");
            Infragistics.Win.Appearance appearance137 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool26 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("VertZoom-Tool", "");
            Infragistics.Win.Appearance appearance138 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomAllTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool27 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignVisTool", "");
            Infragistics.Win.Appearance appearance139 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool30 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ScaleVisTool", "");
            Infragistics.Win.Appearance appearance140 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar5 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("GraphPMT59ViewToolBar");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool8 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("PaperColorTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool32 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PerfVisTool", "");
            Infragistics.Win.Appearance appearance141 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool9 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("GridColorTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool33 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GridVisBtn", "");
            Infragistics.Win.Appearance appearance142 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool10 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("GridStepTool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool11 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ShkalaNumElTool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool12 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("FontColorTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool34 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DateVisTool", "");
            Infragistics.Win.Appearance appearance143 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TimeVisTool", "");
            Infragistics.Win.Appearance appearance144 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool37 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("UstVisTool", "");
            Infragistics.Win.Appearance appearance145 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar8 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("SuperGraphViewToolBar");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool27 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("GraphTypeTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool40 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AntiAliasTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool41 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LegendTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool42 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ZoomingTool", "");
            Infragistics.Win.Appearance appearance146 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool47 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SqZoomTool", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool96 = new Infragistics.Win.UltraWinToolbars.ButtonTool("sZoomAllTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool48 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PanTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool50 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sAlignVisTool", "");
            Infragistics.Win.Appearance appearance148 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool97 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveTimeTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool98 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageFileTool");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar10 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("LinesToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool107 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddLineTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool108 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelLineTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool109 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindLineTool");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar11 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("DataAnalizeToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool110 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddPenTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool111 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelPenTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool112 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditPenTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool113 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddRepTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool114 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelRepTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool115 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditRepTool");
            // 
            // uToolbars
            // 
            appearance1.BackColor = System.Drawing.Color.DarkGray;
            appearance1.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance1.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            this.uToolbars.DockAreaAppearance = appearance1;
            this.uToolbars.DockWithinContainer = this;
            this.uToolbars.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Random;
            this.uToolbars.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.uToolbars.ShowFullMenusDelay = 500;
            this.uToolbars.ShowMenuShadows = Infragistics.Win.DefaultableBoolean.True;
            this.uToolbars.ShowQuickCustomizeButton = false;
            this.uToolbars.ShowShortcutsInToolTips = true;
            this.uToolbars.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 0;
            ultraToolbar2.FloatingSize = new System.Drawing.Size(318, 56);
            ultraToolbar2.IsMainMenuBar = true;
            ultraToolbar2.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar2.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.Color.DarkGray;
            appearance2.BackColor2 = System.Drawing.Color.WhiteSmoke;
            ultraToolbar2.Settings.Appearance = appearance2;
            ultraToolbar2.Text = "MainMenuBar";
            ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool7,
            popupMenuTool8,
            popupMenuTool9,
            popupMenuTool10,
            popupMenuTool11});
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 1;
            ultraToolbar3.FloatingSize = new System.Drawing.Size(216, 56);
            ultraToolbar3.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar3.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
            ultraToolbar3.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Text = "GeneralToolBar";
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool1.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            buttonTool2.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            buttonTool3.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            popupMenuTool12.InstanceProps.IsFirstInGroup = true;
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            buttonTool7.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            buttonTool8.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            buttonTool9.InstanceProps.IsFirstInGroup = true;
            ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            popupMenuTool12,
            popupMenuTool13,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9});
            ultraToolbar7.DockedColumn = 0;
            ultraToolbar7.DockedRow = 2;
            ultraToolbar7.FloatingSize = new System.Drawing.Size(178, 68);
            ultraToolbar7.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar7.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar7.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar7.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar7.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar7.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar7.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar7.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar7.Text = "Масштабирование";
            controlContainerTool25.Control = this.ScrollSpeedBar;
            controlContainerTool25.InstanceProps.Width = 74;
            controlContainerTool26.Control = this.ScalePaperCombo;
            controlContainerTool26.InstanceProps.IsFirstInGroup = true;
            controlContainerTool26.InstanceProps.Width = 90;
            appearance137.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance137.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            appearance137.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance137.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            stateButtonTool25.InstanceProps.AppearancesSmall.PressedAppearance = appearance137;
            appearance138.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance138.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            appearance138.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance138.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            stateButtonTool26.InstanceProps.AppearancesSmall.PressedAppearance = appearance138;
            stateButtonTool27.Checked = true;
            appearance139.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance139.BackColor2 = System.Drawing.Color.DarkGray;
            appearance139.BackHatchStyle = Infragistics.Win.BackHatchStyle.UpwardDiagonal;
            appearance139.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance139.Image = resources.GetObject("appearance140.Image");
            stateButtonTool27.InstanceProps.AppearancesSmall.PressedAppearance = appearance139;
            stateButtonTool27.InstanceProps.IsFirstInGroup = true;
            stateButtonTool30.Checked = true;
            appearance140.BackColor = System.Drawing.Color.Lavender;
            appearance140.BackColor2 = System.Drawing.Color.CornflowerBlue;
            appearance140.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance140.Image = resources.GetObject("appearance141.Image");
            stateButtonTool30.InstanceProps.AppearancesSmall.PressedAppearance = appearance140;
            ultraToolbar7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool25,
            buttonTool63,
            buttonTool64,
            buttonTool65,
            controlContainerTool26,
            buttonTool66,
            stateButtonTool25,
            stateButtonTool26,
            buttonTool69,
            stateButtonTool27,
            stateButtonTool30});
            ultraToolbar5.DockedColumn = 1;
            ultraToolbar5.DockedRow = 2;
            ultraToolbar5.FloatingLocation = new System.Drawing.Point(35, 213);
            ultraToolbar5.FloatingSize = new System.Drawing.Size(188, 46);
            ultraToolbar5.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar5.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar5.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar5.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar5.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar5.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar5.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar5.Text = "Настройки графика";
            controlContainerTool8.Control = this.PaperColorCombo;
            controlContainerTool8.InstanceProps.Width = 26;
            stateButtonTool32.Checked = true;
            appearance141.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance141.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            appearance141.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance141.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            stateButtonTool32.InstanceProps.AppearancesSmall.PressedAppearance = appearance141;
            controlContainerTool9.Control = this.GridColorCombo;
            controlContainerTool9.InstanceProps.Width = 26;
            stateButtonTool33.Checked = true;
            appearance142.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance142.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            appearance142.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance142.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            stateButtonTool33.InstanceProps.AppearancesSmall.PressedAppearance = appearance142;
            controlContainerTool10.Control = this.GridStepCombo;
            controlContainerTool10.InstanceProps.Width = 50;
            controlContainerTool11.Control = this.ShkalaNumElCombo;
            controlContainerTool11.InstanceProps.Width = 34;
            controlContainerTool12.Control = this.FontColorCombo;
            controlContainerTool12.InstanceProps.IsFirstInGroup = true;
            controlContainerTool12.InstanceProps.Width = 26;
            stateButtonTool34.Checked = true;
            appearance143.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance143.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            appearance143.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance143.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance143.Image = resources.GetObject("appearance144.Image");
            stateButtonTool34.InstanceProps.AppearancesSmall.PressedAppearance = appearance143;
            appearance144.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance144.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            appearance144.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance144.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance144.Image = resources.GetObject("appearance145.Image");
            stateButtonTool35.InstanceProps.AppearancesSmall.PressedAppearance = appearance144;
            appearance145.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance145.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            appearance145.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance145.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance145.Image = resources.GetObject("appearance146.Image");
            stateButtonTool37.InstanceProps.AppearancesSmall.PressedAppearance = appearance145;
            ultraToolbar5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool8,
            stateButtonTool32,
            controlContainerTool9,
            stateButtonTool33,
            controlContainerTool10,
            controlContainerTool11,
            controlContainerTool12,
            stateButtonTool34,
            stateButtonTool35,
            stateButtonTool37});
            ultraToolbar8.DockedColumn = 0;
            ultraToolbar8.DockedRow = 3;
            ultraToolbar8.FloatingSize = new System.Drawing.Size(363, 29);
            ultraToolbar8.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar8.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar8.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar8.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar8.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar8.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar8.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar8.ShowInToolbarList = false;
            ultraToolbar8.Text = "Параметры графика";
            controlContainerTool27.Control = this.GraphTypeCombo;
            controlContainerTool27.InstanceProps.Width = 56;
            appearance146.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance146.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            appearance146.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance146.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            stateButtonTool42.InstanceProps.AppearancesSmall.PressedAppearance = appearance146;
            stateButtonTool42.InstanceProps.IsFirstInGroup = true;
            appearance148.BackColor = System.Drawing.Color.Lavender;
            appearance148.BackColor2 = System.Drawing.Color.CornflowerBlue;
            appearance148.Image = resources.GetObject("appearance148.Image");
            stateButtonTool50.InstanceProps.AppearancesSmall.PressedAppearance = appearance148;
            buttonTool98.InstanceProps.IsFirstInGroup = true;
            ultraToolbar8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool27,
            stateButtonTool40,
            stateButtonTool41,
            stateButtonTool42,
            stateButtonTool47,
            buttonTool96,
            stateButtonTool48,
            stateButtonTool50,
            buttonTool97,
            buttonTool98});
            ultraToolbar10.DockedColumn = 2;
            ultraToolbar10.DockedRow = 1;
            ultraToolbar10.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar10.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar10.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar10.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar10.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar10.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar10.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar10.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar10.Text = "Настройки линеек";
            ultraToolbar10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool107,
            buttonTool108,
            buttonTool109});
            ultraToolbar11.DockedColumn = 1;
            ultraToolbar11.DockedRow = 1;
            ultraToolbar11.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar11.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar11.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar11.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar11.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar11.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar11.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar11.Text = "Анализ данных";
            buttonTool113.InstanceProps.IsFirstInGroup = true;
            ultraToolbar11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool110,
            buttonTool111,
            buttonTool112,
            buttonTool113,
            buttonTool114,
            buttonTool115});
            this.uToolbars.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar2,
            ultraToolbar3,
            ultraToolbar7,
            ultraToolbar5,
            ultraToolbar8,
            ultraToolbar10,
            ultraToolbar11});
        }
    }
}
