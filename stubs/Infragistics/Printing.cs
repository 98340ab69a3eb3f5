// Stand-in for the vendor's print preview dialog (Infragistics.Win.Printing) and the designer base
// class that InfragisticsWinPrinting's UltraPrintPreviewDialogDesigner derives from; written
// from the callers in SELVETIX and InfragisticsWinPrinting only; the latter's Delegates.cs supplies the
// event delegates.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>Base of the vendor's component designers.</summary>
	public class UltraComponentDesigner : ComponentDesigner
	{
	}
}

namespace Infragistics.Win.Printing
{
	public enum PreviewMouseAction { Default, HandScroll }

	/// <summary>Raised before the page setup dialog shows; Cancel keeps it closed.</summary>
	public class PageSetupDialogDisplayingEventArgs : CancelEventArgs { }

	/// <summary>Raised before the document is sent to the printer; Cancel stops the printing.</summary>
	public class PrintingEventArgs : CancelEventArgs { }

	/// <summary>A print preview form: a PrintPreviewControl draws the Document, with print and page setup buttons.</summary>
	[Designer(typeof(UltraPrintPreviewDialogDesigner))]
	public class UltraPrintPreviewDialog : Form
	{
		readonly PrintPreviewControl preview = new PrintPreviewControl();

		public event PageSetupDialogDisplayingEventHandler PageSetupDialogDisplaying;
		public event PrintingEventHandler Printing;

		public UltraPrintPreviewDialog()
		{
			StartPosition = FormStartPosition.CenterParent;
			Width = 800;
			Height = 600;
			preview.Dock = DockStyle.Fill;
			ToolStrip bar = new ToolStrip();
			bar.Items.Add("Печать", null, delegate { Print(); });
			bar.Items.Add("Параметры страницы", null, delegate { PageSetup(); });
			bar.Items.Add("+", null, delegate { preview.Zoom *= 1.25; });
			bar.Items.Add("-", null, delegate { preview.Zoom /= 1.25; });
			Controls.Add(preview);
			Controls.Add(bar);
		}

		public UltraPrintPreviewDialog(IContainer container) : this()
		{
			container.Add(this);
		}

		public PrintDocument Document
		{
			get { return preview.Document; }
			set { preview.Document = value; }
		}

		/// <summary>Kept as set; the preview is moved with its scroll bars.</summary>
		public PreviewMouseAction PreviewMouseAction;

		void PageSetup()
		{
			if (Document == null)
				return;
			PageSetupDialogDisplayingEventArgs e = new PageSetupDialogDisplayingEventArgs();
			if (PageSetupDialogDisplaying != null)
				PageSetupDialogDisplaying(this, e);
			if (e.Cancel)
				return;
			using (PageSetupDialog dialog = new PageSetupDialog())
			{
				dialog.Document = Document;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					preview.InvalidatePreview();
			}
		}

		void Print()
		{
			if (Document == null)
				return;
			PrintingEventArgs e = new PrintingEventArgs();
			if (Printing != null)
				Printing(this, e);
			if (!e.Cancel)
				Document.Print();
		}
	}
}
