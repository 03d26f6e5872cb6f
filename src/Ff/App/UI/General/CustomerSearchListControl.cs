/*
 * A customer search panel made of a search box, a show-inactive check box, a result grid and a
 * hidden create-new link. User input goes to the CustomerSearchListController made in
 * CreateController. The controller calls back through the view methods to load a query result, set
 * the search text, select rows or move focus. The grid is bound to the customers data source,
 * whose band maps the ID, Number and Name fields of Customer objects. Text changes, Return,
 * double-clicks, row activation, Escape, sort changes and the check box are all forwarded to the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DataObjects.NET;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

using Alrato.Data;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

using Alrato.WinForms;
using Alrato.WinForms.Data;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.General {
	public class CustomerSearchListControl : ControlBase, IView, ICustomerSearchListView {
        private IContainer components;
        private DataGrid grid;
        private Panel panel2;
        private WinfraTextEditor txtSearch;
        private WinfraDataSource customers;
        private UltraLabel createNewCustomerLabel;
        private WinfraLabel searchLabel;
        private UltraCheckEditor customerStatusCheck;

        public CustomerSearchListControl() {
			InitializeComponent();

			this.searchLabel.Text = Localization.Dialogs.Search + ":";
			this.createNewCustomerLabel.Text = Localization.Dialogs.CreateNewCustomerLink;
			this.customerStatusCheck.Text = Localization.Dialogs.ShowInactive;

			// Columns are found by the keys given in InitializeComponent, so a key renamed there
			// must also be renamed here.
			ColumnsCollection headers = this.grid.DisplayLayout.Bands[0].Columns;
			headers["Name"].Header.Caption = Localization.Dialogs.CustomerName;
			headers["Number"].Header.Caption = Localization.Dialogs.CustomerNumber;
        }

        #region Public controller access

        protected override ControlControllerBase CreateController() {
            return new CustomerSearchListController(this);
        }

        /// <summary>
        /// Hides the base Controller behind the concrete type. The cast holds only because
        /// CreateController returns a CustomerSearchListController.
        /// </summary>
        public new CustomerSearchListController Controller {
            get { return (CustomerSearchListController)base.Controller; }
        }

        #endregion

        ////////////////////////////////////////////////////////////////////////////////////////////////        
        // View members:

        #region View members

        public void LoadCustomerList(QueryResult c) {
            // Assigning the query result to the data source replaces the rows shown in the grid
            // bound to it.
            this.customers.DataObjects = c;
        }

        public void SetSearchString(string text) {
            this.txtSearch.Text = text;
        }

        public void SelectCustomer(Customer customer) {
            this.grid.SelectedObject = customer;
        }

        public void FocusSearch() {
            this.txtSearch.Focus();
        }

        /// <summary>
        /// Any earlier selection is dropped first, so at most the first row remains selected.
        /// </summary>
        public void SelectFirst() {
            this.grid.Selected.Rows.Clear();
            if(this.grid.Rows.Count > 0) {
                this.grid.ActiveRow = this.grid.Rows[0];
                this.grid.ActiveRow.Selected = true;
            } else {
                // This is required to notify the dialog, that no results are available.
                this.Controller.OnCustomerActivate(null);
            }
        }

        public bool ShowCreateCustomer {
            get { return this.createNewCustomerLabel.Visible; }
            set { this.createNewCustomerLabel.Visible = value; }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Every change to the text starts a new search, so a search runs once per keystroke.
        /// </summary>
        private void txtSearch_ValueChanged(object sender, EventArgs e) {
            this.Controller.Search(this.txtSearch.Text, true);
        }

        private void grdCustomers_DoubleClickRow(object sender, DoubleClickRowEventArgs e) {
            this.Controller.OnCustomerDoubleClick((Customer)grid.SelectedObject);
        }

        private void grdCustomers_AfterRowActivate(object sender, EventArgs e) {
            this.Controller.OnCustomerActivate((Customer)grid.SelectedObject);
        }

        /// <summary>
        /// Return confirms the choice. With a selected row it acts like a double-click, and with
        /// none the typed text is passed on as a request for an unknown customer. Handled keeps the
        /// key from being processed further.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Return) {
                e.Handled = true;

                Customer customer = (Customer)this.grid.SelectedObject;
                if(customer != null) {
                    this.Controller.OnCustomerDoubleClick(customer);
                } else {
                    // Create new customer:
                    this.Controller.OnRequestUnknownCustomer(this.txtSearch.Text);
                }
            }
        }

        /// <summary>
        /// Escape always goes to OnCancel, while Tab does so only when the grid has focus. The
        /// controller's answer is returned as whether the key was handled.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if(keyData == Keys.Escape || ((keyData == Keys.Tab) && this.grid.Focused)) {
                return this.Controller.OnCancel();
            }

            return base.ProcessDialogKey(keyData);
        }

        #endregion

        private void createNewCustomerLabel_Click(object sender, EventArgs e) {
            // Create new customer:
            this.Controller.OnRequestUnknownCustomer(this.txtSearch.Text);
        }

        private void grid_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e) {
            // Only the first sorted column is reported, with its key and whether it is descending.
            // ExternalSortSingle leaves the grid's data unsorted, so the controller must sort.
            UltraGridColumn nc = e.Band.SortedColumns[0];
            if(nc != null && ControllerBase.IsActive) {
                this.Controller.OnSortChange(nc.Key, nc.SortIndicator == SortIndicator.Descending);
            }
        }

        private void customerStatusCheck_CheckedChanged(object sender, EventArgs e) {
            this.Controller.ChangeShowInactive(this.customerStatusCheck.Checked);
        }

        /// <summary>
        /// Builds a new list on each read from the grid's selected objects cast to Customer.
        /// </summary>
        public List<Customer> SelectedItems {
            get { return new List<Customer>(Alrato.Data.Utils.CastEnumerable<Customer>(this.grid.SelectedObjects)); }
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the area below the 52-pixel top panel, and the create-new link is placed
        /// over the grid and stays hidden until ShowCreateCustomer is set. The grid column keys ID,
        /// Name and Number must match the data source columns and the WinfraBand fields. ID is
        /// hidden and Name starts sorted ascending.
        /// </summary>
        private void InitializeComponent() {
            UltraGridBand band = new UltraGridBand("Customer", -1);
            UltraGridColumn idColumn = new UltraGridColumn("ID");
            UltraGridColumn nameColumn = new UltraGridColumn("Name", -1, null, 0, SortIndicator.Ascending, false);
            UltraGridColumn numberColumn = new UltraGridColumn("Number");
            Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
            UltraDataColumn idDataColumn = new UltraDataColumn("ID");
            UltraDataColumn nameDataColumn = new UltraDataColumn("Name");
            UltraDataColumn numberDataColumn = new UltraDataColumn("Number");
            Infragistics.Win.Appearance linkAppearance = new Infragistics.Win.Appearance();
            this.grid = new DataGrid();
            this.customers = new WinfraDataSource();
            this.panel2 = new Panel();
            this.customerStatusCheck = new UltraCheckEditor();
            this.searchLabel = new WinfraLabel();
            this.txtSearch = new WinfraTextEditor();
            this.createNewCustomerLabel = new UltraLabel();
            ((ISupportInitialize)this.grid).BeginInit();
            ((ISupportInitialize)this.customers).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.customerStatusCheck).BeginInit();
            ((ISupportInitialize)this.txtSearch).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.customers;
            this.grid.DefaultCell = null;
            this.grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            idColumn.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            idColumn.Header.VisiblePosition = 0;
            idColumn.Hidden = true;
            nameColumn.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            nameColumn.Header.VisiblePosition = 2;
            numberColumn.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            numberColumn.Header.VisiblePosition = 1;
            numberColumn.Width = 74;
            band.Columns.AddRange(new object[] {
                idColumn,
                nameColumn,
                numberColumn});
            this.grid.DisplayLayout.BandsSerializer.Add(band);
            this.grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            headerAppearance.TextHAlignAsString = "Left";
            this.grid.DisplayLayout.Override.HeaderAppearance = headerAppearance;
            this.grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.ExternalSortSingle;
            this.grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.SelectTypeRow = SelectType.Default;
            this.grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            this.grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.grid.DisplayLayout.TabNavigation = TabNavigation.NextControl;
            this.grid.Dock = DockStyle.Fill;
            this.grid.EnableDirtyDetectionForChildren = false;
            this.grid.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.grid.Location = new Point(0, 52);
            this.grid.Name = "grid";
            this.grid.RowUpdateCancelAction = RowUpdateCancelAction.RetainDataAndActivation;
            this.grid.Size = new Size(282, 325);
            this.grid.TabIndex = 3;
            this.grid.UpdateMode = UpdateMode.OnUpdate;
            this.grid.DoubleClickRow += new DoubleClickRowEventHandler(this.grdCustomers_DoubleClickRow);
            this.grid.AfterSortChange += new BandEventHandler(this.grid_AfterSortChange);
            this.grid.AfterRowActivate += new EventHandler(this.grdCustomers_AfterRowActivate);
            // 
            // customers
            // 
            this.customers.AllowAdd = false;
            this.customers.AllowDelete = false;
            idDataColumn.DataType = typeof(long);
            idDataColumn.ReadOnly = DefaultableBoolean.True;
            idDataColumn.Tag = "ID";
            nameDataColumn.Tag = "Name";
            numberDataColumn.DataType = typeof(int);
            numberDataColumn.Tag = "Number";
            this.customers.Band.Columns.AddRange(new object[] {
                idDataColumn,
                nameDataColumn,
                numberDataColumn});
            this.customers.Band.Key = "Customer";
            this.customers.Grid = this.grid;
            this.customers.IgnoreAutoEvents = false;
            this.customers.ReadOnly = true;
            this.customers.SelectCommand = null;
            this.customers.WinfraBand.DataSource = this.customers;
            this.customers.WinfraBand.Fields.Add("ID");
            this.customers.WinfraBand.Fields.Add("Number");
            this.customers.WinfraBand.Fields.Add("Name");
            this.customers.WinfraBand.ObjectType = typeof(Customer);
            this.customers.WinfraBand.ParentField = null;
            this.customers.WinfraBand.UltraDataBand = this.customers.Band;
            // 
            // panel2
            // 
            this.bm.SetBindingExpression(this.panel2, null);
            this.panel2.Controls.Add(this.customerStatusCheck);
            this.panel2.Controls.Add(this.searchLabel);
            this.panel2.Controls.Add(this.txtSearch);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(282, 52);
            this.panel2.TabIndex = 2;
            // 
            // customerStatusCheck
            // 
            this.bm.SetBindingExpression(this.customerStatusCheck, null);
            this.customerStatusCheck.Location = new Point(74, 28);
            this.customerStatusCheck.Name = "customerStatusCheck";
            this.customerStatusCheck.Size = new Size(205, 20);
            this.customerStatusCheck.TabIndex = 4;
            this.customerStatusCheck.Text = "Show Inactive";
            this.customerStatusCheck.CheckedChanged += new EventHandler(this.customerStatusCheck_CheckedChanged);
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.searchLabel.BackColorInternal = Color.Transparent;
            this.bm.SetBindingExpression(this.searchLabel, null);
            this.searchLabel.ImeMode = ImeMode.NoControl;
            this.searchLabel.Location = new Point(0, 3);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new Size(43, 14);
            this.searchLabel.TabIndex = 3;
            this.searchLabel.Text = "Search:";
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtSearch.AutoSize = false;
            this.bm.SetBindingExpression(this.txtSearch, null);
            this.txtSearch.DataReadOnly = false;
            this.txtSearch.Location = new Point(74, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(208, 23);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.UseFlatMode = DefaultableBoolean.True;
            this.txtSearch.ValueChanged += new EventHandler(this.txtSearch_ValueChanged);
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // createNewCustomerLabel
            // 
            this.createNewCustomerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            linkAppearance.BackColor = Color.White;
            linkAppearance.FontData.UnderlineAsString = "True";
            linkAppearance.ForeColor = Color.MediumBlue;
            linkAppearance.TextHAlignAsString = "Center";
            this.createNewCustomerLabel.Appearance = linkAppearance;
            this.bm.SetBindingExpression(this.createNewCustomerLabel, null);
            this.createNewCustomerLabel.Cursor = Cursors.Hand;
            this.createNewCustomerLabel.Location = new Point(3, 102);
            this.createNewCustomerLabel.Name = "createNewCustomerLabel";
            this.createNewCustomerLabel.Size = new Size(276, 18);
            this.createNewCustomerLabel.TabIndex = 4;
            this.createNewCustomerLabel.Text = "Click here to create a new customer";
            this.createNewCustomerLabel.UseAppStyling = false;
            this.createNewCustomerLabel.Visible = false;
            this.createNewCustomerLabel.Click += new EventHandler(this.createNewCustomerLabel_Click);
            // 
            // CustomerSearchListControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.createNewCustomerLabel);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel2);
            this.Name = "CustomerSearchListControl";
            this.Size = new Size(282, 377);
            ((ISupportInitialize)this.grid).EndInit();
            ((ISupportInitialize)this.customers).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)this.customerStatusCheck).EndInit();
            ((ISupportInitialize)this.txtSearch).EndInit();
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

        #region IView Members

        /// <summary>
        /// These explicit interface members pass straight through to the control's own Enabled,
        /// Visible and UseWaitCursor.
        /// </summary>
        bool IControlView.Enabled {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        bool IView.Visible {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool IView.UseWaitCursor {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        #endregion

    }
}
