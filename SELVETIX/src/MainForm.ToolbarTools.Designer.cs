using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

using C1.C1Excel;
using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.Win.C1Chart;

namespace SELVETIX
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ProjectPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem1");
            Infragistics.Win.UltraWinToolbars.ButtonTool NewPrjBtn = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewPrjBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool OpenBtn = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveBtn = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveAsItem = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool ExportPrjMenuTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportPrjMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PrintMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PrintMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ExcelPopupTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ExcelPopupTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveAsItem2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsItem");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ArchPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem6");
            Infragistics.Win.UltraWinToolbars.ButtonTool LoadArhBtnTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadArhBtnTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool CopyArhTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyArhTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool EditArhTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditArhTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AddArhBtn = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddArhBtn");
            Infragistics.Win.UltraWinToolbars.ButtonTool DelArhBtn = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelArhBtn");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool SetPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem9");
            Infragistics.Win.UltraWinToolbars.ButtonTool SettingsBtnTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("SettingsBtnTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Graph1menu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Graph1menu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Graph2menu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Graph2menu");
            Infragistics.Win.UltraWinToolbars.ButtonTool NewPrjBtn2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewPrjBtn");
            Infragistics.Win.Appearance appearance149 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveBtn2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveBtn");
            Infragistics.Win.Appearance appearance150 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool OpenBtn2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenBtn");
            Infragistics.Win.Appearance appearance151 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool AddArhBtn2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddArhBtn");
            Infragistics.Win.Appearance appearance152 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool DelArhBtn2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelArhBtn");
            Infragistics.Win.Appearance appearance153 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ScrollSpeedTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ScrollSpeedTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool LeftScrollToolBtn = new Infragistics.Win.UltraWinToolbars.ButtonTool("LeftScrollToolBtn");
            Infragistics.Win.Appearance appearance154 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool StopScrollToolBtn = new Infragistics.Win.UltraWinToolbars.ButtonTool("StopScrollToolBtn");
            Infragistics.Win.Appearance appearance155 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool RightScrollToolBtn = new Infragistics.Win.UltraWinToolbars.ButtonTool("RightScrollToolBtn");
            Infragistics.Win.Appearance appearance156 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool PaperColorTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("PaperColorTool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool GridColorTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("GridColorTool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool FontColorTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("FontColorTool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool GridStepTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("GridStepTool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ShkalaNumElTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ShkalaNumElTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool GridVisBtn = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GridVisBtn", "");
            Infragistics.Win.Appearance appearance157 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ScalePaperTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ScalePaperTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool PerfVisTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PerfVisTool", "");
            Infragistics.Win.Appearance appearance158 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool DateVisTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DateVisTool", "");
            Infragistics.Win.Appearance appearance159 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool TimeVisTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TimeVisTool", "");
            Infragistics.Win.Appearance appearance160 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool UstVisTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("UstVisTool", "");
            Infragistics.Win.Appearance appearance161 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignVisTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignVisTool", "");
            Infragistics.Win.Appearance appearance162 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ScaleVisTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ScaleVisTool", "");
            Infragistics.Win.Appearance appearance163 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool VertZoomInt = new Infragistics.Win.UltraWinToolbars.StateButtonTool("VertZoom+Tool", "");
            Infragistics.Win.Appearance appearance164 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool VertZoomOut = new Infragistics.Win.UltraWinToolbars.StateButtonTool("VertZoom-Tool", "");
            Infragistics.Win.Appearance appearance165 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ZoomAllTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomAllTool");
            Infragistics.Win.Appearance appearance166 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool GoToTimeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("GoToTimeTool");
            Infragistics.Win.Appearance appearance167 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool GraphTypeTool = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("GraphTypeTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ZoomingTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ZoomingTool", "");
            Infragistics.Win.Appearance appearance168 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool SqZoomTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SqZoomTool", "");
            Infragistics.Win.Appearance appearance169 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool PanTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PanTool", "");
            Infragistics.Win.Appearance appearance170 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignVisTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sAlignVisTool", "");
            Infragistics.Win.Appearance appearance171 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool AntiAliasTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AntiAliasTool", "");
            Infragistics.Win.Appearance appearance172 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ZoomAllTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("sZoomAllTool");
            Infragistics.Win.Appearance appearance173 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool SettingsBtnTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SettingsBtnTool");
            Infragistics.Win.Appearance appearance174 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool LoadArhBtnTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadArhBtnTool");
            Infragistics.Win.Appearance appearance175 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool MoveTimeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveTimeTool");
            Infragistics.Win.Appearance appearance176 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool LegendTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LegendTool", "");
            Infragistics.Win.Appearance appearance177 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PrintMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PrintMenuTool");
            Infragistics.Win.Appearance appearance178 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintGraphTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintGraphTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintPenGridTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPenGridTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintLinesTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintLinesTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintEventsGridTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintEventsGridTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintValuesGridTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintValuesGridTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintRepGridTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintRepGridTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintGraphTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintGraphTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintPenGridTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPenGridTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintLinesTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintLinesTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintEventsGridTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintEventsGridTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintValuesGridTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintValuesGridTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool ImageFileTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageFileTool");
            Infragistics.Win.Appearance appearance179 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ExcelTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExcelTool");
            Infragistics.Win.Appearance appearance180 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool AddLineTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddLineTool");
            Infragistics.Win.Appearance appearance181 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool DelLineTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelLineTool");
            Infragistics.Win.Appearance appearance182 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool FindLineTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindLineTool");
            Infragistics.Win.Appearance appearance183 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool AddPenTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddPenTool");
            Infragistics.Win.Appearance appearance184 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool DelPenTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelPenTool");
            Infragistics.Win.Appearance appearance185 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool EditPenTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditPenTool");
            Infragistics.Win.Appearance appearance186 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool AddRepTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddRepTool");
            Infragistics.Win.Appearance appearance187 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool DelRepTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelRepTool");
            Infragistics.Win.Appearance appearance188 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool EditRepTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditRepTool");
            Infragistics.Win.Appearance appearance189 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool HelpBaseMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HelpBaseMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool HelpMenuTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AboutMenuTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool HelpMenuTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AboutMenuTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool CopyArhTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyArhTool");
            Infragistics.Win.Appearance appearance190 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool EditArhTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditArhTool");
            Infragistics.Win.Appearance appearance191 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool PrintRepGridTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintRepGridTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool ExportPrjMenuTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportPrjMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Graph1menu2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Graph1menu");
            Infragistics.Win.UltraWinToolbars.StateButtonTool AntiAliasTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AntiAliasTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool LegendTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LegendTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignVisTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sAlignVisTool", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Graph2menu2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Graph2menu");
            Infragistics.Win.UltraWinToolbars.StateButtonTool DateVisTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DateVisTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool TimeVisTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TimeVisTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool GridVisBtn2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GridVisBtn", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool PerfVisTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PerfVisTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool UstVisTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("UstVisTool", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool AlignVisTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlignVisTool", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ExcelPopupTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ExcelPopupTool");
            Infragistics.Win.Appearance appearance192 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ExcelTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExcelTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool RepExcelTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("RepExcelTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool RepExcelTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RepExcelTool");
            Infragistics.Win.Appearance appearance193 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool EditPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PensPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PensPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool LinesPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("LinesPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool RepPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RepPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PensPopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PensPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AddPenTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddPenTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool DelPenTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelPenTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool EditPenTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditPenTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool LinesPopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("LinesPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AddLineTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddLineTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool DelLineTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelLineTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool FindLineTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindLineTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool RepPopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RepPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool AddRepTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddRepTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool DelRepTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelRepTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool EditRepTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditRepTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool YAxisTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Yrod");
            ProjectPopupMenuTool.SharedProps.Caption = "Проект";
            ProjectPopupMenuTool.SharedProps.Category = "Imported";
            ExportPrjMenuTool.InstanceProps.IsFirstInGroup = true;
            PrintMenuTool.InstanceProps.IsFirstInGroup = true;
            ProjectPopupMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            NewPrjBtn,
            OpenBtn,
            SaveBtn,
            SaveAsItem,
            ExportPrjMenuTool,
            PrintMenuTool,
            ExcelPopupTool});
            SaveAsItem2.SharedProps.Caption = "Сохранить как";
            SaveAsItem2.SharedProps.Category = "Imported";
            ArchPopupMenuTool.SharedProps.Caption = "Архив";
            ArchPopupMenuTool.SharedProps.Category = "Imported";
            AddArhBtn.InstanceProps.IsFirstInGroup = true;
            ArchPopupMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            LoadArhBtnTool,
            CopyArhTool,
            EditArhTool,
            AddArhBtn,
            DelArhBtn});
            SetPopupMenuTool.SharedProps.Caption = "Настройки";
            SetPopupMenuTool.SharedProps.Category = "Imported";
            SetPopupMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            SettingsBtnTool,
            Graph1menu,
            Graph2menu});
            appearance149.Image = ((object)(resources.GetObject("appearance149.Image")));
            NewPrjBtn2.SharedProps.AppearancesSmall.Appearance = appearance149;
            NewPrjBtn2.SharedProps.Caption = "Новый";
            NewPrjBtn2.SharedProps.Category = "Imported";
            NewPrjBtn2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            NewPrjBtn2.SharedProps.Tag = "NewPrjBtn";
            NewPrjBtn2.SharedProps.ToolTipText = "Новый проект";
            appearance150.Image = ((object)(resources.GetObject("appearance150.Image")));
            SaveBtn2.SharedProps.AppearancesSmall.Appearance = appearance150;
            SaveBtn2.SharedProps.Caption = "Сохранить";
            SaveBtn2.SharedProps.Category = "Imported";
            SaveBtn2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            SaveBtn2.SharedProps.Tag = "SaveBtn";
            SaveBtn2.SharedProps.ToolTipText = "Cохранить проект";
            appearance151.Image = ((object)(resources.GetObject("appearance151.Image")));
            OpenBtn2.SharedProps.AppearancesSmall.Appearance = appearance151;
            OpenBtn2.SharedProps.Caption = "Открыть";
            OpenBtn2.SharedProps.Category = "Imported";
            OpenBtn2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            OpenBtn2.SharedProps.Tag = "OpenBtn";
            OpenBtn2.SharedProps.ToolTipText = "Открыть проект";
            appearance152.Image = ((object)(resources.GetObject("appearance152.Image")));
            AddArhBtn2.SharedProps.AppearancesSmall.Appearance = appearance152;
            AddArhBtn2.SharedProps.Caption = "Открыть";
            AddArhBtn2.SharedProps.Category = "Imported";
            AddArhBtn2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            AddArhBtn2.SharedProps.Tag = "AddArhBtn";
            AddArhBtn2.SharedProps.ToolTipText = "Открыть архив";
            appearance153.Image = ((object)(resources.GetObject("appearance153.Image")));
            DelArhBtn2.SharedProps.AppearancesSmall.Appearance = appearance153;
            DelArhBtn2.SharedProps.Caption = "Закрыть текущий";
            DelArhBtn2.SharedProps.Category = "Imported";
            DelArhBtn2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            DelArhBtn2.SharedProps.Tag = "DelArhBtn";
            DelArhBtn2.SharedProps.ToolTipText = "Закрыть текущий архив";
            ScrollSpeedTool.Control = this.ScrollSpeedBar;
            ScrollSpeedTool.SharedProps.Caption = "ScrollSpeedTool";
            ScrollSpeedTool.SharedProps.ToolTipText = "Скорость смещения по оси времени";
            ScrollSpeedTool.SharedProps.Width = 74;
            appearance154.Image = ((object)(resources.GetObject("appearance154.Image")));
            LeftScrollToolBtn.SharedProps.AppearancesSmall.Appearance = appearance154;
            LeftScrollToolBtn.SharedProps.Caption = "LeftScrollToolBtn";
            LeftScrollToolBtn.SharedProps.ToolTipText = "Плавная прокрутка графика назад";
            appearance155.Image = ((object)(resources.GetObject("appearance155.Image")));
            StopScrollToolBtn.SharedProps.AppearancesSmall.Appearance = appearance155;
            StopScrollToolBtn.SharedProps.Caption = "StopScrollToolBtn";
            StopScrollToolBtn.SharedProps.ToolTipText = "Останов движения графика";
            appearance156.Image = ((object)(resources.GetObject("appearance156.Image")));
            RightScrollToolBtn.SharedProps.AppearancesSmall.Appearance = appearance156;
            RightScrollToolBtn.SharedProps.Caption = "RightScrollToolBtn";
            RightScrollToolBtn.SharedProps.ToolTipText = "Плавная прокрутка графика вперёд";
            PaperColorTool.Control = this.PaperColorCombo;
            PaperColorTool.SharedProps.Caption = "PaperColorTool";
            PaperColorTool.SharedProps.Width = 26;
            GridColorTool.Control = this.GridColorCombo;
            GridColorTool.SharedProps.Caption = "GridColorTool";
            GridColorTool.SharedProps.Width = 26;
            FontColorTool.Control = this.FontColorCombo;
            FontColorTool.SharedProps.Caption = "FontColorTool";
            FontColorTool.SharedProps.Width = 26;
            GridStepTool.Control = this.GridStepCombo;
            GridStepTool.SharedProps.Caption = "GridStepTool";
            GridStepTool.SharedProps.Width = 50;
            ShkalaNumElTool.Control = this.ShkalaNumElCombo;
            ShkalaNumElTool.SharedProps.Caption = "ShkalaNumElTool";
            ShkalaNumElTool.SharedProps.Width = 34;
            GridVisBtn.Checked = true;
            appearance157.Image = ((object)(resources.GetObject("appearance157.Image")));
            GridVisBtn.SharedProps.AppearancesSmall.Appearance = appearance157;
            GridVisBtn.SharedProps.Caption = "Показывать сетку";
            GridVisBtn.SharedProps.ToolTipText = "Вкл / Выкл сетки";
            ScalePaperTool.Control = this.ScalePaperCombo;
            ScalePaperTool.SharedProps.Caption = "ScalePaperTool";
            ScalePaperTool.SharedProps.Width = 90;
            PerfVisTool.Checked = true;
            appearance158.Image = ((object)(resources.GetObject("appearance158.Image")));
            PerfVisTool.SharedProps.AppearancesSmall.Appearance = appearance158;
            PerfVisTool.SharedProps.Caption = "Вкл/выкл перфорации";
            PerfVisTool.SharedProps.ToolTipText = "Вкл / Выкл перфорации";
            DateVisTool.Checked = true;
            appearance159.Image = ((object)(resources.GetObject("appearance159.Image")));
            DateVisTool.SharedProps.AppearancesSmall.Appearance = appearance159;
            DateVisTool.SharedProps.Caption = "Отображать дату";
            DateVisTool.SharedProps.ToolTipText = "Вкл / Выкл отображения даты";
            appearance160.Image = ((object)(resources.GetObject("appearance160.Image")));
            TimeVisTool.SharedProps.AppearancesSmall.Appearance = appearance160;
            TimeVisTool.SharedProps.Caption = "Отображать время";
            TimeVisTool.SharedProps.ToolTipText = "Вкл / Выкл отображения времени";
            appearance161.Image = ((object)(resources.GetObject("appearance161.Image")));
            UstVisTool.SharedProps.AppearancesSmall.Appearance = appearance161;
            UstVisTool.SharedProps.Caption = "Отображать линии уставок";
            UstVisTool.SharedProps.ToolTipText = "Вкл / Выкл отображения уставок";
            AlignVisTool.Checked = true;
            appearance162.Image = ((object)(resources.GetObject("appearance162.Image")));
            AlignVisTool.SharedProps.AppearancesSmall.Appearance = appearance162;
            AlignVisTool.SharedProps.Caption = "Ориентация";
            AlignVisTool.SharedProps.ToolTipText = "Повернуть график на 90°";
            ScaleVisTool.Checked = true;
            appearance163.Image = ((object)(resources.GetObject("appearance163.Image")));
            ScaleVisTool.SharedProps.AppearancesSmall.Appearance = appearance163;
            ScaleVisTool.SharedProps.Caption = "ScaleVisTool";
            ScaleVisTool.SharedProps.ToolTipText = "Индивидуальный/общий масштаб";
            appearance164.Image = ((object)(resources.GetObject("appearance164.Image")));
            VertZoomInt.SharedProps.AppearancesSmall.Appearance = appearance164;
            VertZoomInt.SharedProps.Caption = "VertScaleTool";
            VertZoomInt.SharedProps.ToolTipText = "[ + ]";
            appearance165.Image = ((object)(resources.GetObject("appearance165.Image")));
            VertZoomOut.SharedProps.AppearancesSmall.Appearance = appearance165;
            VertZoomOut.SharedProps.Caption = "VertZoom-Tool";
            VertZoomOut.SharedProps.ToolTipText = "[ - ]";
            appearance166.Image = ((object)(resources.GetObject("appearance166.Image")));
            ZoomAllTool.SharedProps.AppearancesSmall.Appearance = appearance166;
            ZoomAllTool.SharedProps.Caption = "ZoomAllTool";
            ZoomAllTool.SharedProps.ToolTipText = "Zoom all";
            appearance167.Image = ((object)(resources.GetObject("appearance167.Image")));
            GoToTimeTool.SharedProps.AppearancesSmall.Appearance = appearance167;
            GoToTimeTool.SharedProps.Caption = "GoToTimeTool";
            GraphTypeTool.Control = this.GraphTypeCombo;
            GraphTypeTool.SharedProps.Caption = "GraphTypeTool";
            GraphTypeTool.SharedProps.Width = 24;
            appearance168.Image = ((object)(resources.GetObject("appearance168.Image")));
            ZoomingTool.SharedProps.AppearancesSmall.Appearance = appearance168;
            ZoomingTool.SharedProps.Caption = "ZoomingTool";
            ZoomingTool.SharedProps.ToolTipText = "Масштабирование (Ctrl+LMouseBtn)";
            appearance169.Image = ((object)(resources.GetObject("appearance169.Image")));
            SqZoomTool.SharedProps.AppearancesSmall.Appearance = appearance169;
            SqZoomTool.SharedProps.Caption = "SqZoomTool";
            SqZoomTool.SharedProps.ToolTipText = "Показать область (Alt+LMouseBtn)";
            appearance170.Image = ((object)(resources.GetObject("appearance170.Image")));
            PanTool.SharedProps.AppearancesSmall.Appearance = appearance170;
            PanTool.SharedProps.Caption = "PanTool";
            PanTool.SharedProps.ToolTipText = "Перемещение (Shift+LMouseBtn)";
            appearance171.Image = ((object)(resources.GetObject("appearance171.Image")));
            AlignVisTool2.SharedProps.AppearancesSmall.Appearance = appearance171;
            AlignVisTool2.SharedProps.Caption = "Ориентация";
            AlignVisTool2.SharedProps.ToolTipText = "Повернуть график на 90°";
            appearance172.Image = ((object)(resources.GetObject("appearance172.Image")));
            AntiAliasTool.SharedProps.AppearancesSmall.Appearance = appearance172;
            AntiAliasTool.SharedProps.Caption = "Сглаживание";
            AntiAliasTool.SharedProps.ToolTipText = "Сглаживание";
            appearance173.Image = ((object)(resources.GetObject("appearance173.Image")));
            ZoomAllTool2.SharedProps.AppearancesSmall.Appearance = appearance173;
            ZoomAllTool2.SharedProps.Caption = "sZoomAllTool";
            ZoomAllTool2.SharedProps.ToolTipText = "Показать все";
            appearance174.Image = ((object)(resources.GetObject("appearance174.Image")));
            SettingsBtnTool2.SharedProps.AppearancesSmall.Appearance = appearance174;
            SettingsBtnTool2.SharedProps.Caption = "Настройки программы";
            SettingsBtnTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            SettingsBtnTool2.SharedProps.ToolTipText = "Настройки";
            appearance175.Image = ((object)(resources.GetObject("appearance175.Image")));
            LoadArhBtnTool2.SharedProps.AppearancesSmall.Appearance = appearance175;
            LoadArhBtnTool2.SharedProps.Caption = "Загрузить";
            LoadArhBtnTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            LoadArhBtnTool2.SharedProps.ToolTipText = "Загрузить архив";
            appearance176.Image = ((object)(resources.GetObject("appearance176.Image")));
            MoveTimeTool.SharedProps.AppearancesSmall.Appearance = appearance176;
            MoveTimeTool.SharedProps.Caption = "MoveTimeTool";
            MoveTimeTool.SharedProps.ToolTipText = "Изменить выбранный временной интервал";
            appearance177.Image = ((object)(resources.GetObject("appearance177.Image")));
            LegendTool.SharedProps.AppearancesSmall.Appearance = appearance177;
            LegendTool.SharedProps.Caption = "Список";
            LegendTool.SharedProps.ToolTipText = "Список перьев";
            PrintMenuTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance178.Image = ((object)(resources.GetObject("appearance178.Image")));
            PrintMenuTool2.SharedProps.AppearancesSmall.Appearance = appearance178;
            PrintMenuTool2.SharedProps.Caption = "Печать";
            PrintMenuTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            PrintMenuTool2.SharedProps.ToolTipText = "Печать";
            PrintValuesGridTool.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.False;
            PrintMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            PrintGraphTool,
            PrintPenGridTool,
            PrintLinesTool,
            PrintEventsGridTool,
            PrintValuesGridTool,
            PrintRepGridTool});
            PrintGraphTool2.SharedProps.Caption = "Печать графика";
            PrintPenGridTool2.SharedProps.Caption = "Печать списка перьев";
            PrintLinesTool2.SharedProps.Caption = "Печать списка линеек";
            PrintEventsGridTool2.SharedProps.Caption = "Печать списка событий";
            PrintValuesGridTool2.SharedProps.Caption = "Печать таблицы значений";
            appearance179.Image = ((object)(resources.GetObject("appearance179.Image")));
            ImageFileTool.SharedProps.AppearancesSmall.Appearance = appearance179;
            ImageFileTool.SharedProps.Caption = "ImageFileTool";
            ImageFileTool.SharedProps.ToolTipText = "Сохранить изображение графика в файл";
            appearance180.Image = ((object)(resources.GetObject("appearance180.Image")));
            ExcelTool.SharedProps.AppearancesSmall.Appearance = appearance180;
            ExcelTool.SharedProps.Caption = "Экспорт архивных точек";
            ExcelTool.SharedProps.ToolTipText = "Экспорт данных в выбранном интервале в файл MS Excel";
            appearance181.Image = ((object)(resources.GetObject("appearance181.Image")));
            AddLineTool.SharedProps.AppearancesSmall.Appearance = appearance181;
            AddLineTool.SharedProps.Caption = "Добавить линейку";
            AddLineTool.SharedProps.ToolTipText = "Добавить линейку";
            appearance182.Image = ((object)(resources.GetObject("appearance182.Image")));
            DelLineTool.SharedProps.AppearancesSmall.Appearance = appearance182;
            DelLineTool.SharedProps.Caption = "Удалить выделенную линейку";
            DelLineTool.SharedProps.ToolTipText = "Удалить выделенную линейку";
            appearance183.Image = ((object)(resources.GetObject("appearance183.Image")));
            FindLineTool.SharedProps.AppearancesSmall.Appearance = appearance183;
            FindLineTool.SharedProps.Caption = "Найти выделенную линейку";
            FindLineTool.SharedProps.ToolTipText = "Найти выделенную линейку";
            appearance184.Image = ((object)(resources.GetObject("appearance184.Image")));
            AddPenTool.SharedProps.AppearancesSmall.Appearance = appearance184;
            AddPenTool.SharedProps.Caption = "Добавить перо";
            AddPenTool.SharedProps.ToolTipText = "Добавить перо";
            appearance185.Image = ((object)(resources.GetObject("appearance185.Image")));
            DelPenTool.SharedProps.AppearancesSmall.Appearance = appearance185;
            DelPenTool.SharedProps.Caption = "Удалить выбранное перо";
            DelPenTool.SharedProps.ToolTipText = "Удалить выбранное перо";
            appearance186.Image = ((object)(resources.GetObject("appearance186.Image")));
            EditPenTool.SharedProps.AppearancesSmall.Appearance = appearance186;
            EditPenTool.SharedProps.Caption = "Редактировать выбранное перо";
            EditPenTool.SharedProps.ToolTipText = "Редактировать выбранное перо";
            appearance187.Image = ((object)(resources.GetObject("appearance187.Image")));
            AddRepTool.SharedProps.AppearancesSmall.Appearance = appearance187;
            AddRepTool.SharedProps.Caption = "Добавить отчёт";
            AddRepTool.SharedProps.ToolTipText = "Добавить отчёт";
            appearance188.Image = ((object)(resources.GetObject("appearance188.Image")));
            DelRepTool.SharedProps.AppearancesSmall.Appearance = appearance188;
            DelRepTool.SharedProps.Caption = "Удалить выбранный отчёт";
            DelRepTool.SharedProps.ToolTipText = "Удалить выбранный отчёт";
            appearance189.Image = ((object)(resources.GetObject("appearance189.Image")));
            EditRepTool.SharedProps.AppearancesSmall.Appearance = appearance189;
            EditRepTool.SharedProps.Caption = "Редактировать выбранный отчёт";
            EditRepTool.SharedProps.ToolTipText = "Редактировать выбранный отчёт";
            HelpBaseMenuTool.SharedProps.Caption = "Помощь";
            HelpBaseMenuTool.SharedProps.Category = "Imported";
            AboutMenuTool.InstanceProps.IsFirstInGroup = true;
            HelpBaseMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            HelpMenuTool,
            AboutMenuTool});
            HelpMenuTool2.SharedProps.Caption = "Справка";
            AboutMenuTool2.SharedProps.Caption = "О программе";
            appearance190.Image = ((object)(resources.GetObject("appearance190.Image")));
            CopyArhTool2.SharedProps.AppearancesSmall.Appearance = appearance190;
            CopyArhTool2.SharedProps.Caption = "Копировать";
            CopyArhTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            CopyArhTool2.SharedProps.ToolTipText = "Копировать на другой носитель";
            appearance191.Image = ((object)(resources.GetObject("appearance191.Image")));
            EditArhTool2.SharedProps.AppearancesSmall.Appearance = appearance191;
            EditArhTool2.SharedProps.Caption = "Удалить часть";
            EditArhTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            EditArhTool2.SharedProps.ToolTipText = "Удалить часть архива";
            PrintRepGridTool2.SharedProps.Caption = "Печать списка отчётов";
            ExportPrjMenuTool2.SharedProps.Caption = "Экспорт проекта";
            ExportPrjMenuTool2.SharedProps.Visible = false;
            Graph1menu2.SharedProps.Caption = "Параметры графика";
            Graph1menu2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AntiAliasTool2,
            LegendTool2,
            AlignVisTool3});
            Graph2menu2.SharedProps.Caption = "Параметры графика";
            DateVisTool2.Checked = true;
            GridVisBtn2.Checked = true;
            PerfVisTool2.Checked = true;
            AlignVisTool4.Checked = true;
            Graph2menu2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            DateVisTool2,
            TimeVisTool2,
            GridVisBtn2,
            PerfVisTool2,
            UstVisTool2,
            AlignVisTool4});
            ExcelPopupTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance192.Image = ((object)(resources.GetObject("appearance192.Image")));
            ExcelPopupTool2.SharedProps.AppearancesSmall.Appearance = appearance192;
            ExcelPopupTool2.SharedProps.Caption = "Экспорт в Excel";
            ExcelPopupTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            ExcelPopupTool2.SharedProps.ToolTipText = "Экспорт в Excel";
            ExcelPopupTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ExcelTool2,
            RepExcelTool});
            appearance193.Image = ((object)(resources.GetObject("appearance193.Image")));
            RepExcelTool2.SharedProps.AppearancesSmall.Appearance = appearance193;
            RepExcelTool2.SharedProps.Caption = "Экспорт отчётов";
            RepExcelTool2.SharedProps.ToolTipText = "Экспорт отчётов в файл MS Excel";
            EditPopupMenuTool.SharedProps.Caption = "Обработка";
            EditPopupMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            PensPopupMenuTool,
            LinesPopupMenuTool,
            RepPopupMenuTool});
            PensPopupMenuTool2.SharedProps.Caption = "Перья";
            PensPopupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AddPenTool2,
            DelPenTool2,
            EditPenTool2});
            LinesPopupMenuTool2.SharedProps.Caption = "Линейки";
            LinesPopupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AddLineTool2,
            DelLineTool2,
            FindLineTool2});
            RepPopupMenuTool2.SharedProps.Caption = "Отчёты";
            RepPopupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AddRepTool2,
            DelRepTool2,
            EditRepTool2});
            YAxisTool.SharedProps.ToolTipText = "Добавить шкалу Y";
            this.uToolbars.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ProjectPopupMenuTool,
            SaveAsItem2,
            ArchPopupMenuTool,
            SetPopupMenuTool,
            NewPrjBtn2,
            SaveBtn2,
            OpenBtn2,
            AddArhBtn2,
            DelArhBtn2,
            ScrollSpeedTool,
            LeftScrollToolBtn,
            StopScrollToolBtn,
            RightScrollToolBtn,
            PaperColorTool,
            GridColorTool,
            FontColorTool,
            GridStepTool,
            ShkalaNumElTool,
            GridVisBtn,
            ScalePaperTool,
            PerfVisTool,
            DateVisTool,
            TimeVisTool,
            UstVisTool,
            AlignVisTool,
            ScaleVisTool,
            VertZoomInt,
            VertZoomOut,
            ZoomAllTool,
            GoToTimeTool,
            GraphTypeTool,
            ZoomingTool,
            SqZoomTool,
            PanTool,
            AlignVisTool2,
            AntiAliasTool,
            ZoomAllTool2,
            SettingsBtnTool2,
            LoadArhBtnTool2,
            MoveTimeTool,
            LegendTool,
            PrintMenuTool2,
            PrintGraphTool2,
            PrintPenGridTool2,
            PrintLinesTool2,
            PrintEventsGridTool2,
            PrintValuesGridTool2,
            ImageFileTool,
            ExcelTool,
            AddLineTool,
            DelLineTool,
            FindLineTool,
            AddPenTool,
            DelPenTool,
            EditPenTool,
            AddRepTool,
            DelRepTool,
            EditRepTool,
            HelpBaseMenuTool,
            HelpMenuTool2,
            AboutMenuTool2,
            CopyArhTool2,
            EditArhTool2,
            PrintRepGridTool2,
            ExportPrjMenuTool2,
            Graph1menu2,
            Graph2menu2,
            ExcelPopupTool2,
            RepExcelTool2,
            EditPopupMenuTool,
            PensPopupMenuTool2,
            LinesPopupMenuTool2,
            RepPopupMenuTool2,
            YAxisTool});

        }
		#endregion InitializeComponent


    }
}
