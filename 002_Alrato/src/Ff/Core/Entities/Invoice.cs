using System;
using System.Linq;
using System.Runtime.CompilerServices;

using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using DataObjects.NET.Query;

namespace Alrato.Ff.Core.Entities
{
  /// <summary>
  /// Represents a non-negative transaction between a <see cref="Customer">customer</see> and a <see cref="Company"/>.
  /// </summary>
  public abstract class Invoice : CancellableDocument, IAccountEntry, ITurnoverEntry
  {
    /// <summary>
    /// The invoice payment terms, number of days in credit and such.
    /// </summary>
    [BlockDeletion]
    [Nullable(false)]
    public abstract PaymentTerms PaymentTerms { get; set; }

    /// <summary>
    /// The delivery address of the invoice.
    /// </summary>
    [BlockDeletion]
    public abstract Address DeliveryAddress { get; set; }

    /// <summary>
    /// The delivery date of the invoice.
    /// </summary>
    public abstract DateTime? DeliveryDate { get; set; }

    /// <summary>
    /// The invoice date plus the number of days in credit.
    /// </summary>
    [NotPersistent]
    public virtual DateTime DateDue
    {
      // The due date is Date plus PaymentTerms.DaysCredit. For example, March 1 with 14 days
      // credit gives March 15. PaymentTerms is non-nullable, so this getter relies on it being
      // set.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { DateTime dd = Date; return dd.AddDays(PaymentTerms.DaysCredit); }
    }

    /// <summary>
    /// Contains an <see cref="Invoice"/> closing entry.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// </remarks>
    [SelfReferenceAllowed]
    public abstract IAccountEntry ClosingEntry { get; }

    /// <summary>
    /// Contains an <see cref="Invoice"/> closed entries.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// </remarks>
    [PairTo(typeof(IAccountEntry), "ClosingEntry")]
    public abstract DataObjectCollection<IAccountEntry> ClosedEntries { get; }

    #region Invoice.ClosingEntriesNames

