using System;
using System.Collections;
using DB;
using Xunit;

namespace SELVETIX.Tests
{
	public class DBReaderTests
	{
		[Theory]
		[InlineData("s59")]
		[InlineData("s69")]
		[InlineData("s59t2")]
		[InlineData("tm51")]
		public void OpensSample(string sample)
		{
			var bd = new BD();
			var dev = bd.Initiate(Samples.InitPath(sample));
			Assert.NotNull(dev);
		}
	}
}
