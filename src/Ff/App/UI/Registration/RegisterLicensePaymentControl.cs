using System;
using System.Runtime.CompilerServices;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Registration;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Alrato.Ff.Core.Entities;
using System.Diagnostics;

namespace Alrato.Ff.App.UI.Registration
{
    /// <summary>
    /// Represents a control containing controls to enter the billing and payment details for a license registration.
    /// </summary>
    public partial class RegisterLicensePaymentControl : ControlBase, IRegisterLicensePaymentView
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterLicensePaymentControl"/> class.
        /// </summary>
        [DebuggerStepThrough]
        public RegisterLicensePaymentControl()
        {
            InitializeComponent();

            // Localized texts must be assigned after InitializeComponent, or the designer texts
            // would overwrite them.
            introLabel.Text = Dialogs.PaymentInformation;
            billingAddressLabel.Text = Dialogs.BillingAddress + ":";
            companyNameLabel.Text = Dialogs.CompanyName + ":";
            contactPersonLabel.Text = Dialogs.ContactPerson + ":";
            addressLabel.Text = Dialogs.Address + ":";
            zipAndCityLabel.Text = Dialogs.ZipAndCity + ":";
            vatNumberLabel.Text = GetProperTaxName(Dialogs.VatNumber) + ":";
            emailLabel.Text = Dialogs.Email + ":";
            btnCopyAddress.Text = Dialogs.UseApplicationContactDetails;

            // Prefill from the company profile at construction. This needs
            // Controller.Context.CompanyProfile to be available before the control is created.
            CopyContactDetails();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnCopyAddress_Click(object sender, EventArgs e)
        {
            // Re-copy on demand, with the same overwrite behaviour as the initial prefill.
            CopyContactDetails();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnCopyAccount_Click(object sender, EventArgs e)
        {
            var profile = Controller.Context.CompanyProfile;
            // Only the first bank account is copied. With no accounts the four bank fields keep
            // whatever the user typed.
            if (profile.BankAccounts.Count >= 1)
            {
                // The other bank accounts are ignored, even when there are several.
                var bankAccount = profile.BankAccounts[0];
                AccountHolder = bankAccount.AccountHolder;
                AccountNumber = bankAccount.AccountNumber;
                BankCode = bankAccount.BankCode;
                BankName = bankAccount.BankName;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void PaymentOptions_ValueChanged(object sender, EventArgs e)
        {
            // The bank fields are only editable while direct debit is chosen. This runs only on a
            // change, so it must be triggered before the initial value is reflected.
            paymentTable.Enabled = UseDirectDebit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CopyContactDetails()
        {
            // Every field is overwritten, including with empty values from the profile. Anything
            // the user typed in these fields is lost.
            var profile = Controller.Context.CompanyProfile;
            BillingCompany = profile.Name;
            var address = profile.Address;
            BillingAddress1 = address.Address1;
            BillingAddress2 = address.Address2;
            BillingPostalCode = address.PostalCode;
            BillingCity = address.City;
            VatNumber = profile.VatNumber;
            // The e-mail comes from the account, not the address. Both profile.Address and
            // profile.FsAccount must be non-null here.
            BillingEmail = profile.FsAccount.Email;
        }

        /// <summary>
        /// Gets or sets the salutation of the admin contact.
        /// </summary>
        /// <value>The salutation.</value>
        public string BillingSalutation
        {
            // tbSalutation is hidden in the designer, so this holds only values set in code or the
            // preset item texts.
            [DebuggerStepThrough]
            get { return tbSalutation.Text; }
            [DebuggerStepThrough]
            set { tbSalutation.Text = value; }
        }

        /// <summary>
        /// Gets or sets the name of the admin contact.
        /// </summary>
        /// <value>The name.</value>
        public string BillingName
        {
            // tbName is hidden in the designer, and CopyContactDetails never fills it.
            [DebuggerStepThrough]
            get { return tbName.Text; }
            [DebuggerStepThrough]
            set { tbName.Text = value; }
        }

        /// <summary>
        /// Gets or sets the company of the admin contact.
        /// </summary>
        /// <value>The company.</value>
        public string BillingCompany
        {
            [DebuggerStepThrough]
            get { return tbCompany.Text; }
            [DebuggerStepThrough]
            set { tbCompany.Text = value; }
        }

        /// <summary>
        /// Gets or sets the first address line of the admin contact.
        /// </summary>
        /// <value>The address line 1.</value>
        public string BillingAddress1
        {
            [DebuggerStepThrough]
            get { return tbAddress1.Text; }
            [DebuggerStepThrough]
            set { tbAddress1.Text = value; }
        }

        /// <summary>
        /// Gets or sets the second address line of the admin contact.
        /// </summary>
        /// <value>The address line 2.</value>
        public string BillingAddress2
        {
            [DebuggerStepThrough]
            get { return tbAddress2.Text; }
            [DebuggerStepThrough]
            set { tbAddress2.Text = value; }
        }

        /// <summary>
        /// Gets or sets the postal code of the admin contact.
        /// </summary>
        /// <value>The postal code.</value>
        public string BillingPostalCode
        {
            [DebuggerStepThrough]
            get { return tbPostalCode.Text; }
            [DebuggerStepThrough]
            set { tbPostalCode.Text = value; }
        }

        /// <summary>
        /// Gets or sets the city of the admin contact.
        /// </summary>
        /// <value>The city.</value>
        public string BillingCity
        {
            [DebuggerStepThrough]
            get { return tbCity.Text; }
            [DebuggerStepThrough]
            set { tbCity.Text = value; }
        }

        /// <summary>
        /// Gets or sets the e-mail address of the admin contact.
        /// </summary>
        /// <value>The E-mail.</value>
        public string BillingEmail
        {
            [DebuggerStepThrough]
            get { return tbBillingEmail.Text; }
            [DebuggerStepThrough]
            set { tbBillingEmail.Text = value; }
        }

        /// <summary>
        /// Gets or sets the VAT number of the admin contact.
        /// </summary>
        /// <value>The VAT number.</value>
        public string VatNumber
        {
            [DebuggerStepThrough]
            get { return tbVatNumber.Text; }
            [DebuggerStepThrough]
            set { tbVatNumber.Text = value; }
        }

        /// <summary>
        /// Gets or sets the account holder name.
        /// </summary>
        /// <value>The name of the account holder.</value>
        public string AccountHolder
        {
            [DebuggerStepThrough]
            get { return tbAccountHolder.Text; }
            [DebuggerStepThrough]
            set { tbAccountHolder.Text = value; }
        }

        /// <summary>
        /// Gets or sets the account number.
        /// </summary>
        /// <value>The account number.</value>
        public string AccountNumber
        {
            [DebuggerStepThrough]
            get { return tbAccountNumber.Text; }
            [DebuggerStepThrough]
            set { tbAccountNumber.Text = value; }
        }

        /// <summary>
        /// Gets or sets the bank code.
        /// </summary>
        /// <value>The bank code.</value>
        public string BankCode
        {
            [DebuggerStepThrough]
            get { return tbBankCode.Text; }
            [DebuggerStepThrough]
            set { tbBankCode.Text = value; }
        }

        /// <summary>
        /// Gets or sets the name of the bank.
        /// </summary>
        /// <value>The name of the bank.</value>
        public string BankName
        {
            [DebuggerStepThrough]
            get { return tbBankName.Text; }
            [DebuggerStepThrough]
            set { tbBankName.Text = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is using direct debit payments.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is using direct debit payments; otherwise, <c>false</c>.
        /// </value>
        public bool UseDirectDebit
        {
            [DebuggerStepThrough]
            get { return PaymentOptions.CheckedIndex == 1; }
            // false selects index 0 (invoice), so there is no unselected state through this
            // setter.
            [DebuggerStepThrough]
            set { PaymentOptions.CheckedIndex = value ? 1 : 0; }
        }

        /// <summary>
        /// Explicit interface members forward to the Control properties, so the view interface and
        /// the WinForms state never differ.
        /// </summary>
        bool IControlView.Enabled
        {
            [DebuggerStepThrough]
            get { return Enabled; }
            [DebuggerStepThrough]
            set { Enabled = value; }
        }

        bool IView.Visible
        {
            [DebuggerStepThrough]
            get { return Visible; }
            [DebuggerStepThrough]
            set { Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            [DebuggerStepThrough]
            get { return UseWaitCursor; }
            [DebuggerStepThrough]
            set { UseWaitCursor = value; }
        }
    }
}
