/*
 * Presents an editable grid of Product objects bound through dsProducts, with a search box, a
 * price list selector, optional category and supplier filters and a toolbar, and forwards user
 * actions to the ProductsController made by CreateController. Through its IProductsView members,
 * value lists, price lists, dropdowns, the search query and the delete tool can be set from
 * outside. The price columns are not product fields: dsProducts resolves and writes them through
 * the selected price list. Because of that, a price list change reloads the data source and works
 * out again which price columns are visible. The states of the category/supplier and notes
 * checkboxes are stored in UserSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Alrato.Data;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Products;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Data;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinToolbars;
using Dialogs = Alrato.Ff.Localization.Dialogs;

namespace Alrato.Ff.App.UI.Products
{
    /// <summary>
    /// Most event handlers below only forward to Controller. The price handlers, the checkbox
    /// handlers and grid_InitializeLayout change grid layout or UserSettings themselves.
    /// </summary>
    public class ProductsControl : ControlBase, IProductsView
    {
        /// <summary>
        /// Container that owns spellChecker, utm and tooltipManager; Dispose releases it together
        /// with those components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Band 0 columns carry the same keys as the dsProducts data columns, and the code below
        /// finds columns by those string keys, so renaming a key breaks the lookups at runtime.
        /// </summary>
        private DataGrid grid;
        /// <summary>
        /// Data source that produces Product rows. SetQueryString sets its SelectCommand, and its
        /// custom price fields go through the ResolveCustomFieldValue and UpdateCustomFieldValue
        /// handlers.
        /// </summary>
        private Alrato.WinForms.Data.WinfraDataSource dsProducts;
        private System.Windows.Forms.FlowLayoutPanel searchPanel;
        private Alrato.WinForms.Editors.WinfraTextEditor txtSearch;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
        private Alrato.WinForms.Editors.WinfraLabel pricelistLabel;
        /// <summary>
        /// Its Value is read each time a price cell is resolved or written, so while it is null
        /// price cells stay unresolved and price edits are ignored.
        /// </summary>
        private Alrato.Ff.App.UI.General.PriceListDropDown priceLists;
        /// <summary>
        /// Hint label shown only while the selected price list has a BasedOn list or a Markup,
        /// which is the same condition that shows the inherited price column.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel lblInheritedInfo;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager tooltipManager;
        private Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker spellChecker;
        private System.Windows.Forms.Panel gridPanel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
        private Alrato.WinForms.Editors.WinfraLabel searchLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private Alrato.WinForms.Editors.WinfraLabel lblSupplierFilter;
        private Alrato.WinForms.Editors.WinfraLabel lblCategoryFilter;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkEnableCategoriesAndSuppliers;
        private Alrato.Ff.App.UI.General.ProductSupplierDropDown productSupplierDropDown1;
        private Alrato.Ff.App.UI.General.ProductCategoryDropDown productCategoryDropDown1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkEnableNotes;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor enableMultiSelectChk;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProductsControl()
        {
            // Must run first, because everything below looks up controls, value lists and columns
            // that it creates.
            InitializeComponent();
            // The dictionary file is looked up in the application's base directory.
            // InitializeComponent sets the checker to Dutch and attaches it only to the
            // Description column.
            spellChecker.Dictionary = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nl.dict");
            // Assign valuelists to grid columns.
            ValueListsCollection valueLists = grid.DisplayLayout.ValueLists;
            // The value lists behind the dropdown columns are created or reused here but left
            // empty; LoadUnits and LoadSuppliersAndCategories fill them later under the same keys.
            ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
            columns["UnitCode"].ValueList = EnsureListExists(valueLists, "Units");
            columns["SupplierName"].ValueList = EnsureListExists(valueLists, "Suppliers");
            columns["CategoryTitle"].ValueList = EnsureListExists(valueLists, "Categories");
            utm.Tools["ExportToExcel"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarExportToExcel;
            utm.Tools["ImportFromExcel"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarImportFromExcel;
            utm.Tools["Delete"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarDelete;
            // If no help link is configured, the help tool is hidden instead of given a caption,
            // so an empty link leaves no help button on the toolbar.
            var link = Link.Get(Links.FaqImportExportExcel);
            if (string.IsNullOrEmpty(link))
                utm.Tools["ImportExportHelp"].SharedProps.Visible = false;
            else
                utm.Tools["ImportExportHelp"].SharedProps.Caption = Dialogs.ToolbarImportExportHelp;
            // Localized texts replace the English defaults from InitializeComponent. The colon is
            // appended here, so the resources hold the bare words.
            searchLabel.Text = Dialogs.Search + ":";
            pricelistLabel.Text = Dialogs.PriceList + ":";
            lblInheritedInfo.Text = Dialogs.CalculatedPricelistInfo;
            // Replaces the English tooltip that InitializeComponent attached to the same label.
            var calculatedPricelistInfoTooltipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(Dialogs.CalculatedPricelistInfoTooltip, ToolTipImage.Default, null, DefaultableBoolean.Default);
            tooltipManager.SetUltraToolTip(lblInheritedInfo, calculatedPricelistInfoTooltipInfo);
            chkEnableCategoriesAndSuppliers.Text = Dialogs.EnableCategoriesAndSuppliers;
            lblCategoryFilter.Text = Dialogs.GridProductCategory;
            lblSupplierFilter.Text = Dialogs.GridProductSupplier;
            chkEnableNotes.Text = Dialogs.EnableNotes;
            grid.DisplayLayout.Bands[0].SummaryFooterCaption = Dialogs.GridSum;
            columns["Description"].Header.Caption = Dialogs.GridDescription;
            columns["Code"].Header.Caption = Dialogs.GridArticleNo;
            // The tax column captions come from GetTaxName and GetProperTaxName instead of fixed
            // resources.
            columns["VatGroupId"].Header.Caption = GetTaxName();
            columns["UnitCode"].Header.Caption = Dialogs.GridUnit;
            columns["SupplierName"].Header.Caption = Dialogs.GridProductSupplier;
            columns["CategoryTitle"].Header.Caption = Dialogs.GridProductCategory;
            columns["InStock"].Header.Caption = Dialogs.Stock;
            columns["UnitPriceIsGross"].Header.Caption = GetProperTaxName(Dialogs.UnitPriceIsGross);
            columns["UnitPrice"].Header.Caption = Dialogs.GridUnitPrice;
            columns["InheritedUnitPrice"].Header.Caption = Dialogs.InheritedUnitPrice;
            columns["InheritedUnitPriceIsGross"].Header.Caption = Dialogs.InheritedUnitPriceIsGross;
            columns["UnitCost"].Header.Caption = Dialogs.UnitCost;
            columns["UnitCostIsGross"].Header.Caption = GetProperTaxName(Dialogs.UnitCostIsGross);
            // Each tooltip fills the shared format string with the caption of the price column it
            // belongs to, for example the unit price caption for UnitPriceIsGross.
            columns["UnitPriceIsGross"].Header.ToolTipText = string.Format(Alrato.Ff.Localization.Dialogs.UnitColumnIsGrossToolTip, Dialogs.GridUnitPrice);
            columns["UnitCostIsGross"].Header.ToolTipText = string.Format(Alrato.Ff.Localization.Dialogs.UnitColumnIsGrossToolTip, Dialogs.UnitCost);
            columns["Notes"].Header.Caption = Dialogs.Notes;
            //Markering av en ikke-redigerbar AddRow for en ny rad
            grid.DrawFilter = new AddRowTemplateHintDrawFilter("Description");
            // Grays the text of the fixed add row at the top of the grid, which together with the
            // draw filter marks it as the row for a new product.
            grid.DisplayLayout.Override.TemplateAddRowAppearance.ForeColor = Color.Gray;
            // The cast holds because Description has the FormattedText column style; the helper
            // puts bold and italic shortcuts on that editor's key mappings.
            FormattedTextEditor.SetItalicsAndBoldKeyMappings(((FormattedLinkEditor) grid.DisplayLayout.Bands[0].Columns["Description"].Editor).KeyActionMappings);
            // Restoring a saved true value changes the checkbox from unchecked and so runs its
            // CheckedChanged handler, which applies visibility and saves the setting again. A
            // saved false value already matches the designer defaults, where the filters and Notes
            // are hidden.
            chkEnableCategoriesAndSuppliers.Checked = UserSettings.Default.EnableCategoriesAndSuppliers;
            chkEnableNotes.Checked = UserSettings.Default.EnableNotes;

            enableMultiSelectChk.Text = Strings.EnableMultiSelect;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ControlControllerBase CreateController()
        {
            // The base class calls this to create the controller; passing this lets the controller
            // call back into the view through IProductsView.
            return new ProductsController(this);
        }

        /// <summary>
        /// Narrows the base controller to ProductsController; the cast holds because
        /// CreateController only ever returns that type.
        /// </summary>
        public ProductsController Controller
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ProductsController) base.Controller; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadUnits(IEnumerable<Unit> units)
        {
            // Clearing first means repeated calls replace the entries instead of appending; each
            // unit code is both the stored value and the shown text.
            var valueListItems = grid.DisplayLayout.ValueLists["Units"].ValueListItems;
            valueListItems.Clear();
            foreach (var unit in units)
                valueListItems.Add(unit.Code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSuppliersAndCategories(IEnumerable<ProductSupplier> suppliers, IEnumerable<ProductCategory> categories)
        {
            // Suppliers and categories are listed by name, because the SupplierName and
            // CategoryTitle columns hold names; two items with one name appear as two identical
            // entries.
            var valueListItems = grid.DisplayLayout.ValueLists["Suppliers"].ValueListItems;
            valueListItems.Clear();
            foreach (var supplier in suppliers)
                valueListItems.Add(supplier.Name);
            valueListItems = grid.DisplayLayout.ValueLists["Categories"].ValueListItems;
            valueListItems.Clear();
            foreach (var category in categories)
                valueListItems.Add(category.Name);
        }

        /// <summary>
        /// The getter's cast relies on the bound objects being Product, which is the data source's
        /// ObjectType; a null selection comes back as null.
        /// </summary>
        public Product SelectedProduct
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Product) grid.SelectedObject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { grid.SelectedObject = value; }
        }
      
        /// <summary>
        /// Builds a new list on every call, so changing the list does not change the grid's
        /// selection.
        /// </summary>
        public List<Product> SelectedItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<Product>(grid.SelectedObjects.CastEnumerable<Product>()); }
        }

        /// <summary>
        /// Backed directly by the Delete toolbar tool, so the enabled state lives only on that
        /// tool.
        /// </summary>
        public bool DeleteEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return utm.Tools["Delete"].SharedProps.Enabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { utm.Tools["Delete"].SharedProps.Enabled = value; }
        }

        /// <summary>
        /// Setting a different value fires chkEnableNotes_CheckedChanged, which also toggles the
        /// Notes column and saves the setting.
        /// </summary>
        public bool NotesEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return chkEnableNotes.Checked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { chkEnableNotes.Checked = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectPriceList(PriceList priceList)
        {
            // Assigning a different Value raises priceLists_ValueChanged, which notifies the
            // controller and reloads the grid.
            priceLists.Value = priceList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadPriceLists(CompanyProfile companyProfile)
        {
            // The profile is assigned before Reload refills the dropdown; the category and
            // supplier loaders below follow the same order.
            priceLists.CompanyProfile = companyProfile;
            priceLists.Reload();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadProductCategories(CompanyProfile companyProfile)
        {
            productCategoryDropDown1.CompanyProfile = companyProfile;
            productCategoryDropDown1.Reload();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadProductSuppliers(CompanyProfile companyProfile){            
            productSupplierDropDown1.CompanyProfile = companyProfile;
            productSupplierDropDown1.Reload();
        }

        /* Tillader indsættelse af { og } I søgestrengen.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetQueryString(string query)
        {
            // Braces are doubled, so a query a{b} becomes a{{b}}. The query must not be null,
            // since Replace is called on it. The currently selected product is then sent to the
            // controller again, as if its row had just been activated.
            dsProducts.SelectCommand = query.Replace("{", "{{").Replace("}", "}}");
            Controller.OnProductActivate(SelectedProduct);
        }

        #region Grid event handling

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Creates the VatGroups list if it is missing. LoadVatGroups needs that list to exist,
            // because it indexes it by key without checking.
            ValueListsCollection valueLists = e.Layout.ValueLists;
            ColumnsCollection columns = e.Layout.Bands[0].Columns;
            UltraGridColumn col = columns["VatGroupId"];
            col.ValueList = valueLists.Exists("VatGroups") ? valueLists["VatGroups"] : valueLists.Add("VatGroups");
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadVatGroups(IEnumerable<VatGroup> vatGroups, VatZone vatZone){
            var valueListItems = grid.DisplayLayout.ValueLists["VatGroups"].ValueListItems;
            valueListItems.Clear();            
            foreach (VatGroup vatGroup in vatGroups)
            {
                // Each entry stores the VAT group ID and shows its name, plus today's rate when
                // the zone has a code for the group. With the p format, 0.25 shows as 25.00 % in
                // en-US, giving Name (25.00 %). Without a code the bare name is shown. The rate is
                // taken for DateTime.Today at load time.
                string name = vatGroup.Name;

                var vatCode = vatZone.GetCode(vatGroup, DateTime.Today, true);
                if (vatCode != null)
                    name += " (" + vatCode.Rate.ToString("p") + ")";

                valueListItems.Add(vatGroup.ID, name);                
            }            
        }        
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dsProducts_ResolveCustomFieldValue(object sender, CustomFieldValueEventArgs e)
        {
            // Custom fields are the data columns tagged custom# in InitializeComponent. With no
            // price list selected, e.Value is left as the data source supplied it.
            PriceList priceList = priceLists.Value;
            if (priceList != null)
            {
                ProductPrice price;
                // The two own-price fields read the product's entry in the list; when TryGetPrice
                // finds no entry, the cell keeps its default.
                if (e.FieldName == "UnitPriceIsGross")
                {
                    if (priceList.TryGetPrice(((Product) e.Object), false, out price))
                        e.Value = price.UnitPriceIsGross;
                }
                else if (e.FieldName == "UnitPrice")
                {
                    if (priceList.TryGetPrice(((Product) e.Object), false, out price))
                        e.Value = price.UnitPrice;
                }
                else if (e.FieldName == "InheritedUnitPrice")
                {
                    // The inherited price and its gross flag each make their own
                    // ResolveInheritedPrice call, so it runs twice per row when both columns are
                    // resolved.
                    decimal value;
                    bool isGross;
                    if (priceList.ResolveInheritedPrice(((Product) e.Object), out value, out isGross))
                        e.Value = value;
                }
                if (e.FieldName == "InheritedUnitPriceIsGross")
                {
                    decimal value;
                    bool isGross;
                    if (priceList.ResolveInheritedPrice(((Product) e.Object), out value, out isGross))
                        e.Value = isGross;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dsProducts_UpdateCustomFieldValue(object sender, CustomFieldUpdateValueEventArgs e)
        {
            PriceList priceList = priceLists.Value;
            if (priceList != null)
            {
                // The price entry is fetched or created before the field name is checked.
                ProductPrice price = priceList.GetOrCreatePrice((Product) e.Object);
                // A gross flag value that is not a bool is ignored.
                if (e.FieldName == "UnitPriceIsGross" && e.Value is bool)
                {
                    price.UnitPriceIsGross = (bool) e.Value;
                }
                else if (e.FieldName == "UnitPrice")
                {
                    // A decimal sets the price. Clearing the cell (null or DBNull) removes the
                    // product's entry from the price list instead of storing zero. Any other value
                    // type is ignored.
                    if (e.Value is decimal)
                        price.UnitPrice = (decimal) e.Value;
                    else if (e.Value == null || e.Value == DBNull.Value)
                        price.Remove();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void priceLists_ValueChanged(object sender, EventArgs e)
        {
            // The controller is told first; the reload then resolves every price cell again
            // against the new list.
            Controller.OnPriceListChanged(priceLists.Value);
            dsProducts.Reload();
            // presentAdvanced is true when advanced settings must not be shown, and in that case
            // the gross flag columns are hidden.
            var presentAdvanced = !ShouldShowAdvancedSettings;
            // Inherited prices exist only for a list that is based on another list or carries a
            // markup. For example, a list with a Markup and advanced settings off shows
            // InheritedUnitPrice and the info label but hides InheritedUnitPriceIsGross.
            var hideCalcedPriceColumns = priceLists.Value == null || (priceLists.Value.BasedOn == null && priceLists.Value.Markup == null);
            var columns = grid.DisplayLayout.Bands[0].Columns;
            columns["InheritedUnitPriceIsGross"].Hidden = hideCalcedPriceColumns || presentAdvanced;
            columns["InheritedUnitPrice"].Hidden = hideCalcedPriceColumns;
            lblInheritedInfo.Visible = !hideCalcedPriceColumns;
                        
            var col1 = columns["UnitCostIsGross"];
            var col2 = columns["UnitPriceIsGross"];
            col2.Hidden = col1.Hidden = presentAdvanced;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void productCategoryDropDown1_ValueChanged(object sender, EventArgs e)
        {
            // The view only reports the chosen category; the controller decides what to do with
            // it.
            Controller.OnProductCategoryFilterChanged(productCategoryDropDown1.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void productSupplierDropDown1_ValueChanged(object sender, EventArgs e){
            // The view only reports the chosen supplier; the controller decides what to do with
            // it.
            Controller.OnProductSupplierFilterChanged(productSupplierDropDown1.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkEnableCategoriesAndSuppliers_CheckedChanged(object sender, EventArgs e)
        {
            ToggleCategoriesAndSuppliersVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dsProducts_CreateDataObject(object sender, CreateDataObjectArgs e)
        {
            // Rows entered through the add row are built by the controller, not by the data
            // source.
            e.DataObject = Controller.CreateProduct();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtSearch_ValueChanged(object sender, EventArgs e)
        {
           // Each change of the text starts a search; the second argument is true here and false
           // in chkEnableNotes_CheckedChanged.
           Controller.OnSearchChanged(txtSearch.Text, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            Controller.OnDoubleClick();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void utm_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Tool keys (Delete, ExportToExcel, ImportFromExcel, ImportExportHelp) are passed to
            // the controller as strings, so renaming a key changes what the controller receives.
            Controller.OnToolClick(e.Tool.Key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grid_AfterRowActivate(object sender, EventArgs e)
        {
            // Reports the product of the newly activated row; a null selection is passed on as
            // null.
            Controller.OnProductActivate((Product)grid.SelectedObject);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grid_Leave(object sender, EventArgs e)
        {
            // Together with grid_Enter, this keeps the controller informed about whether the grid
            // has focus.
            Controller.OnGridHasFocusChanged(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grid_Enter(object sender, EventArgs e)
        {
            Controller.OnGridHasFocusChanged(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkEnableNotes_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the Notes column and saves the choice right away.
            var cols = grid.DisplayLayout.Bands[0].Columns;
            cols["Notes"].Hidden = !chkEnableNotes.Checked;
            UserSettings.Default.EnableNotes = chkEnableNotes.Checked;
            UserSettings.Default.Save();

            // When the search box has text, the current search is repeated through the controller;
            // when it is empty, nothing is searched again.
            if (!string.IsNullOrEmpty(txtSearch.Text))
            {
                Controller.OnSearchChanged(this.txtSearch.Text, false);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed)
        {
            // The three price columns share one display format and the detailed edit mask,
            // overriding the designer values (#,###,##0.00## and {LOC}-nnn,nnn,nnn.nnnn).
            var cols = grid.DisplayLayout.Bands[0].Columns;
            cols["InheritedUnitPrice"].MaskInput = editMaskDetailed;
            cols["InheritedUnitPrice"].Format = formatString;
            cols["UnitPrice"].MaskInput = editMaskDetailed;
            cols["UnitPrice"].Format = formatString;
            cols["UnitCost"].MaskInput = editMaskDetailed;
            cols["UnitCost"].Format = formatString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ConfirmRemoveSelectedItems()
        {
            // Returns true only when the user answers Yes. DeleteSelectedItems turns off the
            // grid's own prompt, so this is the only confirmation.
            return MessageBox.Show(Strings.ConfirmDeleteSelectedItemsText, Strings.ConfirmDeleteSelectedItemsTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteSelectedItems()
        {
            // DeleteSelectedRows(false) skips the grid's built-in prompt, and the deletion runs
            // inside the base class's TryExecTransactionally. The method returns true whatever
            // that call does.
            TryExecTransactionally(() => grid.DeleteSelectedRows(false));
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ViewSettingsChanged(object sender, EventArgs ea)
        {
            // Applies the same gross-column rules as priceLists_ValueChanged, but without
            // reloading data and without touching InheritedUnitPrice or the info label.
            var presentAdvanced = !ShouldShowAdvancedSettings;
            var columns = grid.DisplayLayout.Bands[0].Columns;
            var col1 = columns["UnitCostIsGross"];
            var col2 = columns["UnitPriceIsGross"];
            col2.Hidden = col1.Hidden = presentAdvanced;
            var hideCalcedPriceColumns = priceLists.Value == null || (priceLists.Value.BasedOn == null && priceLists.Value.Markup == null);
            columns["InheritedUnitPriceIsGross"].Hidden = hideCalcedPriceColumns || presentAdvanced;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleCategoriesAndSuppliersVisibility()
        {
            // One checkbox drives all four filter controls and both filter columns together.
            lblCategoryFilter.Visible = lblSupplierFilter.Visible =
                productCategoryDropDown1.Visible = productSupplierDropDown1.Visible =
                chkEnableCategoriesAndSuppliers.Checked;

            var columns = grid.DisplayLayout.Bands[0].Columns;
            columns["SupplierName"].Hidden = columns["CategoryTitle"].Hidden = !chkEnableCategoriesAndSuppliers.Checked;

            // Unchecking also clears both filter selections (index -1), so no filter stays
            // selected while it is hidden.
            if (!chkEnableCategoriesAndSuppliers.Checked)
            {
                productCategoryDropDown1.SelectedIndex = -1;
                productSupplierDropDown1.SelectedIndex = -1;
            }

            // Saved on every toggle, including the one caused when the constructor restores the
            // setting.
            UserSettings.Default.EnableCategoriesAndSuppliers = chkEnableCategoriesAndSuppliers.Checked;
            UserSettings.Default.Save();
        }

        /// <summary>
        /// True when sales documents use the gross VAT mode or the profile asks for advanced price
        /// list settings. Controller.Context.CompanyProfile must be set, because it is used without
        /// a null check.
        /// </summary>
        private bool ShouldShowAdvancedSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var profile = Controller.Context.CompanyProfile;
                var documentOptions = profile.SalesDocumentOptions;
                return documentOptions.VatModeResolved == VatMode.Gross || documentOptions.ShowAdvancedSettingsInProductPriceListResolved;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void enableMultiSelectChk_CheckedChanged(object sender, EventArgs e)
        {
            // Row select makes a click select whole rows, so several products can be picked for
            // deletion; cell select is the designer's default.
            if (this.enableMultiSelectChk.Checked)
            {
                this.grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            }
            else
            {
                this.grid.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose and only if it exists.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Columns marked with * contains inherited values from a price list or unit cost plus a calculated markup (to be defined in Settings / Prices).", ToolTipImage.Default, null, DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            UltraToolbar ultraToolbar1 = new UltraToolbar("Main");
            ButtonTool buttonTool1 = new ButtonTool("Delete");
            ButtonTool buttonTool2 = new ButtonTool("ExportToExcel");
            ButtonTool buttonTool3 = new ButtonTool("ImportFromExcel");
            ButtonTool buttonTool4 = new ButtonTool("ImportExportHelp");
            ButtonTool buttonTool5 = new ButtonTool("Delete");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool6 = new ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool7 = new ButtonTool("ImportFromExcel");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool8 = new ButtonTool("ImportExportHelp");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            UltraGridBand ultraGridBand1 = new UltraGridBand("Product", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("ID");
            UltraGridColumn ultraGridColumn2 = new UltraGridColumn("Description");
            UltraGridColumn ultraGridColumn3 = new UltraGridColumn("Code");
            UltraGridColumn ultraGridColumn4 = new UltraGridColumn("VatGroupId");
            UltraGridColumn ultraGridColumn5 = new UltraGridColumn("UnitCode");
            UltraGridColumn ultraGridColumn6 = new UltraGridColumn("InStock");
            UltraGridColumn ultraGridColumn7 = new UltraGridColumn("UnitPriceIsGross");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            UltraGridColumn ultraGridColumn8 = new UltraGridColumn("UnitPrice");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            UltraGridColumn ultraGridColumn9 = new UltraGridColumn("InheritedUnitPrice");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            UltraGridColumn ultraGridColumn10 = new UltraGridColumn("InheritedUnitPriceIsGross");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            UltraGridColumn ultraGridColumn11 = new UltraGridColumn("UnitCost");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            UltraGridColumn ultraGridColumn12 = new UltraGridColumn("UnitCostIsGross");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            UltraGridColumn ultraGridColumn13 = new UltraGridColumn("SupplierName");
            UltraGridColumn ultraGridColumn14 = new UltraGridColumn("CategoryTitle");
            UltraGridColumn ultraGridColumn15 = new UltraGridColumn("Notes");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Description");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Code");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("VatGroupId");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UnitCode");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("InStock");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UnitPriceIsGross");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UnitPrice");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("InheritedUnitPrice");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("InheritedUnitPriceIsGross");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UnitCost");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn12 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UnitCostIsGross");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn13 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SupplierName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn14 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("CategoryTitle");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn15 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Notes");
            spellChecker = new UltraSpellChecker(components);
            searchPanel = new System.Windows.Forms.FlowLayoutPanel();
            searchLabel = new Alrato.WinForms.Editors.WinfraLabel();
            txtSearch = new Alrato.WinForms.Editors.WinfraTextEditor();
            pricelistLabel = new Alrato.WinForms.Editors.WinfraLabel();
            priceLists = new Alrato.Ff.App.UI.General.PriceListDropDown();
            lblInheritedInfo = new Infragistics.Win.Misc.UltraLabel();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblCategoryFilter = new Alrato.WinForms.Editors.WinfraLabel();
            chkEnableCategoriesAndSuppliers = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            lblSupplierFilter = new Alrato.WinForms.Editors.WinfraLabel();
            productCategoryDropDown1 = new Alrato.Ff.App.UI.General.ProductCategoryDropDown();
            productSupplierDropDown1 = new Alrato.Ff.App.UI.General.ProductSupplierDropDown();
            chkEnableNotes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            enableMultiSelectChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            utm = new UltraToolbarsManager(components);
            gridPanel = new System.Windows.Forms.Panel();
            grid = new DataGrid();
            dsProducts = new Alrato.WinForms.Data.WinfraDataSource();
            tooltipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(components);
            _ControlBase_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize) spellChecker).BeginInit();
            searchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) txtSearch).BeginInit();
            ((System.ComponentModel.ISupportInitialize) priceLists).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) chkEnableCategoriesAndSuppliers).BeginInit();
            ((System.ComponentModel.ISupportInitialize) productCategoryDropDown1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) productSupplierDropDown1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) chkEnableNotes).BeginInit();
            ((System.ComponentModel.ISupportInitialize) enableMultiSelectChk).BeginInit();
            ((System.ComponentModel.ISupportInitialize) utm).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) grid).BeginInit();
            ((System.ComponentModel.ISupportInitialize) dsProducts).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this).BeginInit();
            SuspendLayout();
            // spellChecker
            spellChecker.ContainingControl = this;
            spellChecker.Mode = SpellCheckingMode.AsYouType;
            spellChecker.SpellOptions.CheckCompoundWords = true;
            spellChecker.SpellOptions.LanguageParser = LanguageType.Dutch;
            // searchPanel
            searchPanel.AutoSize = true;
            bm.SetBindingExpression(searchPanel, null);
            searchPanel.Controls.Add(searchLabel);
            searchPanel.Controls.Add(txtSearch);
            searchPanel.Controls.Add(pricelistLabel);
            searchPanel.Controls.Add(priceLists);
            searchPanel.Controls.Add(lblInheritedInfo);
            searchPanel.Controls.Add(tableLayoutPanel1);
            searchPanel.Dock = DockStyle.Top;
            searchPanel.Location = new System.Drawing.Point(0, 35);
            searchPanel.Name = "searchPanel";
            searchPanel.Size = new System.Drawing.Size(953, 62);
            searchPanel.TabIndex = 0;
            // searchLabel
            searchLabel.BackColorInternal = Color.Transparent;
            bm.SetBindingExpression(searchLabel, null);
            searchLabel.ImeMode = ImeMode.NoControl;
            searchLabel.Location = new System.Drawing.Point(3, 3);
            searchLabel.Name = "searchLabel";
            searchLabel.Size = new System.Drawing.Size(51, 23);
            searchLabel.TabIndex = 2;
            searchLabel.Text = "Search:";
            // txtSearch
            txtSearch.AutoSize = false;
            bm.SetBindingExpression(txtSearch, null);
            txtSearch.DataReadOnly = false;
            txtSearch.Location = new System.Drawing.Point(60, 3);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new System.Drawing.Size(186, 23);
            txtSearch.TabIndex = 0;
            txtSearch.UseFlatMode = DefaultableBoolean.True;
            txtSearch.ValueChanged += new EventHandler(txtSearch_ValueChanged);
            // pricelistLabel
            pricelistLabel.BackColorInternal = Color.Transparent;
            bm.SetBindingExpression(pricelistLabel, null);
            pricelistLabel.ImeMode = ImeMode.NoControl;
            pricelistLabel.Location = new System.Drawing.Point(252, 3);
            pricelistLabel.Name = "pricelistLabel";
            pricelistLabel.Size = new System.Drawing.Size(65, 23);
            pricelistLabel.TabIndex = 2;
            pricelistLabel.Text = "Pricelist:";
            // priceLists
            priceLists.AutoSize = false;
            bm.SetBindingExpression(priceLists, null);
            priceLists.DataEnabled = true;
            priceLists.Location = new System.Drawing.Point(323, 3);
            priceLists.Name = "priceLists";
            priceLists.NoneSelectedText = null;
            priceLists.Size = new System.Drawing.Size(154, 23);
            priceLists.TabIndex = 3;
            priceLists.ValueChanged += new EventHandler(priceLists_ValueChanged);
            // lblInheritedInfo
            lblInheritedInfo.AutoSize = true;
            bm.SetBindingExpression(lblInheritedInfo, null);
            lblInheritedInfo.Location = new System.Drawing.Point(483, 3);
            lblInheritedInfo.Name = "lblInheritedInfo";
            lblInheritedInfo.Size = new System.Drawing.Size(235, 14);
            lblInheritedInfo.TabIndex = 4;
            lblInheritedInfo.Text = "* Calculated price / Price from default price list";
            ultraToolTipInfo1.ToolTipText = "Columns marked with * contains inherited values from a price list or unit cost plus a calculated markup (to be defined in Settings / Prices).";
            tooltipManager.SetUltraToolTip(lblInheritedInfo, ultraToolTipInfo1);
            lblInheritedInfo.Visible = false;
            // tableLayoutPanel1
            tableLayoutPanel1.AutoSize = true;
            bm.SetBindingExpression(tableLayoutPanel1, null);
            tableLayoutPanel1.ColumnCount = 7;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(lblCategoryFilter, 1, 0);
            tableLayoutPanel1.Controls.Add(chkEnableCategoriesAndSuppliers, 0, 0);
            tableLayoutPanel1.Controls.Add(lblSupplierFilter, 3, 0);
            tableLayoutPanel1.Controls.Add(productCategoryDropDown1, 2, 0);
            tableLayoutPanel1.Controls.Add(productSupplierDropDown1, 4, 0);
            tableLayoutPanel1.Controls.Add(chkEnableNotes, 5, 0);
            tableLayoutPanel1.Controls.Add(enableMultiSelectChk, 6, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 32);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(827, 27);
            tableLayoutPanel1.TabIndex = 6;
            // lblCategoryFilter
            lblCategoryFilter.AutoSize = true;
            lblCategoryFilter.BackColorInternal = Color.Transparent;
            bm.SetBindingExpression(lblCategoryFilter, null);
            lblCategoryFilter.ImeMode = ImeMode.NoControl;
            lblCategoryFilter.Location = new System.Drawing.Point(184, 3);
            lblCategoryFilter.Name = "lblCategoryFilter";
            lblCategoryFilter.Size = new System.Drawing.Size(53, 14);
            lblCategoryFilter.TabIndex = 7;
            lblCategoryFilter.Text = "Category:";
            lblCategoryFilter.Visible = false;
            // chkEnableCategoriesAndSuppliers
            appearance1.TextVAlignAsString = "Top";
            chkEnableCategoriesAndSuppliers.Appearance = appearance1;
            chkEnableCategoriesAndSuppliers.AutoSize = true;
            bm.SetBindingExpression(chkEnableCategoriesAndSuppliers, null);
            chkEnableCategoriesAndSuppliers.Dock = DockStyle.Fill;
            chkEnableCategoriesAndSuppliers.Location = new System.Drawing.Point(3, 3);
            chkEnableCategoriesAndSuppliers.Name = "chkEnableCategoriesAndSuppliers";
            chkEnableCategoriesAndSuppliers.Size = new System.Drawing.Size(175, 21);
            chkEnableCategoriesAndSuppliers.TabIndex = 6;
            chkEnableCategoriesAndSuppliers.Text = "Enable Categories & Suppliers";
            chkEnableCategoriesAndSuppliers.CheckedChanged += new EventHandler(chkEnableCategoriesAndSuppliers_CheckedChanged);
            // lblSupplierFilter
            lblSupplierFilter.AutoSize = true;
            lblSupplierFilter.BackColorInternal = Color.Transparent;
            bm.SetBindingExpression(lblSupplierFilter, null);
            lblSupplierFilter.ImeMode = ImeMode.NoControl;
            lblSupplierFilter.Location = new System.Drawing.Point(361, 3);
            lblSupplierFilter.Name = "lblSupplierFilter";
            lblSupplierFilter.Size = new System.Drawing.Size(49, 14);
            lblSupplierFilter.TabIndex = 8;
            lblSupplierFilter.Text = "Supplier:";
            lblSupplierFilter.Visible = false;
            // productCategoryDropDown1
            bm.SetBindingExpression(productCategoryDropDown1, null);
            productCategoryDropDown1.DataEnabled = true;
            productCategoryDropDown1.Location = new System.Drawing.Point(243, 3);
            productCategoryDropDown1.Name = "productCategoryDropDown1";
            productCategoryDropDown1.NoneSelectedText = null;
            productCategoryDropDown1.Size = new System.Drawing.Size(112, 21);
            productCategoryDropDown1.TabIndex = 9;
            productCategoryDropDown1.Visible = false;
            productCategoryDropDown1.ValueChanged += new EventHandler(productCategoryDropDown1_ValueChanged);
            // productSupplierDropDown1
            bm.SetBindingExpression(productSupplierDropDown1, null);
            productSupplierDropDown1.DataEnabled = true;
            productSupplierDropDown1.Location = new System.Drawing.Point(416, 3);
            productSupplierDropDown1.Name = "productSupplierDropDown1";
            productSupplierDropDown1.NoneSelectedText = null;
            productSupplierDropDown1.Size = new System.Drawing.Size(144, 21);
            productSupplierDropDown1.TabIndex = 10;
            productSupplierDropDown1.Visible = false;
            productSupplierDropDown1.ValueChanged += new EventHandler(productSupplierDropDown1_ValueChanged);
            // chkEnableNotes
            appearance2.TextVAlignAsString = "Top";
            chkEnableNotes.Appearance = appearance2;
            chkEnableNotes.AutoSize = true;
            bm.SetBindingExpression(chkEnableNotes, null);
            chkEnableNotes.Dock = DockStyle.Fill;
            chkEnableNotes.Location = new System.Drawing.Point(566, 3);
            chkEnableNotes.Name = "chkEnableNotes";
            chkEnableNotes.Size = new System.Drawing.Size(89, 21);
            chkEnableNotes.TabIndex = 11;
            chkEnableNotes.Text = "Enable Notes";
            chkEnableNotes.CheckedChanged += new EventHandler(chkEnableNotes_CheckedChanged);
            // enableMultiSelectChk
            bm.SetBindingExpression(enableMultiSelectChk, null);
            enableMultiSelectChk.Location = new System.Drawing.Point(661, 3);
            enableMultiSelectChk.Name = "enableMultiSelectChk";
            enableMultiSelectChk.Size = new System.Drawing.Size(163, 21);
            enableMultiSelectChk.TabIndex = 12;
            enableMultiSelectChk.Text = "Enable multi select";
            enableMultiSelectChk.CheckedChanged += new EventHandler(enableMultiSelectChk_CheckedChanged);
            // utm
            utm.DesignerFlags = 1;
            utm.DockWithinContainer = this;
            utm.ImageSizeSmall = new System.Drawing.Size(24, 24);
            utm.LockToolbars = true;
            utm.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
            utm.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            buttonTool2.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new ToolBase[] {
                buttonTool1,
                buttonTool2,
                buttonTool3,
                buttonTool4});
            ultraToolbar1.Text = "Main";
            utm.Toolbars.AddRange(new UltraToolbar[] {
                ultraToolbar1});
            utm.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
            utm.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
            utm.ToolbarSettings.FillEntireRow = DefaultableBoolean.True;
            utm.ToolbarSettings.ToolDisplayStyle = ToolDisplayStyle.ImageAndText;
            utm.ToolbarSettings.ToolSpacing = 5;
            appearance3.Image = Alrato.Ff.App.Properties.Resources.barcode_delete_24;
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            buttonTool5.SharedPropsInternal.Caption = "&Delete";
            appearance4.Image = Alrato.Ff.App.Properties.Resources.Excel_32;
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            buttonTool6.SharedPropsInternal.Caption = "&Export";
            appearance5.Image = Alrato.Ff.App.Properties.Resources.Excel_32;
            buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            buttonTool7.SharedPropsInternal.Caption = "&Import";
            appearance6.Image = Alrato.Ff.App.Properties.Resources.Help;
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            buttonTool8.SharedPropsInternal.Caption = "ImportExport&Help";
            buttonTool8.SharedPropsInternal.DisplayStyle = ToolDisplayStyle.ImageAndText;
            utm.Tools.AddRange(new ToolBase[] {
                buttonTool5,
                buttonTool6,
                buttonTool7,
                buttonTool8});
            utm.ToolClick += new ToolClickEventHandler(utm_ToolClick);
            // gridPanel
            bm.SetBindingExpression(gridPanel, null);
            gridPanel.Controls.Add(grid);
            gridPanel.Dock = DockStyle.Fill;
            gridPanel.Location = new System.Drawing.Point(0, 97);
            gridPanel.Name = "gridPanel";
            gridPanel.Size = new System.Drawing.Size(953, 444);
            gridPanel.TabIndex = 6;
            // grid
            bm.SetBindingExpression(grid, null);
            grid.DataSource = dsProducts;
            grid.DefaultCell = "";
            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 45;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn2.AutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn2.CellMultiLine = DefaultableBoolean.True;
            ultraGridColumn2.Header.VisiblePosition = 3;
            ultraGridColumn2.MaxLength = 2048;
            ultraGridColumn2.SpellChecker = spellChecker;
            ultraGridColumn2.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.FormattedText;
            ultraGridColumn2.Width = 178;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn3.Header.Caption = "Article no.";
            ultraGridColumn3.Header.VisiblePosition = 1;
            ultraGridColumn3.MaxLength = 50;
            ultraGridColumn3.Width = 35;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.Caption = "VAT.";
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
            ultraGridColumn4.Width = 61;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.Caption = "Unit";
            ultraGridColumn5.Header.VisiblePosition = 2;
            ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
            ultraGridColumn5.Width = 152;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn6.Header.Caption = "Stock";
            ultraGridColumn6.Header.VisiblePosition = 11;
            ultraGridColumn6.Width = 60;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance7.TextHAlignAsString = "Center";
            ultraGridColumn7.Header.Appearance = appearance7;
            ultraGridColumn7.Header.Caption = "Gross RP";
            ultraGridColumn7.Header.VisiblePosition = 8;
            ultraGridColumn7.Width = 60;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance8.TextHAlignAsString = "Right";
            ultraGridColumn8.CellAppearance = appearance8;
            ultraGridColumn8.Format = "#,###,##0.00##";
            appearance9.TextHAlignAsString = "Right";
            ultraGridColumn8.Header.Appearance = appearance9;
            ultraGridColumn8.Header.Caption = "Retail price";
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
            ultraGridColumn8.PromptChar = ' ';
            ultraGridColumn8.Width = 95;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn9.CellActivation = Activation.NoEdit;
            appearance10.TextHAlignAsString = "Right";
            ultraGridColumn9.CellAppearance = appearance10;
            ultraGridColumn9.Format = "#,###,##0.00##";
            appearance11.TextHAlignAsString = "Right";
            ultraGridColumn9.Header.Appearance = appearance11;
            ultraGridColumn9.Header.Caption = "* Net RP";
            ultraGridColumn9.Header.VisiblePosition = 9;
            ultraGridColumn9.PromptChar = ' ';
            ultraGridColumn9.Width = 73;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn10.CellActivation = Activation.NoEdit;
            appearance12.TextHAlignAsString = "Right";
            ultraGridColumn10.CellAppearance = appearance12;
            appearance13.TextHAlignAsString = "Center";
            ultraGridColumn10.Header.Appearance = appearance13;
            ultraGridColumn10.Header.Caption = "* Gross";
            ultraGridColumn10.Header.VisiblePosition = 10;
            ultraGridColumn10.Width = 64;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance14.TextHAlignAsString = "Right";
            ultraGridColumn11.CellAppearance = appearance14;
            ultraGridColumn11.Format = "#,###,##0.00##";
            appearance15.TextHAlignAsString = "Right";
            ultraGridColumn11.Header.Appearance = appearance15;
            ultraGridColumn11.Header.Caption = "Unit cost";
            ultraGridColumn11.Header.VisiblePosition = 5;
            ultraGridColumn11.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
            ultraGridColumn11.PromptChar = ' ';
            ultraGridColumn11.Width = 91;
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance16.TextHAlignAsString = "Center";
            ultraGridColumn12.Header.Appearance = appearance16;
            ultraGridColumn12.Header.Caption = "UC Gross";
            ultraGridColumn12.Header.VisiblePosition = 6;
            ultraGridColumn12.Width = 63;
            ultraGridColumn13.Header.VisiblePosition = 13;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn13.Width = 52;
            ultraGridColumn14.Header.VisiblePosition = 12;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn14.Width = 58;
            ultraGridColumn15.CellMultiLine = DefaultableBoolean.True;
            ultraGridColumn15.Header.VisiblePosition = 14;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn15.Width = 178;
            ultraGridBand1.Columns.AddRange(new object[] {
                ultraGridColumn1,
                ultraGridColumn2,
                ultraGridColumn3,
                ultraGridColumn4,
                ultraGridColumn5,
                ultraGridColumn6,
                ultraGridColumn7,
                ultraGridColumn8,
                ultraGridColumn9,
                ultraGridColumn10,
                ultraGridColumn11,
                ultraGridColumn12,
                ultraGridColumn13,
                ultraGridColumn14,
                ultraGridColumn15});
            grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            grid.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            grid.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            grid.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            grid.DisplayLayout.GroupByBox.Hidden = true;
            appearance17.BackColor = SystemColors.ControlLightLight;
            appearance17.BackColor2 = SystemColors.Control;
            appearance17.BackGradientStyle = GradientStyle.Horizontal;
            appearance17.ForeColor = SystemColors.GrayText;
            grid.DisplayLayout.GroupByBox.PromptAppearance = appearance17;
            grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
            grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
            grid.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
            grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.ExternalSortSingle;
            grid.DisplayLayout.Override.RowSizing = RowSizing.AutoFree;
            grid.DisplayLayout.Override.SelectTypeCell = SelectType.Extended;
            grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            grid.Dock = DockStyle.Fill;
            grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            grid.Location = new System.Drawing.Point(0, 0);
            grid.Name = "grid";
            grid.Size = new System.Drawing.Size(953, 444);
            grid.TabIndex = 1;
            grid.UpdateMode = UpdateMode.OnUpdate;
            grid.InitializeLayout += new InitializeLayoutEventHandler(grid_InitializeLayout);
            grid.AfterRowActivate += new EventHandler(grid_AfterRowActivate);
            grid.DoubleClickRow += new DoubleClickRowEventHandler(grid_DoubleClickRow);
            grid.Enter += new EventHandler(grid_Enter);
            grid.Leave += new EventHandler(grid_Leave);
            // dsProducts
            ultraDataColumn1.DataType = typeof(long);
            ultraDataColumn1.ReadOnly = DefaultableBoolean.True;
            ultraDataColumn1.Tag = "ID";
            ultraDataColumn2.Tag = "Description";
            ultraDataColumn3.Tag = "Code";
            ultraDataColumn4.DataType = typeof(long);
            ultraDataColumn4.Tag = "VatGroupId";
            ultraDataColumn5.Tag = "UnitCode";
            ultraDataColumn6.DataType = typeof(decimal?);
            ultraDataColumn6.Tag = "InStock";
            ultraDataColumn7.DataType = typeof(bool);
            ultraDataColumn7.Tag = "System.Boolean:custom#UnitPriceIsGross";
            ultraDataColumn8.DataType = typeof(decimal);
            ultraDataColumn8.Tag = "System.Decimal:custom#UnitPrice";
            ultraDataColumn9.DataType = typeof(decimal);
            ultraDataColumn9.Tag = "System.Decimal:custom#InheritedUnitPrice";
            ultraDataColumn10.DataType = typeof(bool);
            ultraDataColumn10.Tag = "System.Boolean:custom#InheritedUnitPriceIsGross";
            ultraDataColumn11.DataType = typeof(decimal?);
            ultraDataColumn11.Tag = "UnitCost";
            ultraDataColumn12.DataType = typeof(bool);
            ultraDataColumn12.Tag = "UnitCostIsGross";
            ultraDataColumn13.Tag = "SupplierName";
            ultraDataColumn14.Tag = "CategoryTitle";
            ultraDataColumn15.Tag = "Notes";
            dsProducts.Band.Columns.AddRange(new object[] {
                ultraDataColumn1,
                ultraDataColumn2,
                ultraDataColumn3,
                ultraDataColumn4,
                ultraDataColumn5,
                ultraDataColumn6,
                ultraDataColumn7,
                ultraDataColumn8,
                ultraDataColumn9,
                ultraDataColumn10,
                ultraDataColumn11,
                ultraDataColumn12,
                ultraDataColumn13,
                ultraDataColumn14,
                ultraDataColumn15});
            dsProducts.Band.Key = "Product";
            dsProducts.Grid = grid;
            dsProducts.IgnoreAutoEvents = false;
            dsProducts.SelectCommand = null;
            dsProducts.WinfraBand.DataSource = dsProducts;
            dsProducts.WinfraBand.Fields.Add("ID");
            dsProducts.WinfraBand.Fields.Add("Code");
            dsProducts.WinfraBand.Fields.Add("Description");
            dsProducts.WinfraBand.Fields.Add("UnitCost");
            dsProducts.WinfraBand.Fields.Add("UnitCostIsGross");
            dsProducts.WinfraBand.Fields.Add("VatGroupId");
            dsProducts.WinfraBand.Fields.Add("UnitCode");
            dsProducts.WinfraBand.Fields.Add("SupplierName");
            dsProducts.WinfraBand.Fields.Add("CategoryTitle");
            dsProducts.WinfraBand.Fields.Add("InStock");
            dsProducts.WinfraBand.Fields.Add("System.Boolean:custom#UnitPriceIsGross");
            dsProducts.WinfraBand.Fields.Add("System.Decimal:custom#UnitPrice");
            dsProducts.WinfraBand.Fields.Add("System.Boolean:custom#InheritedUnitPriceIsGross");
            dsProducts.WinfraBand.Fields.Add("System.Decimal:custom#InheritedUnitPrice");
            dsProducts.WinfraBand.Fields.Add("Notes");
            dsProducts.WinfraBand.ObjectType = typeof(Product);
            dsProducts.WinfraBand.ParentField = null;
            dsProducts.WinfraBand.UltraDataBand = dsProducts.Band;
            dsProducts.ResolveCustomFieldValue += new EventHandler<CustomFieldValueEventArgs>(dsProducts_ResolveCustomFieldValue);
            dsProducts.UpdateCustomFieldValue += new EventHandler<CustomFieldUpdateValueEventArgs>(dsProducts_UpdateCustomFieldValue);
            dsProducts.CreateDataObject += new CreateDataObjectHandler(dsProducts_CreateDataObject);
            // tooltipManager
            tooltipManager.ContainingControl = this;
            // _ControlBase_Toolbars_Dock_Area_Left
            _ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Left.BackColor = SystemColors.Control;
            bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Left, null);
            _ControlBase_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            _ControlBase_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 35);
            _ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
            _ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 506);
            _ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = utm;
            // _ControlBase_Toolbars_Dock_Area_Right
            _ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Right.BackColor = SystemColors.Control;
            bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Right, null);
            _ControlBase_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            _ControlBase_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(953, 35);
            _ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            _ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 506);
            _ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = utm;
            // _ControlBase_Toolbars_Dock_Area_Top
            _ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Top.BackColor = SystemColors.Control;
            bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Top, null);
            _ControlBase_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            _ControlBase_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            _ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
            _ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(953, 35);
            _ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = utm;
            // _ControlBase_Toolbars_Dock_Area_Bottom
            _ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Bottom.BackColor = SystemColors.Control;
            bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Bottom, null);
            _ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            _ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 541);
            _ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            _ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(953, 0);
            _ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = utm;
            // ProductsControl
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            bm.SetBindingExpression(this, null);
            Controls.Add(gridPanel);
            Controls.Add(searchPanel);
            Controls.Add(_ControlBase_Toolbars_Dock_Area_Left);
            Controls.Add(_ControlBase_Toolbars_Dock_Area_Right);
            Controls.Add(_ControlBase_Toolbars_Dock_Area_Bottom);
            Controls.Add(_ControlBase_Toolbars_Dock_Area_Top);
            Name = "ProductsControl";
            Size = new System.Drawing.Size(953, 541);
            ((System.ComponentModel.ISupportInitialize) spellChecker).EndInit();
            searchPanel.ResumeLayout(false);
            searchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) txtSearch).EndInit();
            ((System.ComponentModel.ISupportInitialize) priceLists).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) chkEnableCategoriesAndSuppliers).EndInit();
            ((System.ComponentModel.ISupportInitialize) productCategoryDropDown1).EndInit();
            ((System.ComponentModel.ISupportInitialize) productSupplierDropDown1).EndInit();
            ((System.ComponentModel.ISupportInitialize) chkEnableNotes).EndInit();
            ((System.ComponentModel.ISupportInitialize) enableMultiSelectChk).EndInit();
            ((System.ComponentModel.ISupportInitialize) utm).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) grid).EndInit();
            ((System.ComponentModel.ISupportInitialize) dsProducts).EndInit();
            ((System.ComponentModel.ISupportInitialize) this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
