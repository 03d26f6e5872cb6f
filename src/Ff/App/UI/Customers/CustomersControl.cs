/*
 * Builds the customers screen: a split panel with a customer search list and a create-customer
 * form on the left, five customer tabs on the right (contact, defaults, turnover, documents,
 * payment status), and a toolbar above. The constructor replaces the designer's toolbar captions
 * and tab texts with localized strings. Each tab's view is created lazily, when its tab is
 * activated or a Get*View method is called, and then cached in a field. Toolbar clicks are passed
 * to CustomersController by tool key. The controller accessors for the journal and defaults tabs
 * return null until that tab's view exists, and the tab panel stays disabled until IsEditable is
 * set to true.
 */
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.UI.Customers
{
    /// <summary>
    /// CustomersControl.
    /// </summary>
    public partial class CustomersControl : ControlBase, Logic.Customers.ICustomersView
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomersControl()
        {
            // InitializeComponent must run first: every lookup below finds a tool or tab by the
            // key the designer gave it (NewCustomer, Delete, ExportToExcel, ImportFromExcel,
            // ImportExportHelp; Details, Defaults, Turnover, Documents, Account), so renaming a
            // key in the designer also requires changing it here.
            InitializeComponent();
            // The captions set by the designer are overwritten with localized text, so a caption
            // edited in the designer does not show at run time.
            utm.Tools["NewCustomer"].SharedProps.Caption = Localization.Dialogs.ToolbarNewCustomer;
            utm.Tools["Delete"].SharedProps.Caption = Localization.Dialogs.ToolbarDelete;
            utm.Tools["ExportToExcel"].SharedProps.Caption = Localization.Dialogs.ToolbarExportToExcel;
            utm.Tools["ImportFromExcel"].SharedProps.Caption = Localization.Dialogs.ToolbarImportFromExcel;

            // The help tool appears only when a localized link exists for the import/export FAQ;
            // if the link is null or empty, the tool is hidden and keeps its designer caption.
            string importExportHelpLink = Localization.Link.Get(Localization.Links.FaqImportExportExcel);
            if (string.IsNullOrEmpty(importExportHelpLink))
            {
                utm.Tools["ImportExportHelp"].SharedProps.Visible = false;
            }
            else
            {
                utm.Tools["ImportExportHelp"].SharedProps.Caption = Localization.Dialogs.ToolbarImportExportHelp;
            }

            // Tabs are found by key, not by position; the designer order is Details, Defaults,
            // Turnover, Documents, Account, and changing that order has no effect on these lines.
            tabControl.Tabs["Details"].Text = Localization.Dialogs.TabCustomerDetails;
            tabControl.Tabs["Defaults"].Text = Localization.Dialogs.TabCustomerDefaults;
            tabControl.Tabs["Turnover"].Text = Localization.Dialogs.TabTurnover;
            tabControl.Tabs["Documents"].Text = Localization.Dialogs.TabDocumentJournal;
            tabControl.Tabs["Account"].Text = Localization.Dialogs.TabAccountJournal;
        }


        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override ControlControllerBase CreateController()
        {
            // The controller receives this control as its ICustomersView, and the Controller
            // property below relies on this concrete type.
            return new Logic.Customers.CustomersController(this);
        }

        /// <summary>
        /// Controller.
        /// </summary>
        public new Logic.Customers.CustomersController Controller
        {
            // This hides the base Controller with a typed version; the cast holds because
            // CreateController always returns a CustomersController.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (Logic.Customers.CustomersController)base.Controller; }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDocumentsJournalView GetDocumentsView()
        {
            // The documents journal is built in the Documents tab page the first time it is
            // requested; later calls return the cached documentsJournal.
            return GetView(ref documentsJournal, "Documents");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IAccountEntriesView GetAccountEntriesView()
        {
            return GetView(ref accountEntriesControl, "Account");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ITurnoverJournalView GetTurnoverView()
        {
            return GetView(ref turnoverJournal, "Turnover");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Logic.Customers.ICustomerDetailsView GetDetailsView()
        {
            // Details passes its tab page's control collection instead of a tab key, so it calls a
            // different GetView overload than the other four getters, which use the key-based
            // helper below.
            return GetView(ref detailsView, tabControl.Tabs["Details"].TabPage.Controls);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Logic.Customers.ICustomerDefaultsView GetDefaultsView()
        {
            return GetView(ref defaultsView, "Defaults");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private T GetView<T>(ref T view, string tabKey) where T : System.Windows.Forms.Control, new()
        {
            // The view is passed by ref so the caller's field is filled and cached; isCreated
            // tells this helper whether the call made a new view.
            bool isCreated;
            // The tab is resolved by key to its page, and the view is placed in that page's
            // Controls.
            GetView<T>(ref view, tabControl.Tabs[tabKey].TabPage.Controls, out isCreated);
            // OnSubViewCreated runs only when a view is first created, not on later cache hits, so
            // the controller hears about each new sub-view once.
            if (isCreated)
            {
                Controller.OnSubViewCreated();
            }
            return view;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ultraTabControl1_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
        {
            // journalView stays null for Details, Defaults and any unrecognized key, so only the
            // three journal tabs reach the send-provider refresh below.
            IJournalView journalView = null;
            // Activating a tab is what creates its view; for example, the first switch to Turnover
            // builds turnoverJournal, and after that the Turnover property stops returning null.
            switch (e.Tab.Key)
            {
                case "Details":
                    GetDetailsView();
                    break;
                case "Defaults":
                    GetDefaultsView();
                    break;
                case "Documents":
                    journalView = GetDocumentsView();
                    break;
                case "Account":
                    journalView = GetAccountEntriesView();
                    break;
                case "Turnover":
                    journalView = GetTurnoverView();
                    break;
            }
            // The send providers are refreshed on every activation of a journal tab, not only when
            // its view is first created.
            if(journalView != null)
            {
                (journalView.Controller as JournalController).View.UpdateSendProviders();
            }
        }

        /// <summary>
        /// Controller of Customer Turnover mini-journal.
        /// </summary>
        public TurnoverJournalController Turnover
		{
            // Returns null until the Turnover tab has been activated or GetTurnoverView has been
            // called.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return turnoverJournal != null ? turnoverJournal.Controller : null; }
		}

        /// <summary>
        /// Controller of Customer Documents mini-journal.
        /// </summary>
        public DocumentsJournalController Journal
        {
            // Returns null until the Documents view has been created through tab activation or
            // GetDocumentsView.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return documentsJournal != null ? documentsJournal.Controller : null; }
        }
        
        /// <summary>
        /// Controller of Customer Account Entries mini-journal.
        /// </summary>
        public AccountEntriesController Account
        {
            // Returns null until the Account view has been created through tab activation or
            // GetAccountEntriesView.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return accountEntriesControl != null ? accountEntriesControl.Controller : null; }
        }

        /// <summary>
        /// Controller of Customers list.
        /// </summary>
        public CustomerSearchListController SearchList
        {
            // The search list is created in InitializeComponent, so this accessor does not depend
            // on tab activity.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.searchListController.Controller; }
        }

        /// <summary>
        /// Return controller of the 'Details' tab.
        /// </summary>
        public Logic.Customers.CustomerDetailsController CustomerDetails
        {
            // Unlike the other tab accessors, this one goes through GetDetailsView, so reading it
            // creates the Details view if it does not exist yet.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GetDetailsView().Controller; }
        }

        /// <summary>
        /// Return controller of the 'Defaults' tab.
        /// </summary>
        public Logic.Customers.CustomerDefaultsController CustomerDefaults
        {
            // Returns null until the Defaults tab has been activated or GetDefaultsView has been
            // called; it does not create the view.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return defaultsView != null ? defaultsView.Controller : null; }
        }

        /// <summary>
        /// Return controller for the 'Create customer' control.
        /// </summary>
        public CreateCustomerController CreateCustomer
        {
            // createCustomerControl1 is the control hosted by the NewCustomer popup tool (its
            // ControlName in the designer), so this controller drives the same form that
            // HideCreateCustomer closes.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.createCustomerControl1.Controller; }
        }

        /// <summary>
        /// Hides create customer popup-window.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void HideCreateCustomer()
        {
            (utm.Tools["NewCustomer"] as Infragistics.Win.UltraWinToolbars.PopupControlContainerTool).ClosePopup();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Only the tool key is forwarded; the controller decides what Delete, ExportToExcel,
            // ImportFromExcel, ImportExportHelp and NewCustomer clicks do.
            this.Controller.OnToolClick(e.Tool.Key);
        }

        /// <summary>
        /// Gets or sets whether the customer tabs are enabled.
        /// </summary>
        public bool IsEditable
        {
            // Panel2 holds tabControl and is disabled in the designer, so all five tabs stay
            // unusable until the controller sets this to true.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return splitContainer1.Panel2.Enabled; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Disabling the panel also disables every tab view inside it, whether or not that
                // view has been created yet.
                splitContainer1.Panel2.Enabled = value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components owns utm, which was constructed with this container, so disposing
            // components also releases the toolbar manager; this happens only on an explicit
            // dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IView Members

        /// <summary>
        /// Gets or sets a value indicating whether the control and all its child controls are displayed.
        /// </summary>
        bool IView.Visible
        {
            // The explicit IView members forward to the base Control, so the controller reads and
            // sets this control's own visibility.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Visible;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the wait cursor should be displayed for this control, and for any child controls contained by this control.
        /// </summary>
        bool IView.UseWaitCursor
        {
            // UseWaitCursor set here also applies to child controls, including any tab views
            // created so far.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.UseWaitCursor;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.UseWaitCursor = value;
            }
        }

        #endregion

        #region IControlView Members

        /// <summary>
        /// Gets or sets a value indicating whether the control is enabled.
        /// </summary>
        bool IControlView.Enabled
        {
            // This is the whole control's Enabled state, separate from IsEditable, which affects
            // only the tab panel.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Enabled;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.Enabled = value;
            }
        }

        #endregion
    }
}
