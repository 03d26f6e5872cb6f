namespace Alrato.Ff.App.UI.Settings
{
	using System.Windows.Forms;

	using Alrato.Ff.App.Logic;
	using Alrato.Ff.App.Logic.Settings;
	using Translation = Alrato.Ff.Localization;

	public class DocumentOptionsControl : ControlBase, IDocumentOptionsView
	{
		public DocumentOptionsControl()
			: base()
		{
			this.InitializeComponent();

			this.EnableBindingManager = true;

            this.groupInvoiceOptions.Text = Translation.Dialogs.InvoiceOptions;
            this.paymentOptionsGroup.Text = Translation.Strings.PaymentOptions;
            this.groupCancellationNoteOptions.Text = Translation.Dialogs.CancellationNoteOptions;
            this.groupCreditNoteOptions.Text = Translation.Dialogs.CreditNoteOptions;
            this.groupQuoteOptions.Text = Translation.Dialogs.QuoteOptions;
            this.groupSalesOrderOptions.Text = Translation.Dialogs.OrderConfirmationOptions;
            this.groupDeliveryNoteOptions.Text = Translation.Dialogs.DeliveryNoteOptions;
            this.groupPaymentTerms.Text = Translation.Dialogs.PaymentTerms;
            this.groupReminderTerms.Text = Translation.Dialogs.ReminderTerms;
            this.groupGeneralOptions.Text = Translation.Dialogs.GeneralOptions;

            this.groupCancellationNoteOptions.Visible = UserSettings.Default.EnableCancellationNotes;
            this.panel1.Visible = UserSettings.Default.EnableCancellationNotes;
		}

		protected override ControlControllerBase CreateController()
		{
			return new DocumentOptionsController(this);
		}

		public DocumentOptionsController Controller
		{
			get
			{
				return (DocumentOptionsController)base.Controller;
			}
		}

        public void ActivatePaymentTerms()
        {
            this.groupPaymentTerms.Expanded = true;
        }


        private void group_ExpandedStateChanging(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.CollapseOtherGroups(sender, e, 
                this.groupInvoiceOptions, this.paymentOptionsGroup, this.groupCancellationNoteOptions, this.groupCreditNoteOptions, this.groupQuoteOptions,
                this.groupSalesOrderOptions, this.groupDeliveryNoteOptions, this.groupReminderTerms, this.groupPaymentTerms, this.groupGeneralOptions);
        }

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupInvoiceOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.invoiceOptionsControl1 = new Alrato.Ff.App.UI.Settings.InvoiceOptionsControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupCreditNoteOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.creditNoteOptionsControl1 = new Alrato.Ff.App.UI.Settings.CreditNoteOptionsControl();
            this.groupQuoteOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.quoteOptionsControl1 = new Alrato.Ff.App.UI.Settings.QuoteOptionsControl();
            this.groupSalesOrderOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.salesOrderOptionsControl1 = new Alrato.Ff.App.UI.Settings.SalesOrderOptionsControl();
            this.groupDeliveryNoteOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.deliveryNoteOptionsControl1 = new Alrato.Ff.App.UI.Settings.DeliveryNoteOptionsControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupPaymentTerms = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.paymentTermsControl1 = new Alrato.Ff.App.UI.Settings.PaymentTermsControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupReminderTerms = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel7 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.reminderTermsControl1 = new Alrato.Ff.App.UI.Settings.ReminderTermsControl();
            this.groupGeneralOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel8 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.LanguageSettingsControl1 = new Alrato.Ff.App.UI.Settings.GeneralOptionsControl();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.groupCancellationNoteOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel10 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.cancellationNoteOptionsControl1 = new Alrato.Ff.App.UI.Settings.CancellationNoteOptionsControl();
            this.ultraExpandableGroupBoxPanel9 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.creditNoteOptionsControl2 = new Alrato.Ff.App.UI.Settings.CreditNoteOptionsControl();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.paymentOptionsGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel11 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.paymentOptionsControl1 = new Alrato.Ff.App.UI.Settings.PaymentOptionsControl();
            this.panel11 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.groupInvoiceOptions)).BeginInit();
            this.groupInvoiceOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCreditNoteOptions)).BeginInit();
            this.groupCreditNoteOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creditNoteOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupQuoteOptions)).BeginInit();
            this.groupQuoteOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quoteOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSalesOrderOptions)).BeginInit();
            this.groupSalesOrderOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesOrderOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeliveryNoteOptions)).BeginInit();
            this.groupDeliveryNoteOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryNoteOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPaymentTerms)).BeginInit();
            this.groupPaymentTerms.SuspendLayout();
            this.ultraExpandableGroupBoxPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTermsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupReminderTerms)).BeginInit();
            this.groupReminderTerms.SuspendLayout();
            this.ultraExpandableGroupBoxPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reminderTermsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGeneralOptions)).BeginInit();
            this.groupGeneralOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LanguageSettingsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCancellationNoteOptions)).BeginInit();
            this.groupCancellationNoteOptions.SuspendLayout();
            this.ultraExpandableGroupBoxPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cancellationNoteOptionsControl1)).BeginInit();
            this.ultraExpandableGroupBoxPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creditNoteOptionsControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentOptionsGroup)).BeginInit();
            this.paymentOptionsGroup.SuspendLayout();
            this.ultraExpandableGroupBoxPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // groupInvoiceOptions
            // 
            this.bm.SetBindingExpression((object)(this.groupInvoiceOptions), ((string)(null)));
            this.groupInvoiceOptions.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.groupInvoiceOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupInvoiceOptions.ExpandedSize = new System.Drawing.Size(666, 412);
            this.groupInvoiceOptions.Location = new System.Drawing.Point(0, 5);
            this.groupInvoiceOptions.Name = "groupInvoiceOptions";
            this.groupInvoiceOptions.Size = new System.Drawing.Size(666, 412);
            this.groupInvoiceOptions.TabIndex = 7;
            this.groupInvoiceOptions.Text = "Invoice options";
            this.groupInvoiceOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel5), ((string)(null)));
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.invoiceOptionsControl1);
            this.ultraExpandableGroupBoxPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(660, 390);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            // 
            // invoiceOptionsControl1
            // 
            this.invoiceOptionsControl1.AutoSize = true;
            this.invoiceOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.invoiceOptionsControl1), ((string)(null)));
            this.invoiceOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.invoiceOptionsControl1.Dirty = false;
            this.invoiceOptionsControl1.DisableSaveOnNoAccess = true;
            this.invoiceOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.invoiceOptionsControl1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.invoiceOptionsControl1.Name = "invoiceOptionsControl1";
            this.invoiceOptionsControl1.Size = new System.Drawing.Size(660, 390);
            this.invoiceOptionsControl1.TabIndex = 0;
            // 
            // panel2
            // 
            this.bm.SetBindingExpression((object)(this.panel2), ((string)(null)));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(666, 5);
            this.panel2.TabIndex = 8;
            // 
            // groupCreditNoteOptions
            // 
            this.bm.SetBindingExpression((object)(this.groupCreditNoteOptions), ((string)(null)));
            this.groupCreditNoteOptions.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.groupCreditNoteOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupCreditNoteOptions.Expanded = false;
            this.groupCreditNoteOptions.ExpandedSize = new System.Drawing.Size(666, 338);
            this.groupCreditNoteOptions.Location = new System.Drawing.Point(0, 474);
            this.groupCreditNoteOptions.Name = "groupCreditNoteOptions";
            this.groupCreditNoteOptions.Size = new System.Drawing.Size(666, 21);
            this.groupCreditNoteOptions.TabIndex = 9;
            this.groupCreditNoteOptions.Text = "Credit note options";
            this.groupCreditNoteOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel1), ((string)(null)));
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.creditNoteOptionsControl1);
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(660, 316);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // creditNoteOptionsControl1
            // 
            this.creditNoteOptionsControl1.AutoSize = true;
            this.creditNoteOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.creditNoteOptionsControl1), ((string)(null)));
            this.creditNoteOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.creditNoteOptionsControl1.Dirty = false;
            this.creditNoteOptionsControl1.DisableSaveOnNoAccess = true;
            this.creditNoteOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.creditNoteOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.creditNoteOptionsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.creditNoteOptionsControl1.Name = "creditNoteOptionsControl1";
            this.creditNoteOptionsControl1.Size = new System.Drawing.Size(660, 316);
            this.creditNoteOptionsControl1.TabIndex = 0;
            // 
            // groupQuoteOptions
            // 
            this.bm.SetBindingExpression((object)(this.groupQuoteOptions), ((string)(null)));
            this.groupQuoteOptions.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.groupQuoteOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupQuoteOptions.Expanded = false;
            this.groupQuoteOptions.ExpandedSize = new System.Drawing.Size(666, 338);
            this.groupQuoteOptions.Location = new System.Drawing.Point(0, 500);
            this.groupQuoteOptions.Name = "groupQuoteOptions";
            this.groupQuoteOptions.Size = new System.Drawing.Size(666, 21);
            this.groupQuoteOptions.TabIndex = 10;
            this.groupQuoteOptions.Text = "Quote options";
            this.groupQuoteOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel2), ((string)(null)));
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.quoteOptionsControl1);
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // quoteOptionsControl1
            // 
            this.quoteOptionsControl1.AutoSize = true;
            this.quoteOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.quoteOptionsControl1), ((string)(null)));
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
            // groupSalesOrderOptions
            // 
            this.bm.SetBindingExpression((object)(this.groupSalesOrderOptions), ((string)(null)));
            this.groupSalesOrderOptions.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.groupSalesOrderOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupSalesOrderOptions.Expanded = false;
            this.groupSalesOrderOptions.ExpandedSize = new System.Drawing.Size(666, 336);
            this.groupSalesOrderOptions.Location = new System.Drawing.Point(0, 526);
            this.groupSalesOrderOptions.Name = "groupSalesOrderOptions";
            this.groupSalesOrderOptions.Size = new System.Drawing.Size(666, 21);
            this.groupSalesOrderOptions.TabIndex = 11;
            this.groupSalesOrderOptions.Text = "Order confirmation options";
            this.groupSalesOrderOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel3), ((string)(null)));
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.salesOrderOptionsControl1);
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel3.Visible = false;
            // 
            // salesOrderOptionsControl1
            // 
            this.salesOrderOptionsControl1.AutoSize = true;
            this.salesOrderOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.salesOrderOptionsControl1), ((string)(null)));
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
            // groupDeliveryNoteOptions
            // 
            this.bm.SetBindingExpression((object)(this.groupDeliveryNoteOptions), ((string)(null)));
            this.groupDeliveryNoteOptions.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            this.groupDeliveryNoteOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDeliveryNoteOptions.Expanded = false;
            this.groupDeliveryNoteOptions.ExpandedSize = new System.Drawing.Size(666, 338);
            this.groupDeliveryNoteOptions.Location = new System.Drawing.Point(0, 552);
            this.groupDeliveryNoteOptions.Name = "groupDeliveryNoteOptions";
            this.groupDeliveryNoteOptions.Size = new System.Drawing.Size(666, 21);
            this.groupDeliveryNoteOptions.TabIndex = 12;
            this.groupDeliveryNoteOptions.Text = "Delivery note options";
            this.groupDeliveryNoteOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel4), ((string)(null)));
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.deliveryNoteOptionsControl1);
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // deliveryNoteOptionsControl1
            // 
            this.deliveryNoteOptionsControl1.AutoSize = true;
            this.deliveryNoteOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.deliveryNoteOptionsControl1), ((string)(null)));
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
            // panel1
            // 
            this.bm.SetBindingExpression((object)(this.panel1), ((string)(null)));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 443);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(666, 5);
            this.panel1.TabIndex = 13;
            // 
            // panel3
            // 
            this.bm.SetBindingExpression((object)(this.panel3), ((string)(null)));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 495);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(666, 5);
            this.panel3.TabIndex = 9;
            // 
            // panel4
            // 
            this.bm.SetBindingExpression((object)(this.panel4), ((string)(null)));
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 417);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(666, 5);
            this.panel4.TabIndex = 9;
            // 
            // panel5
            // 
            this.bm.SetBindingExpression((object)(this.panel5), ((string)(null)));
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 469);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(666, 5);
            this.panel5.TabIndex = 9;
            // 
            // groupPaymentTerms
            // 
            this.bm.SetBindingExpression((object)(this.groupPaymentTerms), ((string)(null)));
            this.groupPaymentTerms.Controls.Add(this.ultraExpandableGroupBoxPanel6);
            this.groupPaymentTerms.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPaymentTerms.Expanded = false;
            this.groupPaymentTerms.ExpandedSize = new System.Drawing.Size(666, 367);
            this.groupPaymentTerms.Location = new System.Drawing.Point(0, 578);
            this.groupPaymentTerms.Name = "groupPaymentTerms";
            this.groupPaymentTerms.Size = new System.Drawing.Size(666, 21);
            this.groupPaymentTerms.TabIndex = 15;
            this.groupPaymentTerms.Text = "Payment terms";
            this.groupPaymentTerms.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel6), ((string)(null)));
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.paymentTermsControl1);
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.Size = new System.Drawing.Size(474, 171);
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel6.Visible = false;
            // 
            // paymentTermsControl1
            // 
            this.paymentTermsControl1.AutoSize = true;
            this.paymentTermsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.paymentTermsControl1), ((string)(null)));
            this.paymentTermsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.paymentTermsControl1.Dirty = false;
            this.paymentTermsControl1.DisableSaveOnNoAccess = true;
            this.paymentTermsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentTermsControl1.Location = new System.Drawing.Point(0, 0);
            this.paymentTermsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.paymentTermsControl1.MaximumSize = new System.Drawing.Size(650, 0);
            this.paymentTermsControl1.Name = "paymentTermsControl1";
            this.paymentTermsControl1.Size = new System.Drawing.Size(474, 171);
            this.paymentTermsControl1.TabIndex = 0;
            // 
            // panel6
            // 
            this.bm.SetBindingExpression((object)(this.panel6), ((string)(null)));
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 521);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(666, 5);
            this.panel6.TabIndex = 14;
            // 
            // groupReminderTerms
            // 
            this.bm.SetBindingExpression((object)(this.groupReminderTerms), ((string)(null)));
            this.groupReminderTerms.Controls.Add(this.ultraExpandableGroupBoxPanel7);
            this.groupReminderTerms.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupReminderTerms.Expanded = false;
            this.groupReminderTerms.ExpandedSize = new System.Drawing.Size(666, 476);
            this.groupReminderTerms.Location = new System.Drawing.Point(0, 604);
            this.groupReminderTerms.Name = "groupReminderTerms";
            this.groupReminderTerms.Size = new System.Drawing.Size(666, 21);
            this.groupReminderTerms.TabIndex = 17;
            this.groupReminderTerms.Text = "Reminder terms";
            this.groupReminderTerms.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel7), ((string)(null)));
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.reminderTermsControl1);
            this.ultraExpandableGroupBoxPanel7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            this.ultraExpandableGroupBoxPanel7.Size = new System.Drawing.Size(660, 259);
            this.ultraExpandableGroupBoxPanel7.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel7.Visible = false;
            // 
            // panel7
            // 
            this.bm.SetBindingExpression((object)(this.panel7), ((string)(null)));
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 547);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(666, 5);
            this.panel7.TabIndex = 16;
            // 
            // reminderTermsControl1
            // 
            this.reminderTermsControl1.AutoSize = true;
            this.reminderTermsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.reminderTermsControl1), ((string)(null)));
            this.reminderTermsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.reminderTermsControl1.Dirty = false;
            this.reminderTermsControl1.DisableSaveOnNoAccess = true;
            this.reminderTermsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reminderTermsControl1.Location = new System.Drawing.Point(0, 0);
            this.reminderTermsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.reminderTermsControl1.Name = "reminderTermsControl1";
            this.reminderTermsControl1.Size = new System.Drawing.Size(660, 259);
            this.reminderTermsControl1.TabIndex = 0;
            // 
            // groupGeneralOptions
            // 
            this.bm.SetBindingExpression((object)(this.groupGeneralOptions), ((string)(null)));
            this.groupGeneralOptions.Controls.Add(this.ultraExpandableGroupBoxPanel8);
            this.groupGeneralOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupGeneralOptions.Expanded = false;
            this.groupGeneralOptions.ExpandedSize = new System.Drawing.Size(666, 99);
            this.groupGeneralOptions.Location = new System.Drawing.Point(0, 630);
            this.groupGeneralOptions.Name = "groupGeneralOptions";
            this.groupGeneralOptions.Size = new System.Drawing.Size(666, 21);
            this.groupGeneralOptions.TabIndex = 19;
            this.groupGeneralOptions.Text = "General Options";
            this.groupGeneralOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel8), ((string)(null)));
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.LanguageSettingsControl1);
            this.ultraExpandableGroupBoxPanel8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            this.ultraExpandableGroupBoxPanel8.Size = new System.Drawing.Size(660, 259);
            this.ultraExpandableGroupBoxPanel8.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel8.Visible = false;
            // 
            // LanguageSettingsControl1
            // 
            this.LanguageSettingsControl1.AutoSize = true;
            this.LanguageSettingsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.LanguageSettingsControl1), ((string)(null)));
            this.LanguageSettingsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.LanguageSettingsControl1.Dirty = false;
            this.LanguageSettingsControl1.DisableSaveOnNoAccess = true;
            this.LanguageSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LanguageSettingsControl1.IsChangingCustomer = false;
            this.LanguageSettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.LanguageSettingsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.LanguageSettingsControl1.Name = "LanguageSettingsControl1";
            this.LanguageSettingsControl1.PreferredSendMethod = null;
            this.LanguageSettingsControl1.Size = new System.Drawing.Size(660, 259);
            this.LanguageSettingsControl1.TabIndex = 0;
            // 
            // panel8
            // 
            this.bm.SetBindingExpression((object)(this.panel8), ((string)(null)));
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 573);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(666, 5);
            this.panel8.TabIndex = 18;
            // 
            // panel10
            // 
            this.bm.SetBindingExpression((object)(this.panel10), ((string)(null)));
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 599);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(666, 5);
            this.panel10.TabIndex = 21;
            // 
            // panel9
            // 
            this.bm.SetBindingExpression((object)(this.panel9), ((string)(null)));
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 625);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(666, 5);
            this.panel9.TabIndex = 22;
            // 
            // groupCancellationNoteOptions
            // 
            this.bm.SetBindingExpression((object)(this.groupCancellationNoteOptions), ((string)(null)));
            this.groupCancellationNoteOptions.Controls.Add(this.ultraExpandableGroupBoxPanel10);
            this.groupCancellationNoteOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupCancellationNoteOptions.Expanded = false;
            this.groupCancellationNoteOptions.ExpandedSize = new System.Drawing.Size(666, 430);
            this.groupCancellationNoteOptions.Location = new System.Drawing.Point(0, 448);
            this.groupCancellationNoteOptions.Name = "groupCancellationNoteOptions";
            this.groupCancellationNoteOptions.Size = new System.Drawing.Size(666, 21);
            this.groupCancellationNoteOptions.TabIndex = 23;
            this.groupCancellationNoteOptions.Text = "Cancellation Note Options";
            this.groupCancellationNoteOptions.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel10
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel10), ((string)(null)));
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.cancellationNoteOptionsControl1);
            this.ultraExpandableGroupBoxPanel10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel10.Name = "ultraExpandableGroupBoxPanel10";
            this.ultraExpandableGroupBoxPanel10.Size = new System.Drawing.Size(660, 388);
            this.ultraExpandableGroupBoxPanel10.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel10.Visible = false;
            // 
            // cancellationNoteOptionsControl1
            // 
            this.cancellationNoteOptionsControl1.AutoSize = true;
            this.cancellationNoteOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.cancellationNoteOptionsControl1), ((string)(null)));
            this.cancellationNoteOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.cancellationNoteOptionsControl1.Dirty = false;
            this.cancellationNoteOptionsControl1.DisableSaveOnNoAccess = true;
            this.cancellationNoteOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cancellationNoteOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.cancellationNoteOptionsControl1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cancellationNoteOptionsControl1.Name = "cancellationNoteOptionsControl1";
            this.cancellationNoteOptionsControl1.Size = new System.Drawing.Size(660, 388);
            this.cancellationNoteOptionsControl1.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel9
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel9), ((string)(null)));
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.creditNoteOptionsControl2);
            this.ultraExpandableGroupBoxPanel9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel9.Name = "ultraExpandableGroupBoxPanel9";
            this.ultraExpandableGroupBoxPanel9.Size = new System.Drawing.Size(0, 0);
            this.ultraExpandableGroupBoxPanel9.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel9.Visible = false;
            // 
            // creditNoteOptionsControl2
            // 
            this.creditNoteOptionsControl2.AutoSize = true;
            this.creditNoteOptionsControl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.creditNoteOptionsControl2), ((string)(null)));
            this.creditNoteOptionsControl2.Cursor = System.Windows.Forms.Cursors.Default;
            this.creditNoteOptionsControl2.Dirty = false;
            this.creditNoteOptionsControl2.DisableSaveOnNoAccess = true;
            this.creditNoteOptionsControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.creditNoteOptionsControl2.Location = new System.Drawing.Point(0, 0);
            this.creditNoteOptionsControl2.Margin = new System.Windows.Forms.Padding(4);
            this.creditNoteOptionsControl2.Name = "creditNoteOptionsControl2";
            this.creditNoteOptionsControl2.Size = new System.Drawing.Size(0, 0);
            this.creditNoteOptionsControl2.TabIndex = 0;
            // 
            // ultraExpandableGroupBox1
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBox1), ((string)(null)));
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel9);
            this.ultraExpandableGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(666, 338);
            this.ultraExpandableGroupBox1.Location = new System.Drawing.Point(0, 417);
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            this.ultraExpandableGroupBox1.Size = new System.Drawing.Size(666, 21);
            this.ultraExpandableGroupBox1.TabIndex = 23;
            this.ultraExpandableGroupBox1.Text = "Cancellation Note Options";
            // 
            // paymentOptionsGroup
            // 
            this.bm.SetBindingExpression((object)(this.paymentOptionsGroup), ((string)(null)));
            this.paymentOptionsGroup.Controls.Add(this.ultraExpandableGroupBoxPanel11);
            this.paymentOptionsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.paymentOptionsGroup.Expanded = false;
            this.paymentOptionsGroup.ExpandedSize = new System.Drawing.Size(666, 407);
            this.paymentOptionsGroup.Location = new System.Drawing.Point(0, 422);
            this.paymentOptionsGroup.Name = "paymentOptionsGroup";
            this.paymentOptionsGroup.Size = new System.Drawing.Size(666, 21);
            this.paymentOptionsGroup.TabIndex = 25;
            this.paymentOptionsGroup.Text = "Payment Options";
            // 
            // ultraExpandableGroupBoxPanel11
            // 
            this.bm.SetBindingExpression((object)(this.ultraExpandableGroupBoxPanel11), ((string)(null)));
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.paymentOptionsControl1);
            this.ultraExpandableGroupBoxPanel11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel11.Name = "ultraExpandableGroupBoxPanel11";
            this.ultraExpandableGroupBoxPanel11.Size = new System.Drawing.Size(660, 385);
            this.ultraExpandableGroupBoxPanel11.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel11.Visible = false;
            // 
            // paymentOptionsControl1
            // 
            this.paymentOptionsControl1.AutoSize = true;
            this.paymentOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this.paymentOptionsControl1), ((string)(null)));
            this.paymentOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.paymentOptionsControl1.Dirty = false;
            this.paymentOptionsControl1.DisableSaveOnNoAccess = true;
            this.paymentOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.paymentOptionsControl1.Name = "paymentOptionsControl1";
            this.paymentOptionsControl1.Size = new System.Drawing.Size(660, 385);
            this.paymentOptionsControl1.TabIndex = 0;
            // 
            // panel11
            // 
            this.bm.SetBindingExpression((object)(this.panel11), ((string)(null)));
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 651);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(666, 5);
            this.panel11.TabIndex = 26;
            // 
            // DocumentOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression((object)(this), ((string)(null)));
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.groupGeneralOptions);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.groupReminderTerms);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.groupPaymentTerms);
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
            this.Name = "DocumentOptionsControl";
            this.Size = new System.Drawing.Size(666, 1259);
            ((System.ComponentModel.ISupportInitialize)(this.groupInvoiceOptions)).EndInit();
            this.groupInvoiceOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCreditNoteOptions)).EndInit();
            this.groupCreditNoteOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creditNoteOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupQuoteOptions)).EndInit();
            this.groupQuoteOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quoteOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSalesOrderOptions)).EndInit();
            this.groupSalesOrderOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesOrderOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeliveryNoteOptions)).EndInit();
            this.groupDeliveryNoteOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryNoteOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPaymentTerms)).EndInit();
            this.groupPaymentTerms.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTermsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupReminderTerms)).EndInit();
            this.groupReminderTerms.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reminderTermsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGeneralOptions)).EndInit();
            this.groupGeneralOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LanguageSettingsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCancellationNoteOptions)).EndInit();
            this.groupCancellationNoteOptions.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel10.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cancellationNoteOptionsControl1)).EndInit();
            this.ultraExpandableGroupBoxPanel9.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creditNoteOptionsControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paymentOptionsGroup)).EndInit();
            this.paymentOptionsGroup.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel11.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraExpandableGroupBox groupInvoiceOptions;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private System.Windows.Forms.Panel panel2;
		private Infragistics.Win.Misc.UltraExpandableGroupBox groupCreditNoteOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupQuoteOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupSalesOrderOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
		private Infragistics.Win.Misc.UltraExpandableGroupBox groupDeliveryNoteOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private InvoiceOptionsControl invoiceOptionsControl1;
		private CreditNoteOptionsControl creditNoteOptionsControl1;
		private QuoteOptionsControl quoteOptionsControl1;
		private SalesOrderOptionsControl salesOrderOptionsControl1;
		private DeliveryNoteOptionsControl deliveryNoteOptionsControl1;
		private Infragistics.Win.Misc.UltraExpandableGroupBox groupPaymentTerms;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
		private PaymentTermsControl paymentTermsControl1;
		private System.Windows.Forms.Panel panel6;
		private Infragistics.Win.Misc.UltraExpandableGroupBox groupReminderTerms;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
		private System.Windows.Forms.Panel panel7;
		private ReminderTermsControl reminderTermsControl1;
		private Infragistics.Win.Misc.UltraExpandableGroupBox groupGeneralOptions;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private GeneralOptionsControl LanguageSettingsControl1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel9;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupCancellationNoteOptions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel9;
        private CreditNoteOptionsControl creditNoteOptionsControl2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel10;
        private CancellationNoteOptionsControl cancellationNoteOptionsControl1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox paymentOptionsGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel11;
        private System.Windows.Forms.Panel panel11;
        private PaymentOptionsControl paymentOptionsControl1;
		#endregion

        #region IView Members

        bool Alrato.Ff.App.Logic.IControlView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        bool Alrato.Ff.App.Logic.IView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool Alrato.Ff.App.Logic.IView.UseWaitCursor
        {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        #endregion
	}
}
