/*
 * Runs a modal editor for one PenClass that belongs to a DeviceVariables object. The caller passes
 * both to ShowDialog, which fills the name, unit, type, formula, parameter list, point grid and
 * preview chart, and keeps copies of the parameters, formula and points. While the dialog is open,
 * grid edits and the formula button change the pen's own point list directly through the PenData
 * objects stored as row UserData. Each change is mirrored into series 0 of the preview chart at
 * the grid row index minus one. Cancel puts the saved copies back; Ok checks the name, writes the
 * fields into the pen, recomputes calculated pens and rebuilds the display table from min/max
 * pairs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1Chart;
using DB;
using SELVETIX.Variables;
using static SELVETIX.FuncCalc;
using C1.Win.C1FlexGrid;

namespace SELVETIX
{
        public class PenAddForm : System.Windows.Forms.Form
        {
                /// <summary>
                /// The pen being edited, set by ShowDialog. The handlers change it in place, and
                /// Cancel undoes the parameter, formula and point changes.
                /// </summary>
                private SELVETIX.Variables.PenClass Pen;
                /// <summary>
                /// Device whose pen list supplies the formula sources and the names that Ok checks
                /// for duplicates.
                /// </summary>
                private SELVETIX.Variables.DeviceVariables Device;
                private System.Windows.Forms.Button OkBtn;
                private System.Windows.Forms.Button CancelBtn;
                private System.Windows.Forms.Label NameLabel;
                private System.Windows.Forms.TextBox NameTBox;
                private System.Windows.Forms.Label ValNameLabel;
                private System.Windows.Forms.TextBox ValNameTBox;
                private System.Windows.Forms.GroupBox DataFromBox;
                private System.Windows.Forms.ListBox SourceListBox;
                /// <summary>
                /// Result returned by ShowDialog: reset to false on entry and set to true only in
                /// OkBtn_Click.
                /// </summary>
                private bool RetVal;
                /// <summary>
                /// Pens offered as formula sources, in the same order as the SourceListBox items,
                /// so a list box index selects the entry here.
                /// </summary>
                private ArrayList SourceList = new ArrayList();
                private System.Windows.Forms.ListBox DataListBox;
                private C1.Win.C1Chart.C1Chart SuperChart;
                private System.ComponentModel.IContainer components;
                private System.Windows.Forms.TextBox FuncTB;
                private System.Windows.Forms.Button DelBtn;
                private System.Windows.Forms.Button AddBtn;
                private System.Windows.Forms.Label SourceLbl;
                private System.Windows.Forms.Label CalcLbl;
                /// <summary>
                /// Snapshot of the formula parameters, taken in ShowDialog after parameters with
                /// deleted sources are dropped; Cancel restores it.
                /// </summary>
                private ArrayList IOParamsOld = new ArrayList();
                private C1.Win.C1FlexGrid.C1FlexGrid ValuesGrid;
                private System.Windows.Forms.Label TypeLabel;
                private System.Windows.Forms.ComboBox TypeCB;
                /// <summary>
                /// Copies of the pen's points taken on open. The grid rows hold the pen's own
                /// PenData objects, so these copies are what Cancel restores.
                /// </summary>
                private ArrayList SeriesDataList = new ArrayList();
                /// <summary>
                /// Value cell content saved by BeforeEdit, so AfterEdit can put it back when a new
                /// value is out of range.
                /// </summary>
                private double BeforeVal;
                /// <summary>
                /// Time cell content saved by BeforeEdit, so AfterEdit can put it back when a new
                /// time would come before the previous row.
                /// </summary>
                private DateTime BeforeDT = DateTime.Now;
                private System.Windows.Forms.Button CalcBtn;
                /// <summary>
                /// Formula text as it was on open; Cancel restores it.
                /// </summary>
                private string OldFunction = "0";
                /// <summary>
                /// Builds the controls and sets the data types of the two named grid styles. The
                /// edit handlers cast GetData results to DateTime and double for cells that use
                /// these styles.
                /// </summary>
                public PenAddForm()
                {
                        InitializeComponent();

                        //  styles for grid
                        ValuesGrid.Styles["TimeStyle"].DataType = typeof(DateTime);
                        ValuesGrid.Styles["DoubleStyle"].DataType = typeof(double);
                }

                /// <summary>
                /// Releases the components created by the designer when disposing, then lets the
                /// base form dispose its controls.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                        if (disposing)
                        {
                                if (components != null)
                                {
                                        components.Dispose();
                                }
                        }
                        base.Dispose(disposing);
                }

                /// <summary>
                /// Creates and lays out the controls and wires the button and grid events. The grid
                /// allows adding and deleting rows, which raises the BeforeAddRow and
                /// BeforeDeleteRow handlers below. ShowDialog later replaces most captions with
                /// Constants_Enums texts.
                /// </summary>
                private void InitializeComponent()
                {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PenAddForm));
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.NameLabel = new System.Windows.Forms.Label();
			this.NameTBox = new System.Windows.Forms.TextBox();
			this.ValNameLabel = new System.Windows.Forms.Label();
			this.ValNameTBox = new System.Windows.Forms.TextBox();
			this.DataFromBox = new System.Windows.Forms.GroupBox();
			this.DelBtn = new System.Windows.Forms.Button();
			this.AddBtn = new System.Windows.Forms.Button();
			this.SourceListBox = new System.Windows.Forms.ListBox();
			this.DataListBox = new System.Windows.Forms.ListBox();
			this.FuncTB = new System.Windows.Forms.TextBox();
			this.CalcBtn = new System.Windows.Forms.Button();
			this.SourceLbl = new System.Windows.Forms.Label();
			this.CalcLbl = new System.Windows.Forms.Label();
			this.SuperChart = new C1.Win.C1Chart.C1Chart();
			this.ValuesGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.TypeLabel = new System.Windows.Forms.Label();
			this.TypeCB = new System.Windows.Forms.ComboBox();
			this.DataFromBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SuperChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ValuesGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// OkBtn
			// 
			this.OkBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.OkBtn.Location = new System.Drawing.Point(565, 465);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(99, 22);
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "Ok";
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.CancelBtn.Location = new System.Drawing.Point(10, 465);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(99, 22);
			this.CancelBtn.TabIndex = 0;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// NameLabel
			// 
			this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.NameLabel.Location = new System.Drawing.Point(7, 7);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(120, 20);
			this.NameLabel.TabIndex = 5;
			this.NameLabel.Text = "Имя пера";
			// 
			// NameTBox
			// 
			this.NameTBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.NameTBox.BackColor = System.Drawing.Color.Lavender;
			this.NameTBox.Location = new System.Drawing.Point(133, 7);
			this.NameTBox.Name = "NameTBox";
			this.NameTBox.Size = new System.Drawing.Size(234, 20);
			this.NameTBox.TabIndex = 4;
			// 
			// ValNameLabel
			// 
			this.ValNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.ValNameLabel.Location = new System.Drawing.Point(7, 28);
			this.ValNameLabel.Name = "ValNameLabel";
			this.ValNameLabel.Size = new System.Drawing.Size(120, 20);
			this.ValNameLabel.TabIndex = 3;
			this.ValNameLabel.Text = "Ед. измерения";
			// 
			// ValNameTBox
			// 
			this.ValNameTBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ValNameTBox.BackColor = System.Drawing.Color.Lavender;
			this.ValNameTBox.Location = new System.Drawing.Point(133, 28);
			this.ValNameTBox.Name = "ValNameTBox";
			this.ValNameTBox.Size = new System.Drawing.Size(234, 20);
			this.ValNameTBox.TabIndex = 2;
			// 
			// DataFromBox
			// 
			this.DataFromBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.DataFromBox.Controls.Add(this.DelBtn);
			this.DataFromBox.Controls.Add(this.AddBtn);
			this.DataFromBox.Controls.Add(this.SourceListBox);
			this.DataFromBox.Controls.Add(this.DataListBox);
			this.DataFromBox.Controls.Add(this.FuncTB);
			this.DataFromBox.Controls.Add(this.CalcBtn);
			this.DataFromBox.Controls.Add(this.SourceLbl);
			this.DataFromBox.Controls.Add(this.CalcLbl);
			this.DataFromBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.DataFromBox.Location = new System.Drawing.Point(7, 69);
			this.DataFromBox.Name = "DataFromBox";
			this.DataFromBox.Size = new System.Drawing.Size(360, 160);
			this.DataFromBox.TabIndex = 1;
			this.DataFromBox.TabStop = false;
			this.DataFromBox.Text = "Вычисление таблицы точек";
			// 
			// DelBtn
			// 
			this.DelBtn.Location = new System.Drawing.Point(167, 134);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(32, 23);
			this.DelBtn.TabIndex = 16;
			this.DelBtn.Text = ">>";
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// AddBtn
			// 
			this.AddBtn.Location = new System.Drawing.Point(167, 49);
			this.AddBtn.Name = "AddBtn";
			this.AddBtn.Size = new System.Drawing.Size(32, 22);
			this.AddBtn.TabIndex = 15;
			this.AddBtn.Text = "<<";
			this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
			// 
			// SourceListBox
			// 
			this.SourceListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SourceListBox.BackColor = System.Drawing.Color.Lavender;
			this.SourceListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.SourceListBox.ForeColor = System.Drawing.Color.MediumBlue;
			this.SourceListBox.Location = new System.Drawing.Point(200, 49);
			this.SourceListBox.Name = "SourceListBox";
			this.SourceListBox.Size = new System.Drawing.Size(152, 108);
			this.SourceListBox.TabIndex = 14;
			// 
			// DataListBox
			// 
			this.DataListBox.BackColor = System.Drawing.Color.Lavender;
			this.DataListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.DataListBox.ForeColor = System.Drawing.Color.DarkGreen;
			this.DataListBox.Location = new System.Drawing.Point(7, 49);
			this.DataListBox.Name = "DataListBox";
			this.DataListBox.Size = new System.Drawing.Size(160, 108);
			this.DataListBox.TabIndex = 13;
			// 
			// FuncTB
			// 
			this.FuncTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FuncTB.BackColor = System.Drawing.Color.Lavender;
			this.FuncTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FuncTB.ForeColor = System.Drawing.Color.DarkGreen;
			this.FuncTB.Location = new System.Drawing.Point(7, 16);
			this.FuncTB.Name = "FuncTB";
			this.FuncTB.Size = new System.Drawing.Size(253, 19);
			this.FuncTB.TabIndex = 7;
			this.FuncTB.Text = "D1+D2";
			// 
			// CalcBtn
			// 
			this.CalcBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CalcBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.CalcBtn.Location = new System.Drawing.Point(260, 16);
			this.CalcBtn.Name = "CalcBtn";
			this.CalcBtn.Size = new System.Drawing.Size(90, 20);
			this.CalcBtn.TabIndex = 12;
			this.CalcBtn.Text = "Вычислить >>";
			this.CalcBtn.Click += new System.EventHandler(this.CalcBtn_Click);
			// 
			// SourceLbl
			// 
			this.SourceLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.SourceLbl.Location = new System.Drawing.Point(207, 35);
			this.SourceLbl.Name = "SourceLbl";
			this.SourceLbl.Size = new System.Drawing.Size(140, 14);
			this.SourceLbl.TabIndex = 17;
			this.SourceLbl.Text = "Доступно";
			// 
			// CalcLbl
			// 
			this.CalcLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.CalcLbl.Location = new System.Drawing.Point(7, 35);
			this.CalcLbl.Name = "CalcLbl";
			this.CalcLbl.Size = new System.Drawing.Size(160, 14);
			this.CalcLbl.TabIndex = 18;
			this.CalcLbl.Text = "Используемые";
			// 
			// SuperChart
			// 
			this.SuperChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SuperChart.BackColor = System.Drawing.Color.Gainsboro;
			this.SuperChart.Location = new System.Drawing.Point(8, 235);
			this.SuperChart.Name = "SuperChart";
			this.SuperChart.PropBag = resources.GetString("SuperChart.PropBag");
			this.SuperChart.Size = new System.Drawing.Size(656, 224);
			this.SuperChart.TabIndex = 0;
			// 
			// ValuesGrid
			// 
			this.ValuesGrid.AllowAddNew = true;
			this.ValuesGrid.AllowDelete = true;
			this.ValuesGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.ValuesGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.ValuesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ValuesGrid.BackColor = System.Drawing.Color.Gainsboro;
			this.ValuesGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.ValuesGrid.ColumnInfo = "3,0,1,5,0,85,Columns:";
			this.ValuesGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.ValuesGrid.ExtendLastCol = true;
			this.ValuesGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this.ValuesGrid.Location = new System.Drawing.Point(373, 7);
			this.ValuesGrid.Name = "ValuesGrid";
			this.ValuesGrid.Rows.DefaultSize = 17;
			this.ValuesGrid.Rows.MinSize = 20;
			this.ValuesGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.ValuesGrid.ShowSort = false;
			this.ValuesGrid.Size = new System.Drawing.Size(292, 222);
			this.ValuesGrid.StyleInfo = resources.GetString("ValuesGrid.StyleInfo");
			this.ValuesGrid.TabIndex = 26;
			this.ValuesGrid.Tree.Column = 0;
			this.ValuesGrid.Tree.LineColor = System.Drawing.Color.MediumBlue;
			this.ValuesGrid.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
			this.ValuesGrid.BeforeDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.ValuesGrid_BeforeDeleteRow);
			this.ValuesGrid.BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.ValuesGrid_BeforeAddRow);
			this.ValuesGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.ValuesGrid_AfterEdit);
			this.ValuesGrid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.ValuesGrid_BeforeEdit);
			// 
			// TypeLabel
			// 
			this.TypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.TypeLabel.Location = new System.Drawing.Point(7, 49);
			this.TypeLabel.Name = "TypeLabel";
			this.TypeLabel.Size = new System.Drawing.Size(120, 19);
			this.TypeLabel.TabIndex = 27;
			this.TypeLabel.Text = "Тип пера";
			// 
			// TypeCB
			// 
			this.TypeCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TypeCB.BackColor = System.Drawing.Color.Lavender;
			this.TypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeCB.Location = new System.Drawing.Point(133, 49);
			this.TypeCB.Name = "TypeCB";
			this.TypeCB.Size = new System.Drawing.Size(234, 21);
			this.TypeCB.TabIndex = 28;
			// 
			// PenAddForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "PenAddForm";
			this.ClientSize = new System.Drawing.Size(671, 493);
			this.ControlBox = false;
			this.Controls.Add(this.TypeCB);
			this.Controls.Add(this.TypeLabel);
			this.Controls.Add(this.ValuesGrid);
			this.Controls.Add(this.ValNameTBox);
			this.Controls.Add(this.NameTBox);
			this.Controls.Add(this.SuperChart);
			this.Controls.Add(this.DataFromBox);
			this.Controls.Add(this.ValNameLabel);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OkBtn);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PenAddForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.DataFromBox.ResumeLayout(false);
			this.DataFromBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SuperChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ValuesGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

                }

                /// <summary>
                /// Fills the dialog from the pen, shows it modally and returns true only if Ok
                /// closed it. The device passed in must own the pen: the pen is found in Device.Pen
                /// by reference, both to leave it out of the sources and to decide which other pens
                /// may be sources.
                /// </summary>
                public bool ShowDialog(DeviceVariables Device, PenClass Pen)
                {
                        RetVal = false;
                        this.Pen = Pen;
                        this.Device = Device;
                        // Captions come from Constants_Enums and replace the designer texts each
                        // time the dialog is shown.
                        Text = Constants_Enums.PenAddWindowName;
                        CancelBtn.Text = Constants_Enums.CancelBtnText;
                        OkBtn.Text = Constants_Enums.SaveBtnText;
                        CalcBtn.Text = Constants_Enums.CalcBtnText + " >>";
                        DataFromBox.Text = Constants_Enums.PenAddDataCalcCaptionText;
                        SourceLbl.Text = Constants_Enums.PenAddSourceList;
                        CalcLbl.Text = Constants_Enums.PenAddCalcList;
                        ValNameLabel.Text = Constants_Enums.PenAddRazm;
                        ValNameTBox.Text = Pen.StrRazm;
                        NameLabel.Text = Constants_Enums.PenAddName;
                        NameTBox.Text = Pen.Name;
                        TypeLabel.Text = Constants_Enums.PenAddType;
                        // The list is rebuilt on every call so the two items always sit at indexes
                        // 0 and 1.
                        TypeCB.Items.Clear();
                        TypeCB.Items.Add(Constants_Enums.PenAddCalcType);
                        TypeCB.Items.Add(Constants_Enums.PenAddTableType);
                        // Item order matters: index 0 is the calculated type and index 1 the table
                        // type, matching Pen.DataType. A DataType outside 0..1 makes this
                        // assignment throw.
                        TypeCB.SelectedIndex = (int)Pen.DataType;
                        FuncTB.Text = Pen.Func.Function;

                        // The preview uses the first series of the first chart group. It takes the
                        // pen's line colour for both line and symbols and is refilled with one
                        // point per PenData, so chart index k matches grid row k+1.
                        SuperChart.ChartGroups[0].ChartData.SeriesList[0].LineStyle.Color = Pen.Serie.LineStyle.Color;
                        SuperChart.ChartGroups[0].ChartData.SeriesList[0].SymbolStyle.Color = Pen.Serie.LineStyle.Color;
                        SuperChart.ChartGroups[0].ChartData.SeriesList[0].PointData.Clear();
                        foreach (PenData v in Pen.SerieArray)
                        {
                                SuperChart.ChartGroups[0].ChartData.SeriesList[0].X.Add(v.DT);
                                SuperChart.ChartGroups[0].ChartData.SeriesList[0].Y.Add(v.Value);
                        }

                        SourceList.Clear();
                        // Pens with a DBPen are always offered. Pens without one are offered only
                        // while flag is still true, that is, only when they come before this pen
                        // in Device.Pen. The pen itself is never offered. Example: for A (no
                        // DBPen), this pen, C (no DBPen), D (DBPen), the sources are A and D.
                        bool flag = true;
                        foreach (PenClass p in Device.Pen)
                        {
                                if (p != Pen)
                                {
                                        if (p.DBPen != null)
                                        {
                                                SourceList.Add(p);
                                        }
                                        else if (flag == true)
                                        {
                                                SourceList.Add(p);
                                        }
                                }
                                else
                                {
                                        flag = false;
                                }
                        }
                        SourceListBox.Items.Clear();
                        // Each source is shown by its NamesClass name, so the list box and
                        // SourceList share indexes.
                        foreach (NamesClass n in SourceList)
                        {
                                SourceListBox.Items.Add(n.Name);
                        }
                        if (SourceListBox.Items.Count > 0)
                        {
                                SourceListBox.SelectedIndex = 0;
                        }

                        // The formula is saved before any change so Cancel can restore it.
                        OldFunction = Pen.Func.Function;

                        DataListBox.Items.Clear();
                        IOParamsOld.Clear();
                        if (Pen.Func.IOParams.Count > 0)
                        {
                                // Parameters whose source variable is marked Deleted are dropped
                                // first. After DelParam(i) the next parameter moves into index i,
                                // so i is stepped back to test that one too.
                                for (int i = 0; i < Pen.Func.IOParams.Count; i++)
                                {
                                        if ((Pen.Func.IOParams[i] as TParam).Var.Deleted)
                                        {
                                                Pen.Func.DelParam(i);
                                                i--;
                                        }
                                }
                                // The remaining parameters are snapshotted for Cancel and listed
                                // as "name = real name".
                                foreach (TParam tp in Pen.Func.IOParams) 
                                {
                                        IOParamsOld.Add(tp);
                                        DataListBox.Items.Add(tp.name + " = " + tp.RealName);
                                }
                                if (DataListBox.Items.Count > 0)
                                {
                                        DataListBox.SelectedIndex = 0;
                                }
                        }

                        // The grid is rebuilt with row 0 as the header, so the row count is the
                        // point count plus one and point n sits in row n.
                        SeriesDataList.Clear();
                        SeriesDataList.TrimToSize();
                        ValuesGrid.Clear();
                        ValuesGrid.Rows.Count = Pen.SerieArray.Count + 1;
                        {
                                int i = 0;
                                ValuesGrid[i, 0] = "№";
                                ValuesGrid[i, 1] = Constants_Enums.TimeText;
                                ValuesGrid[i, 2] = Constants_Enums.ValueText;
                                i++;
                                if (Pen.SerieArray.Count > 0)
                                {
                                        foreach (PenData v in Pen.SerieArray)
                                        {
                                                // The copy goes to SeriesDataList for Cancel. The
                                                // row's UserData gets the pen's own PenData, so grid
                                                // edits write straight into Pen.SerieArray.
                                                SeriesDataList.Add(new PenData(v.DT, v.Value, v.Error));
                                                ValuesGrid.Rows[i].UserData = v;
                                                ValuesGrid[i, 0] = i.ToString();
                                                ValuesGrid.SetCellStyle(i, 1, "TimeStyle");
                                                ValuesGrid.SetCellStyle(i, 2, "DoubleStyle");
                                                ValuesGrid[i, 1] = v.DT.ToString("dd.MM.yyyy HH:mm:ss");
                                                // A nonzero Error replaces the value text with a
                                                // label. Codes 190 and 191 have their own styles and
                                                // labels; codes 1, 3 and 99 share ErrorStyle with
                                                // separate labels; any other code shows the generic
                                                // error caption.
                                                if (v.Error != 0)
                                                {
                                                        if (v.Error == 190)
                                                        {
                                                                ValuesGrid.SetCellStyle(i, 2, "PowerOn190Style");
                                                                ValuesGrid[i, 2] = Constants_Enums.ValGridPowerOnLabel;
                                                        }
                                                        else if (v.Error == 191)
                                                        {
                                                                ValuesGrid.SetCellStyle(i, 2, "RegOnOff191Style");
                                                                ValuesGrid[i, 2] = Constants_Enums.ValGridRegOnOffLabel;
                                                        }
                                                        else
                                                        {
                                                                ValuesGrid.SetCellStyle(i, 2, "ErrorStyle");
                                                                if (v.Error == 1)
                                                                {
                                                                        ValuesGrid[i, 2] = Constants_Enums.ValGridErrorALLabel;
                                                                }
                                                                else if (v.Error == 3)
                                                                {
                                                                        ValuesGrid[i, 2] = Constants_Enums.ValGridErrorCutLabel;
                                                                }
                                                                else if (v.Error == 99)
                                                                {
                                                                        ValuesGrid[i, 2] = Constants_Enums.ValGridErrorConnectLabel;
                                                                }
                                                                else
                                                                {
                                                                        ValuesGrid[i, 2] = Constants_Enums.ErrorCaption;
                                                                }
                                                        }
                                                }
                                                else
                                                {
                                                        // Valid values use the format "#.0000", so 12.3
                                                        // shows as 12.3000 and 0.5 as .5000, with no leading
                                                        // zero.
                                                        ValuesGrid[i, 2] = v.Value.ToString("#.0000");
                                                }
                                                i++;
                                        }
                                }
                                // Column 0 holds the row number and stays read-only; the time and
                                // value columns can be edited.
                                ValuesGrid.Cols[0].Width = 50;
                                ValuesGrid.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
                                ValuesGrid.Cols[0].AllowEditing = false;
                                ValuesGrid.Cols[1].Width = 140;
                                ValuesGrid.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
                                ValuesGrid.Cols[1].AllowEditing = true;
                                ValuesGrid.Cols[2].TextAlign = TextAlignEnum.RightCenter;
                                ValuesGrid.Cols[2].AllowEditing = true;
                        }
                        // Blocks until Ok or Cancel calls Close; RetVal then tells which one it
                        // was.
                        ShowDialog();
                        return RetVal;
                }

                /// <summary>
                /// Restores the parameter list from IOParamsOld, the formula from OldFunction and
                /// the points from the copies in SeriesDataList. This replaces anything added,
                /// removed or recomputed meanwhile. Name, unit and type need no restore because
                /// only Ok writes them.
                /// </summary>
                private void CancelBtn_Click(object sender, System.EventArgs e)
                {
                        Pen.Func.ClrParam();
                        Pen.Func.IOParams.AddRange(IOParamsOld);
                        Pen.Func.Function = OldFunction;
                        Pen.SerieArray.Clear();
                        Pen.SerieArray.AddRange(this.SeriesDataList);
                        RetVal = false;
                        Close();
                }

                /// <summary>
                /// Saves the dialog into the pen. The name is trimmed and must be non-empty, must
                /// contain none of * [ ] / \ ?, and must differ from every other pen's name in the
                /// device. A failed check shows a warning and leaves the dialog open.
                /// </summary>
                private void OkBtn_Click(object sender, System.EventArgs e)
                {
                        // Проверка корректности введённых данных
                        try
                        {
                                NameTBox.Text = NameTBox.Text.Trim();
                                string s = @"*[]/\?";
                                char[] c = s.ToCharArray();
                                if (NameTBox.Text == "" || NameTBox.Text.IndexOfAny(c) != -1)
                                {
                                        MessageBox.Show(Constants_Enums.PenAddIncorrectNameData, Constants_Enums.WarningCaption);
                                        return;
                                }
                                foreach (PenClass p in Device.Pen)
                                {
                                        if (p != Pen)
                                        {
                                                // This is an exact, case-sensitive match against
                                                // other pens only, so keeping the pen's current name
                                                // passes.
                                                if (p.Name == NameTBox.Text)
                                                {
                                                        MessageBox.Show(Constants_Enums.PenAddExistsNameData, Constants_Enums.WarningCaption);
                                                        return;
                                                }
                                        }
                                }
                                // One name is written to the pen and to the labels of both chart
                                // series.
                                Pen.INFRAserie.Label = Pen.Serie.Label = Pen.Name = NameTBox.Text;
                                Pen.Y15mass[0] = false;
                                Pen.StrRazm = ValNameTBox.Text;
                                Pen.Func.Function = FuncTB.Text;
                                // The TypeCB index becomes the type. Type 0, the calculated type,
                                // recomputes the points from the formula; an error text returned
                                // by CalcFunc is shown, but the save continues.
                                Pen.DataType = (byte)TypeCB.SelectedIndex;
                                if (Pen.DataType == 0)
                                {
                                        string err = Pen.CalcFunc();
                                        if (err.Length > 0)
                                        {
                                                MessageBox.Show(Constants_Enums.ErrorCaption + ": " + err, Constants_Enums.ErrorCaption);
                                        }
                                }
                                // Start and end times come from the first and last points, which
                                // assumes the list is in time order. An empty list leaves these
                                // fields and the counts unchanged.
                                if (Pen.SerieArray.Count > 0)
                                {
                                        Pen.StartTime = ((PenData)Pen.SerieArray[0]).DT;
                                        Pen.EndTime = ((PenData)Pen.SerieArray[Pen.SerieArray.Count - 1]).DT;
                                        Pen.PointCount = Pen.SerieArray.Count;
                                        Pen.Pcount = (uint)Pen.SerieArray.Count;
                                        Pen.CurPointCount = Pen.SerieArray.Count;
                                }
                                Pen.Serie.PointData.Clear();
                                Pen.workTable.Columns.Clear();
                                Pen.workTable.Clear();
                                // The display table is rebuilt from scratch and named "Values"
                                // plus the pen index, for example Values3 for index 3. It has a
                                // nullable Time column and a Value column.
                                Pen.workTable = new DataTable("Values" + Pen.Index.ToString());
                                DataColumn dc = Pen.workTable.Columns.Add("Time", typeof(System.DateTime));
                                dc.AllowDBNull = true;
                                dc.Unique = false;
                                Pen.workTable.Columns.Add("Value", typeof(System.Double));
                                {
                                        // Points are reduced in groups of 11 valid values. ccc
                                        // counts the points in the current group. max keeps the
                                        // lowest value and its time in mindatytime; min keeps the
                                        // highest value and its time in maxdatytime.
                                        int ccc = 0;
                                        double max = 0, min = 0;
                                        DateTime maxdatytime = DateTime.MinValue, mindatytime = DateTime.MaxValue;
                                        // Every point, including those skipped by the grouping, is
                                        // added to the C1 series.
                                        foreach (PenData pd in Pen.SerieArray)
                                        {
                                                Pen.Serie.X.Add(pd.DT);
                                                Pen.Serie.Y.Add(pd.Value);
                                                // A value equal to -11111 is not grouped. It adds a
                                                // row with only a time, leaving Value null, and it
                                                // does not reset the current group.
                                                if (pd.Value != -11111)
                                                {
                                                        // The first valid point of a group sets both
                                                        // extremes and their times, and sets ccc to 1.
                                                        if (ccc == 0)
                                                        {
                                                                max = min = pd.Value;
                                                                mindatytime = maxdatytime = pd.DT;
                                                                ccc++;
                                                        }
                                                        else
                                                        {
                                                                // Points 2 to 11 of a group update the extremes.
                                                                // Ties keep the earlier time because the comparisons
                                                                // are strict.
                                                                if (ccc < 11)
                                                                {
                                                                        if (pd.Value < max)
                                                                        {
                                                                                max = pd.Value;
                                                                                mindatytime = pd.DT;
                                                                        }
                                                                        if (pd.Value > min)
                                                                        {
                                                                                min = pd.Value;
                                                                                maxdatytime = pd.DT;
                                                                        }
                                                                        ccc++;
                                                                }
                                                                // When the eleventh point is counted, the group
                                                                // writes two rows, earlier extreme first, and ccc
                                                                // returns to 0 so the next valid point starts a new
                                                                // group. Example: 25 valid points give rows for
                                                                // points 1-11 and 12-22; the last three points are
                                                                // written as a partial group after the loop.
                                                                if (ccc >= 11)
                                                                {
                                                                        AddGroupRows(mindatytime, max, maxdatytime, min);
                                                                        ccc = 0;
                                                                }
                                                        }
                                                }
                                                else
                                                {
                                                        Pen.workTable.Rows.Add(new object[] { pd.DT });
                                                }
                                                // On every pass of the loop, the Infragistics series
                                                // is bound again to the table and gets one more
                                                // paint element in the pen colour.
                                                Pen.INFRAserie.DataBind(Pen.workTable, "Time", "Value");
                                                Pen.INFRAserie.PEs.Add(new Infragistics.UltraChart.Resources.Appearance.PaintElement(Pen.wPen.Color));
                                        }
                                        if (ccc > 0)
                                        {
                                                AddGroupRows(mindatytime, max, maxdatytime, min);
                                                Pen.INFRAserie.DataBind(Pen.workTable, "Time", "Value");
                                        }
                                }
                        }
                        catch (Exception ex)
                        {
                                MessageBox.Show(ex.Message, Constants_Enums.ErrorCaption);
                        }
                        // Only the name checks return early. Every other path, including one
                        // through the catch block, closes the dialog with true.
                        RetVal = true;
                        Close();
                }

                /// <summary>
                /// Writes a group's two extremes into Pen.workTable, the earlier one first.
                /// </summary>
                private void AddGroupRows(DateTime lowTime, double low, DateTime highTime, double high)
                {
                        if (lowTime < highTime)
                        {
                                Pen.workTable.Rows.Add(new object[] { lowTime, low });
                                Pen.workTable.Rows.Add(new object[] { highTime, high });
                        }
                        else
                        {
                                Pen.workTable.Rows.Add(new object[] { highTime, high });
                                Pen.workTable.Rows.Add(new object[] { lowTime, low });
                        }
                }

                /// <summary>
                /// Adds the selected source as a formula parameter named D followed by the
                /// parameter count plus one, for example D3 when two parameters exist. A source
                /// already used by a parameter, compared by reference, is ignored.
                /// </summary>
                private void AddBtn_Click(object sender, System.EventArgs e)
                {
                        if (SourceListBox.SelectedIndex > -1 && SourceListBox.SelectedIndex < SourceList.Count)
                        {
                                NamesClass nm = SourceList[SourceListBox.SelectedIndex] as NamesClass;
                                foreach (TParam tp in Pen.Func.IOParams)
                                {
                                        if (tp.Var == nm)
                                        {
                                                return;
                                        }
                                }
                                Pen.Func.AddParam("D" + (Pen.Func.IOParams.Count + 1).ToString(), nm);
                                // The list is redrawn from the parameters and the previous
                                // selection index is restored; -1 leaves nothing selected.
                                int i = DataListBox.SelectedIndex;
                                DataListBox.Items.Clear();
                                foreach (TParam tp in Pen.Func.IOParams)
                                {
                                        DataListBox.Items.Add(tp.name + " = " + tp.RealName);
                                }
                                DataListBox.SelectedIndex = i;
                        }
                }
                /// <summary>
                /// Removes the selected parameter after a Yes/No confirmation, then redraws the
                /// list. The selection stays at the same index and moves up one when the last item
                /// was removed; removing the only item leaves index -1 and no selection.
                /// </summary>
                private void DelBtn_Click(object sender, System.EventArgs e)
                {
                        int i = DataListBox.SelectedIndex;
                        if (i > -1 && i < Pen.Func.IOParams.Count)
                        {
                                if (MessageBox.Show(Constants_Enums.PenAddDataDelText, Constants_Enums.WarningCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                        Pen.Func.DelParam(i);
                                        int j = DataListBox.SelectedIndex;
                                        if (j == DataListBox.Items.Count - 1)
                                        {
                                                j--;
                                        }
                                        DataListBox.Items.Clear();
                                        foreach (TParam tp in Pen.Func.IOParams)
                                        {
                                                DataListBox.Items.Add(tp.name + " = " + tp.RealName);
                                        }
                                        DataListBox.SelectedIndex = j;
                                }
                        }
                }

                /// <summary>
                /// Remembers the cell value before editing so AfterEdit can restore it when the
                /// edit is rejected. Only the time and value columns are recorded. A cell that
                /// holds no DateTime or double throws on the cast, which is ignored and leaves the
                /// earlier saved value.
                /// </summary>
                private void ValuesGrid_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
                {
                        try
                        {
                                switch (e.Col)
                                {
                                        case 1:
                                                BeforeDT = (DateTime)ValuesGrid.GetData(e.Row, e.Col);
                                                break;
                                        case 2:
                                                BeforeVal = (double)ValuesGrid.GetData(e.Row, e.Col);
                                                break;
                                }
                        }
                        catch
                        {
                        }
                }

                /// <summary>
                /// Writes an edited cell into the row's PenData and into the preview chart point at
                /// row minus one, then rescales the chart axes.
                /// </summary>
                private void ValuesGrid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
                {
                        try
                        {
                                switch (e.Col)
                                {
                                        case 0:
                                                e.Cancel = true;
                                                break;
                                        case 1:
                                                DateTime dt = (DateTime)ValuesGrid.GetData(e.Row, e.Col);
                                                // From row 2 on, a time earlier than the previous
                                                // row's time is rejected and the saved BeforeDT is
                                                // put back. Equal times pass, and the next row is
                                                // not compared.
                                                if (e.Row > 1)
                                                {
                                                        DateTime pdt = (DateTime)ValuesGrid.GetData(e.Row - 1, e.Col);
                                                        if (dt < pdt)
                                                        {
                                                                ValuesGrid[e.Row, e.Col] = BeforeDT;
                                                                e.Cancel = true;
                                                                return;
                                                        }
                                                }
                                                (ValuesGrid.Rows[e.Row].UserData as PenData).DT = dt;
                                                // If the chart series is shorter than the row
                                                // number, it is lengthened so that index e.Row - 1
                                                // exists.
                                                if (SuperChart.ChartGroups[0].ChartData.SeriesList[0].X.Length < e.Row)
                                                {
                                                        SuperChart.ChartGroups[0].ChartData.SeriesList[0].X.Length = e.Row;
                                                }
                                                SuperChart.ChartGroups[0].ChartData.SeriesList[0].X[e.Row-1] = dt;
                                                break;
                                        case 2:
                                                double val = (double)ValuesGrid.GetData(e.Row, e.Col);
                                                // Values must lie within ±999999.99; 1000000, for
                                                // example, is replaced by the saved BeforeVal.
                                                if (val < -999999.99 || val > 999999.99)
                                                {
                                                        ValuesGrid[e.Row, e.Col] = BeforeVal;
                                                        e.Cancel = true;
                                                        return;
                                                }
                                                (ValuesGrid.Rows[e.Row].UserData as PenData).Value = val;
                                                if (SuperChart.ChartGroups[0].ChartData.SeriesList[0].Y.Length < e.Row)
                                                {
                                                        SuperChart.ChartGroups[0].ChartData.SeriesList[0].Y.Length = e.Row;
                                                }
                                                SuperChart.ChartGroups[0].ChartData.SeriesList[0].Y[e.Row-1] = val;
                                                break;
                                }

                                // Both axes return to automatic limits so the refreshed preview
                                // fits the changed data.
                                SuperChart.ChartArea.AxisY.AutoMax = true;
                                SuperChart.ChartArea.AxisY.AutoMin = true;
                                SuperChart.ChartArea.AxisX.AutoMax = true;
                                SuperChart.ChartArea.AxisX.AutoMin = true;
                                SuperChart.Refresh();
                                e.Cancel = false;
                        }
                        catch (Exception ex)
                        {
                                // Any failure, such as a cell without a typed value, is shown in a
                                // message instead of being thrown.
                                MessageBox.Show(Constants_Enums.ErrorCaption + ": " + ex.Message, Constants_Enums.ErrorCaption);
                        }
                }

                /// <summary>
                /// Fills a new grid row before it is added. The new point copies the time and value
                /// of row e.Row - 1 (value 0 if that row shows an error label), or uses the current
                /// time and 0 for the first data row, and gets Error 0. It is appended to
                /// Pen.SerieArray and to the preview and linked to the row through UserData. Other
                /// failures are ignored.
                /// </summary>
                private void ValuesGrid_BeforeAddRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
                {
                        try
                        {
                                DateTime dt;
                                double val;
                                if (e.Row > 1)
                                {
                                        dt = (DateTime)ValuesGrid.GetData(e.Row - 1, 1);
                                        object o = ValuesGrid.GetData(e.Row - 1, 2);
                                        val = o is double ? (double)o : 0;
                                }
                                else
                                {
                                        dt = DateTime.Now;
                                        val = 0;
                                }
                                PenData v = new PenData(dt, val, 0);
                                Pen.SerieArray.Add(v);
                                SuperChart.ChartGroups[0].ChartData.SeriesList[0].X.Add(v.DT);
                                SuperChart.ChartGroups[0].ChartData.SeriesList[0].Y.Add(v.Value);
                                ValuesGrid.Rows[e.Row].UserData = v;
                                ValuesGrid.SetCellStyle(e.Row, 1, "TimeStyle");
                                ValuesGrid.SetCellStyle(e.Row, 2, "DoubleStyle");
                                ValuesGrid[e.Row, 0] = e.Row.ToString();
                                ValuesGrid[e.Row, 1] = v.DT.ToString("dd.MM.yyyy HH:mm:ss");
                                ValuesGrid[e.Row, 2] = v.Value.ToString("#.0000");
                                SuperChart.ChartArea.AxisY.AutoMax = true;
                                SuperChart.ChartArea.AxisY.AutoMin = true;
                                SuperChart.ChartArea.AxisX.AutoMax = true;
                                SuperChart.ChartArea.AxisX.AutoMin = true;
                                SuperChart.Refresh();
                        }
                        catch
                        {

                        }
                }

                /// <summary>
                /// Removes the row's PenData from Pen.SerieArray by reference and drops chart point
                /// e.Row - 1, so grid row n stays matched with chart index n - 1. Errors are
                /// ignored.
                /// </summary>
                private void ValuesGrid_BeforeDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
                {
                        try
                        {
                                Pen.SerieArray.Remove(ValuesGrid.Rows[e.Row].UserData);
                                SuperChart.ChartGroups[0].ChartData.SeriesList[0].X.RemoveAt(e.Row-1);
                                SuperChart.ChartGroups[0].ChartData.SeriesList[0].Y.RemoveAt(e.Row-1);
                                SuperChart.ChartArea.AxisY.AutoMax = true;
                                SuperChart.ChartArea.AxisY.AutoMin = true;
                                SuperChart.ChartArea.AxisX.AutoMax = true;
                                SuperChart.ChartArea.AxisX.AutoMin = true;
                                SuperChart.Refresh();
                        }
                        catch
                        {

                        }
                }

                /// <summary>
                /// Recomputes the pen from the current formula text while a wait dialog is shown;
                /// CalcFunc returns an error text that is empty on success. On success, the grid
                /// and preview are rebuilt from the new Pen.SerieArray the same way ShowDialog
                /// builds them. SeriesDataList keeps the points taken on open, so Cancel still
                /// restores the earlier points.
                /// </summary>
                private void CalcBtn_Click(object sender, System.EventArgs e)
                {
                        Pen.Func.Function = FuncTB.Text;
                        MainForm.MForm.UpdateDialog.Show(Constants_Enums.DataUdateCaptionLabel, Constants_Enums.PleaseWaitText, 0);
                        string s = Pen.CalcFunc();
                        if (s.Length > 0)
                        {
                                MessageBox.Show(Constants_Enums.ErrorCaption + ": " + s, Constants_Enums.ErrorCaption);
                        }
                        else
                        {
                                try
                                {
                                        // The preview is emptied so it can be refilled in step
                                        // with the new grid rows.
                                        SuperChart.ChartGroups[0].ChartData.SeriesList[0].PointData.Clear();
                                        ValuesGrid.Clear();
                                        ValuesGrid.Rows.Count = Pen.SerieArray.Count + 1;
                                        {
                                                int i = 0;
                                                ValuesGrid[i, 0] = "№";
                                                ValuesGrid[i, 1] = Constants_Enums.TimeText;
                                                ValuesGrid[i, 2] = Constants_Enums.ValueText;
                                                i++;
                                                foreach (PenData v in Pen.SerieArray)
                                                {
                                                        SuperChart.ChartGroups[0].ChartData.SeriesList[0].X.Add(v.DT);
                                                        SuperChart.ChartGroups[0].ChartData.SeriesList[0].Y.Add(v.Value);
                                                        ValuesGrid.Rows[i].UserData = v;
                                                        ValuesGrid[i, 0] = i.ToString();
                                                        ValuesGrid.SetCellStyle(i, 1, "TimeStyle");
                                                        ValuesGrid.SetCellStyle(i, 2, "DoubleStyle");
                                                        ValuesGrid[i, 1] = v.DT.ToString("dd.MM.yyyy HH:mm:ss");
                                                        if (v.Error != 0)
                                                        {
                                                                if (v.Error == 190)
                                                                {
                                                                        ValuesGrid.SetCellStyle(i, 2, "PowerOn190Style");
                                                                        ValuesGrid[i, 2] = Constants_Enums.ValGridPowerOnLabel;
                                                                }
                                                                else if (v.Error == 191)
                                                                {
                                                                        ValuesGrid.SetCellStyle(i, 2, "RegOnOff191Style");
                                                                        ValuesGrid[i, 2] = Constants_Enums.ValGridRegOnOffLabel;
                                                                }
                                                                else
                                                                {
                                                                        ValuesGrid.SetCellStyle(i, 2, "ErrorStyle");
                                                                        if (v.Error == 1)
                                                                        {
                                                                                ValuesGrid[i, 2] = Constants_Enums.ValGridErrorALLabel;
                                                                        }
                                                                        else if (v.Error == 3)
                                                                        {
                                                                                ValuesGrid[i, 2] = Constants_Enums.ValGridErrorCutLabel;
                                                                        }
                                                                        else if (v.Error == 99)
                                                                        {
                                                                                ValuesGrid[i, 2] = Constants_Enums.ValGridErrorConnectLabel;
                                                                        }
                                                                        else
                                                                        {
                                                                                ValuesGrid[i, 2] = Constants_Enums.ErrorCaption;
                                                                        }
                                                                }
                                                        }
                                                        else
                                                        {
                                                                ValuesGrid[i, 2] = v.Value.ToString("#.0000");
                                                        }
                                                        i++;
                                                }
                                                ValuesGrid.Cols[0].Width = 50;
                                                ValuesGrid.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
                                                ValuesGrid.Cols[0].AllowEditing = false;
                                                ValuesGrid.Cols[1].Width = 140;
                                                ValuesGrid.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
                                                ValuesGrid.Cols[1].AllowEditing = true;
                                                ValuesGrid.Cols[2].TextAlign = TextAlignEnum.RightCenter;
                                                ValuesGrid.Cols[2].AllowEditing = true;
                                        }
                                        SuperChart.ChartArea.AxisY.AutoMax = true;
                                        SuperChart.ChartArea.AxisY.AutoMin = true;
                                        SuperChart.ChartArea.AxisX.AutoMax = true;
                                        SuperChart.ChartArea.AxisX.AutoMin = true;
                                        SuperChart.Refresh();
                                }
                                catch (Exception ex)
                                {
                                        MessageBox.Show(Constants_Enums.ErrorCaption + ": " + ex.Message, Constants_Enums.ErrorCaption);
                                }
                        }
                        // The wait dialog is hidden after both the error branch and the success
                        // branch.
                        MainForm.MForm.UpdateDialog.Hide();
                }}
}
