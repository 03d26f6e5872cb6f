/*
 * Fills a details list with one row per VAT amount the controller passes in, replacing any rows
 * shown before. Amounts use the N2 format, two decimals with group separators in the current
 * culture; for example, 1234.5 shows as 1,234.50 under an English culture.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Core;

namespace Alrato.Ff.App.UI.Documents
{
	/// <summary>
	/// The VAT specification of a sales document: one line per VAT code with the net amount, the
	/// VAT and the gross amount.
	/// </summary>
	public partial class SalesDocumentVatSummaryControl : ControlBase, ISalesDocumentVatSummaryView
	{
		public SalesDocumentVatSummaryControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new SalesDocumentVatSummaryController(this);
		}

		public new SalesDocumentVatSummaryController Controller
		{
			get { return (SalesDocumentVatSummaryController) base.Controller; }
		}

		public void Show(IList<VatSpecifiedAmount> vatSummaries)
		{
			// BeginUpdate holds off redrawing while the rows are rebuilt, and the finally block
			// ends it even if reading an amount throws.
			lstVat.BeginUpdate();
			try
			{
				lstVat.Items.Clear();
				foreach (VatSpecifiedAmount amount in vatSummaries)
				{
					ListViewItem item = new ListViewItem(amount.Name);
					item.SubItems.Add(amount.Net.ToString("N2"));
					item.SubItems.Add(amount.Vat.ToString("N2"));
					item.SubItems.Add(amount.Gross.ToString("N2"));
					lstVat.Items.Add(item);
				}
			}
			finally
			{
				lstVat.EndUpdate();
			}
		}

		public void Clear()
		{
			lstVat.Items.Clear();
		}
	}
}