    /// <summary>
    /// Gets names (numbers) of the closing entries, separated by ',' or '-'
    /// </summary>
    /// <remarks>
    /// Complete.
    /// Not persistent.
    /// </remarks>
    [NotPersistent]
    public virtual string ClosingEntriesNames
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Session.GetService<AccountService>().GetClosingEntriesNames(this);
      }
    }
    #endregion

    #region Invoice.AccountStatus

    /// <summary>
    /// Gets account status (closed or open) of the invoice.
    /// </summary>
    public abstract AccountEntryStatus AccountStatus { get; }
    #endregion

    #region Invoice.AccountAmount

    /// <summary>
    /// Gets the account amount.
    /// </summary>
    public abstract decimal AccountAmount { get; }
    #endregion

    /// <summary>
    /// Collection of reminders.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// </remarks>
    [PairTo(typeof(Reminder), "AccountEntries")]
    public abstract DataObjectCollection<Reminder> Reminders { get; }

    #region Invoice.TurnoverNet

    /// <summary>
    /// Gets turnover net.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// Not persistent.
    /// </remarks>
    [NotPersistent]
    public virtual decimal TurnoverNet
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return NetTotal; }
    }
    #endregion

    #region Invoice.TurnoverVat

    /// <summary>
    /// Gets turnover VAT.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// Not persistent.
    /// </remarks>
    [NotPersistent]
    public virtual decimal TurnoverVat
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return VatTotal; }
    }
    #endregion

    #region Invoice.TurnoverGross

    /// <summary>
    /// Gets turnover gross.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// Not persistent.
    /// </remarks>
    [NotPersistent]
    public virtual decimal TurnoverGross
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return GrossTotal; }
    }
    #endregion

    #region Invoice.TurnoverRoundingAmount

    /// <summary>
    /// Gets the rounding amount.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// Not persistent.    
    /// </remarks>
    [NotPersistent]
    public virtual decimal TurnoverRoundingAmount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return RoundingAmount; }
    }
    #endregion

    #region Invoice.LastReminder

    /// <remarks>
    /// Complete.
    /// Not persistent.
    /// </remarks>
    [NotPersistent]
    public virtual Reminder LastReminder
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Session.GetService<AccountService>().GetLastReminder(this); }
    }
    #endregion

    #region Invoice.SetClosingItem

    /// <remarks>
    /// Complete.
    /// </remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetClosingItem(IAccountEntry closingEntry)
    {
      // ClosingEntry has only a getter, so it can be written only through the protected setter.
      SetProtectedProperty("ClosingEntry", closingEntry);
    }
    #endregion

    #region Invoice.OnCreate

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(CompanyProfile companyProfile)
    {
      // When no series is passed, the number series comes from the company's invoice options.
      OnCreate(companyProfile, companyProfile.InvoiceOptions.NumberSeries);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(CompanyProfile companyProfile, int number)
    {
      OnCreate(companyProfile, companyProfile.InvoiceOptions.NumberSeries, number);
    }
    #endregion

    #region Invoice.OnStatusChanged

    /// <summary>
    /// <see cref="Invoice"/> overrides the method in order to add itself to scheduled
    /// for sending list when it is set to <see cref="DocumentStatus.Sent"/>
    /// or else to remove itself if it's in the scheduled list.
    /// </summary>
    /// <param name="newStatus">Contains a document's new status.</param>
    /// <param name="oldStatus">Contains a document's old status.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
    {
      // The base handler runs first. Then every status other than Sent unschedules the invoice, so
      // leaving Sent also removes it from the sending list.
      base.OnStatusChanged(newStatus, oldStatus);
      if (newStatus == DocumentStatus.Sent)
      {
        Document.ScheduleDocumentForSending(this);
      }
      else
      {
        Document.UnscheduleDocumentForSendProvidersOnExit(this);
      }
    }
    #endregion

    #region Invoice + Default document options stuff

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string GetDefaultMessage1(Customer customer)
    {
      return ResolveInvoiceSetting(customer, o => o.Message1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string GetDefaultMessage2(Customer customer)
    {
      return ResolveInvoiceSetting(customer, o => o.Message2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string GetDefaultMessage3(Customer customer)
    {
      return ResolveInvoiceSetting(customer, o => o.Message3);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override Entities.Item CreateItem()
    {
      // No item can be added without a current license. This also blocks CreateContinuingInvoice,
      // which appends items.
      if (CompanyProfile.CurrentLicense == null)
      {
        throw new Exceptions.ValidLicenseNotFoundException(CompanyProfile);
      }
      return Session.CreateObject<InvoiceItem>(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
    {
      return ResolveInvoiceSetting(customer, o => o.Layout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
    {
      return ResolveInvoiceSetting(customer, o => o.EmailTemplate);
    }
    #endregion

    #region CreateDeliveryNote

    /// <summary>
    /// Builds a delivery note from this invoice under the given number series. Items are copied but
    /// not negated. Messages are copied only if the delivery note options allow it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual DeliveryNote CreateDeliveryNote(NumberSeries numberSeries)
    {
      DeliveryNote newDocument = (DeliveryNote)CreateEmptyCopy(numberSeries, typeof(DeliveryNote));
      bool copyMessages = newDocument.ResolveDeliveryNoteSetting(Customer, o => o.CopyMessagesResolved);
      CopyContent(newDocument, false, copyMessages);

      // The addresses are swapped only when a separate delivery address is set. Then the note is
      // sent to the delivery address and the invoice address becomes its billing address. With a
      // null or identical delivery address the copied addresses stay as they are.
      if ((Address != DeliveryAddress) && DeliveryAddress != null)
      {
        newDocument.BillingAddress = Address;
        newDocument.Address = DeliveryAddress;
      }

      return newDocument;
    }
    #endregion

    #region CreateCreditNote

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual CreditNote CreateCreditNote(NumberSeries numberSeries)
    {
      CreditNote newDocument = (CreditNote)CreateEmptyCopy(numberSeries, typeof(CreditNote));
      bool copyMessages = newDocument.ResolveCreditNoteSetting(Customer, o => o.CopyMessagesResolved);
      CopyContent(newDocument, false, copyMessages);

      return newDocument;
    }
    #endregion

    #region CreateCancellationNote

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual CancellationNote CreateCancellationNote(NumberSeries numberSeries)
    {
      CancellationNote newDocument = (CancellationNote)CreateEmptyCopy(numberSeries, typeof(CancellationNote));
      bool copyMessages = newDocument.ResolveCancellationNoteSetting(Customer, o => o.CopyMessagesResolved);
      // Only the cancellation note passes true as the second argument. The credit note and the
      // other conversions pass false.
      CopyContent(newDocument, true, copyMessages);

      return newDocument;
    }
    #endregion

    #region CreateContinuingInvoice

    /// <summary>
    /// Carries this invoice forward into a new invoice in the same number series. For each VAT
    /// code, one line is added that subtracts the net amount already invoiced.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Invoice CreateContinuingInvoice()
    {
      Invoice newDocument = (Invoice)CreateEmptyCopy(NumberSeries, typeof(Invoice));
      bool copyMessages = newDocument.ResolveInvoiceSetting(Customer, o => o.CopyMessagesResolved);
      CopyContent(newDocument, false, copyMessages);

      foreach (VatSpecifiedAmount vatSpecifiedAmount in VatSpecification)
      {
        SalesItem item = newDocument.AppendNewItem();

        item.Description = string.Format(Strings.ContinuingInvoiceItemText, Number, Date);
        // The net is divided by (1 - Discount) so that the document discount, applied again on the
        // new invoice, gives back exactly the negated net. Example: a net of 90 with a 10%
        // discount gives a unit price of -100, and the discount brings it back to -90. A Discount
        // of 1 would divide by zero.
        item.UnitPriceNet = Calc.RoundMoney(-vatSpecifiedAmount.Net / (1 - Discount));
        // The VAT group is looked up in the new document's VAT zone and on its date, so the rate
        // can differ from the one on the source invoice.
        item.VatGroup = VatService.FindVatGroup(newDocument.VatZone, vatSpecifiedAmount.VatCode, newDocument.Date);
      }

      return newDocument;
    }
    #endregion

    #region OnPropertyChanged

    /// <summary>
    /// Updates <see cref="AccountAmount"/> when the gross total changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPropertyChanged(string name, Culture culture, object value)
    {
      // AccountAmount always follows GrossTotal. It is set before the base handler runs, so
      // anything reacting to the base notification already sees the new amount.
      if (name == "GrossTotal")
      {
        SetProtectedProperty("AccountAmount", GrossTotal);
      }
      base.OnPropertyChanged(name, culture, value);
    }
    #endregion

    #region Invoice.OutstandingAmount

    /// <summary>
    /// Calculates missing amount to close invoice related account.
    /// </summary>
    /// <remarks>
    /// Complete.
    /// Not Persistent.
    /// </remarks>
    [NotPersistent]
    public virtual decimal OutstandingAmount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return AccountService.GetOutstandingAmount(this);
      }
    }
    #endregion

    /// <summary>
    /// Contains transfers related to the account.
    /// </summary>
    [ItemType(typeof(AccountEntryTransfer))]
    public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

    #region Invoice.AddTransfer

    /// <summary>
    /// Add a new account entry transfer.
    /// </summary>
    /// <param name="fromEntry">Source account entry.</param>
    /// <param name="toEntry">Destination account entry.</param>
    /// <param name="amount">Transfer value.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
    {
      Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
    }
    #endregion

    #region TotalDepositedAmount

    /// <summary>
    /// Returns total deposited amount of an invoice.
    /// </summary>
    [NotPersistent]
    public virtual decimal TotalDepositedAmount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        decimal result = 0.0M;
        // When there are no registered deposits the result is 0 in every status.
        if (RegisteredDeposits.Any())
        {
          // While the invoice is Normal, the deposits are not yet transferred, so their
          // outstanding amounts count. After it is Sent or Cancelled, only the transfers into this
          // invoice count. In any other status the result stays 0.
          if (Status == DocumentStatus.Normal)
          {
            // The sum is multiplied by -1 to flip its sign. For example, deposit outstanding
            // amounts of -50 and -30 give 80.
            result = RegisteredDeposits.Cast<Payment>().Sum(x => x.OutstandingAmount) * -1;
          }
          if ((Status == DocumentStatus.Sent) || (Status == DocumentStatus.Cancelled))
          {
            // Only transfers whose destination is this invoice are summed. Transfers out of it are
            // left out.
            result = AccountEntryTransfers.Where(x => x.ToEntry.ID == ID).Sum(x => x.Amount) * -1;
          }
        }
        return result;
      }
    }
    #endregion

    #region Invoice Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Invoice"/> class. 
    /// </summary>
    /// <remarks>
    /// The constructor is present only for derived classes that also have protected constructors,
    /// hence nobody can actually call it.
    /// </remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected Invoice()
    {
    }
    #endregion
  }
}
