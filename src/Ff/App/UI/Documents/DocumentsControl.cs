using System;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Localization;

using Infragistics.Win.UltraWinTabControl;

using Document = Alrato.Ff.Core.Entities.Document;
using CancellableDocument = Alrato.Ff.Core.Entities.CancellableDocument;

namespace Alrato.Ff.App.UI.Documents
{
	/// <summary>
	/// The documents section of the main window: one tab per document kind, each with the editor
	/// of that kind.
	/// </summary>
	public partial class DocumentsControl : ControlBase, IDocumentsView
	{
		/// <summary>
		/// The editors stay null until their tab is first activated or their controller is asked
		/// for; GetView fills the field through the ref argument and reuses it afterwards.
		/// </summary>
		private InvoiceControl invoiceView;
		private CreditNoteControl creditNoteView;
		private QuoteControl quoteView;
		private SalesOrderControl salesOrderView;
		private DeliveryNoteControl deliveryNoteView;
		private ReminderControl reminderView;

		public DocumentsControl()
		{
			InitializeComponent();

			// The localized captions replace the designer text.
			this.tabControl.Tabs["Invoice"].Text = Dialogs.TabInvoice;
			this.tabControl.Tabs["CreditNote"].Text = Dialogs.TabCreditNote;
			this.tabControl.Tabs["Quote"].Text = Dialogs.TabQuote;
			this.tabControl.Tabs["SalesOrder"].Text = Dialogs.TabOrderConfirmation;
			this.tabControl.Tabs["DeliveryNote"].Text = Dialogs.TabDeliveryNote;
			this.tabControl.Tabs["Reminder"].Text = Dialogs.TabReminder;
		}

		#region ControlBase implementation

		protected override ControlControllerBase CreateController()
		{
			return new DocumentsController(this);
		}

		/// <summary>
		/// Hides the base property with the typed controller; the cast holds because
		/// CreateController always returns a DocumentsController.
		/// </summary>
		public new DocumentsController Controller
		{
			get { return (DocumentsController) base.Controller; }
		}

		#endregion

		#region IDocumentsView Members

		public InvoiceController InvoiceController
		{
			get { return ((IInvoiceView) GetInvoiceView()).Controller; }
		}

		public CreditNoteController CreditNoteController
		{
			get { return ((ICreditNoteView) GetCreditNoteView()).Controller; }
		}

		public QuoteController QuoteController
		{
			get { return ((IQuoteView) GetQuoteView()).Controller; }
		}

		public SalesOrderController SalesOrderController
		{
			get { return ((ISalesOrderView) GetSalesOrderView()).Controller; }
		}

		public DeliveryNoteController DeliveryNoteController
		{
			get { return ((IDeliveryNoteView) GetDeliveryNoteView()).Controller; }
		}

		public ReminderController ReminderController
		{
			get { return ((IReminderView) GetReminderView()).Controller; }
		}

		/// <summary>
		/// Invoices and their cancellation notes share the invoice editor.
		/// </summary>
		public DocumentController GetController(Document document)
		{
			if (document is CancellableDocument)
				return InvoiceController;
			if (document is Alrato.Ff.Core.Entities.CreditNote)
				return CreditNoteController;
			if (document is Alrato.Ff.Core.Entities.Quote)
				return QuoteController;
			if (document is Alrato.Ff.Core.Entities.SalesOrder)
				return SalesOrderController;
			if (document is Alrato.Ff.Core.Entities.DeliveryNote)
				return DeliveryNoteController;
			if (document is Alrato.Ff.Core.Entities.Reminder)
				return ReminderController;

			throw new ArgumentException("No editor for this kind of document", "document");
		}

		/// <summary>
		/// True once the editor exists, so background callers do not build it off the UI thread.
		/// </summary>
		public bool CreditNoteControllerIsAvailableForSendProviders
		{
			get { return this.creditNoteView != null; }
		}

