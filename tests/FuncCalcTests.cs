using System;
using Xunit;

namespace SELVETIX.Tests
{
	// The formula rules the calculated pens rest on: FuncCalc.GetFuncResult works a formula out
	// by text on its first call and through the parsed tree (OperClass) on later calls; both must agree.
	public class FuncCalcTests
	{
		[Theory]
		[InlineData("1+2*3", 7)]            // * before +
		[InlineData("10-4-3", 3)]           // left to right
		[InlineData("2*3^2", 18)]           // ^ before *
		[InlineData("(1+2)*3", 9)]          // brackets
		[InlineData("((2+3)*(4-1))/5", 3)]  // nested brackets
		[InlineData("sqrt(16)+1", 5)]       // function
		[InlineData("sin(0)+cos(0)", 1)]
		[InlineData("abs(0-5)", 5)]
		[InlineData("2*pi", 2 * Math.PI)]   // constants
		[InlineData("ln(e)", 1)]
		[InlineData("2>1+0", 1)]            // comparison beside a sum,
		[InlineData("2*3>5", 1)]            // a product
		[InlineData("2^2>3", 1)]            // and a power
		[InlineData("16777217", 16777217)]  // double precision, not single
		[InlineData("abs(10^30)", 1E+30)]    // abs past the decimal range
		public void FormulaValue(string formula, double expected)
		{
			var fc = new FuncCalc { Function = formula };
			bool err;
			Assert.Equal(expected, fc.GetFuncResult(out err), 5);
			Assert.False(err, fc.LastError);
			Assert.Equal(expected, fc.GetFuncResult(out err), 5);
			Assert.False(err);
		}

		[Theory]
		[InlineData("(1+2")]    // no closing bracket
		[InlineData("2*()")]    // empty brackets
		[InlineData("5/0")]     // division by zero
		[InlineData("D7+1")]    // unknown parameter
		public void FormulaError(string formula)
		{
			var fc = new FuncCalc { Function = formula };
			bool err;
			fc.GetFuncResult(out err);
			Assert.True(err);
			Assert.NotEqual("", fc.LastError);
		}
	}
}
