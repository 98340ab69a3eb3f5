/*
 * Stand-in for the C1.Win.C1PrintPreview preview control, written from the calls in SELVETIX
 * only. A PrintPreviewControl shows the document's pages; the tool bar above it has the buttons
 *   [0] Печать  [1] Увеличить  [2] Уменьшить  [3] Параметры страницы  [4] Предыдущая  [5] Следующая
 * which the program may hide or show. A C1PrintDocument's page is shown as the image it renders
 * itself, with no printer asked for.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1PrintPreview
{
	public class C1PrintPreview : Panel
	{
		readonly PrintPreviewControl view = new PrintPreviewControl { Dock = DockStyle.Fill, AutoZoom = true };
		readonly PictureBox page = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Visible = false };
		PrintDocument document;

		public C1PrintPreview()
		{
			ToolBar = new ToolBar { Appearance = ToolBarAppearance.Flat, ShowToolTips = true, TextAlign = ToolBarTextAlign.Right, Dock = DockStyle.Top };
			foreach (string t in new[] { "Печать", "Увеличить", "Уменьшить", "Параметры страницы", "Предыдущая", "Следующая" })
				ToolBar.Buttons.Add(new ToolBarButton(t));
			ToolBar.ButtonClick += ButtonClick;
			Controls.Add(view);
			Controls.Add(page);
			Controls.Add(ToolBar);
		}

		public ToolBar ToolBar { get; private set; }

		public PrintDocument Document
		{
			get { return document; }
			set
			{
				document = value;
				C1.C1PrintDocument.C1PrintDocument c1 = value as C1.C1PrintDocument.C1PrintDocument;
				page.Visible = c1 != null;
				view.Visible = c1 == null;
				if (c1 != null) { page.Image = c1.RenderPage(); return; }
				view.Document = value; view.StartPage = 0; view.AutoZoom = true; view.InvalidatePreview();
			}
		}

		void ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			PrintDocument doc = document;
			if (doc == null) return;
			switch (ToolBar.Buttons.IndexOf(e.Button))
			{
				case 0:
					using (PrintDialog d = new PrintDialog { Document = doc, UseEXDialog = true })
						if (d.ShowDialog(this) == DialogResult.OK)
						{
							// the preview left its own controller on the document, which would draw into the preview again
							doc.PrintController = new StandardPrintController();
							doc.Print();
						}
					break;
				case 1: view.Zoom = view.Zoom * 1.25; break;
				case 2: view.Zoom = view.Zoom / 1.25; break;
				case 3:
					using (PageSetupDialog d = new PageSetupDialog { Document = doc })
						if (d.ShowDialog(this) == DialogResult.OK) view.InvalidatePreview();
					break;
				case 4: if (view.StartPage > 0) view.StartPage--; break;
				case 5: view.StartPage++; break;
			}
		}
	}
}
