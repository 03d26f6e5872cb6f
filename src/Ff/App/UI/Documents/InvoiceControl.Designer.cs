using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using DataObjects.NET.UI;

namespace Alrato.Ff.App.UI.Documents
{
    partial class InvoiceControl
    {
        #region private variables

        private InvoiceItemsControl items;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel2;
        private PaymentTermsDropDown paymentTermsDropDown1;
        private UltraLabel paymentLabel;
        private WinfraLabel originalInvoiceDatelbl;
        private WinfraDateTimeEditor originalInvoiceDate;
        private WinfraLabel originalInvoiceNumberlbl;
        private WinfraNumericEditor originalInvoiceNumber;

        #endregion

        #region constructors & destructors

        public InvoiceControl()
            : base()
        {
            this.InitializeComponent();
            ((Control)originalInvoiceNumberlbl).Text = Strings.InvoiceNumber + ":";
            ((Control)originalInvoiceDatelbl).Text = Strings.InvoiceDate + ":";
            this.SetDocumentNumberLabel(Voucher.GetVoucherName(typeof(Invoice)));
            this.SetDocumentNumber2Label("Rechnungskorrektur");
            this.SetDocumentNumber3Label("Korrekturrechnung");
            this.SetDocumentNumber4Label("Stornorechnung");
            ((Control)paymentLabel).Text = Dialogs.PaymentDate + ":";
        }

        protected override Logic.ControlControllerBase CreateController()
        {
            return new Logic.Documents.InvoiceController(this);
        }

        #endregion

        #region public properties

        public new Logic.Documents.InvoiceController Controller
        {
            get { return (Logic.Documents.InvoiceController)base.Controller; }
        }

        public new Logic.Shared.AddressChooserController DeliveryAddressChooser
        {
            get { return this.SecondAddressChooser; }
        }

        Logic.Documents.SalesDocumentController Logic.Documents.ISalesDocumentView.Controller
        {
            get { return this.Controller; }
        }

        public new Logic.Documents.InvoiceItemsController Items
        {
            get { return this.items.Controller; }
        }

        Logic.Documents.ItemsController Logic.Documents.IItemsDocumentView.Items
        {
            get { return this.Items; }
        }

        #endregion

        #region public methods

        public override void LoadCompanyProfileRelatedLists(CompanyProfile companyProfile)
        {
            base.LoadCompanyProfileRelatedLists(companyProfile);
            this.paymentTermsDropDown1.PaymentTerms = companyProfile.PaymentTerms;
            this.paymentTermsDropDown1.Reload();
        }

        public override void SetLocked(bool isLocked)
        {
            base.SetLocked(isLocked);
            paymentTermsDropDown1.ReadOnly = isLocked;
            originalInvoiceDate.ReadOnly = isLocked;
        }

