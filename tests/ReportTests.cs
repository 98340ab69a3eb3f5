/*
 * Drives the main window as a user would: each test opens the s59 sample, queues answers for the
 * dialogs and message boxes a tool will raise, then presses the tool through App. The checks then
 * read the program's own state: the reports grid, the device's Report and Pen lists, and the .xls
 * files the exports write, which NPOI's HSSFWorkbook reads back. An answer is always queued before
 * the tool or click whose dialog it serves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DB;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SELVETIX.Variables;
using Xunit;

namespace SELVETIX.Tests
{
	public class ReportTests
	{
		// A report added through ReportAddForm shows a page whose average, min, max and integral are those of the pen's points.
		[Fact]
		public void AddedReportPageHoldsPenStatistics()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var device = f.Get<DeviceVariables>("Device");
				int before = device.Report.Count;
				// Queued before AddRepTool, since the tool itself brings up ReportAddForm.
				App.Answer<ReportAddForm>(d =>
				{
					App.Choose(d.Get<ComboBox>("PenBox"), ((PenClass)device.Pen[0]).Name);
					App.Click(d.Get<Button>("OkBtn"));
				});
				App.Tool(f, "AddRepTool");
				Assert.Equal(before + 1, device.Report.Count);
				var rep = (ReportClass)device.Report[before];
				// Only points with Error 0 enter the expected statistics.
				var points = ((PenClass)device.Pen[0]).SerieArray.Cast<PenData>().Where(p => p.Error == 0).ToList();
				var grid = f.Get<C1FlexGrid>("ReportsGrid");
				int row = Enumerable.Range(0, grid.Rows.Count).First(r => grid.Rows[r].UserData is ReportClass.ReportPageClass
					&& ((ReportClass.ReportPageClass)grid.Rows[r].UserData).ParentReport == rep);
				// Columns 3 to 7 hold the average, the minimum and its time, and the maximum and
				// its time; each value is "#.0000" plus the unit, so 0.5 shows as ".5000 "
				// followed by rep.Razm.
				Assert.Equal(points.Average(p => p.Value).ToString("#.0000") + " " + rep.Razm, grid[row, 3]);
				// OrderBy is stable, so when values tie, the earliest point in the list gives the
				// expected time.
				var min = points.OrderBy(p => p.Value).First();
				var max = points.OrderByDescending(p => p.Value).First();
				Assert.Equal(min.Value.ToString("#.0000") + " " + rep.Razm, grid[row, 4]);
				Assert.Equal(min.DT.ToString("dd.MM.yyyy HH:mm:ss"), grid[row, 5]);
				Assert.Equal(max.Value.ToString("#.0000") + " " + rep.Razm, grid[row, 6]);
				Assert.Equal(max.DT.ToString("dd.MM.yyyy HH:mm:ss"), grid[row, 7]);
				// the integral holds each point's value up to the next point, the first one's too
				double integr = 0;
				// Each value is held until the next point's time, in hours, and the last point
				// adds nothing. Values 2 at 12:00 and 4 at 12:30 give 2 × 0.5 = 1.
				for (int i = 0; i + 1 < points.Count; i++) integr += points[i].Value * (points[i + 1].DT - points[i].DT).TotalHours;
				Assert.Equal(integr, ((ReportClass.ReportPageClass)grid.Rows[row].UserData).Integr, 6);
			});
		}

		// The archive's own report is shown with its pages and can't be edited.
		[Fact]
		public void ArchiveReportNotEditable()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var grid = f.Get<C1FlexGrid>("ReportsGrid");
				// The search starts at row 1, past the grid's header row; the archive's report is
				// the one with a DBRep.
				int row = Enumerable.Range(1, grid.Rows.Count - 1).First(r => grid.Rows[r].UserData is ReportClass && ((ReportClass)grid.Rows[r].UserData).DBRep != null);
				Assert.NotEmpty(((ReportClass)grid.Rows[row].UserData).PageList);
				grid.Select(row, 0);
				string text = null;
				App.AnswerBox(DialogResult.OK, t => text = t);
				App.Tool(f, "EditRepTool");
				// Editing is refused with a box whose text holds RepAddBasePenData.
				Assert.Contains(Constants_Enums.RepAddBasePenData, text);
			});
		}

		// ExcelTool writes one sheet per pen whose cells hold the pen's points.
		[Fact]
		public void ExcelExportHoldsPenPoints()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var device = f.Get<DeviceVariables>("Device");
				// Queued first, so the save dialog that ExcelTool opens gets the file name.
				SaveAs(f, "pens.xls");
				App.Tool(f, "ExcelTool");
				using (var s = File.OpenRead(f.Get<SaveFileDialog>("SaveFileDialog").FileName))
				{
					var book = new HSSFWorkbook(s);
					Assert.Equal(device.Pen.Count, book.NumberOfSheets);
					var pen = (PenClass)device.Pen[0];
					ISheet sheet = book.GetSheetAt(0);
					// LastRowNum is zero-based, so it equals the point count when row 0 is a
					// header and point i sits in row i + 1.
					Assert.Equal(pen.SerieArray.Count, sheet.LastRowNum);
					for (int i = 0; i < pen.SerieArray.Count; i++)
					{
						var pd = (PenData)pen.SerieArray[i];
						IRow row = sheet.GetRow(i + 1);
						Assert.Equal(pd.DT, row.GetCell(0).DateCellValue);
						// A point with an error holds text in its value cell; a good point holds
						// its value rounded to 4 places.
						if (pd.Error == 0) Assert.Equal(Math.Round(pd.Value, 4), row.GetCell(1).NumericCellValue);
						else Assert.Equal(CellType.String, row.GetCell(1).CellType);
					}
				}
			});
		}

		// RepExcelTool writes a sheet per report whose rows hold its pages.
		[Fact]
		public void ReportExcelExportHoldsPages()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				var device = f.Get<DeviceVariables>("Device");
				App.Answer<ReportAddForm>(d => App.Click(d.Get<Button>("OkBtn")));
				App.Tool(f, "AddRepTool");
				App.AnswerBox(DialogResult.Yes);
				SaveAs(f, "reps.xls");
				App.Tool(f, "RepExcelTool");
				using (var s = File.OpenRead(f.Get<SaveFileDialog>("SaveFileDialog").FileName))
				{
					var book = new HSSFWorkbook(s);
					Assert.Equal(device.Report.Count, book.NumberOfSheets);
					var rep = (ReportClass)device.Report[device.Report.Count - 1];
					// The last sheet belongs to the report that was just added, the last in
					// device.Report.
					ISheet sheet = book.GetSheetAt(book.NumberOfSheets - 1);
					Assert.Equal(rep.PageList.Count, sheet.LastRowNum);
					var page = (ReportClass.ReportPageClass)rep.PageList[0];
					IRow row = sheet.GetRow(1);
					Assert.Equal(page.onEvent, row.GetCell(1).DateCellValue);
					Assert.Equal(Math.Round(page.Average, 4), row.GetCell(3).NumericCellValue);
					Assert.Equal(Math.Round(page.MinVal, 4), row.GetCell(4).NumericCellValue);
					Assert.Equal(Math.Round(page.MaxVal, 4), row.GetCell(6).NumericCellValue);
					Assert.Equal(page.BreaksCount, (int)row.GetCell(9).NumericCellValue);
				}
			});
		}

		// Answers the program's save dialog as a user would: the file's name typed in, Save pressed.
		private static void SaveAs(MainForm f, string file)
		{
			// Reaches App's answers list through Get and matches the file dialog by its type name,
			// DialogForm.
			typeof(App).Get<List<KeyValuePair<Func<Form, bool>, Action<Form>>>>("answers").Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(d => d.GetType().Name == "DialogForm", d =>
			{
				var dialog = f.Get<SaveFileDialog>("SaveFileDialog");
				dialog.Get<ComboBox>("fileNameComboBox").Text = file;
				App.Click(dialog.Get<Button>("openSaveButton"));
			}));
		}
	}
}
