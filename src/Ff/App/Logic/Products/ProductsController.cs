/*
 * Drives a product grid view by building a product query from the current company, search text and
 * optional category and supplier filters, and it handles toolbar actions, selection and export or
 * import of products through an Excel worksheet. A static handler on the database change events
 * raises static events that each controller instance joins in its constructor. Unit, supplier and
 * category changes go to ReloadIfVisible with the unitsNeedsReload flag, and OnVisibleChanged
 * loads the units when that flag is set. Search edits can be deferred by a one-shot timer whose
 * callback moves the query update back onto the view's thread. Export and import share one column
 * layout, so import reads back what export writes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Data.Services;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Products
{
    public class ProductsController : ControlControllerBase
    {
        /// <summary>
        /// The subscription is made once for the type, not once per instance; instances are reached
        /// only through the static events declared below.
        /// </summary>
        static ProductsController()
        {
            // Register ourselves to database change events once.
            EventService.AfterChanges += EventService_OnAfterChanges;
        }
        /// <summary>
        /// Starting with an empty delegate lets OnDoubleClick raise the event without a null check
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler DoubleClickRow = delegate { };

        public IProductsView View
        {
            get
            {
                return (IProductsView)base.View;
            }
        }

        /// <summary>
        /// These static events are shared by every controller instance, and the static change
        /// handler raises them with a null sender.
        /// </summary>
        private static event EventHandler UnitChanged;
        private static event EventHandler SettingsChanged;
        private static event EventHandler SupplierChanged;
        private static event EventHandler CategoryChanged;

        private string search;
        private Product selectedProduct;

        /// <summary>
        /// This flag is passed by reference to ReloadIfVisible; OnVisibleChanged loads the units
        /// when it is true and then clears it.
        /// </summary>
        private bool unitsNeedsReload;
        private bool gridHasFocus;

        /// <summary>
        /// Created with no due time, so the timer does not fire until OnSearchChanged calls Change;
        /// its callback runs on a thread-pool thread.
        /// </summary>
        private readonly System.Threading.Timer delayedReloadTimer;

        /// <summary>
        /// Checks each change in a committed batch by the type of object changed, so a batch
        /// holding two Unit changes raises UnitChanged twice and reloads the lists twice.
        /// </summary>
        private static void EventService_OnAfterChanges(BatchEventsArgs e)
        {
            if (UnitChanged == null
                && SupplierChanged == null
                && CategoryChanged == null)
            {
                return;
            }

            foreach (ChangeEventArgs ee in e.Events)
            {
                if (ee.DataObjectType.SourceType == typeof(Unit))
                {
                    UnitChanged(null, EventArgs.Empty);
                }

                if (ee.DataObjectType.SourceType == typeof(SalesDocumentOptions) && SettingsChanged != null)
                {
                    // Only AutoChangeEventArgs carry a property name, so other kinds of change to
                    // the sales document options do not raise SettingsChanged.
                    var auto = ee as AutoChangeEventArgs;
                    if (auto != null && auto.Property.Equals("ShowAdvancedSettingsInProductPriceList"))
                    {
                        SettingsChanged(null, EventArgs.Empty);
                    }
                }

                if (ee.DataObjectType.SourceType == typeof(ProductSupplier))
                {
                    SupplierChanged(null, EventArgs.Empty);
                }

                if (ee.DataObjectType.SourceType == typeof(ProductCategory))
                {
                    CategoryChanged(null, EventArgs.Empty);
                }
            }
        }

        public ProductsController(IProductsView view) : base(view)
        {
            delayedReloadTimer = new System.Threading.Timer(DelayedReloadCallback);

            view.DeleteEnabled = false;

            // Each handler added to a static event gets a matching removal registered with
            // Disposer, because the static event would otherwise keep referencing this controller
            // and its view.
            UnitChanged += OnUnitChanged;
            SettingsChanged += View.ViewSettingsChanged;
            Disposer.Register(() => UnitChanged -= OnUnitChanged);
            Disposer.Register(() => SettingsChanged -= View.ViewSettingsChanged);
            // Supplier and category changes reuse OnUnitChanged because LoadUnits also reloads the
            // supplier and category lists.
            SupplierChanged += OnUnitChanged;
            Disposer.Register(() => SupplierChanged -= OnUnitChanged);
            CategoryChanged += OnUnitChanged;
            Disposer.Register(() => CategoryChanged -= OnUnitChanged);
        }

        /// <summary>
        /// All view lists are filled inside one ExecTransactionally call. The price list is
        /// selected only after LoadPriceLists, so the list it picks from is already filled.
        /// </summary>
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);

            ExecTransactionally(delegate
            {
                View.LoadPriceLists(companyProfile);
                View.LoadVatGroups(companyProfile.Country.VatGroups, companyProfile.Country.DefaultVatZone);
                View.LoadProductCategories(companyProfile);
                View.LoadProductSuppliers(companyProfile);

                View.SelectPriceList(companyProfile.SalesDocumentOptions.PriceList);

                Currency c = companyProfile.BaseCurrency;
                View.SetCurrencyFormat(c.FormatString, c.EditMask, c.EditMaskDetailed);

                ReloadIfVisible(LoadUnits, ref unitsNeedsReload);
                UpdateQueryString();
            });
        }

        private void OnUnitChanged(object sender, EventArgs e)
        {
            ReloadIfVisible(LoadUnits, ref unitsNeedsReload);
        }

        private void UpdateQueryString()
        {
            View.SetQueryString(GetQueryString());
        }

        /// <summary>
        /// Builds the query used both by the grid and by ExportToExcel, so an export holds exactly
        /// the filtered rows. Example: company 7, search "ab" and category 3 give "Select Product
        /// Where {CompanyProfile} = 7 And ({Description} &lt;contains ab&gt; or {Code} &lt;contains
        /// ab&gt;) And {Category} = 3".
        /// </summary>
        private string GetQueryString()
        {
            string query = "Select Product Where {CompanyProfile} = " + Context.CompanyProfile.ID;
            if (!string.IsNullOrEmpty(this.search))
            {
                query += " And ({Description} " + DataContext.DataConnection.GetContainingSql(search) + " or {Code} " + DataContext.DataConnection.GetContainingSql(search);
                if (View.NotesEnabled)
                {
                    // The Notes condition is appended inside the search group, so it only widens
                    // the search and not the company, category or supplier filters.
                    query += " Or {Notes} " + DataContext.DataConnection.GetContainingSql(search);
                }
                query += ")";
            }

            // Filter on Product Category
            if (this.productCategoryFilter != null)
            {
                query += " And {Category} = " + productCategoryFilter.ID;
            }

            // Filter on Product Supplier
            if (this.productSupplierFilter != null)
            {
                query += " And {Supplier} = " + productSupplierFilter.ID;
            }

            return query;
        }

        public void OnPriceListChanged(PriceList priceList)
        {
        }

        /// <summary>
        /// Null means no category filter, and the clause is left out of the query.
        /// </summary>
        private ProductCategory productCategoryFilter;
        public void OnProductCategoryFilterChanged(ProductCategory value)
        {
            this.productCategoryFilter = value;
            this.UpdateQueryString();
        }

        private ProductSupplier productSupplierFilter;
        public void OnProductSupplierFilterChanged(ProductSupplier value)
        {
            this.productSupplierFilter = value;
            this.UpdateQueryString();
        }

        /// <summary>
        /// Returns null when no company profile is loaded; ImportFromExcel calls this and sets the
        /// code on the result.
        /// </summary>
        public Product CreateProduct()
        {
            return Context.CompanyProfile != null
                ? Create.Product(Context.CompanyProfile) : null;
        }

        public Product CreateProduct(string productCode)
        {
            return Context.CompanyProfile != null
                ? Create.Product(Context.CompanyProfile, productCode) : null;
        }

        /// <summary>
        /// The search text is stored at once either way. In the delayed case each call restarts the
        /// 500 ms one-shot timer (period Timeout.Infinite), so quick typing gives one query update
        /// 500 ms after the last change.
        /// </summary>
        public void OnSearchChanged(string text, bool delayed)
        {
            search = text;

            if (delayed)
            {
                delayedReloadTimer.Change(500, Timeout.Infinite);
            }
            else
            {
                UpdateQueryString();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so BeginInvoke posts UpdateQueryString to the view's
        /// thread without waiting for it.
        /// </summary>
        private void DelayedReloadCallback(object state)
        {
            if (View.InvokeRequired)
            {
                View.BeginInvoke((ThreadStart)UpdateQueryString);
            }
            else
            {
                UpdateQueryString();
            }
        }

        public void OnDoubleClick()
        {
            DoubleClickRow(this, EventArgs.Empty);
        }

        public event EventHandler ProductActivate = delegate { };

        public void SelectProduct(Product product)
        {
            View.SelectedProduct = product;
        }

        public void OnToolClick(string key)
        {
            switch (key)
            {
                // With several rows selected the view confirms and deletes them; otherwise only
                // the activated product is removed after ObjectController confirms.
                case "Delete":
                    if (View.SelectedItems.Count > 1)
                    {
                        if (View.ConfirmRemoveSelectedItems())
                        {
                            selectedProduct = null;
                            View.DeleteSelectedItems();
                        }
                    }
                    else if (selectedProduct != null && ObjectController.ConfirmRemoveObject(selectedProduct, View))
                    {
                        selectedProduct.Remove();
                        selectedProduct = null;
                        UpdateToolbars();
                    }

                    break;

                case "ExportToExcel":
                    ExportToExcel();
                    break;

                case "ImportFromExcel":
                    // Two rows are skipped because export writes price list names in row 0 and
                    // column headers in row 1.
                    ImportFromExcel(2, GetProgressView());
                    UpdateQueryString();
                    break;

                case "ImportExportHelp":
                    BootStrapper.TryOpenWeb(Link.Get(Links.FaqImportExportExcel));
                    break;
            }
        }

        /// <summary>
        /// Opens a separate window for import progress; "&amp;" is removed from the caption because
        /// in Windows Forms it marks a mnemonic key.
        /// </summary>
        public IProgressView GetProgressView()
        {
            IProgressView progressView;
            IControlFormView progressForm =
                View.Controller.ShellController.BootStrapper.CreateViewInWindow(out progressView);
            progressForm.Text = Dialogs.ToolbarImportFromExcel.Replace("&", "");
            progressView.CheckboxText = String.Empty;
            progressView.Body = Dialogs.ToolbarImportFromExcel.Replace("&", "");
            progressForm.StartPosition = FormStartPosition.CenterScreen;
            return progressView;
        }


        /// <summary>
        /// Records the activated product so Delete can act on it, updates the toolbar and then
        /// tells listeners.
        /// </summary>
        public void OnProductActivate(Product product)
        {
            selectedProduct = product;
            UpdateToolbars();
            ProductActivate(this, EventArgs.Empty);
        }

        /// <summary>
        /// Delete is enabled only while a product is activated and the grid holds focus.
        /// </summary>
        private void UpdateToolbars()
        {
            View.DeleteEnabled = selectedProduct != null && gridHasFocus;
        }

        public void OnGridHasFocusChanged(bool hasFocus)
        {
            this.gridHasFocus = hasFocus;
            this.UpdateToolbars();
        }

        private void LoadUnits()
        {
            View.LoadUnits(Context.CompanyProfile.Units);
            View.LoadSuppliersAndCategories(Context.CompanyProfile.ProductSuppliers, Context.CompanyProfile.ProductCategories);
        }

        public override void OnVisibleChanged(EventArgs e)
        {
            if (View.Visible)
            {
                if (unitsNeedsReload)
                {
                    LoadUnits();
                }
                unitsNeedsReload = false;
            }

            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Row 0 holds each price list name merged over its two columns, row 1 holds the headers,
        /// and products start at row 2. Ten fixed columns (0 to 9) come first, then two per price
        /// list, so with two price lists the names sit over columns 10 to 11 and 12 to 13.
        /// </summary>
        public void ExportToExcel()
        {
            ExportToExcel(delegate(Infragistics.Documents.Excel.Worksheet sheet, int sheetIndex)
            {
                DataObjectCollection<PriceList> priceLists = Context.CompanyProfile.PriceLists;
                int rowIndex = 0, columnIndex = 0;

                // Column widths
                sheet.Columns[0].Width = 3328;
                sheet.Columns[1].Width = 2560;
                sheet.Columns[2].Width = 10240;
                sheet.Columns[3].Width = 3328;
                sheet.Columns[4].Width = 3840;
                sheet.Columns[5].Width = 3840;

                // The pre-increment puts the headers in row 1 and leaves row 0 for price list
                // names.
                sheet.Rows[++rowIndex].Cells[columnIndex++].Value = Strings.ExportProductsCode;
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = Strings.ExportProductsUnit;
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = Strings.ExportProductsDescription;
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = VatService.GetProperTaxName(Context.CompanyProfile.Country, Strings.ExportProductsVatGroup);
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = Strings.ExportProductsUnitCost;
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = Strings.ExportProductsUnitCostGross;
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = Dialogs.GridProductSupplier;
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = Dialogs.GridProductCategory;
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = Dialogs.Notes;
                sheet.Rows[rowIndex].Cells[columnIndex++].Value = Dialogs.Stock;

                // columnIndex is 10 here, after the ten fixed headers.
                foreach (PriceList p in priceLists)
                {
                    var range = sheet.MergedCellsRegions.Add(0, columnIndex, 0, columnIndex + 1);
                    range.Value = p.Name;
                    range.CellFormat.Alignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Center;
                    sheet.Columns[columnIndex].Width = 5120;
                    sheet.Columns[columnIndex + 1].Width = 5120;

                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = Strings.ExportProductsUnitPrice;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = Strings.ExportProductsUnitPriceGross;
                }

                // Add header format (for rows 0 and 1)
                sheet.Rows[0].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                sheet.Rows[1].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;

                // Export products
                foreach (Product product in Session.CreateQuery(GetQueryString()).Execute(QueryOptions.LoadOnDemand))
                {
                    rowIndex++;
                    columnIndex = 0;

                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.Code;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.UnitCode;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.Description;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.VatGroup == null ? null : product.VatGroup.Name;

                    // Format the cell before we save the value
                    sheet.Rows[rowIndex].Cells[columnIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.UnitCost;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = !product.UnitCostIsGross ? Strings.ExportExcelNo : Strings.ExportExcelYes;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.SupplierName;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.CategoryTitle;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.Notes;
                    sheet.Rows[rowIndex].Cells[columnIndex++].Value = product.InStock;

                    foreach (PriceList pl in priceLists)
                    {
                        decimal unitPrice;
                        bool isGross;
                        // When the list has no price for the product, both of its cells are left
                        // empty rather than showing zero.
                        var hasPrice = pl.ResolvePriceForExport(product, out unitPrice, out isGross);

                        sheet.Rows[rowIndex].Cells[columnIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                        sheet.Rows[rowIndex].Cells[columnIndex++].Value = !hasPrice ? null : (object)unitPrice;
                        sheet.Rows[rowIndex].Cells[columnIndex++].Value = !hasPrice ? null 
                            : !isGross ? Strings.ExportExcelNo : Strings.ExportExcelYes;
                    }
                }
            }, Dialogs.TabArticles.Replace("&", String.Empty));
        }

        /// <summary>
        /// newRowIndex starts at -skipRows, so with skipRows 2 rows 0 and 1 see -2 and -1 and are
        /// skipped, and row 2 is the first product. Cancelling rolls back the session, and any
        /// failure is rethrown with the row counter. Columns are read in the order export writes
        /// them.
        /// </summary>
        public void ImportFromExcel(int skipRows, IProgressView progressView)
        {
            ImportFromExcel(delegate(Infragistics.Documents.Excel.Worksheet sheet)
            {
                CompanyProfile companyProfile = Context.CompanyProfile;
                Product product = null;
                ProductPrice price;
                string s;

                // This dictionary holds the vat groups as we find or look them up 
                // for faster lookups so we skip redundant lookups if we;re
                // dealing with a lot of products.

                var vatGroupLookup = new System.Collections.Generic.Dictionary<string, VatGroup>(2);

                // helpers
                int newRowIndex = -skipRows;

                try
                {
                    foreach (Infragistics.Documents.Excel.WorksheetRow row in sheet.Rows)
                    {
                        if (progressView.IsCancelled)
                        {
                            Session.Rollback();
                            return;
                        }

                        progressView.Increment(1);

                        // Check before we increment so we start at 0
                        if (newRowIndex++ >= 0)
                        {
                            int columnIndex = 0;

                            // A row with an empty code cell is skipped entirely.
                            s = row.Cells[columnIndex++].Value?.ToString() ?? String.Empty;
                            if (s.Length > 0)
                            {
                                // Get product or create a new one with this code.
                                product = Lookup.Product(companyProfile, s);
                                if (product == null)
                                {
                                    product = CreateProduct();
                                    product.Code = s;
                                }

                                product.UnitCode = row.Cells[columnIndex++].Value?.ToString() ?? String.Empty;
                                // Line breaks become "<br/>" tags, and any ampersand not starting
                                // one of the listed entities is escaped, so "A & B" becomes "A
                                // &amp; B" while "&lt;" is kept.
                                product.Description = (row.Cells[columnIndex++].Value?.ToString() ?? String.Empty).Replace(Environment.NewLine, "<br/>").Replace("\n", "<br/>");
                                product.Description = System.Text.RegularExpressions.Regex.Replace(product.Description, "&(?!(amp|apos|quot|lt|gt|edsp);)", "&amp;");

                                s = row.Cells[columnIndex++].Value?.ToString() ?? String.Empty;
                                // Each tax group name is queried at most once per import; a
                                // blank cell is not looked up and keeps the current tax group.
                                if (s.Length > 0 && !vatGroupLookup.ContainsKey(s))
                                {
                                    try
                                    {
                                        // Find the appropriate vat group for this product.
                                        var q = "SELECT VatGroup WHERE {Name} = " +
                                                Session.Utils.QuoteString(s) + " AND {Country.Name} = " +
                                                Session.Utils.QuoteString(companyProfile.Country.Name);
                                        // An ArgumentOutOfRangeException from this lookup is
                                        // reported with the not-found message naming the cell
                                        // value; any other failure is reported with the generic
                                        // message.
                                        vatGroupLookup.Add(s, (VatGroup)Session.CreateQuery(q).Execute()[0]);
                                    }
                                    catch (ArgumentOutOfRangeException ex)
                                    {
                                        throw new Exception(String.Format(Strings.ProductImportVatGroupNotFound, s), ex);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception(Strings.ProductImportFailedToSetVatGroup, ex);
                                    }
                                }
                                if (s.Length > 0)
                                {
                                    product.VatGroup = vatGroupLookup[s];
                                }

                                s = row.Cells[columnIndex++].Value?.ToString() ?? String.Empty;
                                if (s.Length > 0)
                                {
                                    // A blank cost cell keeps the current cost; a non-blank one
                                    // goes through Convert.ToDecimal with the current culture.
                                    product.UnitCost = Convert.ToDecimal(s);
                                }
                                // The gross flag is always overwritten; a blank cell gives false.
                                product.UnitCostIsGross = GetBooleanValue(row.Cells[columnIndex++].Value);
                                product.SupplierName = row.Cells[columnIndex++].Value?.ToString() ?? String.Empty;
                                product.CategoryTitle = row.Cells[columnIndex++].Value?.ToString() ?? String.Empty;
                                product.Notes = row.Cells[columnIndex++].Value?.ToString() ?? String.Empty;

                                // A blank stock cell keeps the current stock, and the column index
                                // still advances so later columns stay aligned.
                                if (row.Cells[columnIndex].Value != null
                                    && !String.IsNullOrWhiteSpace(row.Cells[columnIndex].Value.ToString()))
                                {
                                    product.InStock = Convert.ToDecimal(row.Cells[columnIndex].Value.ToString());
                                }
                                columnIndex++;

                                // For each price list the header row is scanned forward two
                                // columns at a time until the name matches or a header cell is
                                // empty. Example: sheet lists A at column 10 and B at 12, company
                                // order B then A: B moves from 10 to 12 and reads 12 to 13,
                                // leaving columnIndex at 14, where the header is empty, so A is
                                // not read.
                                foreach (PriceList priceList in companyProfile.PriceLists)
                                {
                                    // Make sure the item isn't out of sync, which 
                                    // for example meens that there's no price list in this column
                                    if (sheet.Rows[0].Cells[columnIndex].Value != null)
                                    {
                                        var name = sheet.Rows[0].Cells[columnIndex].Value.ToString();

                                        while (sheet.Rows[0].Cells[columnIndex].Value != null && name != priceList.Name)
                                        {
                                            columnIndex += 2;
                                            name = Convert.ToString(sheet.Rows[0].Cells[columnIndex].Value);
                                        }

                                        s = row.Cells[columnIndex++].Value?.ToString() ?? String.Empty;

                                        if (s.Length > 0)
                                        {
                                            // A price is created or updated only when the price
                                            // cell is non-blank, and its gross flag comes from the
                                            // next cell.
                                            price = priceList.GetOrCreatePrice(product);
                                            price.UnitPrice = Convert.ToDecimal(s);
                                            price.UnitPriceIsGross = GetBooleanValue(row.Cells[columnIndex].Value);
                                        }
                                        columnIndex++;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Product Import Exception at row: " + newRowIndex, ex);
                }

                // Refreshes the grid query once the import has finished.
                UpdateQueryString();
            }, progressView);
        }

        /// <summary>
        /// A bool cell is returned as is; any other value is compared as text, ignoring case, with
        /// the localized Yes and with "True". Example: "yes" or "TRUE" give true, while null, "No"
        /// or "1" give false.
        /// </summary>
        private static bool GetBooleanValue(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            
            // Deals with the case where either true/false or its language equiv is in the cell
            string valueString = (value ?? string.Empty).ToString();
            if (valueString.Equals(Strings.ExportExcelYes, StringComparison.CurrentCultureIgnoreCase) ||
                valueString.Equals(bool.TrueString, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }
    }
}
