/*
 * Dispatches toolbar clicks by tool key to the form's file, archive, print, export,
 * line/pen/report editing, scrolling and chart-view actions. It also holds the handlers that push
 * combo and toggle choices into the selected screen's graphic settings. Each screen handler first
 * checks Device for null, then reads or writes a value on Device.SelectedScreen(), and repaints
 * only when Device.ScreenType is 1. The three chart mouse-mode tools share one scheme: checking
 * one unchecks the other two and reassigns the modifier keys of the chart's four interaction
 * actions, while unchecking restores a common default. SetChartCursor owns the file-loaded cursor
 * kept in loadedChartCursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using C1.Win.C1Chart;
using SELVETIX.Variables;

namespace SELVETIX
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Compares e.Tool.Key against each known key in turn in a single else-if chain, and a key
		/// with no match does nothing. Many branches cast e.Tool to StateButtonTool and read
		/// Checked, so those keys must belong to state buttons; otherwise the cast yields null and
		/// the read throws NullReferenceException.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (e.Tool.Key == "HelpMenuTool")
			{
				// Opens the manual file from the application directory through the shell, which
				// launches whatever program is associated with the file type.
				System.Diagnostics.Process.Start(SELVETIX.Variables.Constants_Enums.ApplicationDIR + "\\DataViewStudio_manual.doc");
			}
			else
				if (e.Tool.Key == "AboutMenuTool")
			{
				AboutWindow.Show("Copyright © 2014 НПП 'Example Instruments' by John Smith\n version 2.16, date 20.06.2019");
			}
			else if(e.Tool.Key == "NewPrjBtn")
			{
				NewBtnClick();
			}
			else
				if(e.Tool.Key == "SaveAsItem")
			{
				SaveASBtnClick();
			}
			else
				if(e.Tool.Key == "SaveBtn")
			{
				SaveBtnClick();
			}
			else
				if(e.Tool.Key == "OpenBtn")
			{
				OpenBtnClick();
			}
			else
				if(e.Tool.Key == "LoadArhBtnTool")
			{
				// Subtraction binds tighter than >>, so each coordinate is (form size − wait
				// window size) / 2, which centres the wait window; for example, a width of 1000
				// and a window width of 200 give 400.
				Waiting.Location = new Point(this.Width - Waiting.Width >> 1,this.Height - Waiting.Height >> 1);			
				// Refresh paints the wait window immediately, because the browser call below keeps
				// the UI thread busy until it returns; Hide then removes the window afterwards.
				Waiting.Show();Waiting.Refresh();
				ArhivADDialog.ShowBrowser();
				Waiting.Hide();
			}
			else
				if(e.Tool.Key == "CopyArhTool")
			{
				ArhivCopyDialog.ShowBrowser();
			}
			else
				if(e.Tool.Key == "EditArhTool")
			{
				ArhivDelDialog.ShowBrowser();
			}
			else
				if(e.Tool.Key == "AddArhBtn")
			{
				AddArhive();
			}
			else
				if(e.Tool.Key == "DelArhBtn")
			{
				DelArhive();
			}
			else
				if(e.Tool.Key == "SettingsBtnTool")
			{
				SettingsF.ShowSettings();
				// Settings are saved as soon as the settings dialog returns, whatever the user did
				// in it.
				SaveSettings();
			} 
			#region Печать
			else
				if (e.Tool.Key == "PrintMenuTool")
			{
				// The print menu entry and the graph print tool both lead to the same PrintGraph
				// call.
				PrintGraph();
			}
			else
				if (e.Tool.Key == "PrintGraphTool")
			{
				PrintGraph();
			}
			else
				if (e.Tool.Key == "PrintPenGridTool")
			{
				PrintPens();
			}
			else
				if (e.Tool.Key == "PrintLinesTool")
			{
				PrintLines();
			}
			else
				if (e.Tool.Key == "PrintRepGridTool")
			{
				PrintReps();
			}
			else
				if (e.Tool.Key == "PrintEventsGridTool")
			{
				PrintEvents();
			}
			else
				if (e.Tool.Key == "PrintValuesGridTool")
			{
				PrintValues();
			}			
			#endregion
			else
				if (e.Tool.Key == "ExcelTool")
			{
				ToExcel();
			}
			else
				if (e.Tool.Key == "RepExcelTool")
			{
				RepToExcel();
			} 
			#region Настройка
			else if (e.Tool.Key == "AddLineTool")
			{
				// Reuses the context-menu handler with a null EventArgs, then brings the lines
				// pane forward so the change is visible.
				menuItem3_Click(sender,null);
				this.ultraDockManager1.ControlPanes["linPan"].Activate();			
			}
			else
				if (e.Tool.Key == "DelLineTool")
			{
				
				// Deletion and pane activation run only after the user answers Yes; answering No
				// leaves everything untouched.
				if (MessageBox.Show(SELVETIX.Variables.Constants_Enums.AreUSureDelLineCaption,SELVETIX.Variables.Constants_Enums.WarningCaption,MessageBoxButtons.YesNo)==DialogResult.Yes) 
				{
					menuItem2_Click(sender,null);
					this.ultraDockManager1.ControlPanes["LinPan"].Activate();
				}
				
			} 
			else
				if (e.Tool.Key == "FindLineTool")
			{
				menuItem1_Click(sender,null);
				this.ultraDockManager1.ControlPanes["LinPan"].Activate();
			} 
			else
				if (e.Tool.Key == "AddPenTool")
			{
				AddPenFunc();
			}
			else
				if (e.Tool.Key == "DelPenTool")
			{
				DelPenFunc();
			}
			else
				if (e.Tool.Key == "EditPenTool")
			{
				EditPenFunc();
			} 
			else
				if (e.Tool.Key == "AddRepTool")
			{
				AddRepFunc();
			}
			else
				if (e.Tool.Key == "DelRepTool")
			{
				DelRepFunc();
			}
			else
				if (e.Tool.Key == "EditRepTool")
			{
				EditRepFunc();
			} 
			#endregion
			else				
				if (e.Tool.Key == "GridVisBtn")
			{
				// Passes the negation of the button's Checked state, so the grid is enabled when
				// the button reads unchecked. The date, time and alignment toggles use the same
				// inversion, while the Perf, Ust and scale toggles pass Checked unchanged.
				GridVisibleChecked(!(e.Tool as StateButtonTool).Checked);
			} 
			#region Scroll
			else
				if(e.Tool.Key == "LeftScrollToolBtn")
			{
				// The scroll click handlers ignore their arguments, so nulls are passed.
				LeftScrollBtn_Click(null,null);
			}
			else
				if(e.Tool.Key == "StopScrollToolBtn")
			{
				StopScrollBtn_Click(null,null);
			}
			else
				if(e.Tool.Key == "RightScrollToolBtn")
			{
				RightScrollBtn_Click(null,null);
			} 
			#endregion
			else
				if (e.Tool.Key == "DateVisTool")
			{
				DateVisToolChecked(!(e.Tool as StateButtonTool).Checked);
			}
			else
				if (e.Tool.Key == "TimeVisTool")
			{
				TimeVisToolChecked(!(e.Tool as StateButtonTool).Checked);
			}
			else
				if (e.Tool.Key == "PerfVisTool")
			{
				PerfVisToolChecked((e.Tool as StateButtonTool).Checked);
			}
			else
				if (e.Tool.Key == "UstVisTool")
			{
				UstVisToolChecked((e.Tool as StateButtonTool).Checked);
			}
			else
				if (e.Tool.Key == "AlignVisTool")
			{
				AlignVisToolChecked(!(e.Tool as StateButtonTool).Checked);
			}
			else
				if(e.Tool.Key == "ScaleVisTool")
			{
				ScaleVisToolChecked((e.Tool as StateButtonTool).Checked);
			}
			else
				if(e.Tool.Key == "VertZoom+Tool")
			{
				// The second argument is 1 for the plus tool and 2 for the minus tool; both tools
				// pass the button's Checked state as it is.
				VertScaleVisToolChecked((e.Tool as StateButtonTool).Checked,1);
			}
			else
				if(e.Tool.Key == "VertZoom-Tool")
			{
				VertScaleVisToolChecked((e.Tool as StateButtonTool).Checked,2);
			}
			else
				if(e.Tool.Key == "ZoomAllTool")
			{
				ZoomAll();
			}
			else
				if(e.Tool.Key == "GoToTimeTool")
			{
				ShowDateEdit();
			}
			#region SuperChart
			else
				if(e.Tool.Key == "AntiAliasTool")
			{
				// Chart-only settings are written straight to SuperChart, without the Device null
				// check that the screen handlers use.
				SuperChart.UseAntiAliasedGraphics = (e.Tool as StateButtonTool).Checked;
			}
			else
				if(e.Tool.Key == "LegendTool")
			{
				// The chained assignment keeps the LegendVisChk check box in step with the toolbar
				// button and the legend's visibility.
				SuperChart.Legend.Visible = LegendVisChk.Checked = (e.Tool as StateButtonTool).Checked;
			}
			else
				if(e.Tool.Key == "sAlignVisTool")
			{
				SuperChart.ChartArea.Inverted = (e.Tool as StateButtonTool).Checked;
			} 
			else
				if(e.Tool.Key == "ZoomingTool")
			{
				// Zooming, square zoom and pan behave as a radio group: checking one clears the
				// other two buttons.
				if((e.Tool as StateButtonTool).Checked)
				{
					#region ZoomingTool click
					(this.uToolbars.Tools["SqZoomTool"] as StateButtonTool).Checked = false;
					(this.uToolbars.Tools["PanTool"] as StateButtonTool).Checked = false;
					// The action given Keys.None is the one a drag without modifier keys starts.
					// Here that is action 1, while action 0, which uses the plain drag by default,
					// now needs Control.
					this.SuperChart.Interaction.Actions[0].Modifier = Keys.Control;
					this.SuperChart.Interaction.Actions[1].Modifier = Keys.None;
					this.SuperChart.Interaction.Actions[2].Modifier = Keys.Shift;
					this.SuperChart.Interaction.Actions[3].Modifier = Keys.Alt;
					SetChartCursor("\\zoom.cur");
					#endregion
				}
				else
				{
					#region ZoomingTool unclick
					// Unchecking restores the default layout shared by all three tools: action 0
					// on a plain drag, 1 on Control, 2 on Shift and 3 on Alt.
					SetChartCursor("\\3dwarro.cur");
					this.SuperChart.Interaction.Actions[0].Modifier = Keys.None;
					this.SuperChart.Interaction.Actions[1].Modifier = Keys.Control;
					this.SuperChart.Interaction.Actions[2].Modifier = Keys.Shift;
					this.SuperChart.Interaction.Actions[3].Modifier = Keys.Alt;
					#endregion
				}
			}
			else
				if(e.Tool.Key == "SqZoomTool")
			{
				if((e.Tool as StateButtonTool).Checked)
				{
					#region SqZoomTool click
					(this.uToolbars.Tools["ZoomingTool"] as StateButtonTool).Checked = false;
					(this.uToolbars.Tools["PanTool"] as StateButtonTool).Checked = false;
					// Square zoom puts action 3 on the plain drag and moves action 0 to Alt, the
					// key that action 3 holds by default.
					this.SuperChart.Interaction.Actions[0].Modifier = Keys.Alt;
					this.SuperChart.Interaction.Actions[1].Modifier = Keys.Control;
					this.SuperChart.Interaction.Actions[2].Modifier = Keys.Shift;
					this.SuperChart.Interaction.Actions[3].Modifier = Keys.None;
					SetChartCursor("\\zoomSQ.cur");
					#endregion
				}
				else
				{
					#region SqZoomTool unclick
					SetChartCursor("\\3dwarro.cur");
					this.SuperChart.Interaction.Actions[0].Modifier = Keys.None;
					this.SuperChart.Interaction.Actions[1].Modifier = Keys.Control;
					this.SuperChart.Interaction.Actions[2].Modifier = Keys.Shift;
					this.SuperChart.Interaction.Actions[3].Modifier = Keys.Alt;
					#endregion
				}
			}
			else
				if(e.Tool.Key == "PanTool")
			{
				if((e.Tool as StateButtonTool).Checked)
				{
					#region PanTool click
					(this.uToolbars.Tools["ZoomingTool"] as StateButtonTool).Checked = false;
					(this.uToolbars.Tools["SqZoomTool"] as StateButtonTool).Checked = false;
					// Pan puts action 2 on the plain drag by swapping its Shift with action 0.
					this.SuperChart.Interaction.Actions[0].Modifier = Keys.Shift;
					this.SuperChart.Interaction.Actions[1].Modifier = Keys.Control;
					this.SuperChart.Interaction.Actions[2].Modifier = Keys.None;
					this.SuperChart.Interaction.Actions[3].Modifier = Keys.Alt;
					// A system cursor is used here, so SetChartCursor is bypassed; the last
					// file-loaded cursor stays in loadedChartCursor, undisposed, until the next
					// SetChartCursor call.
					this.SuperChart.Cursor = Cursors.NoMove2D;
					#endregion
				}
				else
				{
					#region PanTool unclick
					SetChartCursor("\\3dwarro.cur");
					this.SuperChart.Interaction.Actions[0].Modifier = Keys.None;
					this.SuperChart.Interaction.Actions[1].Modifier = Keys.Control;
					this.SuperChart.Interaction.Actions[2].Modifier = Keys.Shift;
					this.SuperChart.Interaction.Actions[3].Modifier = Keys.Alt;
					#endregion
				}
			}
			else
				if(e.Tool.Key == "sZoomAllTool")
			{
				SuperZoomAll();
			}
			else
				if (e.Tool.Key == "MoveTimeTool")
			{
				ChangeTimeInt();
			}
			else
				if(e.Tool.Key == "ImageFileTool")
			{
				SaveToFileGraph();
			} 
			#endregion SuperChart
		}

		/// <summary>
		/// Holds the cursor last loaded from a file so it can be disposed when replaced; it is null
		/// until the first SetChartCursor call.
		/// </summary>
		private Cursor loadedChartCursor;

		/// <summary>
		/// fileName is appended directly to the application directory, so it must begin with a
		/// backslash, as every caller's does. The new cursor is assigned before the old one is
		/// disposed, so the chart is never left holding a disposed cursor. If loading throws, the
		/// field and the chart keep the previous cursor.
		/// </summary>
		private void SetChartCursor(string fileName)
		{
			Cursor old = loadedChartCursor;
			loadedChartCursor = new Cursor(SELVETIX.Variables.Constants_Enums.ApplicationDIR + fileName);
			this.SuperChart.Cursor = loadedChartCursor;
			if (old != null) old.Dispose();
		}

		/// <summary>
		/// The (byte) unboxing requires the combo's Value to be a boxed byte; any other type throws
		/// InvalidCastException. The value is written and the screen repainted only when the
		/// selection actually differs from the stored colour.
		/// </summary>
		private void PaperColorCombo_SelectionChanged(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				if (Device.SelectedScreen().Graphic.PaperColor != (byte)PaperColorCombo.Value)
				{
					Device.SelectedScreen().Graphic.Set_PaperColor((byte)PaperColorCombo.Value);
					if (Device.ScreenType == 1)
					{
						Device.SelectedScreen().ReDrawScreen();
					}
				}
			}
		}

		/// <summary>
		/// Same compare, set and conditional repaint sequence as the paper colour, applied to the
		/// grid colour.
		/// </summary>
		private void GridColorCombo_SelectionChanged(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				if (Device.SelectedScreen().Graphic.GridColor != (byte)GridColorCombo.Value)
				{
					Device.SelectedScreen().Graphic.Set_GridColor((byte)GridColorCombo.Value);
					if (Device.ScreenType == 1)
					{
						Device.SelectedScreen().ReDrawScreen();
					}
				}
			}
		}

		/// <summary>
		/// Same sequence again, applied to the font colour.
		/// </summary>
		private void FontColorCombo_SelectionChanged(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				if (Device.SelectedScreen().Graphic.FontColor != (byte)FontColorCombo.Value)
				{
					Device.SelectedScreen().Graphic.Set_FontColor((byte)FontColorCombo.Value);
					if (Device.ScreenType == 1)
					{
						Device.SelectedScreen().ReDrawScreen();
					}
				}
			}
		}

		/// <summary>
		/// GrVis maps to GridEnable 1 or 0, and the tooltip switches to the matching label. The
		/// repaint check runs after whichever branch was taken.
		/// </summary>
		private void GridVisibleChecked(bool GrVis)
		{
			if (Device != null)
			{
				if (GrVis)
				{
					Device.SelectedScreen().Graphic.GridEnable = 1;
					((StateButtonTool)uToolbars.Tools["GridVisBtn"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.GridVisLabel0;
				}
				else
				{
					Device.SelectedScreen().Graphic.GridEnable = 0;
					((StateButtonTool)uToolbars.Tools["GridVisBtn"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.GridVisLabel1;
				}
				if (Device.ScreenType == 1)
				{
					Device.SelectedScreen().ReDrawScreen();
				}
			}
		}

		private void GridStepCombo_SelectionChanged(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				// The byte operand is promoted to int before multiplying, and Convert.ToByte
				// throws OverflowException above 255, so selections above 51 fail. For example, a
				// selection of 4 gives a step of 20.
				byte i = Convert.ToByte((byte)GridStepCombo.Value*5);
				// A selection of 0 yields 0, which is raised to 1 so the stored grid step is never
				// zero.
				if (i == 0)
				{
					i++;
				}
				if (Device.SelectedScreen().Graphic.GridStep != i)
				{
					Device.SelectedScreen().Graphic.GridStep = i;
					if (Device.ScreenType == 1)
					{
						Device.SelectedScreen().ReDrawScreen();
					}
				}
			}
		}

		/// <summary>
		/// Copies the selection unchanged, without the scaling and zero guard used for the grid
		/// step.
		/// </summary>
		private void ShkalaNumElCombo_SelectionChanged(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				byte i = (byte)ShkalaNumElCombo.Value;
				if (Device.SelectedScreen().Graphic.ShkalaNumElements != i)
				{
					Device.SelectedScreen().Graphic.ShkalaNumElements = i;
					if (Device.ScreenType == 1)
					{
						Device.SelectedScreen().ReDrawScreen();
					}
				}
			}
		}

		/// <summary>
		/// Same flag-and-tooltip pattern as the grid toggle, applied to DateEnable.
		/// </summary>
		private void DateVisToolChecked(bool GrVis)
		{
			if (Device != null)
			{
				if (GrVis)
				{
					Device.SelectedScreen().Graphic.DateEnable = 1;
					((StateButtonTool)uToolbars.Tools["DateVisTool"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.DateVisLabel0;
				}
				else
				{
					Device.SelectedScreen().Graphic.DateEnable = 0;
					((StateButtonTool)uToolbars.Tools["DateVisTool"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.DateVisLabel1;
				}
				if (Device.ScreenType == 1)
				{
					Device.SelectedScreen().ReDrawScreen();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to TimeEnable.
		/// </summary>
		private void TimeVisToolChecked(bool GrVis)
		{
			if (Device != null)
			{
				if (GrVis)
				{
					Device.SelectedScreen().Graphic.TimeEnable = 1;
					((StateButtonTool)uToolbars.Tools["TimeVisTool"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.TimeVisLabel0;
				}
				else
				{
					Device.SelectedScreen().Graphic.TimeEnable = 0;
					((StateButtonTool)uToolbars.Tools["TimeVisTool"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.TimeVisLabel1;
				}
				if (Device.ScreenType == 1)
				{
					Device.SelectedScreen().ReDrawScreen();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to UstEnable.
		/// </summary>
		private void UstVisToolChecked(bool GrVis)
		{
			if (Device != null)
			{
				if (GrVis)
				{
					Device.SelectedScreen().Graphic.UstEnable = 1;
					((StateButtonTool)uToolbars.Tools["UstVisTool"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.UstVisLabel0;
				}
				else
				{
					Device.SelectedScreen().Graphic.UstEnable = 0;
					((StateButtonTool)uToolbars.Tools["UstVisTool"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.UstVisLabel1;
				}
				if (Device.ScreenType == 1)
				{
					Device.SelectedScreen().ReDrawScreen();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to PerfEnable.
		/// </summary>
		private void PerfVisToolChecked(bool GrVis)
		{
			if (Device != null)
			{
				if (GrVis)
				{
					Device.SelectedScreen().Graphic.PerfEnable = 1;
					((StateButtonTool)uToolbars.Tools["PerfVisTool"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.PerfVisLabel0;
				}
				else
				{
					Device.SelectedScreen().Graphic.PerfEnable = 0;
					((StateButtonTool)uToolbars.Tools["PerfVisTool"]).SharedProps.ToolTipText = SELVETIX.Variables.Constants_Enums.PerfVisLabel1;
				}
				if (Device.ScreenType == 1)
				{
					Device.SelectedScreen().ReDrawScreen();
				}
			}
		}

		#region Скроллбар
		/// <summary>
		/// The speed is written on every change, with no comparison and no repaint.
		/// </summary>
		private void ScrollSpeedBar_ValueChanged(object sender, System.EventArgs e)
		{
			if (Device != null)
				Device.SelectedScreen().ScrollSpeed = ScrollSpeedBar.Value;
		}
		#endregion

		/// <summary>
		/// Left sets DownBtn and right sets UpBtn, each after clearing the opposite flag, and stop
		/// clears both; these handlers therefore never leave both flags set.
		/// </summary>
		private void LeftScrollBtn_Click(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				Device.SelectedScreen().UpBtn = false;
				Device.SelectedScreen().DownBtn = true;
			}
		}

		private void RightScrollBtn_Click(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				Device.SelectedScreen().DownBtn = false;
				Device.SelectedScreen().UpBtn = true;
			}
		}

		private void StopScrollBtn_Click(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				Device.SelectedScreen().DownBtn = false;
				Device.SelectedScreen().UpBtn = false;
			}
		}

		/// <summary>
		/// Same compare, set and conditional repaint sequence, applied to the paper speed.
		/// </summary>
		private void ScalePaperCombo_SelectionChanged(object sender, System.EventArgs e)
		{
			if (Device != null)
			{
				if (Device.SelectedScreen().Graphic.PaperSpeed != (byte)ScalePaperCombo.Value)
				{
					Device.SelectedScreen().Graphic.Set_PaperSpeed((byte)ScalePaperCombo.Value);
					if (Device.ScreenType == 1)
					{
						Device.SelectedScreen().ReDrawScreen();
					}
				}
			}
		}

		/// <summary>
		/// Alignment is set through Set_Align on the screen itself rather than on its Graphic. For
		/// ScreenType 1, the screen is hidden and shown again instead of simply redrawn.
		/// </summary>
		private void AlignVisToolChecked(bool GrVis)
		{
			if (Device != null)
			{
				if (GrVis)
				{
					Device.SelectedScreen().Set_Align(1);
				}
				else
				{
					Device.SelectedScreen().Set_Align(0);
				}
				if (Device.ScreenType == 1)
				{
					Device.HideScreen();
					Device.ShowScreen();
				}
			}
		}
	}
}
