/*
 * The view of the deposit dialog: it holds the invoice and customer set on it, exposes the
 * controller of the embedded account entries list, and hands each of its three button clicks to
 * the RegisterDepositController that CreateController supplies.
 */
using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Journal
{
	/// <summary>
	/// Lists the open payments of the customer of an invoice; the ones selected on OK become the
	/// invoice's deposits.
	/// </summary>
	public partial class RegisterDepositControl : ControlBase, IRegisterDepositView
	{
		private Document selectedInvoice;
		private Customer selectedCustomer;

		public RegisterDepositControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new RegisterDepositController(this);
		}

		/// <summary>
		/// The cast holds because CreateController returns a RegisterDepositController.
		/// </summary>
		public new RegisterDepositController Controller
		{
			get { return (RegisterDepositController) base.Controller; }
		}

		/// <summary>
		/// The list is created in InitializeComponent, so its controller belongs to that embedded
		/// control and not to this dialog.
		/// </summary>
		public AccountEntriesController AccountEntries
		{
			get { return accountEntries.Controller; }
		}

		public Document SelectedInvoice
		{
			get { return selectedInvoice; }
			set { selectedInvoice = value; }
		}

		public Customer SelectedCustomer
		{
			get { return selectedCustomer; }
			set { selectedCustomer = value; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Controller.OnOkClick();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Controller.OnCancel();
		}

		/// <summary>
		/// Clearing is left to the controller; the view keeps no selection of its own.
		/// </summary>
		private void btnClearSelected_Click(object sender, EventArgs e)
		{
			Controller.clearSelectedButton_Click();
		}
	}
}
