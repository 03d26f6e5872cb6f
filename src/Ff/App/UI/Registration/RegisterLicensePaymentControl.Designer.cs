#pragma warning disable 1591

namespace Alrato.Ff.App.UI.Registration
{
    public partial class RegisterLicensePaymentControl
    {
        private System.ComponentModel.IContainer components;
        private Alrato.WinForms.Editors.WinfraLabel billingAddressLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Alrato.WinForms.Editors.WinfraLabel addressLabel;
        private Alrato.WinForms.Editors.WinfraLabel companyNameLabel;
        private Alrato.WinForms.Editors.WinfraTextEditor tbCompany;
        private Alrato.WinForms.Editors.WinfraTextEditor tbAddress2;
        private Alrato.WinForms.Editors.WinfraTextEditor tbAddress1;
        private Alrato.WinForms.Editors.WinfraLabel zipAndCityLabel;
        private Alrato.WinForms.Editors.WinfraTextEditor tbCity;
        private Alrato.WinForms.Editors.WinfraTextEditor tbPostalCode;
        private System.Windows.Forms.TableLayoutPanel paymentTable;
        private Alrato.WinForms.Editors.WinfraLabel winfraLabel6;
        private Alrato.WinForms.Editors.WinfraLabel winfraLabel7;
        private Alrato.WinForms.Editors.WinfraTextEditor tbBankCode;
        private Alrato.WinForms.Editors.WinfraTextEditor tbBankName;
        private Alrato.WinForms.Editors.WinfraLabel winfraLabel9;
        private Alrato.WinForms.Editors.WinfraTextEditor tbAccountNumber;
        private Alrato.WinForms.Editors.WinfraLabel winfraLabel10;
        private Alrato.WinForms.Editors.WinfraTextEditor tbAccountHolder;
        private Alrato.WinForms.Editors.WinfraLabel introLabel;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet PaymentOptions;
        private Infragistics.Win.Misc.UltraButton btnCopyAddress;
        private Infragistics.Win.Misc.UltraButton btnCopyAccount;
        private Alrato.WinForms.Editors.WinfraLabel contactPersonLabel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor tbSalutation;
        private Alrato.WinForms.Editors.WinfraTextEditor tbName;
        private Alrato.WinForms.Editors.WinfraLabel vatNumberLabel;
        private Alrato.WinForms.Editors.WinfraTextEditor tbVatNumber;
        private Alrato.WinForms.Editors.WinfraLabel winfraLabel1;
        private Alrato.WinForms.Editors.WinfraLabel emailLabel;
        private Alrato.WinForms.Editors.WinfraTextEditor tbBillingEmail;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterLicensePaymentControl));
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.billingAddressLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.emailLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbSalutation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.addressLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbAddress2 = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.tbAddress1 = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.zipAndCityLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbCity = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.tbName = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.tbPostalCode = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.contactPersonLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.companyNameLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbCompany = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.vatNumberLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbVatNumber = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.tbBillingEmail = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.paymentTable = new System.Windows.Forms.TableLayoutPanel();
            this.btnCopyAccount = new Infragistics.Win.Misc.UltraButton();
            this.winfraLabel6 = new Alrato.WinForms.Editors.WinfraLabel();
            this.winfraLabel7 = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbBankCode = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.tbBankName = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.winfraLabel9 = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbAccountNumber = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.winfraLabel10 = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbAccountHolder = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.introLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.PaymentOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.btnCopyAddress = new Infragistics.Win.Misc.UltraButton();
            this.winfraLabel1 = new Alrato.WinForms.Editors.WinfraLabel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSalutation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPostalCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVatNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBillingEmail)).BeginInit();
            this.paymentTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBankCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBankName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAccountNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAccountHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // billingAddressLabel
            // 
            appearance6.FontData.BoldAsString = "True";
            this.billingAddressLabel.Appearance = appearance6;
            this.billingAddressLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.billingAddressLabel.Location = new System.Drawing.Point(16, 96);
            this.billingAddressLabel.Name = "billingAddressLabel";
            this.billingAddressLabel.Size = new System.Drawing.Size(224, 18);
            this.billingAddressLabel.TabIndex = 3;
            this.billingAddressLabel.Text = "Billing address:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.Controls.Add(this.emailLabel, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.tbSalutation, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.addressLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbAddress2, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbAddress1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.zipAndCityLabel, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbCity, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbName, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbPostalCode, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.contactPersonLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.companyNameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbCompany, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.vatNumberLabel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbVatNumber, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbBillingEmail, 1, 8);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(16, 120);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(371, 209);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // emailLabel
            // 
            this.emailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.emailLabel.Location = new System.Drawing.Point(3, 185);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(114, 21);
            this.emailLabel.TabIndex = 10;
            this.emailLabel.Text = "Email:";
            // 
            // tbSalutation
            // 
            this.tbSalutation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            valueListItem1.DataValue = "Herr";
            valueListItem1.DisplayText = "Herr";
            valueListItem2.DataValue = "Frau";
            valueListItem2.DisplayText = "Frau";
            this.tbSalutation.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.tbSalutation.Location = new System.Drawing.Point(123, 30);
            this.tbSalutation.Name = "tbSalutation";
            this.tbSalutation.Size = new System.Drawing.Size(69, 21);
            this.tbSalutation.TabIndex = 1;
            this.tbSalutation.Visible = false;
            // 
            // addressLabel
            // 
            this.addressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addressLabel.Location = new System.Drawing.Point(3, 57);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(114, 21);
            this.addressLabel.TabIndex = 3;
            this.addressLabel.Text = "Address:";
            // 
            // tbAddress2
            // 
            this.tbAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.tbAddress2, 2);
            this.tbAddress2.DataReadOnly = false;
            this.tbAddress2.Location = new System.Drawing.Point(123, 84);
            this.tbAddress2.Name = "tbAddress2";
            this.tbAddress2.Size = new System.Drawing.Size(245, 21);
            this.tbAddress2.TabIndex = 4;
            // 
            // tbAddress1
            // 
            this.tbAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.tbAddress1, 2);
            this.tbAddress1.DataReadOnly = false;
            this.tbAddress1.Location = new System.Drawing.Point(123, 57);
            this.tbAddress1.Name = "tbAddress1";
            this.tbAddress1.Size = new System.Drawing.Size(245, 21);
            this.tbAddress1.TabIndex = 3;
            // 
            // zipAndCityLabel
            // 
            this.zipAndCityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zipAndCityLabel.Location = new System.Drawing.Point(3, 111);
            this.zipAndCityLabel.Name = "zipAndCityLabel";
            this.zipAndCityLabel.Size = new System.Drawing.Size(114, 21);
            this.zipAndCityLabel.TabIndex = 9;
            this.zipAndCityLabel.Text = "ZIP code / City:";
            // 
            // tbCity
            // 
            this.tbCity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCity.DataReadOnly = false;
            this.tbCity.Location = new System.Drawing.Point(198, 111);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(170, 21);
            this.tbCity.TabIndex = 6;
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbName.DataReadOnly = false;
            this.tbName.Location = new System.Drawing.Point(198, 30);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(170, 21);
            this.tbName.TabIndex = 2;
            this.tbName.Visible = false;
            // 
            // tbPostalCode
            // 
            this.tbPostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPostalCode.DataReadOnly = false;
            this.tbPostalCode.Location = new System.Drawing.Point(123, 111);
            this.tbPostalCode.Name = "tbPostalCode";
            this.tbPostalCode.Size = new System.Drawing.Size(69, 21);
            this.tbPostalCode.TabIndex = 5;
            // 
            // contactPersonLabel
            // 
            this.contactPersonLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contactPersonLabel.Location = new System.Drawing.Point(3, 30);
            this.contactPersonLabel.Name = "contactPersonLabel";
            this.contactPersonLabel.Size = new System.Drawing.Size(114, 21);
            this.contactPersonLabel.TabIndex = 0;
            this.contactPersonLabel.Text = "Contact person:";
            this.contactPersonLabel.Visible = false;
            // 
            // companyNameLabel
            // 
            this.companyNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.companyNameLabel.Location = new System.Drawing.Point(3, 3);
            this.companyNameLabel.Name = "companyNameLabel";
            this.companyNameLabel.Size = new System.Drawing.Size(114, 21);
            this.companyNameLabel.TabIndex = 0;
            this.companyNameLabel.Text = "Company name:";
            // 
            // tbCompany
            // 
            this.tbCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.tbCompany, 2);
            this.tbCompany.DataReadOnly = false;
            this.tbCompany.Location = new System.Drawing.Point(123, 3);
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Size = new System.Drawing.Size(245, 21);
            this.tbCompany.TabIndex = 0;
            // 
            // vatNumberLabel
            // 
            this.vatNumberLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vatNumberLabel.Location = new System.Drawing.Point(3, 138);
            this.vatNumberLabel.Name = "vatNumberLabel";
            this.vatNumberLabel.Size = new System.Drawing.Size(114, 21);
            this.vatNumberLabel.TabIndex = 0;
            this.vatNumberLabel.Text = "VAT Number:";
            // 
            // tbVatNumber
            // 
            this.tbVatNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.tbVatNumber, 2);
            this.tbVatNumber.DataReadOnly = false;
            this.tbVatNumber.Location = new System.Drawing.Point(123, 138);
            this.tbVatNumber.Name = "tbVatNumber";
            this.tbVatNumber.Size = new System.Drawing.Size(245, 21);
            this.tbVatNumber.TabIndex = 7;
            // 
            // tbBillingEmail
            // 
            this.tbBillingEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.tbBillingEmail, 2);
            this.tbBillingEmail.DataReadOnly = false;
            this.tbBillingEmail.Location = new System.Drawing.Point(123, 185);
            this.tbBillingEmail.Name = "tbBillingEmail";
            this.tbBillingEmail.Size = new System.Drawing.Size(245, 21);
            this.tbBillingEmail.TabIndex = 11;
            // 
            // paymentTable
            // 
            this.paymentTable.AutoSize = true;
            this.paymentTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paymentTable.ColumnCount = 3;
            this.paymentTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paymentTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paymentTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.paymentTable.Controls.Add(this.btnCopyAccount, 2, 0);
            this.paymentTable.Controls.Add(this.winfraLabel6, 0, 3);
            this.paymentTable.Controls.Add(this.winfraLabel7, 0, 2);
            this.paymentTable.Controls.Add(this.tbBankCode, 1, 2);
            this.paymentTable.Controls.Add(this.tbBankName, 1, 3);
            this.paymentTable.Controls.Add(this.winfraLabel9, 0, 1);
            this.paymentTable.Controls.Add(this.tbAccountNumber, 1, 1);
            this.paymentTable.Controls.Add(this.winfraLabel10, 0, 0);
            this.paymentTable.Controls.Add(this.tbAccountHolder, 1, 0);
            this.paymentTable.Location = new System.Drawing.Point(16, 385);
            this.paymentTable.Name = "paymentTable";
            this.paymentTable.RowCount = 5;
            this.paymentTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paymentTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paymentTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paymentTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paymentTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paymentTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.paymentTable.Size = new System.Drawing.Size(476, 108);
            this.paymentTable.TabIndex = 1;
            this.paymentTable.Visible = false;
            // 
            // btnCopyAccount
            // 
            this.btnCopyAccount.Location = new System.Drawing.Point(374, 3);
            this.btnCopyAccount.Name = "btnCopyAccount";
            this.paymentTable.SetRowSpan(this.btnCopyAccount, 2);
            this.btnCopyAccount.Size = new System.Drawing.Size(99, 48);
            this.btnCopyAccount.TabIndex = 5;
            this.btnCopyAccount.Text = "Use bank information from the application";
            this.btnCopyAccount.Click += new System.EventHandler(this.btnCopyAccount_Click);
            // 
            // winfraLabel6
            // 
            this.winfraLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.winfraLabel6.Location = new System.Drawing.Point(3, 84);
            this.winfraLabel6.Name = "winfraLabel6";
            this.winfraLabel6.Size = new System.Drawing.Size(114, 21);
            this.winfraLabel6.TabIndex = 3;
            this.winfraLabel6.Text = "Bank name:";
            // 
            // winfraLabel7
            // 
            this.winfraLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.winfraLabel7.Location = new System.Drawing.Point(3, 57);
            this.winfraLabel7.Name = "winfraLabel7";
            this.winfraLabel7.Size = new System.Drawing.Size(114, 21);
            this.winfraLabel7.TabIndex = 0;
            this.winfraLabel7.Text = "Bank code:";
            // 
            // tbBankCode
            // 
            this.tbBankCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBankCode.DataReadOnly = false;
            this.tbBankCode.Location = new System.Drawing.Point(123, 57);
            this.tbBankCode.Name = "tbBankCode";
            this.tbBankCode.Size = new System.Drawing.Size(245, 21);
            this.tbBankCode.TabIndex = 2;
            // 
            // tbBankName
            // 
            this.tbBankName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBankName.DataReadOnly = false;
            this.tbBankName.Location = new System.Drawing.Point(123, 84);
            this.tbBankName.Name = "tbBankName";
            this.tbBankName.Size = new System.Drawing.Size(245, 21);
            this.tbBankName.TabIndex = 3;
            // 
            // winfraLabel9
            // 
            this.winfraLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.winfraLabel9.Location = new System.Drawing.Point(3, 30);
            this.winfraLabel9.Name = "winfraLabel9";
            this.winfraLabel9.Size = new System.Drawing.Size(114, 21);
            this.winfraLabel9.TabIndex = 0;
            this.winfraLabel9.Text = "Account number:";
            // 
            // tbAccountNumber
            // 
            this.tbAccountNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAccountNumber.DataReadOnly = false;
            this.tbAccountNumber.Location = new System.Drawing.Point(123, 30);
            this.tbAccountNumber.Name = "tbAccountNumber";
            this.tbAccountNumber.Size = new System.Drawing.Size(245, 21);
            this.tbAccountNumber.TabIndex = 1;
            // 
            // winfraLabel10
            // 
            this.winfraLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.winfraLabel10.Location = new System.Drawing.Point(3, 3);
            this.winfraLabel10.Name = "winfraLabel10";
            this.winfraLabel10.Size = new System.Drawing.Size(114, 21);
            this.winfraLabel10.TabIndex = 0;
            this.winfraLabel10.Text = "Account owner name:";
            // 
            // tbAccountHolder
            // 
            this.tbAccountHolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAccountHolder.DataReadOnly = false;
            this.tbAccountHolder.Location = new System.Drawing.Point(123, 3);
            this.tbAccountHolder.Name = "tbAccountHolder";
            this.tbAccountHolder.Size = new System.Drawing.Size(245, 21);
            this.tbAccountHolder.TabIndex = 0;
            // 
            // introLabel
            // 
            this.introLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.introLabel.Location = new System.Drawing.Point(13, 13);
            this.introLabel.Name = "introLabel";
            this.introLabel.Size = new System.Drawing.Size(522, 77);
            this.introLabel.StyleSetName = "TextLabel";
            this.introLabel.TabIndex = 0;
            this.introLabel.Text = resources.GetString("introLabel.Text");
            // 
            // PaymentOptions
            // 
            this.PaymentOptions.CheckedIndex = 0;
            valueListItem3.DataValue = "Invoice";
            valueListItem3.DisplayText = "Ich möchte den Rechnungsbetrag selber überweisen";
            valueListItem4.DataValue = "DirectDebit";
            valueListItem4.DisplayText = "Ich möchte per Lastschrift zahlen";
            this.PaymentOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
            this.PaymentOptions.Location = new System.Drawing.Point(16, 345);
            this.PaymentOptions.MaxColumnWidth = 365;
            this.PaymentOptions.MinColumnWidth = 365;
            this.PaymentOptions.Name = "PaymentOptions";
            this.PaymentOptions.Size = new System.Drawing.Size(365, 44);
            this.PaymentOptions.TabIndex = 4;
            this.PaymentOptions.Text = "Ich möchte den Rechnungsbetrag selber überweisen";
            this.PaymentOptions.TextIndentation = 2;
            this.PaymentOptions.Visible = false;
            this.PaymentOptions.ValueChanged += new System.EventHandler(this.PaymentOptions_ValueChanged);
            // 
            // btnCopyAddress
            // 
            this.btnCopyAddress.Location = new System.Drawing.Point(394, 123);
            this.btnCopyAddress.Name = "btnCopyAddress";
            this.btnCopyAddress.Size = new System.Drawing.Size(99, 48);
            this.btnCopyAddress.TabIndex = 5;
            this.btnCopyAddress.Text = "Use contact details from the application";
            this.btnCopyAddress.Click += new System.EventHandler(this.btnCopyAddress_Click);
            // 
            // winfraLabel1
            // 
            this.winfraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.FontData.BoldAsString = "True";
            this.winfraLabel1.Appearance = appearance4;
            this.winfraLabel1.Location = new System.Drawing.Point(16, 345);
            this.winfraLabel1.Name = "winfraLabel1";
            this.winfraLabel1.Size = new System.Drawing.Size(473, 44);
            this.winfraLabel1.StyleSetName = "TextLabel";
            this.winfraLabel1.TabIndex = 0;
            this.winfraLabel1.Text = "Voor klanten buiten Nederland wordt de BTW verlegd. Een geldige BTW nummer is noo" +
    "dig om de BTW te kunnen verleggen.";
            // 
            // RegisterLicensePaymentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCopyAddress);
            this.Controls.Add(this.paymentTable);
            this.Controls.Add(this.winfraLabel1);
            this.Controls.Add(this.introLabel);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.billingAddressLabel);
            this.Controls.Add(this.PaymentOptions);
            this.Name = "RegisterLicensePaymentControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(548, 511);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSalutation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPostalCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVatNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBillingEmail)).EndInit();
            this.paymentTable.ResumeLayout(false);
            this.paymentTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBankCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBankName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAccountNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAccountHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

#pragma warning restore 1591
