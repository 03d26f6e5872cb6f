using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.App.UI.Journal
{
	/// <summary>
	/// Assigns the difference between a payment and the paid invoices: per invoice the cash
	/// discount can be changed, the rest is shown as the correction, which can be booked as a
	/// correction entry.
	/// </summary>
	public partial class RegisterPaymentAssignDifferenceControl : ControlBase, IRegisterPaymentAssignDifferenceView
	{
		public RegisterPaymentAssignDifferenceControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new RegisterPaymentAssignDifferenceController(this);
		}

		public new RegisterPaymentAssignDifferenceController Controller
		{
			get { return (RegisterPaymentAssignDifferenceController) base.Controller; }
		}

		public bool CreateCorrectionEntry
		{
			get { return chkCreateCorrectionEntry.Checked; }
			set { chkCreateCorrectionEntry.Checked = value; }
		}

		public void LoadInvoices(List<DiscountSpecifiedAccountEntry> invoiceEntries)
		{
			// The grid edits the entries themselves, which the controller reads back on OK.
			invoicesSource.DataSource = invoiceEntries;
		}

		public void SetCorrectionAmount(decimal correctionAmount)
		{
			lblCorrectionAmount.Text = correctionAmount.ToString("N2");
		}

		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			// Discount percentage and amount follow each other, so the row is shown again.
			grid.InvalidateRow(e.RowIndex);
			Controller.OnInvoiceChanged();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			grid.EndEdit();
			Controller.OnOk();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Controller.OnCancel();
		}
	}
}
