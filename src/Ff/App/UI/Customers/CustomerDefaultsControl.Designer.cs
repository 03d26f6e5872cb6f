namespace Alrato.Ff.App.UI.Customers
{
    partial class CustomerDefaultsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupDeliveryNoteOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.deliveryNoteOptionsControl1 = new Alrato.Ff.App.UI.Settings.DeliveryNoteOptionsControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupSalesOrderOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.salesOrderOptionsControl1 = new Alrato.Ff.App.UI.Settings.SalesOrderOptionsControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupQuoteOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.quoteOptionsControl1 = new Alrato.Ff.App.UI.Settings.QuoteOptionsControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupCreditNoteOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.creditNoteOptionsControl1 = new Alrato.Ff.App.UI.Settings.CreditNoteOptionsControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupInvoiceOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.invoiceOptionsControl1 = new Alrato.Ff.App.UI.Settings.InvoiceOptionsControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupPrices = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.salesDocumentPriceOptionsControl1 = new Alrato.Ff.App.UI.Settings.SalesDocumentPriceOptionsControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupVat = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel7 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.salesDocumentVatOptionsControl1 = new Alrato.Ff.App.UI.Settings.SalesDocumentVatOptionsControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.groupGeneralOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel8 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.LanguageSettingsControl1 = new Alrato.Ff.App.UI.Settings.GeneralOptionsControl();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.groupCancellationNoteOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel9 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.cancellationNoteOptionsControl1 = new Alrato.Ff.App.UI.Settings.CancellationNoteOptionsControl();
            this.paymentOptionsGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel10 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.paymentOptionsControl1 = new Alrato.Ff.App.UI.Settings.PaymentOptionsControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeliveryNoteOptions)).BeginInit();
            this.groupDeliveryNoteOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryNoteOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSalesOrderOptions)).BeginInit();
            this.groupSalesOrderOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesOrderOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupQuoteOptions)).BeginInit();
            this.groupQuoteOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quoteOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCreditNoteOptions)).BeginInit();
            this.groupCreditNoteOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creditNoteOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupInvoiceOptions)).BeginInit();
            this.groupInvoiceOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPrices)).BeginInit();
            this.groupPrices.SuspendLayout();
            this.ultraExpandableGroupBoxPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesDocumentPriceOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVat)).BeginInit();
            this.groupVat.SuspendLayout();
            this.ultraExpandableGroupBoxPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesDocumentVatOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGeneralOptions)).BeginInit();
            this.groupGeneralOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LanguageSettingsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCancellationNoteOptions)).BeginInit();
            this.groupCancellationNoteOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cancellationNoteOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentOptionsGroup)).BeginInit();
            this.paymentOptionsGroup.SuspendLayout();
            this.ultraExpandableGroupBoxPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDeliveryNoteOptions
            // 
            this.groupDeliveryNoteOptions.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            this.groupDeliveryNoteOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDeliveryNoteOptions.Expanded = false;
            this.groupDeliveryNoteOptions.ExpandedSize = new System.Drawing.Size(690, 424);
            this.groupDeliveryNoteOptions.Location = new System.Drawing.Point(0, 135);
            this.groupDeliveryNoteOptions.Name = "groupDeliveryNoteOptions";
            this.groupDeliveryNoteOptions.Size = new System.Drawing.Size(690, 21);
            this.groupDeliveryNoteOptions.TabIndex = 22;
            this.groupDeliveryNoteOptions.Text = "Delivery note options";
            this.groupDeliveryNoteOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.deliveryNoteOptionsControl1);
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // deliveryNoteOptionsControl1
            // 
            this.deliveryNoteOptionsControl1.AutoSize = true;
            this.deliveryNoteOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.deliveryNoteOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.deliveryNoteOptionsControl1.Dirty = false;
            this.deliveryNoteOptionsControl1.DisableSaveOnNoAccess = true;
            this.deliveryNoteOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deliveryNoteOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.deliveryNoteOptionsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.deliveryNoteOptionsControl1.Name = "deliveryNoteOptionsControl1";
            this.deliveryNoteOptionsControl1.Size = new System.Drawing.Size(474, 171);
            this.deliveryNoteOptionsControl1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 104);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(690, 5);
            this.panel3.TabIndex = 18;
            // 
            // groupSalesOrderOptions
            // 
            this.groupSalesOrderOptions.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.groupSalesOrderOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupSalesOrderOptions.Expanded = false;
            this.groupSalesOrderOptions.ExpandedSize = new System.Drawing.Size(690, 390);
            this.groupSalesOrderOptions.Location = new System.Drawing.Point(0, 109);
            this.groupSalesOrderOptions.Name = "groupSalesOrderOptions";
            this.groupSalesOrderOptions.Size = new System.Drawing.Size(690, 21);
            this.groupSalesOrderOptions.TabIndex = 21;
            this.groupSalesOrderOptions.Text = "Order confirmation options";
            this.groupSalesOrderOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.salesOrderOptionsControl1);
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel3.Visible = false;
            // 
            // salesOrderOptionsControl1
            // 
            this.salesOrderOptionsControl1.AutoSize = true;
            this.salesOrderOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.salesOrderOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.salesOrderOptionsControl1.Dirty = false;
            this.salesOrderOptionsControl1.DisableSaveOnNoAccess = true;
            this.salesOrderOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.salesOrderOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.salesOrderOptionsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.salesOrderOptionsControl1.Name = "salesOrderOptionsControl1";
            this.salesOrderOptionsControl1.Size = new System.Drawing.Size(474, 171);
            this.salesOrderOptionsControl1.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 78);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(690, 5);
            this.panel5.TabIndex = 19;
            // 
            // groupQuoteOptions
            // 
            this.groupQuoteOptions.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.groupQuoteOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupQuoteOptions.Expanded = false;
            this.groupQuoteOptions.ExpandedSize = new System.Drawing.Size(690, 342);
            this.groupQuoteOptions.Location = new System.Drawing.Point(0, 83);
            this.groupQuoteOptions.Name = "groupQuoteOptions";
            this.groupQuoteOptions.Size = new System.Drawing.Size(690, 21);
            this.groupQuoteOptions.TabIndex = 20;
            this.groupQuoteOptions.Text = "Quote options";
            this.groupQuoteOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.quoteOptionsControl1);
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // quoteOptionsControl1
            // 
            this.quoteOptionsControl1.AutoSize = true;
            this.quoteOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.quoteOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.quoteOptionsControl1.Dirty = false;
            this.quoteOptionsControl1.DisableSaveOnNoAccess = true;
            this.quoteOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quoteOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.quoteOptionsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.quoteOptionsControl1.Name = "quoteOptionsControl1";
            this.quoteOptionsControl1.Size = new System.Drawing.Size(474, 171);
            this.quoteOptionsControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(690, 5);
            this.panel1.TabIndex = 23;
            // 
            // groupCreditNoteOptions
            // 
            this.groupCreditNoteOptions.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.groupCreditNoteOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupCreditNoteOptions.Expanded = false;
            this.groupCreditNoteOptions.ExpandedSize = new System.Drawing.Size(690, 381);
            this.groupCreditNoteOptions.Location = new System.Drawing.Point(0, 57);
            this.groupCreditNoteOptions.Name = "groupCreditNoteOptions";
            this.groupCreditNoteOptions.Size = new System.Drawing.Size(690, 21);
            this.groupCreditNoteOptions.TabIndex = 17;
            this.groupCreditNoteOptions.Text = "Credit note options";
            this.groupCreditNoteOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.creditNoteOptionsControl1);
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // creditNoteOptionsControl1
            // 
            this.creditNoteOptionsControl1.AutoSize = true;
            this.creditNoteOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.creditNoteOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.creditNoteOptionsControl1.Dirty = false;
            this.creditNoteOptionsControl1.DisableSaveOnNoAccess = true;
            this.creditNoteOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.creditNoteOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.creditNoteOptionsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.creditNoteOptionsControl1.Name = "creditNoteOptionsControl1";
            this.creditNoteOptionsControl1.Size = new System.Drawing.Size(474, 171);
            this.creditNoteOptionsControl1.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 26);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(690, 5);
            this.panel4.TabIndex = 16;
            // 
            // groupInvoiceOptions
            // 
            this.groupInvoiceOptions.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.groupInvoiceOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupInvoiceOptions.Expanded = false;
            this.groupInvoiceOptions.ExpandedSize = new System.Drawing.Size(690, 391);
            this.groupInvoiceOptions.Location = new System.Drawing.Point(0, 5);
            this.groupInvoiceOptions.Name = "groupInvoiceOptions";
            this.groupInvoiceOptions.Size = new System.Drawing.Size(690, 21);
            this.groupInvoiceOptions.TabIndex = 14;
            this.groupInvoiceOptions.Text = "Invoice options";
            this.groupInvoiceOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.invoiceOptionsControl1);
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(687, 276);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel5.Visible = false;
            // 
            // invoiceOptionsControl1
            // 
            this.invoiceOptionsControl1.AutoSize = true;
            this.invoiceOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.invoiceOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.invoiceOptionsControl1.Dirty = false;
            this.invoiceOptionsControl1.DisableSaveOnNoAccess = true;
            this.invoiceOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.invoiceOptionsControl1.Margin = new System.Windows.Forms.Padding(5);
            this.invoiceOptionsControl1.Name = "invoiceOptionsControl1";
            this.invoiceOptionsControl1.Size = new System.Drawing.Size(687, 276);
            this.invoiceOptionsControl1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(690, 5);
            this.panel2.TabIndex = 15;
            // 
            // groupPrices
            // 
            this.groupPrices.Controls.Add(this.ultraExpandableGroupBoxPanel6);
            this.groupPrices.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPrices.Expanded = false;
            this.groupPrices.ExpandedSize = new System.Drawing.Size(690, 125);
            this.groupPrices.Location = new System.Drawing.Point(0, 161);
            this.groupPrices.Name = "groupPrices";
            this.groupPrices.Size = new System.Drawing.Size(690, 21);
            this.groupPrices.TabIndex = 25;
            this.groupPrices.Text = "Prices";
            this.groupPrices.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.salesDocumentPriceOptionsControl1);
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel6.Visible = false;
            // 
            // salesDocumentPriceOptionsControl1
            // 
            this.salesDocumentPriceOptionsControl1.AutoSize = true;
            this.salesDocumentPriceOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.salesDocumentPriceOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.salesDocumentPriceOptionsControl1.Dirty = false;
            this.salesDocumentPriceOptionsControl1.DisableSaveOnNoAccess = true;
            this.salesDocumentPriceOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.salesDocumentPriceOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.salesDocumentPriceOptionsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.salesDocumentPriceOptionsControl1.MaximumSize = new System.Drawing.Size(420, 0);
            this.salesDocumentPriceOptionsControl1.Name = "salesDocumentPriceOptionsControl1";
            this.salesDocumentPriceOptionsControl1.Size = new System.Drawing.Size(420, 171);
            this.salesDocumentPriceOptionsControl1.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 130);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(690, 5);
            this.panel6.TabIndex = 24;
            // 
            // groupVat
            // 
            this.groupVat.Controls.Add(this.ultraExpandableGroupBoxPanel7);
            this.groupVat.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVat.Expanded = false;
            this.groupVat.ExpandedSize = new System.Drawing.Size(690, 131);
            this.groupVat.Location = new System.Drawing.Point(0, 187);
            this.groupVat.Name = "groupVat";
            this.groupVat.Size = new System.Drawing.Size(690, 21);
            this.groupVat.TabIndex = 27;
            this.groupVat.Text = "VAT";
            this.groupVat.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.salesDocumentVatOptionsControl1);
            this.ultraExpandableGroupBoxPanel7.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            this.ultraExpandableGroupBoxPanel7.Size = new System.Drawing.Size(660, 259);
            this.ultraExpandableGroupBoxPanel7.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel7.Visible = false;
            // 
            // salesDocumentVatOptionsControl1
            // 
            this.salesDocumentVatOptionsControl1.AutoSize = true;
            this.salesDocumentVatOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.salesDocumentVatOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.salesDocumentVatOptionsControl1.Dirty = false;
            this.salesDocumentVatOptionsControl1.DisableSaveOnNoAccess = true;
            this.salesDocumentVatOptionsControl1.Location = new System.Drawing.Point(3, 0);
            this.salesDocumentVatOptionsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.salesDocumentVatOptionsControl1.Name = "salesDocumentVatOptionsControl1";
            this.salesDocumentVatOptionsControl1.Size = new System.Drawing.Size(417, 153);
            this.salesDocumentVatOptionsControl1.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 156);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(690, 5);
            this.panel7.TabIndex = 26;
            // 
            // groupGeneralOptions
            // 
            this.groupGeneralOptions.Controls.Add(this.ultraExpandableGroupBoxPanel8);
            this.groupGeneralOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupGeneralOptions.Expanded = false;
            this.groupGeneralOptions.ExpandedSize = new System.Drawing.Size(690, 131);
            this.groupGeneralOptions.Location = new System.Drawing.Point(0, 213);
            this.groupGeneralOptions.Name = "groupGeneralOptions";
            this.groupGeneralOptions.Size = new System.Drawing.Size(690, 21);
            this.groupGeneralOptions.TabIndex = 29;
            this.groupGeneralOptions.Text = "General Options";
            this.groupGeneralOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.LanguageSettingsControl1);
            this.ultraExpandableGroupBoxPanel8.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            this.ultraExpandableGroupBoxPanel8.Size = new System.Drawing.Size(660, 259);
            this.ultraExpandableGroupBoxPanel8.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel8.Visible = false;
            // 
            // LanguageSettingsControl1
            // 
            this.LanguageSettingsControl1.AutoSize = true;
            this.LanguageSettingsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.LanguageSettingsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.LanguageSettingsControl1.Dirty = false;
            this.LanguageSettingsControl1.DisableSaveOnNoAccess = true;
            this.LanguageSettingsControl1.IsChangingCustomer = false;
            this.LanguageSettingsControl1.Location = new System.Drawing.Point(3, 0);
            this.LanguageSettingsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.LanguageSettingsControl1.Name = "LanguageSettingsControl1";
            this.LanguageSettingsControl1.PreferredSendMethod = null;
            this.LanguageSettingsControl1.Size = new System.Drawing.Size(650, 100);
            this.LanguageSettingsControl1.TabIndex = 0;
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 182);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(690, 5);
            this.panel8.TabIndex = 28;
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 208);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(690, 5);
            this.panel9.TabIndex = 30;
            // 
            // panel10
            // 
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 234);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(690, 5);
            this.panel10.TabIndex = 31;
            // 
            // groupCancellationNoteOptions
            // 
            this.groupCancellationNoteOptions.Controls.Add(this.ultraExpandableGroupBoxPanel9);
            this.groupCancellationNoteOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupCancellationNoteOptions.Expanded = false;
            this.groupCancellationNoteOptions.ExpandedSize = new System.Drawing.Size(690, 383);
            this.groupCancellationNoteOptions.Location = new System.Drawing.Point(0, 31);
            this.groupCancellationNoteOptions.Name = "groupCancellationNoteOptions";
            this.groupCancellationNoteOptions.Size = new System.Drawing.Size(690, 21);
            this.groupCancellationNoteOptions.TabIndex = 34;
            this.groupCancellationNoteOptions.Text = "Cancellation note options";
            this.groupCancellationNoteOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.groupVat_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel9
            // 
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.cancellationNoteOptionsControl1);
            this.ultraExpandableGroupBoxPanel9.Location = new System.Drawing.Point(-5455, -5417);
            this.ultraExpandableGroupBoxPanel9.Name = "ultraExpandableGroupBoxPanel9";
            this.ultraExpandableGroupBoxPanel9.Size = new System.Drawing.Size(684, 314);
            this.ultraExpandableGroupBoxPanel9.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel9.Visible = false;
            // 
            // cancellationNoteOptionsControl1
            // 
            this.cancellationNoteOptionsControl1.AutoSize = true;
            this.cancellationNoteOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.cancellationNoteOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.cancellationNoteOptionsControl1.Dirty = false;
            this.cancellationNoteOptionsControl1.DisableSaveOnNoAccess = true;
            this.cancellationNoteOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cancellationNoteOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.cancellationNoteOptionsControl1.Margin = new System.Windows.Forms.Padding(11);
            this.cancellationNoteOptionsControl1.Name = "cancellationNoteOptionsControl1";
            this.cancellationNoteOptionsControl1.Size = new System.Drawing.Size(684, 314);
            this.cancellationNoteOptionsControl1.TabIndex = 0;
            // 
            // paymentOptionsGroup
            // 
            this.paymentOptionsGroup.Controls.Add(this.ultraExpandableGroupBoxPanel10);
            this.paymentOptionsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.paymentOptionsGroup.Expanded = false;
            this.paymentOptionsGroup.ExpandedSize = new System.Drawing.Size(690, 380);
            this.paymentOptionsGroup.Location = new System.Drawing.Point(0, 239);
            this.paymentOptionsGroup.Name = "paymentOptionsGroup";
            this.paymentOptionsGroup.Size = new System.Drawing.Size(690, 21);
            this.paymentOptionsGroup.TabIndex = 35;
            this.paymentOptionsGroup.Text = "Payment Options";
            // 
            // ultraExpandableGroupBoxPanel10
            // 
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.paymentOptionsControl1);
            this.ultraExpandableGroupBoxPanel10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel10.Name = "ultraExpandableGroupBoxPanel10";
            this.ultraExpandableGroupBoxPanel10.Size = new System.Drawing.Size(660, 259);
            this.ultraExpandableGroupBoxPanel10.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel10.Visible = false;
            // 
            // paymentOptionsControl1
            // 
            this.paymentOptionsControl1.AutoSize = true;
            this.paymentOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.paymentOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.paymentOptionsControl1.Dirty = false;
            this.paymentOptionsControl1.DisableSaveOnNoAccess = true;
            this.paymentOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.paymentOptionsControl1.Name = "paymentOptionsControl1";
            this.paymentOptionsControl1.Size = new System.Drawing.Size(660, 259);
            this.paymentOptionsControl1.TabIndex = 0;
            // 
            // CustomerDefaultsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupGeneralOptions);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.groupVat);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.groupPrices);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.groupDeliveryNoteOptions);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.groupSalesOrderOptions);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.groupQuoteOptions);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupCreditNoteOptions);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.groupCancellationNoteOptions);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.paymentOptionsGroup);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.groupInvoiceOptions);
            this.Controls.Add(this.panel2);
            this.Name = "CustomerDefaultsControl";
            this.Size = new System.Drawing.Size(690, 591);
            ((System.ComponentModel.ISupportInitialize)(this.groupDeliveryNoteOptions)).EndInit();
            this.groupDeliveryNoteOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryNoteOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSalesOrderOptions)).EndInit();
            this.groupSalesOrderOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesOrderOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupQuoteOptions)).EndInit();
            this.groupQuoteOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quoteOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCreditNoteOptions)).EndInit();
            this.groupCreditNoteOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creditNoteOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupInvoiceOptions)).EndInit();
            this.groupInvoiceOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPrices)).EndInit();
            this.groupPrices.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesDocumentPriceOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVat)).EndInit();
            this.groupVat.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesDocumentVatOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGeneralOptions)).EndInit();
            this.groupGeneralOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LanguageSettingsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCancellationNoteOptions)).EndInit();
            this.groupCancellationNoteOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel9.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cancellationNoteOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentOptionsGroup)).EndInit();
            this.paymentOptionsGroup.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel10.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraExpandableGroupBox groupDeliveryNoteOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private Alrato.Ff.App.UI.Settings.DeliveryNoteOptionsControl deliveryNoteOptionsControl1;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupSalesOrderOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private Alrato.Ff.App.UI.Settings.SalesOrderOptionsControl salesOrderOptionsControl1;
        private System.Windows.Forms.Panel panel5;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupQuoteOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Alrato.Ff.App.UI.Settings.QuoteOptionsControl quoteOptionsControl1;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupCreditNoteOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Alrato.Ff.App.UI.Settings.CreditNoteOptionsControl creditNoteOptionsControl1;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupInvoiceOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private Alrato.Ff.App.UI.Settings.InvoiceOptionsControl invoiceOptionsControl1;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupPrices;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private Alrato.Ff.App.UI.Settings.SalesDocumentPriceOptionsControl salesDocumentPriceOptionsControl1;
        private System.Windows.Forms.Panel panel6;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupVat;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
        private Alrato.Ff.App.UI.Settings.SalesDocumentVatOptionsControl salesDocumentVatOptionsControl1;
        private System.Windows.Forms.Panel panel7;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupGeneralOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private Alrato.Ff.App.UI.Settings.GeneralOptionsControl LanguageSettingsControl1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupCancellationNoteOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel9;
        private Alrato.Ff.App.UI.Settings.CancellationNoteOptionsControl cancellationNoteOptionsControl1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox paymentOptionsGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel10;
        private Alrato.Ff.App.UI.Settings.PaymentOptionsControl paymentOptionsControl1;
    }
}
