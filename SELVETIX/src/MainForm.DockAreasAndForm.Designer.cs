/*
 * Completes the main window's setup: toolbar click wiring, dock areas, tooltip styling, image
 * lists, a hidden date editor, print settings and axis controls, then adds controls to the form
 * and ends initialization and layout.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;

using C1.C1Excel;

using System.Data.OleDb;
using System.Security.Cryptography;
using C1.Win.C1Command;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

using Infragistics.Win.UltraWinPrintPreviewDialog;




using C1.C1PrintDocument;
using C1.Win.C1PrintPreview;

using C1.Win.C1Input;

namespace  SELVETIX
{

	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Ends with EndInit and ResumeLayout on many controls, so it must run after every step
		/// that configures them.
		/// </summary>
		private void InitializeComponentPart8()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (MainForm));
			Infragistics.Win.Appearance   appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance   appearance37 = new Infragistics.Win.Appearance();
			
this.uToolbars.UseFlatMode = DefaultableBoolean.False;
			this.uToolbars.UseOsThemes = DefaultableBoolean.False;
			this.uToolbars.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);

			//------------------------------- 5 ------------------------------------------	
			this._MainForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.DarkGray;
			this._MainForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._MainForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1099, 109);
			this._MainForm_Toolbars_Dock_Area_Right.Name = "_MainForm_Toolbars_Dock_Area_Right";
			this._MainForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 838);
			this._MainForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.uToolbars;
			//------------------------------- 1 ------------------------------------------	
			this._MainForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.DarkGray;
			this._MainForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._MainForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 947);
			this._MainForm_Toolbars_Dock_Area_Bottom.Name = "_MainForm_Toolbars_Dock_Area_Bottom";
			this._MainForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1099, 0);
			this._MainForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.uToolbars;
			//
			// UltraToolTipManager_
			//
			appearance36.AlphaLevel = ((short)(90));
			appearance36.BackColor = System.Drawing.Color.OldLace;
			appearance36.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			appearance36.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance36.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance36.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance36.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			this.UltraToolTipManager.Appearance = appearance36;
			this.UltraToolTipManager.ContainingControl = this;
			this.UltraToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
			appearance37.AlphaLevel = ((short)(90));
			appearance37.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance37.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance37.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance37.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance37.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance37.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance37.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			this.UltraToolTipManager.ToolTipTitleAppearance = appearance37;
			this.dockableWindow6.Controls.Add(this.ValuesGrid);
			this.dockableWindow6.Location = new System.Drawing.Point(-10000, 3);
			this.dockableWindow6.Name = "dockableWindow6";
			this.dockableWindow6.Owner = this.ultraDockManager1;
			this.dockableWindow6.Size = new System.Drawing.Size(1096, 187);
			this.dockableWindow6.TabIndex = 0;
			this.dockableWindow8.Location = new System.Drawing.Point(-10000, 3);
			this.dockableWindow8.Name = "dockableWindow8";
			this.dockableWindow8.Owner = this.ultraDockManager1;
			this.dockableWindow8.Size = new System.Drawing.Size(769, 128);
			this.dockableWindow8.TabIndex = 0;
			this.dockableWindow10.Location = new System.Drawing.Point(-10000, 3);
			this.dockableWindow10.Name = "dockableWindow10";
			this.dockableWindow10.Owner = this.ultraDockManager1;
			this.dockableWindow10.Size = new System.Drawing.Size(767, 128);
			this.dockableWindow10.TabIndex = 0;
			this.dockableWindow3.Location = new System.Drawing.Point(-10000, 3);
			this.dockableWindow3.Name = "dockableWindow3";
			this.dockableWindow3.Owner = this.ultraDockManager1;
			this.dockableWindow3.Size = new System.Drawing.Size(807, 102);
			this.dockableWindow3.TabIndex = 0;
			// 
			// SingleImgsList
			// 
			this.SingleImgsList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SingleImgsList.ImageStream")));
			this.SingleImgsList.TransparentColor = System.Drawing.Color.Transparent;
			this.SingleImgsList.Images.SetKeyName(0, "");
			this.SingleImgsList.Images.SetKeyName(1, "");
			this.SingleImgsList.Images.SetKeyName(2, "");
			this.SingleImgsList.Images.SetKeyName(3, "");
			this.SingleImgsList.Images.SetKeyName(4, "");
			// 
			// PensWidthList
			// 
			this.PensWidthList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PensWidthList.ImageStream")));
			this.PensWidthList.TransparentColor = System.Drawing.Color.Transparent;
			this.PensWidthList.Images.SetKeyName(0, "");
			this.PensWidthList.Images.SetKeyName(1, "");
			this.PensWidthList.Images.SetKeyName(2, "");
			this.PensWidthList.Images.SetKeyName(3, "");
			this.PensWidthList.Images.SetKeyName(4, "");
			this.maxDateEdit.AllowDbNull = false;
			this.maxDateEdit.BackColor = System.Drawing.Color.DarkGray;
			this.maxDateEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.maxDateEdit.Calendar.ShowClearButton = false;
			this.maxDateEdit.Calendar.ShowToday = true;
			this.maxDateEdit.Calendar.ShowTodayButton = false;
			this.maxDateEdit.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.maxDateEdit.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.maxDateEdit.DisplayFormat.Inherit = C1.Win.C1Input.FormatInfoInheritFlags.NullText;
			this.maxDateEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.maxDateEdit.ForeColor = System.Drawing.Color.Brown;
			this.maxDateEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.maxDateEdit.Location = new System.Drawing.Point(392, 0);
			this.maxDateEdit.Name = "maxDateEdit";
			this.maxDateEdit.ShowContextMenu = false;
			this.maxDateEdit.Size = new System.Drawing.Size(160, MaxValColNum);
			this.maxDateEdit.TabIndex = CommentsColNum;
			this.maxDateEdit.Tag = null;
			this.maxDateEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.maxDateEdit.TrimStart = true;
			this.maxDateEdit.Value = new System.DateTime(2006, 9, 8, MinValColNum, 50, 0, 0);
			this.maxDateEdit.Visible = false;
			this.maxDateEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
			this.maxDateEdit.Leave += new System.EventHandler(this.maxDateEdit_Leave);
			this.maxDateEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.maxDateEdit_KeyUp);
			// 
			// LineStyleList
			// 
			this.LineStyleList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LineStyleList.ImageStream")));
			this.LineStyleList.TransparentColor = System.Drawing.Color.Transparent;
			this.LineStyleList.Images.SetKeyName(0, "");
			this.LineStyleList.Images.SetKeyName(1, "");
			this.LineStyleList.Images.SetKeyName(2, "");
			//------------------- 2 ------------------------	
			this.ultraToolbarsDockArea1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea1.BackColor = System.Drawing.Color.DarkGray;
			this.ultraToolbarsDockArea1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this.ultraToolbarsDockArea1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea1.Location = new System.Drawing.Point(0, 0);
			this.ultraToolbarsDockArea1.Name = "ultraToolbarsDockArea1";
			this.ultraToolbarsDockArea1.Size = new System.Drawing.Size(1099, 109);
			this.ultraToolbarsDockArea1.ToolbarsManager = this.uToolbars;

			//------------------- 3 ------------------------	
			this.ultraToolbarsDockArea2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea2.BackColor = System.Drawing.Color.DarkGray;
			this.ultraToolbarsDockArea2.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this.ultraToolbarsDockArea2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea2.Location = new System.Drawing.Point(0, 947);
			this.ultraToolbarsDockArea2.Name = "ultraToolbarsDockArea2";
			this.ultraToolbarsDockArea2.Size = new System.Drawing.Size(1099, 0);
			this.ultraToolbarsDockArea2.ToolbarsManager = this.uToolbars;

			//------------------- 4 ------------------------	
			this.ultraToolbarsDockArea3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea3.BackColor = System.Drawing.Color.DarkGray;
			this.ultraToolbarsDockArea3.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this.ultraToolbarsDockArea3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea3.Location = new System.Drawing.Point(0, 109);
			this.ultraToolbarsDockArea3.Name = "ultraToolbarsDockArea3";
			this.ultraToolbarsDockArea3.Size = new System.Drawing.Size(0, 838);
			this.ultraToolbarsDockArea3.ToolbarsManager = this.uToolbars;

			//------------------- 5 ------------------------	
			this.ultraToolbarsDockArea4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea4.BackColor = System.Drawing.Color.DarkGray;
			this.ultraToolbarsDockArea4.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this.ultraToolbarsDockArea4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea4.Location = new System.Drawing.Point(1099, 109);
			this.ultraToolbarsDockArea4.Name = "ultraToolbarsDockArea4";
			this.ultraToolbarsDockArea4.Size = new System.Drawing.Size(0, 838);
			this.ultraToolbarsDockArea4.ToolbarsManager = this.uToolbars;

			this.dockableWindow9.Location = new System.Drawing.Point(-10000, 3);
			this.dockableWindow9.Name = "dockableWindow9";
			this.dockableWindow9.Owner = this.ultraDockManager1;
			this.dockableWindow9.Size = new System.Drawing.Size(944, 108);
			this.dockableWindow9.TabIndex = 0;
			this.windowDockingArea3.Controls.Add(this.dockableWindow1);
			this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.windowDockingArea3.Location = new System.Drawing.Point(0, 256);
			this.windowDockingArea3.Name = "windowDockingArea3";
			this.windowDockingArea3.Owner = this.ultraDockManager1;
			this.windowDockingArea3.Size = new System.Drawing.Size(696, 128);
			this.windowDockingArea3.TabIndex = 48;
			this.dockableWindow1.Location = new System.Drawing.Point(0, 3);
			this.dockableWindow1.Name = "dockableWindow1";
			this.dockableWindow1.Owner = this.ultraDockManager1;
			this.dockableWindow1.Size = new System.Drawing.Size(752, 147);
			this.dockableWindow1.TabIndex = 0;
			this.c1PrintDocument1.AutoDisposeRenderObjects = true;
			this.c1PrintDocument1.C1DPageSettings = "color:True;landscape:True;margins:59,39,39,39;papersize:827,1169,QQA0AA==";
			this.c1PrintDocument1.ColumnSpacingStr = "12.6999998092651mm";
			this.c1PrintDocument1.ColumnSpacingUnit.DefaultType = false;
			this.c1PrintDocument1.ColumnSpacingUnit.Type = C1.C1PrintDocument.UnitTypeEnum.Mm;
			this.c1PrintDocument1.ColumnSpacingUnit.UnitValue = "12.6999998092651mm";
			this.c1PrintDocument1.DefaultUnit = C1.C1PrintDocument.UnitTypeEnum.Mm;
			this.c1PrintDocument1.DocumentInfo.Creator = "";
			this.c1PrintDocument1.DocumentName = "";
		 
			this.c1PrintDocument1.UIStrings.Content = new string[] {
				   "PdfExportRestrictionsWarning:Если не задан пароль владельца, то все ограничения будут и" + 
				"гнорироваться. Желаете продолжить?",
				   "PdfExportErrorUserPwdMismatch:Пароль пользователя не верен.",
				   "PdfExportErrorOwnerPwdMismatch:Пароль владельца не совпдает.",
				   "PdfExportWarningCaption:Внимание",
				   "PdfExportErrorCaption:Ошибка",
				   "PrintCancelling:Отмена...",
				   "PrintOnPrinter:на {0}",
				   "PrintDocumentName:Документ",
				   "PrintPreparing:Подготовка к печати",
				   "PrintCancel:Отмена",
				   "PrintCaption:Печать",
				   "PrintingPageN:Печать страницы {0} of"};
			this.dockableWindow11.Location = new System.Drawing.Point(0, 3);
			this.dockableWindow11.Name = "dockableWindow11";
			this.dockableWindow11.Owner = this.ultraDockManager1;
			this.dockableWindow11.Size = new System.Drawing.Size(743, 161);
			this.dockableWindow11.TabIndex = 0;
			this.windowDockingArea1.Controls.Add(this.dockableWindow5);
			this.windowDockingArea1.Controls.Add(this.dockableWindow4);
			this.windowDockingArea1.Controls.Add(this.dockableWindow7);
			this.windowDockingArea1.Controls.Add(this.dockableWindow2);
			this.windowDockingArea1.Controls.Add(this.dockableWindow6);
			this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.windowDockingArea1.Location = new System.Drawing.Point(0, 737);
			this.windowDockingArea1.Name = "windowDockingArea1";
			this.windowDockingArea1.Owner = this.ultraDockManager1;
			this.windowDockingArea1.Size = new System.Drawing.Size(1099, 210);
			this.windowDockingArea1.TabIndex = 32;
			this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
			this.ultraPrintPreviewDialog1.PreviewMouseAction = Infragistics.Win.Printing.PreviewMouseAction.HandScroll;
this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox4.Items.AddRange(new object[] {
														   "Слева",
														   "Справа"});
			this.comboBox4.Location = new System.Drawing.Point(155, 6);
			this.comboBox4.Name = "comboBox4";
			this.comboBox4.Size = new System.Drawing.Size(108, Y3ColNum);
			this.comboBox4.TabIndex = 37;
//
// ultraNumericEditor5
//             
this.ultraNumericEditor5.Location = new System.Drawing.Point(132, 246);
			this.ultraNumericEditor5.Name = "ultraNumericEditor5";
			this.ultraNumericEditor5.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.ultraNumericEditor5.Size = new System.Drawing.Size(127, Y3ColNum);
			this.ultraNumericEditor5.TabIndex = 33;
//
// ultraNumericEditor6
//           
this.ultraNumericEditor6.Location = new System.Drawing.Point(132, 218);
			this.ultraNumericEditor6.Name = "ultraNumericEditor6";
			this.ultraNumericEditor6.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.ultraNumericEditor6.Size = new System.Drawing.Size(127, Y3ColNum);
			this.ultraNumericEditor6.TabIndex = 32;
      
      this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox5.Items.AddRange(new object[] {
														   "Автоматически",
														   "Произвольно"});
			this.comboBox5.Location = new System.Drawing.Point(132, 190);
			this.comboBox5.Name = "comboBox5";
			this.comboBox5.Size = new System.Drawing.Size(127, Y3ColNum);
			this.comboBox5.TabIndex = 31;
//
// label32     
      
      this.label32.Location = new System.Drawing.Point(6, 249);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(131, L8ColNum);
			this.label32.TabIndex = 36;
			this.label32.Text = "Граница MAX";
//
// label33     
      
      this.label33.Location = new System.Drawing.Point(6, 221);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(131, L8ColNum);
			this.label33.TabIndex = 35;
			this.label33.Text = "Граница MIN";
//
// ultraNumericEditor7   
        
        this.ultraNumericEditor7.Location = new System.Drawing.Point(132, 126);
			this.ultraNumericEditor7.Name = "ultraNumericEditor7";
			this.ultraNumericEditor7.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.ultraNumericEditor7.Size = new System.Drawing.Size(126, Y3ColNum);
			this.ultraNumericEditor7.TabIndex = 29;
      
      this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox6.Items.AddRange(new object[] {
														   "Автоматически",
														   "Проценты",
														   "Интервал"});
			this.comboBox6.Location = new System.Drawing.Point(132, 98);
			this.comboBox6.Name = "comboBox6";
			this.comboBox6.Size = new System.Drawing.Size(126, Y3ColNum);
			this.comboBox6.TabIndex = 25;
//     
	// label34     
      
      this.label34.Location = new System.Drawing.Point(7, 156);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(130, MaxValColNum);
			this.label34.TabIndex = 28;
			this.label34.Text = "Процент разметки";
//
//     label35
//     
      this.label35.Location = new System.Drawing.Point(6, 193);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(131, L8ColNum);
			this.label35.TabIndex = 34;
			this.label35.Text = "Пределы шкалы";
				
//
//     ultraNumericEditor8
//  
			this.ultraNumericEditor8.Location = new System.Drawing.Point(132, 154);
			this.ultraNumericEditor8.Name = "ultraNumericEditor8";
			this.ultraNumericEditor8.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.ultraNumericEditor8.Size = new System.Drawing.Size(126, Y3ColNum);
			this.ultraNumericEditor8.TabIndex = 30;

//
//                                 label36 - Период разметки
//    
			this.label36.Location = new System.Drawing.Point(7, 128);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(130, MaxValColNum);
			this.label36.TabIndex = 27;
			this.label36.Text = "Период разметки";
//
//           label37 label Тип разметки
//
			this.label37.Location = new System.Drawing.Point(7, 101);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(130, L8ColNum);
			this.label37.TabIndex = 26;
			this.label37.Text = "Тип разметки";
//
//              label38 label Название
//
      this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(6, 75);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(57, L7ColNum);
			this.label38.TabIndex = 1;
			this.label38.Text = "Название";
			this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
//            textBox6
//
			this.textBox6.Location = new System.Drawing.Point(69, 72);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(189, Y2ColNum);
			this.textBox6.TabIndex = 0;
			this.textBox6.Text = " ";
//
//            label39
//
			this.label39.Location = new System.Drawing.Point(3, 26);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(98, Y5ColNum);
			this.label39.TabIndex = Y5ColNum;
			this.label39.Text = "Позиция шкалы";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
//            checkBox2
//
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Location = new System.Drawing.Point(6, 6);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(176, CommentsColNum);
			this.checkBox2.TabIndex = 2;
			this.checkBox2.Text = "Показывать шкалу Y1";
//
//            trackBar2
//
			this.trackBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.trackBar2.Location = new System.Drawing.Point(9, 47);
			this.trackBar2.Maximum = 200;
			this.trackBar2.Minimum = 30;
			this.trackBar2.Name = "trackBar2";
			this.trackBar2.Size = new System.Drawing.Size(255, 45);
			this.trackBar2.TabIndex = CommentsColNum;
			this.trackBar2.TickFrequency = 5;
			this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar2.Value = 30;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, L7ColNum);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(1099, 947);
			this.Controls.Add(this._MainFormAutoHideControl);
			this.Controls.Add(this.GeneralViewPnl);
			this.Controls.Add(this.dockableWindow3);
			this.Controls.Add(this.maxDateEdit);
			this.Controls.Add(this.dockableWindow8);
			this.Controls.Add(this.dockableWindow10);
			this.Controls.Add(this.dockableWindow9);
			this.Controls.Add(this.windowDockingArea1);
			this.Controls.Add(this._MainFormUnpinnedTabAreaTop);
			this.Controls.Add(this._MainFormUnpinnedTabAreaBottom);
			this.Controls.Add(this._MainFormUnpinnedTabAreaRight);
			this.Controls.Add(this._MainFormUnpinnedTabAreaLeft);
			this.Controls.Add(this.ultraToolbarsDockArea4);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this.ultraToolbarsDockArea3);
			this.Controls.Add(this.ultraToolbarsDockArea1);
			this.Controls.Add(this.ultraToolbarsDockArea2);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Bottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "DataViewStudio";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.PensGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LinesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EventsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ReportsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ValuesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ScalePaperCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PaperColorCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridColorCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridStepCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShkalaNumElCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FontColorCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GraphTypeCombo)).EndInit();
			this.GeneralViewPnl.ResumeLayout(false);
			this.GraphPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GraphDockingTab)).EndInit();
			this.GraphDockingTab.ResumeLayout(false);
			this.SuperTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SuperChart)).EndInit();
			this.c1DockingTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraChart1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TextSizeTB)).EndInit();
			this.AxesTabCntrl.ResumeLayout(false);
			this.Y1page.ResumeLayout(false);
			this.Y1page.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RangeMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RangeMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PercTickInt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumTickInt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chart1_axisYExtent)).EndInit();
			this.Y2page.ResumeLayout(false);
			this.Y2page.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RangeMax2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RangeMin2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PercTickInt2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumTickInt2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chart1_axisY2Extent)).EndInit();
			this.Y3page.ResumeLayout(false);
			this.Y3page.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RangeMax3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RangeMin3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PercTickInt3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumTickInt3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chart1_axisY3Extent)).EndInit();
			this.Y4page.ResumeLayout(false);
			this.Y4page.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RangeMax4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RangeMin4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PercTickInt4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumTickInt4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chart1_axisY4Extent)).EndInit();
			this.Y5page.ResumeLayout(false);
			this.Y5page.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RangeMax5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RangeMin5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PercTickInt5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumTickInt5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chart1_axisY5Extent)).EndInit();
			this.Xpage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tickPercentageEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tickIntervalTypeEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tickIntervalEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tickmarkStyleEditor)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.Waiting.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.DataArrTabCntrl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
			this.dockableWindow5.ResumeLayout(false);
			this.dockableWindow4.ResumeLayout(false);
			this.dockableWindow7.ResumeLayout(false);
			this.dockableWindow2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uToolbars)).EndInit();
			this.dockableWindow6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.maxDateEdit)).EndInit();
			this.windowDockingArea3.ResumeLayout(false);
			this.windowDockingArea1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
