/*
 * Base controller for a document's item grid and the product picker beside it. A static hook on
 * the data event service turns saved Product and Unit changes into static events. Each live
 * instance subscribes to these events and reloads product codes or units. Loading a document sets
 * the lock state and the price context for the picker, then points the grid at that document's
 * items. Toolbar keys, picker key presses and double-clicks add, move, duplicate or remove items,
 * and afterwards the grid is reloaded and the affected item is reselected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Data.Services;
using Alrato.Ff.App.Logic.Products;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Type = DataObjects.NET.ObjectModel.Type;
using DataObjects.NET.DatabaseModel;

namespace Alrato.Ff.App.Logic.Documents
{
    public abstract class ItemsController : ControlControllerBase
    {
        private ItemsDocument currentDocument;
        private bool productsNeedsReload, unitsNeedsReload;
        private bool gridHasFocus;

        #region Products / Units cache
        /// <summary>
        /// Static events keep every subscribed instance reachable, so each instance removes its
        /// handlers through Disposer (see the constructor).
        /// </summary>
        private static event EventHandler ProductChanged;
        private static event EventHandler UnitChanged;

        static ItemsController()
        {
            EventService.AfterChanges += EventService_OnAfterChanges;
        }

        private static void EventService_OnAfterChanges(BatchEventsArgs e)
        {
            // When no controller is alive, the change batch is skipped without being scanned.
            if (ProductChanged == null && UnitChanged == null) return;

            foreach (ChangeEventArgs args in e.Events)
            {
                // Fires once for each matching change in the batch, so a batch with three product
                // changes triggers three reloads.
                if (ProductChanged != null && args.DataObjectType.SourceType == typeof(Product))
                {
                    ProductChanged(null, EventArgs.Empty);
                }
                if (UnitChanged != null && args.DataObjectType.SourceType == typeof(Unit))
                {
                    UnitChanged(null, EventArgs.Empty);
                }
            }
        }

        private void OnUnitChanged(object sender, EventArgs e)
        {
            // The flag is passed by reference; OnVisibleChanged reads it and clears it.
            ReloadIfVisible(LoadUnits, ref unitsNeedsReload);
        }

        private void OnProductChanged(object sender, EventArgs e)
        {
            ReloadIfVisible(LoadProducts, ref productsNeedsReload);
        }
        #endregion

        protected ItemsController(IItemsView view)
            : base(view)
        {
            // Products added from the picker start with quantity 1.
            View.AddProductQuantity = 1;

            ProductChanged += OnProductChanged;
            UnitChanged += OnUnitChanged;

            Disposer.Register(delegate { ProductChanged -= OnProductChanged; });
            Disposer.Register(delegate { UnitChanged -= OnUnitChanged; });
        }

        public override void OnLoad(EventArgs e)
        {
            View.ProductList.DoubleClickRow += ProductListOnDoubleClickRow;
            View.ProductList.ProductActivate += ProductListOnProductActivate;
            View.ProductList.KeyPressed += ProductListOnKeyPressed;
            base.OnLoad(e);
        }

        private void ProductListOnKeyPressed(object sender, KeyEventArgs e)
        {
            // Ctrl+Left and Ctrl+Down step the quantity by 1, and with Shift by 0.1, e.g. 1
            // becomes 1.1. The quantity is nullable, so stepping a null quantity leaves it null.
            if (e.KeyData == (Keys.Control | Keys.Left))
            {
                View.AddProductQuantity++;
            }
            else if (e.KeyData == (Keys.Control | Keys.Down))
            {
                View.AddProductQuantity--;
            }
            else if (e.KeyData == (Keys.Shift | Keys.Control | Keys.Left))
            {
                View.AddProductQuantity = View.AddProductQuantity + 0.1m;
            }
            else if (e.KeyData == (Keys.Shift | Keys.Control | Keys.Down))
            {
                View.AddProductQuantity = View.AddProductQuantity - 0.1m;
            }
        }

        private void ProductListOnProductActivate(object sender, EventArgs args)
        {
            // The add button is enabled only while the picker has a product selected.
            View.AddProductEnabled = View.ProductList.SelectedProduct != null;
        }

        private void ProductListOnDoubleClickRow(object sender, EventArgs args)
        {
            OnAddProduct();
        }

        public IItemsView View
        {
            get { return (IItemsView)base.View; }
        }

        public ItemsDocument CurrentDocument
        {
            get { return currentDocument; }
        }

        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);
            // Both reloads run inside one transaction after the new company profile is applied.
            ExecTransactionally(delegate
                                    {
                                        ReloadIfVisible(LoadProducts, ref productsNeedsReload);
                                        ReloadIfVisible(LoadUnits, ref unitsNeedsReload);
                                    });
        }

        private void LoadProducts()
        {
            IDbCommand cmd = Session.CreateRealCommand();

            Type productType = Session.Types[typeof(Product)];
            // Column names come from the ORM's mapping of the Product fields to view columns, so
            // the raw query follows the real database names.
            string codeField = ((Column)productType.Fields["Code"].RelatedViewColumns[0]).FullQuotedName;
            string companyProfileField = ((Column)productType.Fields["CompanyProfile"].RelatedViewColumns[0]).FullQuotedName;

            // Selects only the current company's products, skips empty codes and sorts by code.
            // The company ID is concatenated into the SQL as a number.
            cmd.CommandText =
                "Select " + codeField +
                " From " + productType.RelatedView.FullQuotedName +
                " Where " + companyProfileField + " = " + Context.CompanyProfile.ID +
                " and " + codeField + " <> ''" +
                " Order By " + codeField;

            List<string> codes = new List<string>();
            // The raw command runs on the session's underlying connection, which may not be open
            // yet.
            if (Session.RealConnection.State != ConnectionState.Open)
                Session.RealConnection.Open();

            using (IDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                    codes.Add((string)reader[0]);

            View.LoadProductCodes(codes);
        }

        private void LoadUnits()
        {
            View.LoadUnits(Context.CompanyProfile.Units);
        }

        public override void OnVisibleChanged(EventArgs e)
        {
            if (View.Visible)
            {
                // Reloads that were flagged while the control was not visible are done now, and
                // then the flags are cleared.
                if (productsNeedsReload)
                    LoadProducts();
                if (unitsNeedsReload)
                    LoadUnits();

                productsNeedsReload = false;
                unitsNeedsReload = false;
            }

            base.OnVisibleChanged(e);
        }

        public virtual void LoadDocument(ItemsDocument itemsDocument)
        {
            ItemsDocument previousDocument = currentDocument;
            // The lock state is set before the same-document check, so reloading the current
            // document still refreshes it; a null document counts as locked.
            View.SetLocked(itemsDocument == null || itemsDocument.IsLocked);
            if (previousDocument == itemsDocument)
                return;

            currentDocument = itemsDocument;
            if (currentDocument != null)
            {
                PriceList priceList;
                VatMode vatMode;
                // The VAT zone defaults to the company profile's; only sales documents override
                // it.
                VatZone vatZone = currentDocument.CompanyProfile.SalesDocumentOptions.VatZoneResolved;

                // Price context priority: a sales document's own settings come first, then the
                // customer's resolved options, then the company profile's.
                SalesDocument salesDoc = currentDocument as SalesDocument;
                if (salesDoc != null)
                {
                    priceList = salesDoc.PriceList;
                    vatMode = salesDoc.VatMode;
                    vatZone = salesDoc.VatZone;
                }
                else if (currentDocument.Customer != null)
                {
                    priceList = currentDocument.Customer.SalesDocumentOptions.PriceListResolved;
                    vatMode = currentDocument.Customer.SalesDocumentOptions.VatModeResolved;
                }
                else
                {
                    priceList = currentDocument.CompanyProfile.SalesDocumentOptions.PriceListResolved;
                    vatMode = currentDocument.CompanyProfile.SalesDocumentOptions.VatModeResolved;
                }

                View.ProductList.SetPriceContext(priceList, vatMode, vatZone);
            }

            LoadItems();
        }

        private void LoadItems()
        {
            // With no document loaded, the filter uses ID 0.
            View.SetSelectCommand("Select Item Where {{\"Document\"}} = " + (currentDocument != null ? currentDocument.ID : 0) + " {0}");
        }

        public virtual Item AddItem()
        {
            if (currentDocument == null) return null;

            Item item = currentDocument.AppendNewItem();
            return item;
        }

        public void OnToolClick(string key)
        {
            if (!key.StartsWith("Action_"))
                TrackerbirdHelper.FeatureTrack("ItemsTool", string.Copy(key));
            else
                TrackerbirdHelper.FeatureTrack("ItemsTool", "CustomAction");
            // "AddProducts" only toggles the picker panel and puts focus in its search box when
            // the panel is shown. It needs no selected item.
            if (key == "AddProducts")
            {
                View.ShowAddProductList = !View.ShowAddProductList;

                if (View.ShowAddProductList)
                    View.ProductList.FocusSearch();
                return;
            }

            Item item = View.SelectedItem;
            if (item == null) return;


            switch (key)
            {
                    // items
                case "ChooseProduct":
                    IProductsView view;
                    IControlFormView window = ShellController.BootStrapper.CreateViewInWindow<IProductsView>(out view);
                    // The picker is modal; double-clicking a row sets the item's product and
                    // closes the window.
                    view.Controller.DoubleClickRow += delegate
                                                          {
                                                              item.Product = view.SelectedProduct;
                                                              window.Close();
                                                          };
                    window.ShowDialog(View);
                    break;
                case "InsertAbove":
                    // Inserts a new item at the selected item's index. The new item becomes the
                    // one reselected below.
                    item = item.Document.InsertNewItem(item.Index);
                    break;
                case "MoveDown":
                    item.MoveDown();
                    break;
                case "MoveUp":
                    item.MoveUp();
                    break;
                case "Delete":
                    item.Remove();
                    // Returns without reloading or reselecting, because the removed item can no
                    // longer be selected.
                    return;
                case "Duplicate":
                    // The copy, not the original, is reselected after the reload.
                    item = item.CopyTo(item.Document, false);
                    break;
                case "SaveAsProduct":
                    ShellController.GotoProduct(item.CreateProduct());
                    break;
            }
            // Every other handled key reloads the grid and reselects the affected item.
            LoadItems();
            View.SelectedItem = item;
        }

        public virtual void OnItemSelected()
        {
            UpdateToolbars();
        }

        protected internal virtual void UpdateToolbars()
        {
            // Item tools are enabled only while the grid has focus and an item is selected.
            View.SetItemToolbarsEnabled(gridHasFocus && View.SelectedItem != null);
        }

        public void OnAddProduct()
        {
            Product product = View.ProductList.SelectedProduct;
            if (product == null) return;
            Item item = AddItem();
            item.Product = product;
            // A null picker quantity falls back to 1.
            item.Quantity = View.AddProductQuantity ?? 1m;

            View.SelectedItem = item;
        }

        public void OnGridHasFocusChanged(bool hasFocus)
        {
            gridHasFocus = hasFocus;
            UpdateToolbars();
        }
    }
}
