/*
 * Sets up the view's entry list to show open payment entries for the selected customer, then on OK
 * either assigns the selected entries as draft deposits to the selected invoice or clears that
 * invoice's draft deposits. In both cases it then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.App.Logic.Journal
{
  public class RegisterDepositController : ControlControllerBase
  {
    public RegisterDepositController(IRegisterDepositView view)
      : base(view)
    {
    }

    public new IRegisterDepositView View
    {
      get { return (IRegisterDepositView)base.View; }
    }

    public override void OnLoad(EventArgs e)
    {
      TrackerbirdHelper.FeatureTrack("RegisterDeposit", "RegisterDepositLoaded");

      View.AccountEntries.EntryStatusFilter = AccountEntryStatus.Open;
      View.AccountEntries.AccountEntryType = AccountEntryType.Payment;
      View.AccountEntries.Customer = View.SelectedCustomer;
      // Goes back two calendar years and starts on January 1, so the list covers the current
      // partial year plus the two full years before it.
      View.AccountEntries.From = new DateTime(DateTime.Today.AddYears(-2).Year, 01, 01);
      base.OnLoad(e);
    }

    public void OnOkClick()
    {
      List<Voucher> selectedEntries = View.AccountEntries.View.SelectedItems;
      // An empty selection clears the draft deposits on the invoice instead of assigning an empty
      // list.
      if (selectedEntries.Any())
      {
        AccountService.AssignDraftDeposits(selectedEntries, View.SelectedInvoice);
      }
      else
      {
        AccountService.ClearDraftDeposits(View.SelectedInvoice);
      }

      CloseForm();
    }

    public void OnCancel()
    {
      CloseForm();
    }

    public void clearSelectedButton_Click()
    {
      View.AccountEntries.ClearSelectedItems();
    }

  }
}
