/*
 * Common journal list contract, filtered by a query string and an optional date range. It has a
 * column mode, tracks selected and all vouchers, raises a selection-changed event and refreshes
 * send providers.
 */
using System;
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Journal
{
  public interface IJournalView : IView, IControlView
  {
    void SetQueryString(string query);
    void SetColumnsMode(JournalController.ColumnsMode mode);
    event EventHandler SelectedItemsChanged;
    List<Voucher> SelectedItems { get; }
    List<Voucher> AllItems { get; }
    DateTime? From { get; set; }
    DateTime? To { get; set; }
    void SelectItems(IList<Voucher> items);
    void UpdateSendProviders();
  }
}
