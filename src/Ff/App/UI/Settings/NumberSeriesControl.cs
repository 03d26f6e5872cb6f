/*
 * A settings view that hosts ten collapsible number-series panels and hands each panel's inner
 * controller to a NumberSeriesController. The constructor first builds the layout. It then hooks
 * every panel's group box to one shared expand handler and replaces the designer's English
 * captions with Dialogs resource strings. Whenever a group box is about to change its expanded
 * state, the handler passes the sender, the event args and all ten group boxes to
 * CollapseOtherGroups.
 */
namespace Alrato.Ff.App.UI.Settings
{
	#region using

	using System.ComponentModel;
	using System.Windows.Forms;
	using Logic;
	using Logic.Settings;
	using Localization;

	#endregion

	public partial class NumberSeriesControl : ControlBase, INumberSeriesView
	{
		#region Constructors

		public NumberSeriesControl()
		{
			// InitializeComponent must run first because it creates the panel fields that the
			// subscriptions and caption assignments below dereference; before it they are null.
			InitializeComponent();

			// Explicit event handlers        
			this.customerNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			// All panels share one handler, so a panel added to the layout needs both a
			// subscription here and an entry in the list passed in group_ExpandedStateChanging.
			this.invoiceNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			this.creditNoteNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			this.quoteNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			this.salesOrderNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			this.deliveryNoteNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			this.reminderNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			this.paymentNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			this.correctionNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);
			this.cashDiscountNumberSeries.GroupBox.ExpandedStateChanging += new CancelEventHandler(group_ExpandedStateChanging);

			// These assignments overwrite the fixed captions set in InitializeComponent, so the
			// displayed text comes from the Dialogs resources.
			customerNumberSeries.Caption = Dialogs.CustomerNumberSeries;
			invoiceNumberSeries.Caption = Dialogs.InvoiceNumberSeries;
			creditNoteNumberSeries.Caption = Dialogs.CreditNoteNumberSeries;
			quoteNumberSeries.Caption = Dialogs.QuoteNumberSeries;
			salesOrderNumberSeries.Caption = Dialogs.OrderConfirmationNumberSeries;
			deliveryNoteNumberSeries.Caption = Dialogs.DeliveryNoteNumberSeries;
			reminderNumberSeries.Caption = Dialogs.ReminderNumberSeries;
			paymentNumberSeries.Caption = Dialogs.PaymentNumberSeries;
			correctionNumberSeries.Caption = Dialogs.CorrectionNumberSeries;
			cashDiscountNumberSeries.Caption= Dialogs.CashDiscountNumberSeries;
		}
		#endregion
		#region Properties

		/// <summary>
		/// Overrides the base factory; the controller is built around this view instance.
		/// </summary>
		protected override ControlControllerBase CreateController()
		{
			return new NumberSeriesController(this);
		}

		public NumberSeriesController Controller
		{
			// The cast holds only as long as CreateController returns a NumberSeriesController.
			get { return (NumberSeriesController)base.Controller; }
		}

		/// <summary>
		/// Each of these properties returns the controller owned by the matching panel, so callers
		/// work with the panels' inner controllers rather than the WinForms controls.
		/// </summary>
		public EntityNumberSeriesController CustomerNumberSeries
		{
			get { return customerNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController InvoiceNumberSeries
		{
			get { return invoiceNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController CreditNoteNumberSeries
		{
			get { return creditNoteNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController QuoteNumberSeries
		{
			get { return quoteNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController SalesOrderNumberSeries
		{
			get { return salesOrderNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController DeliveryNoteNumberSeries
		{
			get { return deliveryNoteNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController ReminderNumberSeries
		{
			get { return reminderNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController PaymentNumberSeries
		{
			get { return paymentNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController CorrectionNumberSeries
		{
			get { return correctionNumberSeries.InnerController; }
		}

		public EntityNumberSeriesController CashDiscountNumberSeries
		{
			get { return cashDiscountNumberSeries.InnerController; }
		}

		#endregion
		#region Event Handlers

		/// <summary>
		/// Runs before any panel's group box expands or collapses; the CancelEventArgs are
		/// forwarded so CollapseOtherGroups can act on or cancel the change.
		/// </summary>
		private void group_ExpandedStateChanging(object sender, CancelEventArgs e)
		{
			CollapseOtherGroups(sender, e,
				customerNumberSeries.GroupBox,
				invoiceNumberSeries.GroupBox,
				creditNoteNumberSeries.GroupBox,
				quoteNumberSeries.GroupBox,
				salesOrderNumberSeries.GroupBox,
				deliveryNoteNumberSeries.GroupBox,
				reminderNumberSeries.GroupBox,
				paymentNumberSeries.GroupBox,
				correctionNumberSeries.GroupBox,
				cashDiscountNumberSeries.GroupBox);
		}
		#endregion

		/// <summary>
		/// These explicit interface implementations route the view interfaces' Enabled, Visible and
		/// UseWaitCursor to the Control members of the same name.
		/// </summary>
		bool IControlView.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		bool IView.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
		bool IView.UseWaitCursor
		{
			get { return base.UseWaitCursor; }
			set { base.UseWaitCursor = value; }
		}

	}
}