        protected override void OnEditingObjectChanged()
        {
            if (this.EditingObject != null)
            {
                if (this.EditingObject is CancellationNote)
                {

                    CancellationNote cn = (CancellationNote)this.EditingObject;
                    items.ForceNegativeQuantities(true);

                    string cnTitle = CustomerChooser.SelectedCustomer.CancellationNoteOptions.CancellationNoteTitle;
                    if (cnTitle == null)
                    {
                        cnTitle = this.Controller.SelectedDocument.CompanyProfile.CancellationNoteOptions.CancellationNoteTitle;
                    }
                    if (cn.Status == DocumentStatus.Draft) // in edit wird bei Status Draft generell die aktuell zur Auswahl stehende Korrekturüberschrift gesetzt
                    {
                        cn.CancellationNoteTitle = cnTitle;
                    }
                    else
                    {
                        if (cn.CancellationNoteTitle != "")
                            cnTitle = cn.CancellationNoteTitle;
                    }
                    switch (cnTitle) // Korrekturrechnungstiteltausch
                    {
                        case "Rechnungskorrektur":
                            this.SwapDocumentNumberLabels('b');
                            break;
                        case "Korrekturrechnung":
                            this.SwapDocumentNumberLabels('c');
                            break;
                        case "Stornorechnung":
                            this.SwapDocumentNumberLabels('d');
                            break;
                    }

                    if (cn.Language.CultureName == "en")
                    {
                        this.SwapDocumentNumberLabels('e');
                    }

                    // Allgemeine Sichtbarkeitssetzungen für die Korrektur
                    this.ShowPaymentTerms = false;
                    this.ShowDeliveryDate = false;
                    ShowOriginalInvoiceDate = true;
                    ShowOriginalInvoiceNumber = true;
                    // Customer-Select abschalten
                    this.CustomerChooser.View.Enabled = false;
                }
                else
                {
                    items.ForceNegativeQuantities(false);
                    this.SwapDocumentNumberLabels('a'); // DocumentNumberLabels auf Standard vor jede Änderung zurücksetzen
                    ShowOriginalInvoiceDate = false;
                    ShowPaymentTerms = true;
                    ShowDeliveryDate = true;
                    ShowOriginalInvoiceNumber = false;
                }


                base.OnEditingObjectChanged();
                if (!(this.EditingObject is CancellationNote))
                {
                    this.CustomerChooser.View.Enabled = true;
                }

                if (this.EditingObject is CancellationNote)
                {
                    proceedWorkTool.Tools["CreateReminders"].SharedProps.Enabled = ((CancellationNote)this.Controller.SelectedDocument).AccountStatus == AccountEntryStatus.Open;
                    proceedWorkTool.Tools["RegisterPayment"].SharedProps.Enabled = ((CancellationNote)this.Controller.SelectedDocument).AccountStatus == AccountEntryStatus.Open;
                }
                else
                {
                    proceedWorkTool.Tools["CreateReminders"].SharedProps.Enabled = ((Invoice)this.Controller.SelectedDocument).AccountStatus == AccountEntryStatus.Open;
                    proceedWorkTool.Tools["RegisterPayment"].SharedProps.Enabled = ((Invoice)this.Controller.SelectedDocument).AccountStatus == AccountEntryStatus.Open;
                }

                if (Logic.UserSettings.Default.EnableCancellationNotes && !(this.EditingObject is CancellationNote))
                {
                    proceedWorkTool.Tools["CancelObject"].SharedProps.Enabled = ((Invoice)this.Controller.SelectedDocument).AccountStatus == AccountEntryStatus.Open;
                }
            }
        }

        public void PaymentTermsChanged()
        {
            Logic.TrackerbirdHelper.FeatureTrack("Invoice", "PaymentTermsChanged");
            if (Controller.SelectedDocument is Invoice)
            {
                try
                {
                    this.isSettingPaymentTerms = true;
                    paymentTermsDropDown1.Value = ((Invoice)Controller.SelectedDocument).PaymentTerms;
                }
                finally
                {
                    this.isSettingPaymentTerms = false;
                }
            }
        }

        public override void FillToolbars()
        {
            base.FillToolbars();
            this.AddTool(this.proceedWorkTool.Tools, "CopyDocument", Dialogs.ToolbarCreateCopy, null);
            if (Logic.UserSettings.Default.EnableCreateCreditNote)
            {
                this.AddTool(this.proceedWorkTool.Tools, "CreateCreditNote", Dialogs.ToolbarCreateCreditNote, null);
            }

            if (Logic.UserSettings.Default.EnableCancellationNotes)
            {
                this.AddTool(this.proceedWorkTool.Tools,
                    "CancelObject",
                    Dialogs.CancelDocumentTool,
                    null);
            }

            this.AddTool(this.proceedWorkTool.Tools, "CreateDeliveryNote", Dialogs.ToolbarCreateDeliveryNote, null);

            if (this.IncludeAContoMenuItem())
            {
                this.AddTool(this.proceedWorkTool.Tools, "CreateContinuingInvoice", Dialogs.ToolbarCreateContinuingInvoice, null);
            }

            this.AddTool(this.proceedWorkTool.Tools, "CreateReminders", Dialogs.ToolbarCreateReminder, null);

            this.AddTool(this.proceedWorkTool.Tools, "RegisterPayment", Dialogs.ToolbarRegisterPayment, null);

            this.AddTool(this.proceedWorkTool.Tools, "AppendItemsToDocument", Dialogs.ToolbarAppendItemsToDocument, null);

            this.AddTool(this.proceedWorkTool.Tools, "CopyToCustomers", Dialogs.ToolbarCopyToCustomers, null);
        }

