/*
 * Product search list with a selected product, a query string filter, search focus and currency
 * formats that include a detailed edit mask.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Products
{
  public interface IProductSearchListView : IView, IControlView
  {
    ProductSearchListController Controller { get; }
    Product SelectedProduct { get; set; }
    void SetQueryString(string query);
    void FocusSearch();
    void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed);
  }
}
