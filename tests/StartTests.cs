using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace SELVETIX.Tests
{
	public class StartTests
	{
		// Main makes the store's folders, shows the logo, builds the main window and runs it;
		// Form1_Load then hides the data tabs and the toolbars that need an open archive.
		[Fact]
		public void MainBringsUpTheMainWindowWithItsToolbars()
		{
			App.Run(f =>
			{
				var bars = f.Get<UltraToolbarsManager>("uToolbars");
				Assert.True(bars.Toolbars["GeneralToolBar"].Visible);
				Assert.True(bars.Tools["AddArhBtn"].SharedProps.Visible);
				Assert.False(bars.Toolbars["DataAnalizeToolbar"].Visible);
				Assert.False(f.Get<Control>("DataArrTabCntrl").Visible);
				Assert.True(System.IO.Directory.Exists(App.Store));
			});
		}
	}
}
