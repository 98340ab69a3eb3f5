using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELVETIX.Variables;
using Xunit;

namespace SELVETIX.Tests
{
	public class SearchTests
	{
		// "Поиск" in the open dialog: a range with no match gives ArhNoFindText; Find gives the first planted
		// value, "Найти далее" the second, whose Yes moves the dialog's time marker there. A calculated pen added
		// after the archive pens does not shift the searched pen.
		[Theory]
		[InlineData("s59")]
		[InlineData("s69")]
		[InlineData("s59t2")]
		public void FindsPlantedValues(string sample)
		{
			App.Run(f =>
			{
				var boxes = new List<string>();
				DateTime marker = DateTime.MinValue;
				App.CopyTree(Path.Combine(Samples.Root, sample, "DEV", "CFG"), Path.Combine(App.Store, sample, "CFG"));
				App.Answer<ArhivSelectForm>(d =>
				{
					App.Choose(d.Get<ComboBox>("DeviceNameCombo"), sample);
					App.Click(d.Get<Button>("OkBtn"));
				});
				App.Answer<ArhivOpenForm>(d =>
				{
					d.Get<DeviceVariables>("Device").AddPen("calc");
					App.Click(d.Get<Button>("FindBtn"));
					marker = d.Get<C1.Win.C1Chart.C1Chart>("GanttChart").ChartArea.AxisY.ValueLabels[2].DateTimeValue;
					App.Click(d.Get<Button>("CancelBtn"));
				});
				App.Answer<ArhiveFind>(d =>
				{
					var min = d.Get<C1.Win.C1Input.C1NumericEdit>("valMinValEdit");
					var max = d.Get<C1.Win.C1Input.C1NumericEdit>("valMaxValEdit");
					var find = d.Get<Button>("FindBtn");
					min.Value = 500; max.Value = 600;
					App.AnswerBox(DialogResult.OK, boxes.Add);
					App.Click(find);
					min.Value = 80; max.Value = 100;
					App.AnswerBox(DialogResult.No, boxes.Add);
					App.Click(find);
					Assert.Equal(Constants_Enums.ArhFindNext, find.Text);
					App.AnswerBox(DialogResult.Yes, boxes.Add);
					App.Click(find);
				});
				App.Tool(f, "AddArhBtn");
				Assert.Equal(3, boxes.Count);
				Assert.Contains(Constants_Enums.ArhNoFindText, boxes[0]);
				Assert.Contains("15.03.2024 12:00:30", boxes[1]);
				Assert.Contains("15.03.2024 12:08:20", boxes[2]);
				Assert.Equal(new DateTime(2024, 3, 15, 12, 8, 20), marker);
			});
		}
	}
}
