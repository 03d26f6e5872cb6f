namespace Alrato.Ff.Core.Entities
{
  using System;
  using DataObjects.NET;
  using DataObjects.NET.Attributes;
  using Alrato.Common;
  using Alrato.Common.Exceptions;
  using Alrato.Data;
  using Alrato.Ff.Core.Exceptions;
  using Alrato.Ff.Localization;
  using Alrato.Data.Entities;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Represents a customer in Factuur.
  /// </summary>
  public abstract class Customer : EntityBase, Alrato.Data.Services.ITypeBasedSecurity
  {
    #region Field members
    /// <summary>
    /// Gets or sets the company profile associated with the customer.
    /// </summary>
    /// <value>The company profile.</value>
    public abstract CompanyProfile CompanyProfile { get; set; }

    /// <summary>
    /// Gets or sets the customer number.
    /// </summary>
    /// <value>The customer number.</value>
    [Indexed]
    public abstract int Number { get; set; }

    /// <summary>
    /// Gets or sets the salutation of the customer.
    /// </summary>
    /// <value>The salutation of the customer.</value>
    [Length(60)]
    public abstract string Salutation { get; set; }

    /// <summary>
    /// Gets or sets the name of the customer.
    /// </summary>
    /// <value>The name of the customer.</value>
    [Indexed]
    [Length(128)]
    public abstract string Name { get; set; }

    /// <summary>
    /// Gets or sets the billing address.
    /// </summary>
    /// <value>The billing address.</value>
    [BlockDeletion]
    public abstract Address BillingAddress { get; set; }

    /// <summary>
    /// Gets or sets the delivery address.
    /// </summary>
    /// <value>The delivery address.</value>
    [BlockDeletion]
    public abstract Address DeliveryAddress { get; set; }

    /// <summary>
    /// Gets the addresses.
    /// </summary>
    /// <value>The addresses.</value>
    [ItemType(typeof(Address))]
    public abstract DataObjectCollection<Address> Addresses { get; }

    /// <summary>
    /// Gets the phone numbers.
    /// </summary>
    /// <value>The phone numbers.</value>
    [ItemType(typeof(PhoneNumber))]
    public abstract DataObjectCollection<PhoneNumber> PhoneNumbers { get; }

    /// <summary>
    /// Gets the email addresses.
    /// </summary>
    /// <value>The email addresses.</value>
    [ItemType(typeof(EmailAddress))]
    public abstract DataObjectCollection<EmailAddress> EmailAddresses { get; }

    /// <summary>
    /// Gets all transactions made regarding to the customer.
    /// </summary>
    /// <value>The journal.</value>
    [PairTo(typeof(IAccountEntry), "Customer")]
    public abstract DataObjectCollection<IAccountEntry> Journal { get; }

    /// <summary>
    /// Gets or sets the VAT number.
    /// </summary>
    /// <value>The VAT number.</value>
    [Length(60)]
    [Indexed]
    public abstract string VatNumber { get; set; }
    
    /// <summary>
    /// Gets or sets the contact person.
    /// </summary>
    /// <value>The contact person.</value>
    [Length(50)]
    public abstract string ContactPerson { get; set; }

    /// <summary>
    /// Gets or sets the notes.
    /// </summary>
    /// <value>The notes.</value>
    public abstract string Notes { get; set; }

    /// <summary>
    /// Gets or sets the status.
    /// </summary>
    /// <value>The status.</value>
    public abstract CustomerStatus Status { get; set; }

    /// <summary>
    /// Gets or sets the customer reference.
    /// </summary>
    /// <value>The customer reference.</value>
    [Length(70)]
    public abstract string CustomerReference { get; set; }

    /// <summary>
    /// Gets the vouchers.
    /// </summary>
    /// <value>The vouchers.</value>
    [ItemType(typeof(Voucher))]
    [PairTo(typeof(Voucher), "Customer")]
    public abstract DataObjectCollection<Voucher> Vouchers { get; }

    /// <summary>
    /// Gets or sets the document options.
    /// </summary>
    /// <value>The document options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract DocumentOptions DocumentOptions { get; set; }

    /// <summary>
    /// Gets or sets the sales document options.
    /// </summary>
    /// <value>The sales document options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract SalesDocumentOptions SalesDocumentOptions { get; set; }

    /// <summary>
    /// Gets or sets the invoice options.
    /// </summary>
    /// <value>The invoice options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract InvoiceOptions InvoiceOptions { get; set; }

    /// <summary>
    /// Gets or sets the cancellation note options.
    /// </summary>
    /// <value>The cancellation note options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract CancellationNoteOptions CancellationNoteOptions { get; set; }

    /// <summary>
    /// Gets or sets the payment options.
    /// </summary>
    /// <value>The payment options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract PaymentOptions PaymentOptions { get; set; }

    /// <summary>
    /// Gets or sets the quote options.
    /// </summary>
    /// <value>The quote options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract QuoteOptions QuoteOptions { get; set; }

    /// <summary>
    /// Gets or sets the sales order options.
    /// </summary>
    /// <value>The sales order options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract SalesOrderOptions SalesOrderOptions { get; set; }

    /// <summary>
    /// Gets or sets the delivery note options.
    /// </summary>
    /// <value>The delivery note options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract DeliveryNoteOptions DeliveryNoteOptions { get; set; }

    /// <summary>
    /// Gets or sets the credit note options.
    /// </summary>
    /// <value>The credit note options.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract CreditNoteOptions CreditNoteOptions { get; set; }
    /// <summary>
    /// Gets or sets the custom field1.
    /// </summary>
    /// <value>The custom field1.</value>
    [Nullable]
    public abstract CustomField CustomField1 { get; set; }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the number formatted.
    /// </summary>
    /// <value>The number formatted.</value>
    [NotPersistent]
    public virtual string NumberFormatted
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Number.ToString(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { int createdNumber; if (int.TryParse(value, out createdNumber)) Number = createdNumber; }
    }

    /// <summary>
    /// Gets the name with salutation.
    /// </summary>
    /// <value>The name with salutation.</value>
    [NotPersistent]
    public virtual string NameWithSalutation
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return ((string.IsNullOrEmpty(Salutation)) ? string.Empty : Salutation + Environment.NewLine) + Name; }
    }


    /// <summary>
    /// Gets the parent for this object when calculating security for the specified action.
    /// </summary>
    /// <value></value>
    public override DataObject SecurityParent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Security checks are disabled while the profile is read, so that working out the security
        // parent does not itself need permission to read that profile.
        using (CreateSecurityDisabler())
        {
          // Security is inherited from the company profile. The default parent is used only when
          // no profile is set.
          return CompanyProfile ?? base.SecurityParent;
        }
      }
    }

    #endregion

    #region Constructors
    /// <summary>
    /// Raises the create event.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnCreate()
    {
      // The parameterless create is rejected, so every customer must be created with a company
      // profile and a name.
      throw new UseOfInvalidConstructorException(Type.SourceType);
    }
    /// <summary>
    /// Raises the create event.
    /// </summary>
    /// <param name="companyProfile">The company profile.</param>
    /// <param name="name">The name of the customer.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(CompanyProfile companyProfile, string name)
    {
      if (companyProfile == null)
        throw new ArgumentNullException("companyProfile");

      // This takes the next number from the profile's customer number series. The series advances
      // even if the create later fails on a duplicate number.
      OnCreate(companyProfile, name, companyProfile.CustomerNumberSeries.GetNextCustomerNumber());
    }

    /// <summary>
    /// Called when [create].
    /// </summary>
    /// <param name="companyProfile">The company profile.</param>
    /// <param name="name">The name.</param>
    /// <param name="customerNumber">The customer number.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(CompanyProfile companyProfile, string name, int customerNumber)
    {
      if (companyProfile == null)
        throw new ArgumentNullException("companyProfile");

      // This must come before Number is set, because the uniqueness query in OnSetProperty reads
      // CompanyProfile.ID.
      CompanyProfile = companyProfile;
      // A null or empty name becomes the localized "new customer" text in parentheses, so Name is
      // never empty after creation.
      Name = string.IsNullOrEmpty(name) ? string.Format("({0})", Strings.NewCustomer) : name;

      // Number goes through the protected setter, which calls OnSetProperty and so runs the
      // per-profile uniqueness check.
      SetProtectedProperty("Number", customerNumber);

      // Each options object is built for this customer from the company profile's matching
      // options, which serve as its starting defaults. All nine are non-nullable, so every one
      // must be created here.
      DocumentOptions = Create.DocumentOptions(this, companyProfile.DocumentOptions);
      SalesDocumentOptions = Create.SalesDocumentOptions(this, companyProfile.SalesDocumentOptions);
      InvoiceOptions = Create.InvoiceOptions(this, companyProfile.InvoiceOptions);
      PaymentOptions = Create.PaymentOptions(this, companyProfile.PaymentOptions);
      CancellationNoteOptions = Create.CancellationNoteOptions(this, companyProfile.CancellationNoteOptions);
      CreditNoteOptions = Create.CreditNoteOptions(this, companyProfile.CreditNoteOptions);
      SalesOrderOptions = Create.SalesOrderOptions(this, companyProfile.SalesOrderOptions);
      QuoteOptions = Create.QuoteOptions(this, companyProfile.QuoteOptions);
      DeliveryNoteOptions = Create.DeliveryNoteOptions(this, companyProfile.DeliveryNoteOptions);
    }
    #endregion

    #region Methods

    /// <summary>
    /// Executes all action handlers that matches the specified property.
    /// </summary>
    /// <param name="name">Name of the property.</param>
    /// <param name="culture">The culture.</param>
    /// <param name="value">The value.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnSetProperty(string name, Culture culture, object value)
    {
      if (name == "Number")
      {
        // Number is unique only within one company profile. This check runs before the value is
        // stored, so an existing number raises NumberAlreadyInUseException. The query counts
        // customers of this type with the same profile and number, including this customer itself,
        // so setting a customer's own current number again also throws. CompanyProfile must
        // already be set, which is why the create method assigns it before Number.
        if (Session.CreateQuery(string.Format("Select {0} Where {{CompanyProfile}} = {1} and {{Number}} = {2}",
          Type.Name, CompanyProfile.ID, value)).ExecuteCount() > 0)
          throw new NumberAlreadyInUseException((int) value);
      }

      base.OnSetProperty(name, culture, value);
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return Name;
    }
    #endregion
  }
}
