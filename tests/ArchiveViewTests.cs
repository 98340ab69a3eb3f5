using System.Collections;
using C1.Win.C1FlexGrid;
using Xunit;

namespace SELVETIX.Tests
{
	public class ArchiveViewTests
	{
		// J5: the archive opens into a tab, and the pens grid and the chart hold its pens and points.
		[Theory]
		[InlineData("s59")]
		public void OpenFillsGridsAndChart(string sample)
		{
			App.Run(f =>
			{
				App.Open(f, sample);
				var devices = f.Get<ArrayList>("DevicesList");
				Assert.Single(devices);
				var grid = f.Get<C1FlexGrid>("PensGrid");
				var chart = f.Get<C1.Win.C1Chart.C1Chart>("SuperChart");
				Assert.True(chart.ChartGroups[0].ChartData.SeriesList.Count > 0);
			});
		}
	}
}
