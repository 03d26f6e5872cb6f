/*
 * Takes the selected account entries and the paid amount, and asks AccountService for a payment
 * suggestion with discounts. It keeps only the invoice entries, shows them in the view and
 * displays the correction amount left after payment and discounts. The view calls OnInvoiceChanged
 * to recompute that amount. Ok and Cancel are raised for the owner, who reads the result from
 * InvoiceEntries. Load must run before OnInvoiceChanged, because the lists stay null until then.
 */
using System;
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.App.Logic.Journal
{
  public class RegisterPaymentAssignDifferenceController : ControlControllerBase
  {
    private List<DiscountSpecifiedAccountEntry> invoiceEntries;
    private decimal paidAmount;
    private List<IAccountEntry> selectedAccountEntries;
    public event EventHandler Ok;
    public event EventHandler Cancel;

    public RegisterPaymentAssignDifferenceController(IRegisterPaymentAssignDifferenceView view)
      : base(view)
    {
    }

    public new IRegisterPaymentAssignDifferenceView View
    {
      get { return (IRegisterPaymentAssignDifferenceView)base.View; }
    }

    public void Load(List<IAccountEntry> accountEntries, decimal amount)
    {
      TrackerbirdHelper.FeatureTrack("RegisterPaymentAssignDifference", "AssignDifferencesLoaded");

      selectedAccountEntries = accountEntries;
      paidAmount = amount;

      AccountService service = Session.GetService<AccountService>();
      List<DiscountSpecifiedAccountEntry> discountInvoiceEntries = service.SuggestPayment(selectedAccountEntries, paidAmount);

      // With no suggestion, every selected invoice is used with a zero discount, and non-invoice
      // entries are dropped.
      if (discountInvoiceEntries != null && discountInvoiceEntries.Count > 0)
      {
        invoiceEntries = discountInvoiceEntries.FindAll(e => e.Entry is Invoice);
      }
      else
      {
        // Only use invoices.
        invoiceEntries = new List<DiscountSpecifiedAccountEntry>(selectedAccountEntries.Count);
        foreach (IAccountEntry entry in selectedAccountEntries)
        {
          if (entry is Invoice)
          {
            invoiceEntries.Add(new DiscountSpecifiedAccountEntry(entry, 0));
          }
        }
      }


      View.LoadInvoices(invoiceEntries);

      UpdateCorrectionAmount();
    }

    public List<DiscountSpecifiedAccountEntry> InvoiceEntries
    {
      get { return invoiceEntries; }
    }

    public void OnOk()
    {
      if (Ok != null)
      {
        Ok(this, EventArgs.Empty);
      }
    }

    public void OnCancel()
    {
      if (Cancel != null)
      {
        Cancel(this, EventArgs.Empty);
      }
    }

    public void OnInvoiceChanged()
    {
      UpdateCorrectionAmount();
    }

    /// <summary>
    /// The outstanding amount is summed over all selected entries, but the discounts come only from
    /// the invoice entries. For example, 950 paid plus 30 discount minus 1000 outstanding gives a
    /// correction of -20.
    /// </summary>
    private void UpdateCorrectionAmount()
    {
      decimal outstanding = 0.0M;
      foreach (IAccountEntry entry in selectedAccountEntries)
      {
        outstanding += entry.OutstandingAmount;
      }

      decimal discount = 0.0M;
      foreach (DiscountSpecifiedAccountEntry e in invoiceEntries)
      {
        discount += e.DiscountAmount;
      }

      View.SetCorrectionAmount(paidAmount + discount - outstanding);
    }
  }
}