		public bool ReminderControllerIsAvailableForSendProviders
		{
			get { return this.reminderView != null; }
		}

		#endregion

		#region ICompositeView Members

		/// <summary>
		/// Selecting the tab raises ActiveTabChanged, which creates the editor on first use.
		/// </summary>
		public void Activate(IControlView view)
		{
			this.tabControl.SelectedTab = GetTab(view);
		}

		/// <summary>
		/// Views are matched by reference against the editor fields, so only created editors
		/// count; any other view throws.
		/// </summary>
		private UltraTab GetTab(IControlView view)
		{
			if (view != null)
			{
				if (ReferenceEquals(view, this.invoiceView))
					return this.tabControl.Tabs["Invoice"];
				if (ReferenceEquals(view, this.creditNoteView))
					return this.tabControl.Tabs["CreditNote"];
				if (ReferenceEquals(view, this.quoteView))
					return this.tabControl.Tabs["Quote"];
				if (ReferenceEquals(view, this.salesOrderView))
					return this.tabControl.Tabs["SalesOrder"];
				if (ReferenceEquals(view, this.deliveryNoteView))
					return this.tabControl.Tabs["DeliveryNote"];
				if (ReferenceEquals(view, this.reminderView))
					return this.tabControl.Tabs["Reminder"];
			}
			throw new ArgumentException("Not a valid view", "view");
		}

		/// <summary>
		/// Reports the tab's visibility, not the editor's own.
		/// </summary>
		public bool IsVisible(IControlView view)
		{
			return GetTab(view).Visible;
		}

		/// <summary>
		/// Hides or shows the tab; the editor, if created, is kept.
		/// </summary>
		public void SetVisible(IControlView view, bool visible)
		{
			GetTab(view).Visible = visible;
		}

		/// <summary>
		/// Leaves no editor selected.
		/// </summary>
		public void RemoveActivePresenter()
		{
			this.tabControl.SelectedTab = null;
		}

		public void ActiveWorkspaceChanged(Workspace workspace)
		{
			Activate(workspace.View);
		}

		#endregion

		#region Views

		private InvoiceControl GetInvoiceView()
		{
			return GetView(FormController, ref this.invoiceView, this.tabControl.Tabs["Invoice"].TabPage.Controls);
		}

		private CreditNoteControl GetCreditNoteView()
		{
			return GetView(FormController, ref this.creditNoteView, this.tabControl.Tabs["CreditNote"].TabPage.Controls);
		}

		private QuoteControl GetQuoteView()
		{
			return GetView(FormController, ref this.quoteView, this.tabControl.Tabs["Quote"].TabPage.Controls);
		}

		private SalesOrderControl GetSalesOrderView()
		{
			return GetView(FormController, ref this.salesOrderView, this.tabControl.Tabs["SalesOrder"].TabPage.Controls);
		}

		private DeliveryNoteControl GetDeliveryNoteView()
		{
			return GetView(FormController, ref this.deliveryNoteView, this.tabControl.Tabs["DeliveryNote"].TabPage.Controls);
		}

		private ReminderControl GetReminderView()
		{
			return GetView(FormController, ref this.reminderView, this.tabControl.Tabs["Reminder"].TabPage.Controls);
		}

		/// <summary>
		/// Tab keys must match the keys set in InitializeComponent; an unknown key creates no view.
		/// </summary>
		private void tabControl_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
		{
			if (e.Tab == null)
				return;

			switch (e.Tab.Key)
			{
				case "Invoice":
					GetInvoiceView();
					break;
				case "CreditNote":
					GetCreditNoteView();
					break;
				case "Quote":
					GetQuoteView();
					break;
				case "SalesOrder":
					GetSalesOrderView();
					break;
				case "DeliveryNote":
					GetDeliveryNoteView();
					break;
				case "Reminder":
					GetReminderView();
					break;
			}
		}

		#endregion
	}
}
