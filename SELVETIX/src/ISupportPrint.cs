/*
 * Contract for types that expose a PrintDocument for printing code.
 */
using System.Drawing.Printing;


namespace SELVETIX
{
	/// <summary>
	/// Summary description for ISupportPrint.
	/// </summary>
	public interface ISupportPrint
	{
		PrintDocument PrintDocument { get; }
	}
}
