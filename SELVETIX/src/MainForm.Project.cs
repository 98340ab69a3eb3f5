/*
 * Opens a project file. It checks the header line, finds the folder named after the file, and
 * resets the form's devices, tabs and toolbars. It then loads draggable marker labels for the
 * chart's X axis and one device per subfolder, giving each pen a padded Y range. A bad marker file
 * or device folder is skipped without a message; any other exception hides the progress dialog,
 * shows its message and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using C1.Win.C1Chart;

using SELVETIX.Variables;

namespace SELVETIX
{
	public partial class MainForm : Form
	{

		/// <summary>
		/// Загрузить существующий проект просмотра данных
		/// </summary>
		private Boolean LoadProject(String PrjFile)
		{
			String tsstr = "";
			DateTime markerdate;
			Color valuelabelclr = Color.Red;
			try {
				// Загрузим файл
				DeviceVariables device;
				FileInfo fi = new FileInfo(PrjFile);
				// A missing file is reported with its path before anything on the form is reset.
				if (!fi.Exists) {
                    MessageBox.Show(Constants_Enums.WarningOpenPrjText + ": " + PrjFile, Constants_Enums.ErrorCaption);
					return false;
				}
				// Only the first line is read, and it must match the header string exactly.
				using (StreamReader sr = fi.OpenText()) {
					tsstr = sr.ReadLine();
				}
				if (tsstr!="Zalvorio DataViewStudio project file") {
                    MessageBox.Show(Constants_Enums.WarningOpenPrjText, Constants_Enums.ErrorCaption);
					return false;
				}

				// and its dir
				String PrjDir = fi.DirectoryName + "\\" + fi.Name.Remove(fi.Name.Length - 4, 4);
				// The project folder is the file name with its last four characters cut off, so
				// "demo.prj" maps to a sibling folder "demo"; a name shorter than four characters
				// throws into the outer catch.
				if (!Directory.Exists(PrjDir)) {
                    MessageBox.Show(Constants_Enums.WarningOpenPrjText, Constants_Enums.ErrorCaption);
					return false;
				}

				// From here the previous project is discarded, so a later failure leaves an empty
				// form rather than the old one.
				DevicesList.Clear();
				DataArrTabCntrl.TabPages.Clear();

				CurDevIndex = -1;

				uToolbars.Toolbars["GraphPMT59ScaleToolBar"].Visible = false;
				uToolbars.Tools["Graph2menu"].SharedProps.Visible = false;
				uToolbars.Toolbars["GraphPMT59ViewToolBar"].Visible = false;
				uToolbars.Toolbars["SuperGraphViewToolBar"].Visible = false;
				uToolbars.Tools["Graph1menu"].SharedProps.Visible = false;
				uToolbars.Toolbars["LinesToolbar"].Visible = false;
                uToolbars.Toolbars["DataAnalizeToolbar"].Visible = false;
				uToolbars.Tools["EditPopupMenuTool"].SharedProps.Enabled = false;
				uToolbars.Tools["PrintMenuTool"].SharedProps.Enabled = false;
				uToolbars.Tools["ExcelPopupTool"].SharedProps.Enabled = false;

                // PrjFile stays empty until at least one device loads; PrjDir is the folder
                // holding the project file, not the project folder.
                Constants_Enums.PrjFile = "";
                Constants_Enums.PrjDir = fi.DirectoryName;

                UpdateDialog.Show(Constants_Enums.ProjectLoadCaptionLabel, Constants_Enums.PleaseWaitText, 0);


				// Загрузим уровни
				ValueLabelsCollection vlc = SuperChart.ChartArea.AxisX.ValueLabels;
				// Each marker file holds three lines: label text, a date read by
				// Convert.ToDateTime, and a colour as a signed ARGB integer.
				String LinesDir = PrjDir + "\\Lines\\";
				if (Directory.Exists(LinesDir)) {
					String[] LinesFiles = Directory.GetFiles(LinesDir, "*.selvetix");

					// Existing labels are cleared only when the Lines folder exists; otherwise
					// earlier markers stay on the axis.
					vlc.Clear();
					Int32 MarkerIndex = 0;
					foreach (String LinesFile in LinesFiles) {
						try {
							fi = new FileInfo(LinesFile);
							using (StreamReader sr = fi.OpenText()) {
								tsstr = sr.ReadLine();
								markerdate = Convert.ToDateTime(sr.ReadLine());
								valuelabelclr = Color.FromArgb(Convert.ToInt32(sr.ReadLine()));

								// The date is stored as an OLE Automation double to match the
								// chart's time axis; the returned index addresses the new label.
								MarkerIndex = vlc.Add(markerdate.ToOADate(), tsstr);
								vlc[MarkerIndex].GridLine = true;
								vlc[MarkerIndex].Appearance = ValueLabelAppearanceEnum.TriangleMarker;
								vlc[MarkerIndex].Color = valuelabelclr;
								vlc[MarkerIndex].BackColor = Color.White;
								vlc[MarkerIndex].MarkerSize = L4ColNum;
								vlc[MarkerIndex].Moveable = true;
								vlc[MarkerIndex].ValueChanged += ValueLabelChangedHandler;
							}
						} catch 
						{}
					}
				}

				// Загрузим данные
				String[] DirectoriesList = Directory.GetDirectories(PrjDir);
				// Every subfolder, Lines included, is offered to DeviceVariables.LoadProject; only
				// folders it accepts become devices, each followed by its tab.
				foreach (String dir in DirectoriesList) {
					try {
						device = new DeviceVariables();
						if (device.LoadProject(dir)) {
							DevicesList.Add(device);
						} else {
							continue;
						}
						DataArrTabCntrl.TabPages.Add(new TabPage(device.Name));
						if (DevicesList.Count == 1) {
							pCurDevIndex = -1;
						}

						// Determine max/min Y value for all graphs
						Double MaxY = 0;
						Double MinY = 0;
						// TempBool marks that no valid pen has been seen yet, so the first pen
						// with finite bounds seeds MinY and MaxY instead of the zeros.
						Boolean TempBool = true;
						foreach (PenClass pen in device.SelectedScreen().Pen) {
							SuperChart.ChartGroups[0].ChartData.SeriesList.Add(pen.Serie);
                            pen.Pcount = device.DataBase.GetPointCount(pen.DBPen, device.SelectedScreen().CurMinTime, device.SelectedScreen().CurMaxTime);
							// Pens with NaN bounds are left out of the device-wide range; if all
							// are NaN, MinY and MaxY stay 0.
							if (!(Double.IsNaN(pen.Serie.MaxY) || (Double.IsNaN(pen.Serie.MinY)))) {
								if (TempBool) {
									MinY = pen.Serie.MinY;
									MaxY = pen.Serie.MaxY;
									TempBool = false;
								} else {
									if (pen.Serie.MinY < MinY) {
										MinY = pen.Serie.MinY;
									}
									if (pen.Serie.MaxY > MaxY) {
										MaxY = pen.Serie.MaxY;
									}
								}
							}
						}

						Double MinDrawVal = 0;
						Double MaxDrawVal = 0;
						Double TempDouble=0;
						foreach (PenClass pen in device.SelectedScreen().Pen) {
							if (!(Double.IsNaN(pen.Serie.MaxY) || (Double.IsNaN(pen.Serie.MinY)))) {
								MinDrawVal = pen.Serie.MinY;
								MaxDrawVal = pen.Serie.MaxY;
								// A valid pen is padded by 5% of its own range, e.g. 10..50 pads
								// by 2 to 8..52; values beyond ±1 are then rounded outward, so
								// 8.4..51.2 becomes 8..52, while 0.2..0.8 stays 0.17..0.83.
								TempDouble = (MaxDrawVal - MinDrawVal) * 0.05;

								MinDrawVal -= TempDouble;
								MaxDrawVal += TempDouble;
								if (MinDrawVal > 1.0d || MinDrawVal < -1.0d) {
									MinDrawVal = Math.Floor(MinDrawVal);
								}
								if (MaxDrawVal > 1.0d || MaxDrawVal < -1.0d) {
									MaxDrawVal = Math.Ceiling(MaxDrawVal);
								}
								pen.MinVal = MinDrawVal;
								pen.MaxVal = MaxDrawVal;
							} else {
								// A NaN pen takes the device-wide range. MinY is floored in place,
								// so later pens see the floored value, and MaxY is never rounded.
								if (MinY > 1.0d || MinY < -1.0d) {
									MinY = Math.Floor(MinY);
								}
								pen.MinVal = MinY;
								pen.MaxVal = MaxY;
							}
						}

					} catch 
					{}
				}


				// Zero devices still returns true with PrjFile empty; the progress dialog is
				// hidden here only in that branch.
				if (DevicesList.Count > 0) {
					CurDevIndex = DataArrTabCntrl.SelectedIndex = 0;
					RefreshMinMaxValCol();
                    
					Constants_Enums.PrjFile = PrjFile;
				} else {
					UpdateDialog.Hide();
				}

			} catch(Exception e) {
				UpdateDialog.Hide();
                MessageBox.Show(Constants_Enums.ErrorCaption + ": " + e.Message, Constants_Enums.ErrorCaption);
				return false;
			}
			return true;
		}
	}
}
