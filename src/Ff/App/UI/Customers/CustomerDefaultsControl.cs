/*
 * Gathers the customer-level settings sections (invoice, cancellation note, credit note, quote,
 * order confirmation, delivery note, prices, VAT, general and payment options) into one
 * collapsible, scrolling stack. The constructor builds the layout, replaces the designer captions
 * with localized ones and hides the cancellation note section when the user setting disables it.
 * CreateController supplies a CustomerDefaultsController, and the properties below expose each
 * child section's controller so it can be reached through this one view.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Customers;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.UI.Customers
{
    /// <summary>
    /// This control displays the defaults editable on the customer level. 
    /// It ties together all settings controls so the controller can do data
    /// binding in one place when loading an edit window.
    /// </summary>
    public partial class CustomerDefaultsControl : ControlBase, ICustomerDefaultsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerDefaultsControl" /> class.
        /// </summary>
        public CustomerDefaultsControl()
        {
            // This must run first, because every group field below is null until it is called.
            InitializeComponent();

            // These captions replace the English text set in the designer.
            groupInvoiceOptions.Text = Dialogs.InvoiceOptions;
            paymentOptionsGroup.Text = Strings.PaymentOptions;
            groupCancellationNoteOptions.Text = Dialogs.CancellationNoteOptions;
            groupCreditNoteOptions.Text = Dialogs.CreditNoteOptions;
            groupQuoteOptions.Text = Dialogs.QuoteOptions;
            groupSalesOrderOptions.Text = Dialogs.OrderConfirmationOptions;
            groupDeliveryNoteOptions.Text = Dialogs.DeliveryNoteOptions;
            groupPrices.Text = Dialogs.Prices;
            // The VAT caption comes from GetTaxName rather than from a fixed resource string.
            groupVat.Text = GetTaxName();
            groupGeneralOptions.Text = Dialogs.GeneralOptions;

            // The 5-pixel spacer panel4 sits next to this group in the top-docked stack, so it is
            // hidden along with it to avoid leaving an empty gap.
            groupCancellationNoteOptions.Visible = UserSettings.Default.EnableCancellationNotes;
            panel4.Visible = UserSettings.Default.EnableCancellationNotes;
        }

        protected override ControlControllerBase CreateController()
        {
            return new CustomerDefaultsController(this);
        }

        public new CustomerDefaultsController Controller
        {
            // The cast assumes the base controller is the one built by CreateController above. If
            // that method returned another type, this getter would throw InvalidCastException.
            get { return (CustomerDefaultsController) base.Controller; }
        }

        /// <summary>
        /// Each of these getters returns the controller of one child settings control, so that
        /// section can be reached through this view.
        /// </summary>
        public InvoiceOptionsController InvoiceOptions
        {
            get { return invoiceOptionsControl1.Controller; }
        }

        public CancellationNoteOptionsController CancellationNoteOptions
        {
            get { return cancellationNoteOptionsControl1.Controller; }
        }

        public CreditNoteOptionsController CreditNoteOptions
        {
            get { return creditNoteOptionsControl1.Controller; }
        }

        public QuoteOptionsController QuoteOptions
        {
            get { return quoteOptionsControl1.Controller; }
        }

        public SalesOrderOptionsController SalesOrderOptions
        {
            get { return salesOrderOptionsControl1.Controller; }
        }

        public DeliveryNoteOptionsController DeliveryNoteOptions
        {
            get { return deliveryNoteOptionsControl1.Controller; }
        }

        public SalesDocumentPriceOptionsController DocumentPriceOptions
        {
            get { return salesDocumentPriceOptionsControl1.Controller; }
        }

        public SalesDocumentVatOptionsController DocumentVatOptions
        {
            get { return salesDocumentVatOptionsControl1.Controller; }
        }

        public GeneralOptionsController DocumentLanguageOptions
        {
            get { return LanguageSettingsControl1.Controller; }
        }

        private void groupVat_ExpandedStateChanging(object sender, CancelEventArgs e)
        {
            // Nine groups are passed here. The payment options group is not among them, and the
            // designer attaches no handler to its ExpandedStateChanging event.
            CollapseOtherGroups(sender, e, new UltraExpandableGroupBox[]
            {
                this.groupInvoiceOptions,
                this.groupCancellationNoteOptions,
                this.groupCreditNoteOptions,
                this.groupQuoteOptions,
                this.groupSalesOrderOptions,
                this.groupDeliveryNoteOptions,
                this.groupPrices,
                this.groupVat,
                this.groupGeneralOptions
            });
        }
    }
}
