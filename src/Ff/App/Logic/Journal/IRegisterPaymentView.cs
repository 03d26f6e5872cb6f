/*
 * Payment registration form with amount, date and note, a customer chooser, an account entries
 * controller and currency formatting for the amount.
 */
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using System;

namespace Alrato.Ff.App.Logic.Journal
{
  public interface IRegisterPaymentView : IView, IControlView
  {
    CustomerChooserController CustomerChooser { get; }
    AccountEntriesController AccountEntries { get; }
    decimal Amount { get; set; }
    DateTime Date { get; set; }
    string Note { get; set; }
    void SetCurrencyFormat(string formatString, string editMask);
  }
}
