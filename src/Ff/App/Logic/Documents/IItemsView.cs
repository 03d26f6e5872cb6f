/*
 * Item grid contract: loads product codes and units for entry and tracks the selected item. It
 * also drives an add-product panel with its quantity, product list, visibility and enabled state.
 */
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IItemsView : IView, IControlView
  {
    void SetSelectCommand(string command);
    void LoadProductCodes(IEnumerable<string> productCodes);
    void LoadUnits(IEnumerable<Unit> units);
    Item SelectedItem { get; set; }
    void SetLocked(bool locked);
    /// <summary>
    /// Nullable, so no add quantity need be set.
    /// </summary>
    decimal? AddProductQuantity { get; set; }
    Products.ProductSearchListController ProductList { get; }
    bool AddProductEnabled { get; set; }
    bool ShowAddProductList { get; set; }
    void ForceNegativeQuantities(bool value);
    void SetItemToolbarsEnabled(bool value);
  }
}
