namespace Infragistics.Win.Printing
{
	#region PageSetupDialogDisplayingEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraPrintPreviewDialog.PageSetupDialogDisplaying"/> event of the <see cref="UltraPrintPreviewDialog"/> class.
	/// </summary>
	public delegate void PageSetupDialogDisplayingEventHandler(object sender, PageSetupDialogDisplayingEventArgs e);

	#endregion //PageSetupDialogDisplayingEventHandler

	#region PrintingEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraPrintPreviewDialog.Printing"/> event of the <see cref="UltraPrintPreviewDialog"/> class.
	/// </summary>
	public delegate void PrintingEventHandler(object sender, PrintingEventArgs e);

	#endregion //PrintingEventHandler
}
