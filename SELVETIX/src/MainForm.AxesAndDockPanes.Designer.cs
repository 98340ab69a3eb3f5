/*
 * Lays out the Y4, Y5 and time-scale settings pages, the archive tabs and the docked grid panes,
 * wiring each control to handlers shared with the other scales.
 */
namespace SELVETIX{

public partial class MainForm : System.Windows.Forms.Form
{
    private void InitializeComponentPart5()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
        Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem32 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem33 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem40 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
        Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem43 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("df8bc34f-9ad8-4d8c-82b9-c2ea719988ba"));
        Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("80334c05-6cb7-492e-accd-6cbf0a3323f9"));
        Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane8 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("88ee9103-832b-429f-bbc3-7e29938e625a"), new System.Guid("df8bc34f-9ad8-4d8c-82b9-c2ea719988ba"), -1, new System.Guid("80334c05-6cb7-492e-accd-6cbf0a3323f9"), 0);
        Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane9 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("536b6027-d650-420f-b65d-af303cfcc9fa"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("80334c05-6cb7-492e-accd-6cbf0a3323f9"), -1);
        Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane10 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("53fecbd5-07cb-4cb3-8e6e-4204cd452d1c"), new System.Guid("df8bc34f-9ad8-4d8c-82b9-c2ea719988ba"), -1, new System.Guid("80334c05-6cb7-492e-accd-6cbf0a3323f9"), 1);
        Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane11 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("086eabb5-c505-49fc-a9b9-12b0dd36ced3"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("80334c05-6cb7-492e-accd-6cbf0a3323f9"), -1);
        Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane12 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("4ecd0503-ae66-430e-8316-1701c88800b3"), new System.Guid("df8bc34f-9ad8-4d8c-82b9-c2ea719988ba"), -1, new System.Guid("80334c05-6cb7-492e-accd-6cbf0a3323f9"), 3);
        Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();

        //NumTickInt4
        //
        this.NumTickInt4.TabIndex = 42;
        this.NumTickInt4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
        //
        //TiksIntType4
        //
        this.TiksIntType4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.TiksIntType4.Items.AddRange(new object[] {
        "Автоматически",
        "Проценты",
        "Интервал"});
        this.TiksIntType4.Location = new System.Drawing.Point(132, 98);
        this.TiksIntType4.Name = "TiksIntType4";
        this.TiksIntType4.Size = new System.Drawing.Size(126, Y3ColNum);
        this.TiksIntType4.TabIndex = 38;
        this.TiksIntType4.SelectedIndexChanged += new System.EventHandler(TiksIntType_ValueChanged);
        //
        //label55
        //
        this.label55.Location = new System.Drawing.Point(7, 156);
        this.label55.Name = "label55";
        this.label55.Size = new System.Drawing.Size(130, MaxValColNum);
        this.label55.TabIndex = 41;
        this.label55.Text = "Процент разметки";
        //
        //label56
        //
        this.label56.Location = new System.Drawing.Point(7, 128);
        this.label56.Name = "label56";
        this.label56.Size = new System.Drawing.Size(130, MaxValColNum);
        this.label56.TabIndex = 40;
        this.label56.Text = "Период разметки";
        //
        //label57
        //
        this.label57.Location = new System.Drawing.Point(7, 101);
        this.label57.Name = "label57";
        this.label57.Size = new System.Drawing.Size(130, L8ColNum);
        this.label57.TabIndex = 39;
        this.label57.Text = "Тип разметки";
        //
        //label14
        //
        this.label14.AutoSize = true;
        this.label14.Location = new System.Drawing.Point(6, 75);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(57, L7ColNum);
        this.label14.TabIndex = 26;
        this.label14.Text = "Название";
        this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        //
        //Y4Name
        //
        this.Y4Name.Location = new System.Drawing.Point(69, 72);
        this.Y4Name.Name = "Y4Name";
        this.Y4Name.Size = new System.Drawing.Size(189, Y2ColNum);
        this.Y4Name.TabIndex = 25;
        this.Y4Name.TextChanged += new System.EventHandler(this.Y1Name_TextChanged);
        //
        //label15
        //
        this.label15.Location = new System.Drawing.Point(3, 26);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(98, Y5ColNum);
        this.label15.TabIndex = 27;
        this.label15.Text = "Позиция шкалы";
        this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        //
        //chart1_axisY4Extent
        //
        this.chart1_axisY4Extent.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.chart1_axisY4Extent.Location = new System.Drawing.Point(9, 47);
        this.chart1_axisY4Extent.Maximum = 200;
        this.chart1_axisY4Extent.Minimum = 120;
        this.chart1_axisY4Extent.Name = "chart1_axisY4Extent";
        this.chart1_axisY4Extent.Size = new System.Drawing.Size(255, 45);
        this.chart1_axisY4Extent.TabIndex = 28;
        this.chart1_axisY4Extent.TickFrequency = 5;
        this.chart1_axisY4Extent.TickStyle = System.Windows.Forms.TickStyle.None;
        this.chart1_axisY4Extent.Value = 120;
        this.chart1_axisY4Extent.ValueChanged += new System.EventHandler(this.chart1_axisYExtent_ValueChanged);
        //
        //Y4chkBox
        //
        this.Y4chkBox.Location = new System.Drawing.Point(6, 6);
        this.Y4chkBox.Name = "Y4chkBox";
        this.Y4chkBox.Size = new System.Drawing.Size(176, CommentsColNum);
        this.Y4chkBox.TabIndex = 4;
        this.Y4chkBox.Text = "Показывать шкалу Y4";
        this.Y4chkBox.CheckedChanged += new System.EventHandler(this.Y1chkBox_CheckedChanged);
        //
        //Y5page
        //
        this.Y5page.BackColor = System.Drawing.Color.Transparent;
        this.Y5page.Controls.Add(this.LRaxisPos5);
        this.Y5page.Controls.Add(this.RangeMax5);
        this.Y5page.Controls.Add(this.RangeMin5);
        this.Y5page.Controls.Add(this.RangeType5);
        this.Y5page.Controls.Add(this.label58);
        this.Y5page.Controls.Add(this.label59);
        this.Y5page.Controls.Add(this.label60);
        this.Y5page.Controls.Add(this.PercTickInt5);
        this.Y5page.Controls.Add(this.NumTickInt5);
        this.Y5page.Controls.Add(this.TiksIntType5);
        this.Y5page.Controls.Add(this.label61);
        this.Y5page.Controls.Add(this.label62);
        this.Y5page.Controls.Add(this.label63);
        this.Y5page.Controls.Add(this.label16);
        this.Y5page.Controls.Add(this.Y5Name);
        this.Y5page.Controls.Add(this.label17);
        this.Y5page.Controls.Add(this.chart1_axisY5Extent);
        this.Y5page.Controls.Add(this.Y5chkBox);
        this.Y5page.Location = new System.Drawing.Point(4, Y4ColNum);
        this.Y5page.Name = "Y5page";
        this.Y5page.Size = new System.Drawing.Size(266, 315);
        this.Y5page.TabIndex = 4;
        this.Y5page.Text = "Y5";
        this.Y5page.UseVisualStyleBackColor = true;
        //
        //LRaxisPos5
        //
        this.LRaxisPos5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.LRaxisPos5.Items.AddRange(new object[] {
        "Справа",
        "Слева"});
        this.LRaxisPos5.Location = new System.Drawing.Point(155, 6);
        this.LRaxisPos5.Name = "LRaxisPos5";
        this.LRaxisPos5.Size = new System.Drawing.Size(108, Y3ColNum);
        this.LRaxisPos5.TabIndex = 50;
        this.LRaxisPos5.SelectedIndexChanged += new System.EventHandler(this.LRaxisPos_SelectedIndexChanged);
        //
        //RangeMax5
        //
        this.RangeMax5.Location = new System.Drawing.Point(132, 246);
        this.RangeMax5.Name = "RangeMax5";
        this.RangeMax5.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        this.RangeMax5.Size = new System.Drawing.Size(127, Y3ColNum);
        this.RangeMax5.TabIndex = 46;
        this.RangeMax5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
        //
        //RangeMin5
        //
        this.RangeMin5.Location = new System.Drawing.Point(132, 218);
        this.RangeMin5.Name = "RangeMin5";
        this.RangeMin5.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        this.RangeMin5.Size = new System.Drawing.Size(127, Y3ColNum);
        this.RangeMin5.TabIndex = 45;
        this.RangeMin5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
        //
        //RangeType5
        //
        this.RangeType5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.RangeType5.Items.AddRange(new object[] {
        "Автоматически",
        "Произвольно"});
        this.RangeType5.Location = new System.Drawing.Point(132, 190);
        this.RangeType5.Name = "RangeType5";
        this.RangeType5.Size = new System.Drawing.Size(127, Y3ColNum);
        this.RangeType5.TabIndex = 44;
        this.RangeType5.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
        //
        //label58
        //
        this.label58.Location = new System.Drawing.Point(6, 249);
        this.label58.Name = "label58";
        this.label58.Size = new System.Drawing.Size(131, L8ColNum);
        this.label58.TabIndex = 49;
        this.label58.Text = "Граница MAX";
        //
        //label59
        //
        this.label59.Location = new System.Drawing.Point(6, 221);
        this.label59.Name = "label59";
        this.label59.Size = new System.Drawing.Size(131, L8ColNum);
        this.label59.TabIndex = 48;
        this.label59.Text = "Граница MIN";
        //
        //label60
        //
        this.label60.Location = new System.Drawing.Point(6, 193);
        this.label60.Name = "label60";
        this.label60.Size = new System.Drawing.Size(131, L8ColNum);
        this.label60.TabIndex = 47;
        this.label60.Text = "Пределы шкалы";
        //
        //PercTickInt5
        //
        this.PercTickInt5.Location = new System.Drawing.Point(132, 154);
        this.PercTickInt5.MinValue = 0;
        this.PercTickInt5.Name = "PercTickInt5";
        this.PercTickInt5.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        this.PercTickInt5.Size = new System.Drawing.Size(126, Y3ColNum);
        this.PercTickInt5.TabIndex = 43;
        this.PercTickInt5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
        //
        //NumTickInt5
        //
        this.NumTickInt5.Location = new System.Drawing.Point(132, 126);
        this.NumTickInt5.MinValue = 0;
        this.NumTickInt5.Name = "NumTickInt5";
        this.NumTickInt5.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        this.NumTickInt5.Size = new System.Drawing.Size(126, Y3ColNum);
        this.NumTickInt5.TabIndex = 42;
        this.NumTickInt5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RangeMin3_KeyPress);
        //
        //TiksIntType5
        //
        this.TiksIntType5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.TiksIntType5.Items.AddRange(new object[] {
        "Автоматически",
        "Проценты",
        "Интервал"});
        this.TiksIntType5.Location = new System.Drawing.Point(132, 98);
        this.TiksIntType5.Name = "TiksIntType5";
        this.TiksIntType5.Size = new System.Drawing.Size(126, Y3ColNum);
        this.TiksIntType5.TabIndex = 38;
        this.TiksIntType5.SelectedIndexChanged += new System.EventHandler(this.TiksIntType_ValueChanged);
        //
        //label61
        //
        this.label61.Location = new System.Drawing.Point(7, 156);
        this.label61.Name = "label61";
        this.label61.Size = new System.Drawing.Size(130, MaxValColNum);
        this.label61.TabIndex = 41;
        this.label61.Text = "Процент разметки";
        //
        //label62
        //
        this.label62.Location = new System.Drawing.Point(7, 128);
        this.label62.Name = "label62";
        this.label62.Size = new System.Drawing.Size(130, MaxValColNum);
        this.label62.TabIndex = 40;
        this.label62.Text = "Период разметки";
        //
        //label63
        //
        this.label63.Location = new System.Drawing.Point(7, 101);
        this.label63.Name = "label63";
        this.label63.Size = new System.Drawing.Size(130, L8ColNum);
        this.label63.TabIndex = 39;
        this.label63.Text = "Тип разметки";
        //
        //label16
        //
        this.label16.AutoSize = true;
        this.label16.Location = new System.Drawing.Point(6, 75);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(57, L7ColNum);
        this.label16.TabIndex = 26;
        this.label16.Text = "Название";
        this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        //
        //Y5Name
        //
        this.Y5Name.Location = new System.Drawing.Point(69, 72);
        this.Y5Name.Name = "Y5Name";
        this.Y5Name.Size = new System.Drawing.Size(189, Y2ColNum);
        this.Y5Name.TabIndex = 25;
        this.Y5Name.TextChanged += new System.EventHandler(this.Y1Name_TextChanged);
        //
        //label17
        //
        this.label17.Location = new System.Drawing.Point(3, 26);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(98, Y5ColNum);
        this.label17.TabIndex = 27;
        this.label17.Text = "Позиция шкалы";
        this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        //
        //chart1_axisY5Extent
        //
        this.chart1_axisY5Extent.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.chart1_axisY5Extent.Location = new System.Drawing.Point(9, 47);
        this.chart1_axisY5Extent.Maximum = 200;
        this.chart1_axisY5Extent.Minimum = 150;
        this.chart1_axisY5Extent.Name = "chart1_axisY5Extent";
        this.chart1_axisY5Extent.Size = new System.Drawing.Size(255, 45);
        this.chart1_axisY5Extent.TabIndex = 28;
        this.chart1_axisY5Extent.TickFrequency = 5;
        this.chart1_axisY5Extent.TickStyle = System.Windows.Forms.TickStyle.None;
        this.chart1_axisY5Extent.Value = 150;
        this.chart1_axisY5Extent.ValueChanged += new System.EventHandler(this.chart1_axisYExtent_ValueChanged);
        //
        //Y5chkBox
        //
        this.Y5chkBox.Location = new System.Drawing.Point(6, 6);
        this.Y5chkBox.Name = "Y5chkBox";
        this.Y5chkBox.Size = new System.Drawing.Size(176, CommentsColNum);
        this.Y5chkBox.TabIndex = 4;
        this.Y5chkBox.Text = "Показывать шкалу Y5";
        this.Y5chkBox.CheckedChanged += new System.EventHandler(this.Y1chkBox_CheckedChanged);
        //
        //Xpage
        //
        this.Xpage.BackColor = System.Drawing.Color.Transparent;
        this.Xpage.Controls.Add(this.TimeTypeChk);
        this.Xpage.Controls.Add(this.tickPercentageEditor);
        this.Xpage.Controls.Add(this.label4);
        this.Xpage.Controls.Add(this.tickIntervalTypeEditor);
        this.Xpage.Controls.Add(this.label5);
        this.Xpage.Controls.Add(this.tickIntervalEditor);
        this.Xpage.Controls.Add(this.label6);
        this.Xpage.Controls.Add(this.tickmarkStyleEditor);
        this.Xpage.Controls.Add(this.label7);
        this.Xpage.Location = new System.Drawing.Point(4, Y4ColNum);
        this.Xpage.Name = "Xpage";
        this.Xpage.Size = new System.Drawing.Size(266, 315);
        this.Xpage.TabIndex = 5;
        this.Xpage.Text = "X";
        this.Xpage.UseVisualStyleBackColor = true;
        //
        //TimeTypeChk
        //
        this.TimeTypeChk.Checked = true;
        this.TimeTypeChk.CheckState = System.Windows.Forms.CheckState.Checked;
        this.TimeTypeChk.Location = new System.Drawing.Point(L6ColNum, 120);
        this.TimeTypeChk.Name = "TimeTypeChk";
        this.TimeTypeChk.Size = new System.Drawing.Size(249, CommentsColNum);
        this.TimeTypeChk.TabIndex = 38;
        this.TimeTypeChk.Text = "Относительное / абсолютное время";
        this.TimeTypeChk.CheckedChanged += new System.EventHandler(this.TimeTypeChk_CheckedChanged);
        //
        //tickPercentageEditor
        //
        appearance18.BackColor = System.Drawing.Color.White;
        this.tickPercentageEditor.Appearance = appearance18;
        this.tickPercentageEditor.BackColor = System.Drawing.Color.White;
        this.tickPercentageEditor.Location = new System.Drawing.Point(144, 93);
        this.tickPercentageEditor.Name = "tickPercentageEditor";
        this.tickPercentageEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        this.tickPercentageEditor.Size = new System.Drawing.Size(112, Y3ColNum);
        this.tickPercentageEditor.TabIndex = 33;
        this.tickPercentageEditor.Value = L9ColNum;
        this.tickPercentageEditor.ValueChanged += new System.EventHandler(this.tickEditors_ValueChanged);
        //
        //label4
        //
        this.label4.Location = new System.Drawing.Point(L6ColNum, 96);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(132, L8ColNum);
        this.label4.TabIndex = 37;
        this.label4.Text = "Проценты интервала";
        //
        //tickIntervalTypeEditor
        //
        this.tickIntervalTypeEditor.AutoSize = true;
        this.tickIntervalTypeEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        valueListItem31.DataValue = "NotSet";
        valueListItem31.DisplayText = "Нет";
        valueListItem32.DataValue = "Ticks";
        valueListItem32.DisplayText = "Наносекунды";
        valueListItem33.DataValue = "Milliseconds";
        valueListItem33.DisplayText = "Миллисекунды";
        valueListItem34.DataValue = "Seconds";
        valueListItem34.DisplayText = "Секунды";
        valueListItem35.DataValue = "Minutes";
        valueListItem35.DisplayText = "Минуты";
        valueListItem36.DataValue = "Hours";
        valueListItem36.DisplayText = "Часы";
        valueListItem37.DataValue = "Days";
        valueListItem37.DisplayText = "Дни";
        valueListItem38.DataValue = "Weeks";
        valueListItem38.DisplayText = "Недели";
        valueListItem39.DataValue = "Months";
        valueListItem39.DisplayText = "Месяцы";
        valueListItem40.DataValue = "Years";
        valueListItem40.DisplayText = "Годы";
        this.tickIntervalTypeEditor.Items.Add(valueListItem31);
        this.tickIntervalTypeEditor.Items.Add(valueListItem32);
        this.tickIntervalTypeEditor.Items.Add(valueListItem33);
        this.tickIntervalTypeEditor.Items.Add(valueListItem34);
        this.tickIntervalTypeEditor.Items.Add(valueListItem35);
        this.tickIntervalTypeEditor.Items.Add(valueListItem36);
        this.tickIntervalTypeEditor.Items.Add(valueListItem37);
        this.tickIntervalTypeEditor.Items.Add(valueListItem38);
        this.tickIntervalTypeEditor.Items.Add(valueListItem39);
        this.tickIntervalTypeEditor.Items.Add(valueListItem40);
        this.tickIntervalTypeEditor.Location = new System.Drawing.Point(144, 66);
        this.tickIntervalTypeEditor.Name = "tickIntervalTypeEditor";
        this.tickIntervalTypeEditor.Nullable = false;
        this.tickIntervalTypeEditor.Size = new System.Drawing.Size(112, Y3ColNum);
        this.tickIntervalTypeEditor.TabIndex = 30;
        this.tickIntervalTypeEditor.Text = "Нет";
        this.tickIntervalTypeEditor.ValueChanged += new System.EventHandler(this.tickEditors_ValueChanged);
        //
        //label5
        //
        this.label5.Location = new System.Drawing.Point(L6ColNum, 70);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(158, MinValColNum);
        this.label5.TabIndex = 36;
        this.label5.Text = "Единицы интервала";
        //
        //tickIntervalEditor
        //
        appearance19.BackColor = System.Drawing.Color.White;
        this.tickIntervalEditor.Appearance = appearance19;
        this.tickIntervalEditor.BackColor = System.Drawing.Color.White;
        this.tickIntervalEditor.Location = new System.Drawing.Point(118, 39);
        this.tickIntervalEditor.Name = "tickIntervalEditor";
        this.tickIntervalEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        this.tickIntervalEditor.Size = new System.Drawing.Size(138, Y3ColNum);
        this.tickIntervalEditor.TabIndex = 32;
        this.tickIntervalEditor.ValueChanged += new System.EventHandler(this.tickEditors_ValueChanged);
        //
        //label6
        //
        this.label6.Location = new System.Drawing.Point(L5ColNum, 43);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(134, L8ColNum);
        this.label6.TabIndex = 35;
        this.label6.Text = "Интервал";
        //
        //tickmarkStyleEditor
        //
        this.tickmarkStyleEditor.AutoSize = true;
        this.tickmarkStyleEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        valueListItem41.DataValue = "Smart";
        valueListItem41.DisplayText = "Автоматически";
        valueListItem42.DataValue = "Percentage";
        valueListItem42.DisplayText = "Проценты";
        valueListItem43.DataValue = "DataInterval";
        valueListItem43.DisplayText = "Период";
        this.tickmarkStyleEditor.Items.Add(valueListItem41);
        this.tickmarkStyleEditor.Items.Add(valueListItem42);
        this.tickmarkStyleEditor.Items.Add(valueListItem43);
        this.tickmarkStyleEditor.Location = new System.Drawing.Point(118, L6ColNum);
        this.tickmarkStyleEditor.Name = "tickmarkStyleEditor";
        this.tickmarkStyleEditor.Nullable = false;
        this.tickmarkStyleEditor.Size = new System.Drawing.Size(138, Y3ColNum);
        this.tickmarkStyleEditor.TabIndex = 31;
        this.tickmarkStyleEditor.ValueChanged += new System.EventHandler(this.tickmarkStyleEditor_ValueChanged);
        //
        //label7
        //
        this.label7.Location = new System.Drawing.Point(L6ColNum, L9ColNum);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(100, MaxValColNum);
        this.label7.TabIndex = 34;
        this.label7.Text = "Разметка шкалы";
        //
        //panel2
        //
        this.panel2.BackColor = System.Drawing.Color.Lavender;
        this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panel2.Controls.Add(this.ScalePaperCombo);
        this.panel2.Controls.Add(this.FontColorCombo);
        this.panel2.Controls.Add(this.Waiting);
        this.panel2.Controls.Add(this.GraphTypeCombo);
        this.panel2.Controls.Add(this.GridColorCombo);
        this.panel2.Controls.Add(this.GridStepCombo);
        this.panel2.Controls.Add(this.PaperColorCombo);
        this.panel2.Controls.Add(this.ShkalaNumElCombo);
        this.panel2.Controls.Add(this.ToolTipLabel);
        this.panel2.Controls.Add(this.ScrollSpeedBar);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel2.Location = new System.Drawing.Point(0, 572);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(1099, 56);
        this.panel2.TabIndex = MaxValColNum;
        this.panel2.Visible = false;
        //
        //Waiting
        //
        this.Waiting.BackColor = System.Drawing.Color.White;
        this.Waiting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Waiting.Controls.Add(this.label1);
        this.Waiting.Controls.Add(this.pictureBox2);
        this.Waiting.Location = new System.Drawing.Point(792, 54);
        this.Waiting.Name = "Waiting";
        this.Waiting.Size = new System.Drawing.Size(239, 179);
        this.Waiting.TabIndex = 40;
        this.Waiting.Visible = false;
        //
        //label1
        //
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.label1.Location = new System.Drawing.Point(3, 133);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(Y4ColNum, 46);
        this.label1.TabIndex = 3;
        this.label1.Text = "Пожалуйста, подождите. \r\nИдет поиск архивных данных.";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        //
        //pictureBox2
        //
        this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
        this.pictureBox2.Location = new System.Drawing.Point(3, 2);
        this.pictureBox2.Name = "pictureBox2";
        this.pictureBox2.Size = new System.Drawing.Size(233, 126);
        this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureBox2.TabIndex = 2;
        this.pictureBox2.TabStop = false;
        //
        //ToolTipLabel
        //
        this.ToolTipLabel.AutoSize = true;
        this.ToolTipLabel.BackColor = System.Drawing.SystemColors.Info;
        this.ToolTipLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.ToolTipLabel.ForeColor = System.Drawing.SystemColors.InfoText;
        this.ToolTipLabel.Location = new System.Drawing.Point(160, 8);
        this.ToolTipLabel.Name = "ToolTipLabel";
        this.ToolTipLabel.Size = new System.Drawing.Size(2, L9ColNum);
        this.ToolTipLabel.TabIndex = Y5ColNum;
        this.ToolTipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.ToolTipLabel.Visible = false;
        this.ToolTipLabel.MouseLeave += new System.EventHandler(this.ToolTipLabel_MouseLeave);
        this.ToolTipLabel.Click += new System.EventHandler(this.ToolTipLabel_Click);
        //
        //DataArrTabCntrl
        //
        this.DataArrTabCntrl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
        this.DataArrTabCntrl.ContextMenu = this.ArhCloseCmenu;
        this.DataArrTabCntrl.Controls.Add(this.tabPage1);
        this.DataArrTabCntrl.Controls.Add(this.tabPage2);
        this.DataArrTabCntrl.Dock = System.Windows.Forms.DockStyle.Top;
        this.DataArrTabCntrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.DataArrTabCntrl.HotTrack = true;
        this.DataArrTabCntrl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.DataArrTabCntrl.ItemSize = new System.Drawing.Size(58, Y5ColNum);
        this.DataArrTabCntrl.Location = new System.Drawing.Point(0, 0);
        this.DataArrTabCntrl.Name = "DataArrTabCntrl";
        this.DataArrTabCntrl.SelectedIndex = 0;
        this.DataArrTabCntrl.Size = new System.Drawing.Size(1099, Y3ColNum);
        this.DataArrTabCntrl.TabIndex = MinValColNum;
        this.DataArrTabCntrl.SelectedIndexChanged += new System.EventHandler(this.DataArrTabCntrl_SelectedIndexChanged);
        //
        //tabPage1
        //
        this.tabPage1.BackColor = System.Drawing.Color.RoyalBlue;
        this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.tabPage1.Location = new System.Drawing.Point(4, 27);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Size = new System.Drawing.Size(1091, 0);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "Архив 1";
        //
        //tabPage2
        //
        this.tabPage2.BackColor = System.Drawing.Color.RoyalBlue;
        this.tabPage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.tabPage2.Location = new System.Drawing.Point(4, 27);
        this.tabPage2.Name = "tabPage2";
        this.tabPage2.Size = new System.Drawing.Size(1091, 0);
        this.tabPage2.TabIndex = 1;
        this.tabPage2.Text = "Архив 2";
        this.tabPage2.Visible = false;
        //
        //ultraDockManager1
        //
        this.ultraDockManager1.AnimationSpeed = Infragistics.Win.UltraWinDock.AnimationSpeed.UltraFast;
        this.ultraDockManager1.CaptionStyle = Infragistics.Win.UltraWinDock.CaptionStyle.Small;
        this.ultraDockManager1.CompressUnpinnedTabs = false;
        this.ultraDockManager1.DefaultGroupSettings.PinButtonBehavior = Infragistics.Win.UltraWinDock.PinButtonBehavior.IndividualTabs;
        appearance20.BackColor = System.Drawing.SystemColors.Control;
        this.ultraDockManager1.DefaultGroupSettings.TabAreaAppearance = appearance20;
        dockAreaPane5.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
        appearance6.BackColor = System.Drawing.Color.LightSteelBlue;
        appearance6.BackColor2 = System.Drawing.Color.CornflowerBlue;
        dockAreaPane5.DefaultPaneSettings.ActiveCaptionAppearance = appearance6;
        appearance7.BackColor = System.Drawing.Color.LightSteelBlue;
        appearance7.BackColor2 = System.Drawing.Color.CornflowerBlue;
        dockAreaPane5.DefaultPaneSettings.ActivePaneAppearance = appearance7;
        appearance8.BackColor = System.Drawing.Color.Lavender;
        appearance8.BackColor2 = System.Drawing.Color.CornflowerBlue;
        dockAreaPane5.DefaultPaneSettings.Appearance = appearance8;
        appearance9.BackColor = System.Drawing.Color.CornflowerBlue;
        appearance9.BackColor2 = System.Drawing.Color.White;
        appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        dockAreaPane5.DefaultPaneSettings.SelectedTabAppearance = appearance9;
        appearance10.BackColor = System.Drawing.Color.Gray;
        appearance10.BackColor2 = System.Drawing.Color.White;
        dockAreaPane5.DefaultPaneSettings.TabAppearance = appearance10;
        dockAreaPane5.DockedBefore = new System.Guid("80334c05-6cb7-492e-accd-6cbf0a3323f9");
        dockAreaPane5.FloatingLocation = new System.Drawing.Point(-62, 457);
        dockAreaPane5.GroupSettings.PinButtonBehavior = Infragistics.Win.UltraWinDock.PinButtonBehavior.IndividualTabs;
        dockAreaPane5.GroupSettings.SlidingGroupOrientation = Infragistics.Win.UltraWinDock.DefaultableOrientation.Horizontal;
        dockAreaPane5.Size = new System.Drawing.Size(696, 128);
        dockAreaPane6.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
        appearance11.BackColor = System.Drawing.Color.LightSteelBlue;
        appearance11.BackColor2 = System.Drawing.Color.CornflowerBlue;
        dockAreaPane6.DefaultPaneSettings.ActiveCaptionAppearance = appearance11;
        appearance12.BackColor = System.Drawing.Color.LightSteelBlue;
        appearance12.BackColor2 = System.Drawing.Color.CornflowerBlue;
        dockAreaPane6.DefaultPaneSettings.ActivePaneAppearance = appearance12;
        appearance13.BackColor = System.Drawing.Color.Lavender;
        appearance13.BackColor2 = System.Drawing.Color.CornflowerBlue;
        dockAreaPane6.DefaultPaneSettings.Appearance = appearance13;
        appearance14.BackColor = System.Drawing.Color.CornflowerBlue;
        appearance14.BackColor2 = System.Drawing.Color.White;
        appearance14.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        dockAreaPane6.DefaultPaneSettings.SelectedTabAppearance = appearance14;
        appearance15.BackColor = System.Drawing.Color.Gray;
        appearance15.BackColor2 = System.Drawing.Color.White;
        dockAreaPane6.DefaultPaneSettings.TabAppearance = appearance15;
        dockAreaPane6.FloatingLocation = new System.Drawing.Point(-62, 457);
        dockAreaPane6.GroupSettings.PinButtonBehavior = Infragistics.Win.UltraWinDock.PinButtonBehavior.IndividualTabs;
        dockAreaPane6.GroupSettings.SlidingGroupOrientation = Infragistics.Win.UltraWinDock.DefaultableOrientation.Horizontal;
        dockableControlPane8.Control = this.PensGrid;
        dockableControlPane8.FlyoutSize = new System.Drawing.Size(-1, 102);
        dockableControlPane8.Key = "PenPan";
        dockableControlPane8.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 716, 190);
        appearance16.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance16.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane8.Settings.ActiveCaptionAppearance = appearance16;
        appearance17.BackColor = System.Drawing.Color.DarkGray;
        appearance17.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane8.Settings.ActivePaneAppearance = appearance17;
        appearance21.Image = ((object)(resources.GetObject("appearance15.Image")));
        dockableControlPane8.Settings.Appearance = appearance21;
        appearance22.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance22.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane8.Settings.CaptionAppearance = appearance22;
        appearance23.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance23.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane8.Settings.PaneAppearance = appearance23;
        dockableControlPane8.Size = new System.Drawing.Size(100, 100);
        dockableControlPane8.Text = "Перья ( уставки и тренды )";
        dockableControlPane8.TextTab = "Перья";
        dockableControlPane9.Control = this.LinesGrid;
        dockableControlPane9.FlyoutSize = new System.Drawing.Size(-1, 187);
        dockableControlPane9.Key = "LinPan";
        dockableControlPane9.OriginalControlBounds = new System.Drawing.Rectangle(-2, -34, 902, 139);
        appearance24.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance24.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane9.Settings.ActiveCaptionAppearance = appearance24;
        appearance25.BackColor = System.Drawing.Color.DarkGray;
        appearance25.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane9.Settings.ActivePaneAppearance = appearance25;
        appearance26.Image = ((object)(resources.GetObject("appearance20.Image")));
        dockableControlPane9.Settings.Appearance = appearance26;
        appearance27.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance27.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane9.Settings.CaptionAppearance = appearance27;
        appearance28.BackColor = System.Drawing.Color.DarkGray;
        appearance28.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane9.Settings.PaneAppearance = appearance28;
        dockableControlPane9.Size = new System.Drawing.Size(100, 100);
        dockableControlPane9.Text = "Линейки";
        dockableControlPane10.Control = this.EventsGrid;
        dockableControlPane10.FlyoutSize = new System.Drawing.Size(-1, 187);
        dockableControlPane10.OriginalControlBounds = new System.Drawing.Rectangle(-2, 4, 716, 100);
        appearance29.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance29.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane10.Settings.ActiveCaptionAppearance = appearance29;
        appearance30.BackColor = System.Drawing.Color.DarkGray;
        appearance30.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane10.Settings.ActivePaneAppearance = appearance30;
        appearance31.Image = ((object)(resources.GetObject("appearance25.Image")));
        dockableControlPane10.Settings.Appearance = appearance31;
        appearance32.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance32.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane10.Settings.CaptionAppearance = appearance32;
        appearance33.BackColor = System.Drawing.Color.DarkGray;
        appearance33.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane10.Settings.PaneAppearance = appearance33;
        dockableControlPane10.Size = new System.Drawing.Size(100, 100);
        dockableControlPane10.Text = "События / Реле";
        dockableControlPane10.TextTab = "События / Реле";
        dockableControlPane11.Control = this.ReportsGrid;
        dockableControlPane11.FlyoutSize = new System.Drawing.Size(-1, 187);
        dockableControlPane11.Key = "RepPan";
        dockableControlPane11.OriginalControlBounds = new System.Drawing.Rectangle(8, 8, 892, 155);
        appearance34.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance34.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane11.Settings.ActiveCaptionAppearance = appearance34;
        appearance35.BackColor = System.Drawing.Color.DarkGray;
        appearance35.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane11.Settings.ActivePaneAppearance = appearance35;
        appearance36.Image = ((object)(resources.GetObject("appearance30.Image")));
        dockableControlPane11.Settings.Appearance = appearance36;
        appearance37.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance37.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane11.Settings.CaptionAppearance = appearance37;
        appearance38.BackColor = System.Drawing.Color.DarkGray;
        appearance38.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane11.Settings.PaneAppearance = appearance38;
        dockableControlPane11.Size = new System.Drawing.Size(100, 100);
        dockableControlPane11.Text = "Отчёты";
        dockableControlPane12.Control = this.ValuesGrid;
        dockableControlPane12.FlyoutSize = new System.Drawing.Size(-1, 207);
        dockableControlPane12.Key = "valgrid";
        dockableControlPane12.OriginalControlBounds = new System.Drawing.Rectangle(-2, 4, 716, 100);
        appearance39.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance39.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane12.Settings.ActiveCaptionAppearance = appearance39;
        appearance40.BackColor = System.Drawing.Color.DarkGray;
        appearance40.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane12.Settings.ActivePaneAppearance = appearance40;
        appearance41.Image = ((object)(resources.GetObject("appearance35.Image")));
        dockableControlPane12.Settings.Appearance = appearance41;
        appearance42.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance42.BackColor2 = System.Drawing.Color.Gray;
        dockableControlPane12.Settings.CaptionAppearance = appearance42;
        appearance43.BackColor = System.Drawing.Color.DarkGray;
        appearance43.BackColor2 = System.Drawing.Color.DarkGray;
        dockableControlPane12.Settings.PaneAppearance = appearance43;
        dockableControlPane12.Size = new System.Drawing.Size(100, 100);
        dockableControlPane12.Text = "Список выбранных значений";
        dockableControlPane12.TextTab = "Список значений ";
        dockAreaPane6.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane8,
            dockableControlPane9,
            dockableControlPane10,
            dockableControlPane11,
            dockableControlPane12});
        dockAreaPane6.SelectedTabIndex = 3;
        dockAreaPane6.Size = new System.Drawing.Size(1099, 207);
        this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane5,
            dockAreaPane6});
        this.ultraDockManager1.DragWindowColor = System.Drawing.Color.Silver;
        this.ultraDockManager1.HostControl = this;
        this.ultraDockManager1.ShowCloseButton = false;
        this.ultraDockManager1.ShowDisabledButtons = false;
        this.ultraDockManager1.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
        this.ultraDockManager1.SplitterBarWidth = 3;
        this.ultraDockManager1.UnpinnedTabStyle = (Infragistics.Win.UltraWinTabs.TabStyle)L4ColNum;
        this.ultraDockManager1.UseDefaultContextMenus = false;
        this.ultraDockManager1.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
        this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.MDITabGroupsAndDockableWindows;
        this.ultraDockManager1.AfterSplitterDrag += new Infragistics.Win.UltraWinDock.PanesEventHandler(this.ultraDockManager1_AfterSplitterDrag);
        //
        //_MainFormUnpinnedTabAreaLeft
        //
        this._MainFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this._MainFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this._MainFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 109);
        this._MainFormUnpinnedTabAreaLeft.Name = "_MainFormUnpinnedTabAreaLeft";
        this._MainFormUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
        this._MainFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 838);
        this._MainFormUnpinnedTabAreaLeft.TabIndex = 4;
        //
        //_MainFormUnpinnedTabAreaRight
        //
        this._MainFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
        this._MainFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this._MainFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1099, 109);
        this._MainFormUnpinnedTabAreaRight.Name = "_MainFormUnpinnedTabAreaRight";
        this._MainFormUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
        this._MainFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 838);
        this._MainFormUnpinnedTabAreaRight.TabIndex = 5;
        //
        //_MainFormUnpinnedTabAreaTop
        //
        this._MainFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
        this._MainFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this._MainFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 109);
        this._MainFormUnpinnedTabAreaTop.Name = "_MainFormUnpinnedTabAreaTop";
        this._MainFormUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
        this._MainFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1099, 0);
        this._MainFormUnpinnedTabAreaTop.TabIndex = 6;
        //
        //_MainFormUnpinnedTabAreaBottom
        //
        this._MainFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this._MainFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this._MainFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 947);
        this._MainFormUnpinnedTabAreaBottom.Name = "_MainFormUnpinnedTabAreaBottom";
        this._MainFormUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
        this._MainFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1099, 0);
        this._MainFormUnpinnedTabAreaBottom.TabIndex = 7;
        //
        //_MainFormAutoHideControl
        //
        this._MainFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this._MainFormAutoHideControl.Location = new System.Drawing.Point(0, 323);
        this._MainFormAutoHideControl.Name = "_MainFormAutoHideControl";
        this._MainFormAutoHideControl.Owner = this.ultraDockManager1;
        this._MainFormAutoHideControl.Size = new System.Drawing.Size(1096, 210);
        this._MainFormAutoHideControl.TabIndex = 8;
        //
        //dockableWindow5
        //
        this.dockableWindow5.Controls.Add(this.PensGrid);
        this.dockableWindow5.Location = new System.Drawing.Point(-10000, 3);
        this.dockableWindow5.Name = "dockableWindow5";
        this.dockableWindow5.Owner = this.ultraDockManager1;
        this.dockableWindow5.Size = new System.Drawing.Size(1099, 187);
        this.dockableWindow5.TabIndex = 0;
        //
        //dockableWindow4
        //
        this.dockableWindow4.Controls.Add(this.LinesGrid);
        this.dockableWindow4.Location = new System.Drawing.Point(-10000, 3);
        this.dockableWindow4.Name = "dockableWindow4";
        this.dockableWindow4.Owner = this.ultraDockManager1;
        this.dockableWindow4.Size = new System.Drawing.Size(1099, 187);
        this.dockableWindow4.TabIndex = 0;
        //
        //dockableWindow7
        //
        this.dockableWindow7.Controls.Add(this.EventsGrid);
        this.dockableWindow7.Location = new System.Drawing.Point(-10000, 3);
        this.dockableWindow7.Name = "dockableWindow7";
        this.dockableWindow7.Owner = this.ultraDockManager1;
        this.dockableWindow7.Size = new System.Drawing.Size(1096, 187);
        this.dockableWindow7.TabIndex = 0;
        //
        //dockableWindow2
        //
        this.dockableWindow2.Controls.Add(this.ReportsGrid);
        this.dockableWindow2.Location = new System.Drawing.Point(0, 3);
        this.dockableWindow2.Name = "dockableWindow2";
        this.dockableWindow2.Owner = this.ultraDockManager1;
        this.dockableWindow2.Size = new System.Drawing.Size(1099, 187);
        this.dockableWindow2.TabIndex = 0;
        //
        //_MainForm_Toolbars_Dock_Area_Left
        //
        this._MainForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this._MainForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.DarkGray;
        this._MainForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
        this._MainForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
        this._MainForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 109);
        this._MainForm_Toolbars_Dock_Area_Left.Name = "_MainForm_Toolbars_Dock_Area_Left";
        this._MainForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 838);
        this._MainForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.uToolbars;
        //
        //uToolbars
        //
        appearance44.BackColor = System.Drawing.Color.WhiteSmoke;
        appearance44.BackColor2 = System.Drawing.Color.Gray;
        appearance44.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        this.uToolbars.Appearance = appearance44;
        this.uToolbars.DesignerFlags = 1;
    }
}
}
