/*
 * Окно предварительного просмотра печати. Показывает документ, заданный свойством Document
 * (графики, таблицы и отчёты главного окна), в элементе просмотра _ppv с панелью кнопок.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SELVETIX
{
	public class C1PrintPreviewForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Элемент просмотра; главное окно скрывает и показывает кнопки его панели.
		/// </summary>
		public C1.Win.C1PrintPreview.C1PrintPreview _ppv;

		public C1PrintPreviewForm()
		{
			_ppv = new C1.Win.C1PrintPreview.C1PrintPreview();
			_ppv.Dock = DockStyle.Fill;
			this.Controls.Add(_ppv);
			this.Text = "Предварительный просмотр";
			this.ClientSize = new Size(900, 700);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// Документ для просмотра и печати.
		/// </summary>
		public PrintDocument Document
		{
			get { return _ppv.Document; }
			set { _ppv.Document = value; }
		}
	}
}