        protected override void UpdateObjectDependentTools(bool enabled)
        {
            base.UpdateObjectDependentTools(enabled);
            if (this.EditingObject is CancellationNote == false)
            {
                if (enabled && this.CustomerChooser.SelectedCustomer != null)
                {
                    var cOptions = this.CustomerChooser.SelectedCustomer.InvoiceOptions;
                    var showCopyMenu = ((Invoice)EditingObject).Status == DocumentStatus.Sent && cOptions.ShowCopyMenuResolved;

                    this.copyTool.SharedProps.Visible = showCopyMenu;
                    if (!showCopyMenu || cOptions.HideFinalizeMenuOnCopyResolved)
                    {
                        finalizeTool.SharedProps.Visible = !showCopyMenu;
                    }

                    if (!finalizeTool.SharedProps.Visible)
                    {
                        SwapSendProviderMenus(finalizeTool.Tools, copyTool.Tools);
                    }
                    else
                    {
                        SwapSendProviderMenus(copyTool.Tools, finalizeTool.Tools);
                    }
                }
                else
                {
                    copyTool.SharedProps.Visible = false;
                    finalizeTool.SharedProps.Visible = true;
                }
                if (enabled)
                {
                    if (((Invoice)EditingObject).Status == DocumentStatus.Draft)
                    {
                        deleteObjectTool.SharedProps.Enabled = true;
                    }
                    else
                    {
                        deleteObjectTool.SharedProps.Enabled = false;
                    }

                    if (((Invoice)EditingObject).Status == DocumentStatus.Cancelled)
                    {
                        deleteObjectTool.SharedProps.Enabled = false;
                    }
                }
            }
            else
            {
                this.proceedWorkTool.SharedProps.Enabled = false;

                if (enabled && this.CustomerChooser.SelectedCustomer != null)
                {
                    var cOptions = this.CustomerChooser.SelectedCustomer.InvoiceOptions;
                    var show = ((CancellationNote)EditingObject).Status == DocumentStatus.Sent && cOptions.ShowCopyMenuResolved;

                    this.copyTool.SharedProps.Visible = show;
                    if (!show || cOptions.HideFinalizeMenuOnCopyResolved)
                    {
                        finalizeTool.SharedProps.Visible = !show;
                    }

                    if (!finalizeTool.SharedProps.Visible)
                    {
                        SwapSendProviderMenus(finalizeTool.Tools, copyTool.Tools);
                    }
                    else
                    {
                        SwapSendProviderMenus(copyTool.Tools, finalizeTool.Tools);
                    }
                }
                else
                {
                    copyTool.SharedProps.Visible = false;
                    finalizeTool.SharedProps.Visible = true;
                }
                if (enabled)
                {
                    if (((CancellationNote)EditingObject).Status == DocumentStatus.Draft)
                    {
                        deleteObjectTool.SharedProps.Enabled = true;
                    }
                    else
                    {
                        deleteObjectTool.SharedProps.Enabled = false;
                    }
                }
            }
        }


