/*
 * A WinForms user control lays out a document's item rows in a grid that a subclass supplies, with
 * a toolbar, a right-click menu and a collapsible product search panel that has a quantity editor
 * and an add button. Grid focus, row activation, new-row creation, tool clicks and the add button
 * are all passed to an ItemsController taken from the base class. The controller drives the
 * control back through the Load methods, SetLocked, SetSelectCommand and the toggle properties.
 * Tools are found by string key in the toolbar manager, so the keys set in InitializeComponent
 * must match the ones used in the methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Products;
using Alrato.Ff.App.UI.Products;
using Alrato.Ff.Core.Entities;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Alrato.WinForms.Editors;
using Alrato.Ff.Localization;
using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.Documents
{
    public class ItemsControlBase : ControlBase
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
        protected System.Windows.Forms.SplitContainer splitContainer1;
        private Alrato.Ff.App.UI.Products.ProductSearchListControl productSearchListControl1;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton btnAddProduct;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor addProductQuantity;
        private Alrato.WinForms.Editors.WinfraLabel lblQuantity;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ToolTipManager;
        /// <summary>
        /// Owns every toolbar and context-menu tool; the methods look its tools up by key, such as
        /// "AddProducts" or "Delete", so renaming a key there breaks those lookups at runtime.
        /// </summary>
        protected internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;

        /// <summary>
        /// Captions are set only after InitializeComponent has created the tools, and they replace
        /// the English designer captions with localized text.
        /// </summary>
        public ItemsControlBase()
        {
            InitializeComponent();

            utm.Tools["InsertAbove"].SharedProps.Caption   = Dialogs.ToolbarInsertEntryAbove;
            utm.Tools["MoveDown"].SharedProps.Caption      = Dialogs.ToolbarMoveDown;          
            utm.Tools["MoveUp"].SharedProps.Caption        = Dialogs.ToolbarMoveUp;            
            utm.Tools["Delete"].SharedProps.Caption        = Dialogs.ToolbarRemove;      
            utm.Tools["Duplicate"].SharedProps.Caption     = Dialogs.ToolbarDuplicateEntry;    
            utm.Tools["SaveAsProduct"].SharedProps.Caption = Dialogs.ToolbarSaveAsProduct;
            utm.Tools["AddProducts"].SharedProps.Caption   = Dialogs.ToolbarSearchArticles;
            
            btnAddProduct.Text          = Dialogs.AddProduct;
            UltraToolTipInfo shortcutTooltip = new UltraToolTipInfo(Dialogs.QuantityShortcutsInfoTooltip, ToolTipImage.Default, null, DefaultableBoolean.Default);
            ToolTipManager.SetUltraToolTip(addProductQuantity, shortcutTooltip);
            lblQuantity.Text             = Dialogs.GridQuantity;
        }

        /// <summary>
        /// The base controller must be an ItemsController, otherwise this cast throws
        /// InvalidCastException.
        /// </summary>
        public new ItemsController Controller
        {
            get { return (ItemsController) base.Controller; }
        }

        /// <summary>
        /// Subclasses override this to supply their grid; while it returns null, OnLoad wires
        /// nothing up.
        /// </summary>
        protected virtual DataGrid Grid
        {
            get { return null; }
        }

        /// <summary>
        /// OnLoad dereferences this whenever Grid is non-null, so a subclass that overrides Grid
        /// must override this too.
        /// </summary>
        protected virtual WinfraDataSource ItemsDataSource
        {
            get { return null; }
        }

        /// <summary>
        /// Handlers and value lists are attached before base.OnLoad runs. Columns "ProductCode",
        /// "UnitCode" and "Index" must exist in band 0, while "VatGroupId" is optional.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Grid != null)
            {
                ItemsDataSource.CreateDataObject += DataSource_OnCreateDataObject;
                // Rows are kept in ascending "Index" order, because the second argument false
                // means not descending.
                Grid.DisplayLayout.Bands[0].SortedColumns.Add("Index", false);

                Grid.WinfraMouseUp += Grid_OnWinfraMouseUp;
                Grid.KeyUp         += Grid_OnKeyUp;

                Grid.BeforeRowUpdate += Grid_OnBeforeRowUpdate;
                Grid.AfterRowUpdate  += Grid_OnAfterRowUpdate;
                Grid.AfterRowActivate+= GridOnAfterRowActivate;
                Grid.Leave+=GridOnLeave;
                Grid.Enter+=GridOnEnter;
                var valueLists = Grid.DisplayLayout.ValueLists;
                var gridColumns = Grid.DisplayLayout.Bands[0].Columns;

                if ( gridColumns.Exists("VatGroupId") )
                {
                    gridColumns["VatGroupId"].ValueList = EnsureListExists(valueLists, "VatGroups");
                }

                gridColumns["ProductCode"].ValueList = EnsureListExists(valueLists, "Products");
                gridColumns["UnitCode"].ValueList = EnsureListExists(valueLists, "Units");

               
                Grid.DrawFilter = new AddRowTemplateHintDrawFilter("Description");

                
                Grid.DisplayLayout.Override.TemplateAddRowAppearance.ForeColor = Color.Gray;
            }

            base.OnLoad(e);
        }

        private void GridOnEnter(object sender, EventArgs args)
        {
            Controller.OnGridHasFocusChanged(true);

        }

        private void GridOnLeave(object sender, EventArgs args)
        {
            Controller.OnGridHasFocusChanged(false);
        }

        private void GridOnAfterRowActivate(object sender, EventArgs args)
        {
            Controller.OnItemSelected();
        }

        /// <summary>
        /// BeforeRowUpdate sets this flag and AfterRowUpdate reads it. It records whether the grid
        /// had no selected object when the row update began, and in that case the controller is
        /// told about the selection once the update completes.
        /// </summary>
        private  bool isAddingRow; 
        private void Grid_OnBeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            isAddingRow = Grid.SelectedObject == null;
        }
        private void Grid_OnAfterRowUpdate(object sender, RowEventArgs e)
        {
            if ( isAddingRow )
            {
                Controller.OnItemSelected();
            }
        }

        private void Grid_OnKeyUp(object sender, KeyEventArgs e)
        {
            // The context-menu key carries no pointer position, so the menu opens at a fixed point
            // in grid coordinates.
            if ( e.KeyCode == Keys.Apps )
            {
                ShowPopup(new Point(200, 100));
            }
        }

        /// <summary>
        /// A right-click first selects the row under the pointer, so menu commands act on that row;
        /// clicks with no data object under them show no menu.
        /// </summary>
        private void Grid_OnWinfraMouseUp(object sender, WinfraGrid.MouseEventArgs e)
        {
            if ( e.Button == MouseButtons.Right && e.DataObject != null )
            {
                Grid.SelectedObject = e.DataObject;
                ShowPopup(e.Location);
            }
        }

        /// <summary>
        /// The location is in grid client coordinates and is converted to screen coordinates for
        /// the popup.
        /// </summary>
        private void ShowPopup(Point location)
        {
            utm.ShowPopup("ItemsContextMenu", Grid, Grid.PointToScreen(location));
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Item SelectedItem
        {
            get { return (Item) Grid.SelectedObject; }
            set { Grid.SelectedObject = value; }
        }

        /// <summary>
        /// Locking unchecks the AddProducts tool if the add panel is enabled, though it does not
        /// collapse the panel. It then turns off the toolbar and makes band 0 row-select only, with
        /// no cell edits and no add row. Unlocking restores click-to-edit with text selection and a
        /// fixed add row on top.
        /// </summary>
        public void SetLocked(bool locked)
        {
            if ( locked && AddProductEnabled )
            {
                ((StateButtonTool) utm.Tools["AddProducts"]).Checked =  false;
            }
            utm.Enabled = !locked;
            Grid.DisplayLayout.Bands[0].Override.CellClickAction = !locked
                                                                       ? CellClickAction.EditAndSelectText
                                                                       : CellClickAction.RowSelect;
            Grid.DisplayLayout.Bands[0].Override.SelectTypeCell = !locked ? SelectType.Single : SelectType.None;
            Grid.DisplayLayout.Bands[0].Override.AllowUpdate = !locked ? DefaultableBoolean.True : DefaultableBoolean.False;
            Grid.DisplayLayout.Bands[0].Override.AllowAddNew = !locked ? AllowAddNew.FixedAddRowOnTop : AllowAddNew.No;
        }

        /// <summary>
        /// The data source builds each new row by calling the controller's AddItem, so new items
        /// come from the controller.
        /// </summary>
        private void DataSource_OnCreateDataObject(object sender, CreateDataObjectArgs e)
        {
            e.DataObject = Controller.AddItem();
        }
        /// <summary>
        /// The list is cleared first, so each call replaces it. Each group is stored by ID and
        /// labelled with its name and the rate that the zone gives for that date. A group for which
        /// GetCode returns null is left out. A rate of 0.2 is shown in the current culture's "p"
        /// format, which is two decimals in en-US, giving 20.00 with a percent sign.
        /// </summary>
        public void LoadVatGroups(IEnumerable<VatGroup> vatGroups, VatZone vatZone, DateTime date)
        {
            var list = Grid.DisplayLayout.ValueLists["VatGroups"].ValueListItems;
            list.Clear();
            
            foreach ( var item in vatGroups )
            {
                var code = vatZone.GetCode(item, date, true);
                if ( code != null )
                    list.Add(item.ID, item.Name + " (" + code.Rate.ToString("p") + ")");
            }
        }

        /// <summary>
        /// Each code is added as a bare value, so the grid shows and stores the same string.
        /// </summary>
        public void LoadProductCodes(IEnumerable<string> productCodes)
        {
            var list = Grid.DisplayLayout.ValueLists["Products"].ValueListItems;
            list.Clear();
            foreach ( var item in productCodes )
            {
                list.Add(item);
            }
        }


        /// <summary>
        /// Units are listed by Code only, so the UnitCode column holds unit codes.
        /// </summary>
        public void LoadUnits(IEnumerable<Unit> units)
        {
            var list = Grid.DisplayLayout.ValueLists["Units"].ValueListItems;
            list.Clear();
            foreach ( var item in units )
            {
                list.Add(item.Code);
            }
        }

        /// <summary>
        /// The select command is assigned only when it differs. The sort is refreshed in either
        /// case so rows stay ordered by Index.
        /// </summary>
        public void SetSelectCommand(string command)
        {
            if (ItemsDataSource.SelectCommand != command)
            {
                ItemsDataSource.SelectCommand = command;
            }
            Grid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
        }

        /// <summary>
        /// Toolbar and context-menu tools share the same keys, so both routes reach the controller
        /// with the same key.
        /// </summary>
        private void utm_ToolClick(object sender, ToolClickEventArgs e)
        {
            Controller.OnToolClick(e.Tool.Key);
        }

        private void btnAddProduct_Click(object sender, EventArgs e)
        {
            Controller.OnAddProduct();     
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal? AddProductQuantity
        {
            // The editor is set up as a nullable decimal field.
            get { return (decimal?) addProductQuantity.Value; }
            set { addProductQuantity.Value = value; }
        }

        public ProductSearchListController ProductList
        {
            get { return productSearchListControl1.Controller; }
        }

        /// <summary>
        /// Enables or disables the quantity editor and the add button together; SetLocked reads
        /// this flag.
        /// </summary>
        public bool AddProductEnabled
        {
            get { return panel1.Enabled; }
            set { panel1.Enabled = value; }
        }

        /// <summary>
        /// Showing the panel uncollapses the left pane and keeps the toggle tool's checked state
        /// and caption in step, so the caption offers to close the panel while it is open.
        /// </summary>
        public bool ShowAddProductList
        {
            get { return !splitContainer1.Panel1Collapsed; }
            set
            {
                splitContainer1.Panel1Collapsed = !value;
                ((StateButtonTool)utm.Tools["AddProducts"]).Checked = value;
                if ( value )
                {
                    utm.Tools["AddProducts"].SharedProps.Caption = Dialogs.ToolbarCloseSearchArticles;
                }
                else
                {
                    utm.Tools["AddProducts"].SharedProps.Caption = Dialogs.ToolbarSearchArticles;
                }
            }
        }

        /// <summary>
        /// This works on the second column of band 0 by position, so column order matters. With
        /// true, values are capped at 0 and new rows default to -1; with false, the cap is removed
        /// and the default becomes 1.
        /// </summary>
        public void ForceNegativeQuantities(bool value)
        {
            if (value)
            {
                Grid.DisplayLayout.Bands[0].Columns[1].MaxValue = 0;
                Grid.DisplayLayout.Bands[0].Columns[1].DefaultCellValue = -1;
            }
            else
            {
                Grid.DisplayLayout.Bands[0].Columns[1].MaxValue = null;
                Grid.DisplayLayout.Bands[0].Columns[1].DefaultCellValue = 1;
            }
        }

        /// <summary>
        /// This covers only tools that act on a selected item; MoveUp, MoveDown and AddProducts are
        /// left as they are.
        /// </summary>
        public void SetItemToolbarsEnabled(bool value)
        {
            utm.Tools["Delete"].SharedProps.Enabled = value;
            utm.Tools["InsertAbove"].SharedProps.Enabled = value;
            utm.Tools["SaveAsProduct"].SharedProps.Enabled = value;
            utm.Tools["Duplicate"].SharedProps.Enabled = value;
        }

        /// <summary>
        /// The components container holds the toolbar manager and the tooltip manager, because both
        /// were constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each tool exists as a shared root in utm.Tools plus separate instances on the main
        /// toolbar and in the context menu. The search pane starts collapsed with a minimum width
        /// of 250. The quantity mask allows a sign, nine integer digits and two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar mainToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main");
            Infragistics.Win.UltraWinToolbars.StateButtonTool addProductsTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AddProducts", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool insertAboveTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertAbove");
            Infragistics.Win.UltraWinToolbars.ButtonTool deleteTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool duplicateTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Duplicate");
            Infragistics.Win.UltraWinToolbars.ButtonTool moveUpTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool moveDownTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool saveAsProductTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsProduct");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool itemsContextMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ItemsContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool saveAsProductTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsProduct");
            Infragistics.Win.UltraWinToolbars.ButtonTool insertAboveTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertAbove");
            Infragistics.Win.UltraWinToolbars.ButtonTool moveUpTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool moveDownTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool deleteTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool duplicateTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Duplicate");
            Infragistics.Win.UltraWinToolbars.ButtonTool insertAboveTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertAbove");
            Infragistics.Win.Appearance insertAboveAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool moveDownTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.Appearance moveDownAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool moveUpTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.Appearance moveUpAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool deleteTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance deleteAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool duplicateTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Duplicate");
            Infragistics.Win.Appearance duplicateAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool chooseProductTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChooseProduct");
            Infragistics.Win.Appearance chooseProductAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool saveAsProductTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsProduct");
            Infragistics.Win.Appearance saveAsProductAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool editSelectedTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditSelected");
            Infragistics.Win.Appearance editSelectedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool addProductsTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AddProducts", "");
            Infragistics.Win.Appearance addProductsAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance quantityAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance addProductButtonAppearance = new Infragistics.Win.Appearance();
            utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(components);
            _ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            productSearchListControl1 = new Alrato.Ff.App.UI.Products.ProductSearchListControl();
            panel1 = new System.Windows.Forms.Panel();
            addProductQuantity = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblQuantity = new Alrato.WinForms.Editors.WinfraLabel();
            btnAddProduct = new Infragistics.Win.Misc.UltraButton();
            ToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(components);
            ((System.ComponentModel.ISupportInitialize)(utm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(productSearchListControl1)).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(addProductQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // utm
            // 
            utm.DesignerFlags = 1;
            utm.DockWithinContainer = this;
            utm.ImageSizeSmall = new System.Drawing.Size(24, 24);
            utm.LockToolbars = true;
            utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            utm.ShowFullMenusDelay = 500;
            mainToolbar.DockedColumn = 0;
            mainToolbar.DockedRow = 0;
            insertAboveTool1.InstanceProps.IsFirstInGroup = true;
            moveUpTool1.InstanceProps.IsFirstInGroup = true;
            mainToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                addProductsTool1,
                insertAboveTool1,
                deleteTool1,
                duplicateTool1,
                moveUpTool1,
                moveDownTool1,
                saveAsProductTool1});
            mainToolbar.Text = "Main";
            utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
                mainToolbar});
            utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            utm.ToolbarSettings.ToolSpacing = 5;
            itemsContextMenuTool.SharedPropsInternal.Caption = "ItemsContextMenu";
            insertAboveTool2.InstanceProps.IsFirstInGroup = true;
            moveUpTool2.InstanceProps.IsFirstInGroup = true;
            deleteTool2.InstanceProps.IsFirstInGroup = true;
            duplicateTool2.InstanceProps.IsFirstInGroup = true;
            itemsContextMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                saveAsProductTool2,
                insertAboveTool2,
                moveUpTool2,
                moveDownTool2,
                deleteTool2,
                duplicateTool2});
            insertAboveAppearance.Image = Properties.Resources.document_add_24;
            insertAboveTool3.SharedPropsInternal.AppearancesSmall.Appearance = insertAboveAppearance;
            insertAboveTool3.SharedPropsInternal.Caption = "&Add new entry";
            moveDownAppearance.Image = Properties.Resources.document_down_24;
            moveDownTool3.SharedPropsInternal.AppearancesSmall.Appearance = moveDownAppearance;
            moveDownTool3.SharedPropsInternal.Caption = "Move &Down";
            moveDownTool3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
            moveUpAppearance.Image = Properties.Resources.document_up_24;
            moveUpTool3.SharedPropsInternal.AppearancesSmall.Appearance = moveUpAppearance;
            moveUpTool3.SharedPropsInternal.Caption = "Move &Up";
            moveUpTool3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
            deleteAppearance.Image = Properties.Resources.document_remove_24;
            deleteTool3.SharedPropsInternal.AppearancesSmall.Appearance = deleteAppearance;
            deleteTool3.SharedPropsInternal.Caption = "&Remove entry";
            duplicateAppearance.Image = Properties.Resources.copy_24;
            duplicateTool3.SharedPropsInternal.AppearancesSmall.Appearance = duplicateAppearance;
            duplicateTool3.SharedPropsInternal.Caption = "&Duplicate entry";
            chooseProductAppearance.Image = Properties.Resources.barcode_24;
            chooseProductTool.SharedPropsInternal.AppearancesSmall.Appearance = chooseProductAppearance;
            chooseProductTool.SharedPropsInternal.Caption = "Choose &Article";
            saveAsProductAppearance.Image = Properties.Resources.barcode_ok_24;
            saveAsProductTool3.SharedPropsInternal.AppearancesSmall.Appearance = saveAsProductAppearance;
            saveAsProductTool3.SharedPropsInternal.Caption = "&Save as Article";
            editSelectedAppearance.Image = Properties.Resources.document_write_24;
            editSelectedTool.SharedPropsInternal.AppearancesSmall.Appearance = editSelectedAppearance;
            editSelectedTool.SharedPropsInternal.Caption = "&Edit";
            addProductsAppearance.Image = Properties.Resources.barcode_add_24;
            addProductsTool2.SharedPropsInternal.AppearancesSmall.Appearance = addProductsAppearance;
            addProductsTool2.SharedPropsInternal.Caption = "&Search Articles";
            utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                itemsContextMenuTool,
                insertAboveTool3,
                moveDownTool3,
                moveUpTool3,
                deleteTool3,
                duplicateTool3,
                chooseProductTool,
                saveAsProductTool3,
                editSelectedTool,
                addProductsTool2});
            utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(utm_ToolClick);
            // 
            // _ControlBase_Toolbars_Dock_Area_Left
            // 
            _ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Left, null);
            _ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            _ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 35);
            _ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
            _ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 359);
            _ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            _ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Right, null);
            _ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            _ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(874, 35);
            _ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            _ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 359);
            _ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Top
            // 
            _ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Top, null);
            _ControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            _ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            _ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
            _ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(874, 35);
            _ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Bottom
            // 
            _ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Bottom, null);
            _ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            _ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 394);
            _ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            _ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(874, 0);
            _ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = utm;
            // 
            // splitContainer1
            // 
            bm.SetBindingExpression(splitContainer1, null);
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 35);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(productSearchListControl1);
            splitContainer1.Panel1.Controls.Add(panel1);
            splitContainer1.Panel1Collapsed = true;
            splitContainer1.Panel1MinSize = 250;
            splitContainer1.Size = new System.Drawing.Size(874, 359);
            splitContainer1.SplitterDistance = 250;
            splitContainer1.TabIndex = 9;
            // 
            // productSearchListControl1
            // 
            productSearchListControl1.AutoSize = true;
            bm.SetBindingExpression(productSearchListControl1, null);
            productSearchListControl1.Cursor = System.Windows.Forms.Cursors.Default;
            productSearchListControl1.Dirty = false;
            productSearchListControl1.DisableSaveOnNoAccess = true;
            productSearchListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            productSearchListControl1.Location = new System.Drawing.Point(0, 0);
            productSearchListControl1.Name = "productSearchListControl1";
            productSearchListControl1.SelectedProduct = null;
            productSearchListControl1.Size = new System.Drawing.Size(250, 59);
            productSearchListControl1.StyleSetName = "AddProduct";
            productSearchListControl1.TabIndex = 0;
            // 
            // panel1
            // 
            bm.SetBindingExpression(panel1, null);
            panel1.Controls.Add(addProductQuantity);
            panel1.Controls.Add(lblQuantity);
            panel1.Controls.Add(btnAddProduct);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 59);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(250, 41);
            panel1.TabIndex = 1;
            // 
            // addProductQuantity
            // 
            quantityAppearance.FontData.SizeInPoints = 14F;
            addProductQuantity.Appearance = quantityAppearance;
            addProductQuantity.AutoSize = false;
            bm.SetBindingExpression(addProductQuantity, null);
            addProductQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            addProductQuantity.FormatString = "#,###,##0.00##";
            addProductQuantity.Location = new System.Drawing.Point(46, 0);
            addProductQuantity.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            addProductQuantity.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            addProductQuantity.Name = "addProductQuantity";
            addProductQuantity.Nullable = true;
            addProductQuantity.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            addProductQuantity.PromptChar = ' ';
            addProductQuantity.Size = new System.Drawing.Size(81, 41);
            addProductQuantity.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            addProductQuantity.TabIndex = 1;
            // 
            // lblQuantity
            // 
            lblQuantity.AutoSize = true;
            bm.SetBindingExpression(lblQuantity, null);
            lblQuantity.Dock = System.Windows.Forms.DockStyle.Left;
            lblQuantity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblQuantity.Location = new System.Drawing.Point(0, 0);
            lblQuantity.Name = "lblQuantity";
            lblQuantity.Size = new System.Drawing.Size(46, 41);
            lblQuantity.TabIndex = 2;
            lblQuantity.Text = "Quantity";
            // 
            // btnAddProduct
            // 
            addProductButtonAppearance.Image = Properties.Resources.barcode_next_32;
            addProductButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            addProductButtonAppearance.TextVAlignAsString = "Middle";
            btnAddProduct.Appearance = addProductButtonAppearance;
            bm.SetBindingExpression(btnAddProduct, null);
            btnAddProduct.Dock = System.Windows.Forms.DockStyle.Right;
            btnAddProduct.ImageSize = new System.Drawing.Size(32, 32);
            btnAddProduct.Location = new System.Drawing.Point(127, 0);
            btnAddProduct.Name = "btnAddProduct";
            btnAddProduct.Size = new System.Drawing.Size(123, 41);
            btnAddProduct.TabIndex = 0;
            btnAddProduct.Text = "&Add Product";
            btnAddProduct.Click += new System.EventHandler(btnAddProduct_Click);
            // 
            // ToolTipManager
            // 
            ToolTipManager.ContainingControl = this;
            // 
            // ItemsControlBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            bm.SetBindingExpression(this, null);
            Controls.Add(splitContainer1);
            Controls.Add(_ControlBase_Toolbars_Dock_Area_Left);
            Controls.Add(_ControlBase_Toolbars_Dock_Area_Right);
            Controls.Add(_ControlBase_Toolbars_Dock_Area_Bottom);
            Controls.Add(_ControlBase_Toolbars_Dock_Area_Top);
            Name = "ItemsControlBase";
            Size = new System.Drawing.Size(874, 394);
            ((System.ComponentModel.ISupportInitialize)(utm)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(productSearchListControl1)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(addProductQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }
    }
}