        private bool IncludeAContoMenuItem()
        {
            try
            {
                return Logic.DataContext.GetDomain(null).Cultures.DefaultCulture.Name.Equals("de", System.StringComparison.InvariantCultureIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        public override void SetInfoBar(string infoMessage)
        {
            base.SetInfoBar(infoMessage);
            Invoice invoice = this.Controller.SelectedDocument as Invoice;
            if (invoice == null)
            {
                btnRegisterPayment.Hide();
                btnRegisterDeposit.Hide();
                this.splitContainer2.Panel1Collapsed = true;
                return;
            }

            if (!invoice.IsLocked)
            {
                this.splitContainer2.Show();
            }
            bool hasOutstandingAmount = System.Math.Round(invoice.OutstandingAmount, 4) > 0m && invoice.Status == DocumentStatus.Sent;
            ShowRegisterPaymentOrDepositButton(invoice.IsLocked, hasOutstandingAmount);
        }

        private void ShowRegisterPaymentOrDepositButton(bool isLocked, bool hasOutstandingAmount)
        {
            splitContainer2.Panel1Collapsed = true;
            btnRegisterPayment.Hide();
            btnRegisterDeposit.Hide();
            ExtendSummaryControlForDeposits(150);
            if (isLocked && hasOutstandingAmount)
            {
                splitContainer2.Panel1Collapsed = false;
                btnRegisterPayment.Show();
                btnRegisterDeposit.Hide();
                ExtendSummaryControlForDeposits(150);
            }
            if (!isLocked)
            {

                if (Controller.SelectedDocument.Customer != null)
                {
                    DataObjects.NET.QueryResult res = Session.CreateQuery(GetQueryString()).Execute(DataObjects.NET.QueryOptions.KeepLocked);
                    if (res.Count > 0)
                    {
                        this.splitContainer2.Panel1Collapsed = false;
                        this.splitContainer2.Show();
                        btnRegisterPayment.Hide();
                        btnRegisterDeposit.Show();
                        ExtendSummaryControlForDeposits(210);
                        string deposits = "";
                        foreach (Voucher voucher in ((System.Collections.Generic.IEnumerable<Voucher>)Controller.SelectedDocument.RegisteredDeposits).Reverse())
                        {
                            Payment payment;
                            if ((payment = voucher as Payment) != null)
                            {
                                if (payment.OutstandingAmount == 0.0m)
                                {
                                    Controller.SelectedDocument.RegisteredDeposits.Remove(voucher);
                                }
                            }


                            deposits += (deposits == "" ? voucher.Name : ", " + voucher.Name);
                        }
                        if (deposits == "")
                        {
                            base.SetInfoBar(Dialogs.NoDepositsAssigned);
                        }
                        else
                        {
                            base.SetInfoBar(Dialogs.DepositsAssigned + ": " + deposits);
                        }
                    }
                    else
                    {
                        this.splitContainer2.Hide();
                        base.SetInfoBar("");
                    }
                }
                else
                {
                    this.splitContainer2.Hide();
                    base.SetInfoBar("");
                }
            }
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            Invoice invoice = this.Controller.SelectedDocument as Invoice;
            if (invoice != null)
            {
                bool hasOutstandingAmount = System.Math.Round(invoice.OutstandingAmount, 4) > 0m && invoice.Status == DocumentStatus.Sent;
                ShowRegisterPaymentOrDepositButton(invoice.IsLocked, hasOutstandingAmount);
            }
            base.OnVisibleChanged(e);
        }

        private string GetQueryString()
        {
            CompanyProfile cp = Controller.SelectedDocument.CompanyProfile;
            Customer cust = Controller.SelectedDocument.Customer;
            string queryString = "SELECT Payment Where {CompanyProfile} = " + (cp != null ? cp.ID.ToString() : "-1")
                + (cust == null ? "" : " And {Customer} = " + cust.ID)
                + " and {AccountStatus} = " + "1";
            return queryString;
        }

        #endregion

        #region public properties

        public bool ShowPaymentTerms
        {
            get { return paymentTermsDropDown1.Visible; }
            set
            {
                bm.SetBindingExpression(paymentTermsDropDown1, value ? "EditingObject.PaymentTerms" : string.Empty);
                paymentTermsDropDown1.Visible = paymentLabel.Visible = value;
            }
        }

        public bool ShowOriginalInvoiceDate
        {
            get { return originalInvoiceDate.Visible; }
            set
            {
                if (value == true)
                {
                    var cn = (CancellationNote)this.Controller.SelectedObject;
                    originalInvoiceDate.Value = cn.OriginalInvoiceDate;
                }
                originalInvoiceDate.Visible = originalInvoiceDatelbl.Visible = value;
            }
        }

        public bool ShowOriginalInvoiceNumber
        {

            get { return originalInvoiceNumber.Visible; }
            set
            {
                if (value == true)
                {

                    var cn = (CancellationNote)this.Controller.SelectedObject;
                    originalInvoiceNumber.Text = cn.OriginalInvoiceNumber.ToString();

                }
                originalInvoiceNumber.Visible = originalInvoiceNumberlbl.Visible = value;
            }
        }

        private void originalInvoiceDate_ValueChanged(object sender, System.EventArgs e)
        {
            var cn = (CancellationNote)this.Controller.SelectedObject;
            if (cn.OriginalInvoiceDate != null && originalInvoiceDate.Value != null)
            {
                if (((System.DateTime)originalInvoiceDate.Value) != cn.OriginalInvoiceDate)
                    cn.OriginalInvoiceDate = (System.DateTime)originalInvoiceDate.Value;
            }

        }

        #endregion
        #region event handlers

        private void paymentTermsDropDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (!this.isSettingPaymentTerms)
                this.Controller.PaymentTermsSelected(paymentTermsDropDown1.Value);
        }

        #endregion

        #region private variables

        private bool isSettingPaymentTerms = false;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.items = new InvoiceItemsControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.originalInvoiceNumberlbl = new WinfraLabel();
            this.paymentTermsDropDown1 = new PaymentTermsDropDown();
            this.paymentLabel = new Infragistics.Win.Misc.UltraLabel();
            this.originalInvoiceDatelbl = new WinfraLabel();
            this.originalInvoiceDate = new WinfraDateTimeEditor();
            this.originalInvoiceNumber = new WinfraNumericEditor();
            this.mainPanel.SuspendLayout();
            this.moreOptionsPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.items)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTermsDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalInvoiceDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalInvoiceNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // mainPanel
            //
            this.bm.SetBindingExpression(this.mainPanel, null);
            this.mainPanel.Controls.Add(this.items);
            this.mainPanel.Size = new System.Drawing.Size(851, 307);
            //
            // summaryPanel
            //
            this.bm.SetBindingExpression(this.summaryPanel, null);
            this.summaryPanel.Size = new System.Drawing.Size(254, 265);
            //
            // moreOptionsTopPanel
            //
            this.bm.SetBindingExpression(this.moreOptionsTopPanel, null);
            this.moreOptionsTopPanel.Size = new System.Drawing.Size(216, 27);
            //
            // moreOptionsBottomPanel
            //
            this.bm.SetBindingExpression(this.moreOptionsBottomPanel, null);
            //
            // moreOptionsPanel2
            //
            this.bm.SetBindingExpression(this.moreOptionsPanel2, null);
            this.moreOptionsPanel2.Controls.Add(this.tableLayoutPanel2);
            this.moreOptionsPanel2.Size = new System.Drawing.Size(226, 82);
            //
            // splitContainer2
            //
            this.bm.SetBindingExpression(this.splitContainer2, null);

            this.bm.SetBindingExpression(this.splitContainer2.Panel1, null);
            this.bm.SetBindingExpression(this.splitContainer2.Panel2, null);
            this.bm.SetBindingExpression(this.btnRegisterPayment, null);
            this.bm.SetBindingExpression(this.btnRegisterDeposit, null);

            //
            // items
            //
            this.items.AddProductEnabled = true;
            this.items.AutoSize = true;
            this.bm.SetBindingExpression(this.items, null);
            this.items.Cursor = Cursors.Default;
            this.items.DateColumnVisible = true;
            this.items.Dirty = false;
            this.items.DisableSaveOnNoAccess = true;
            this.items.Dock = System.Windows.Forms.DockStyle.Fill;
            this.items.Location = new System.Drawing.Point(0, 0);
            this.items.Name = "items";
            this.items.ShowAddProductList = false;
            this.items.Size = new System.Drawing.Size(851, 307);
            this.items.TabIndex = 7;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.AutoSize = true;
            this.bm.SetBindingExpression(this.tableLayoutPanel2, null);
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.Controls.Add(this.originalInvoiceNumberlbl, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.paymentTermsDropDown1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.paymentLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.originalInvoiceDatelbl, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.originalInvoiceDate, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.originalInvoiceNumber, 1, 2);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(226, 82);
            this.tableLayoutPanel2.TabIndex = 1;
            //
            // originalInvoiceNumberlbl
            //
            this.originalInvoiceNumberlbl.AutoSize = true;
            this.bm.SetBindingExpression(this.originalInvoiceNumberlbl, null);
            this.originalInvoiceNumberlbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.originalInvoiceNumberlbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.originalInvoiceNumberlbl.Location = new System.Drawing.Point(3, 57);
            this.originalInvoiceNumberlbl.MinimumSize = new System.Drawing.Size(108, 21);
            this.originalInvoiceNumberlbl.Name = "originalInvoiceNumberlbl";
            this.originalInvoiceNumberlbl.Size = new System.Drawing.Size(129, 22);
            this.originalInvoiceNumberlbl.TabIndex = 10;
            this.originalInvoiceNumberlbl.Text = "Original invoice number:";
            this.originalInvoiceNumberlbl.Visible = false;
            //
            // paymentTermsDropDown1
            //
            this.paymentTermsDropDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.paymentTermsDropDown1, null);
            this.paymentTermsDropDown1.DataEnabled = true;
            this.paymentTermsDropDown1.Location = new System.Drawing.Point(85, 3);
            this.paymentTermsDropDown1.Name = "paymentTermsDropDown1";
            this.paymentTermsDropDown1.NoneSelectedText = null;
            this.paymentTermsDropDown1.Size = new System.Drawing.Size(85, 21);
            this.paymentTermsDropDown1.TabIndex = 0;
            this.paymentTermsDropDown1.Visible = false;
            this.paymentTermsDropDown1.ValueChanged += new System.EventHandler(this.paymentTermsDropDown_ValueChanged);
            //
            // paymentLabel
            //
            this.bm.SetBindingExpression(this.paymentLabel, null);
            this.paymentLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentLabel.Location = new System.Drawing.Point(3, 3);
            this.paymentLabel.Name = "paymentLabel";
            this.paymentLabel.Size = new System.Drawing.Size(76, 21);
            this.paymentLabel.TabIndex = 1;
            this.paymentLabel.Text = "Payment:";
            this.paymentLabel.Visible = false;
            //
            // originalInvoiceDatelbl
            //
            this.originalInvoiceDatelbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.originalInvoiceDatelbl, null);
            this.originalInvoiceDatelbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.originalInvoiceDatelbl.Location = new System.Drawing.Point(3, 30);
            this.originalInvoiceDatelbl.Name = "originalInvoiceDatelbl";
            this.originalInvoiceDatelbl.Size = new System.Drawing.Size(129, 21);
            this.originalInvoiceDatelbl.TabIndex = 5;
            this.originalInvoiceDatelbl.Text = "Invoice date:";
            this.originalInvoiceDatelbl.Visible = false;
            //
            // originalInvoiceDate
            //
            this.originalInvoiceDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.originalInvoiceDate.AutoShowTime = false;
            this.bm.SetBindingExpression(this.originalInvoiceDate, null);
            this.originalInvoiceDate.DataReadOnly = true;
            this.originalInvoiceDate.DateTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.originalInvoiceDate.Location = new System.Drawing.Point(138, 30);
            this.originalInvoiceDate.MaskInput = "";
            this.originalInvoiceDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.originalInvoiceDate.Name = "originalInvoiceDate";
            this.originalInvoiceDate.ReadOnly = false;
            this.originalInvoiceDate.Size = new System.Drawing.Size(85, 21);
            this.originalInvoiceDate.TabIndex = 6;
            this.originalInvoiceDate.Value = null;
            this.originalInvoiceDate.Visible = false;
            this.originalInvoiceDate.ValueChanged += new System.EventHandler(this.originalInvoiceDate_ValueChanged);
            //
            // originalInvoiceNumber
            //
            this.originalInvoiceNumber.AutoSize = false;
            this.bm.SetBindingExpression(this.originalInvoiceNumber, null);
            this.originalInvoiceNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.originalInvoiceNumber.FormatString = "";
            this.originalInvoiceNumber.Location = new System.Drawing.Point(138, 57);
            this.originalInvoiceNumber.MaskInput = "nnnnnnnnn";
            this.originalInvoiceNumber.MinValue = 0;
            this.originalInvoiceNumber.Name = "originalInvoiceNumber";
            this.originalInvoiceNumber.Nullable = true;
            this.originalInvoiceNumber.PromptChar = ' ';
            this.originalInvoiceNumber.ReadOnly = true;
            this.originalInvoiceNumber.Size = new System.Drawing.Size(85, 22);
            this.originalInvoiceNumber.StyleSetName = "DocumentNumber";
            this.originalInvoiceNumber.TabIndex = 11;
            this.originalInvoiceNumber.Visible = false;
            //
            // InvoiceControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Name = "InvoiceControl";
            this.ShowDeliveryDate = true;
            this.Size = new System.Drawing.Size(851, 768);

            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.moreOptionsPanel2.ResumeLayout(false);
            this.moreOptionsPanel2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.items)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTermsDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalInvoiceDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalInvoiceNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
