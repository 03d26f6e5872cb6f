#region Using directives
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using System;
using Infragistics.Win.Misc;
using Alrato.WinForms.Editors;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDataSource;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using Alrato.WinForms.Data;
#endregion

namespace Alrato.Ff.App.UI.Products
{
	/// <summary>
	/// Shows a list of products.
	/// </summary>
	public class ProductSearchListControl : ControlBase, Logic.Products.IProductSearchListView
	{
		#region Private Members

		private IContainer components;
		private DataGrid grid;
		private WinfraDataSource dsProducts;
		private Panel searchPanel;
		private WinfraTextEditor txtSearch;
		private Panel gridPanel;
		private WinfraLabel label;
		#endregion

		#region ProductSearchListControl
		public ProductSearchListControl()
		{
			this.InitializeComponent();

			this.label.Text = Localization.Dialogs.Search + ":";

            ColumnsCollection columns = this.grid.DisplayLayout.Bands[0].Columns;

			columns["Description"].Header.Caption = Localization.Dialogs.GridDescription;
			columns["Code"].Header.Caption = Localization.Dialogs.GridArticleNo;
			columns["UnitPrice"].Header.Caption = Localization.Dialogs.GridUnitPrice;
		}
		#endregion

		#region CreateController
		protected override Logic.ControlControllerBase CreateController()
		{
			return new Alrato.Ff.App.Logic.Products.ProductSearchListController(this);
		}
		#endregion

		#region Controller
		public new Logic.Products.ProductSearchListController Controller
		{
			get
			{
				return (Logic.Products.ProductSearchListController)base.Controller;
			}
		}
		#endregion
			
		#region SelectedProduct
		public Core.Entities.Product SelectedProduct
		{
			get
			{
				return (Core.Entities.Product)this.grid.SelectedObject;
			}
			set
			{
				this.grid.SelectedObject = value;
			}
		}
		#endregion

		#region SetQueryString
		public void SetQueryString(string query)
		{
			this.dsProducts.SelectCommand = query.Replace("{", "{{").Replace("}", "}}");
			this.Controller.OnProductActivate(this.SelectedProduct);
		}
		#endregion

		#region FocusSearch
		public void FocusSearch()
		{
			this.txtSearch.Focus();
		}
		#endregion
	
		#region dsProducts_ResolveCustomFieldValue
		private void dsProducts_ResolveCustomFieldValue(object sender, CustomFieldValueEventArgs e)
		{
			e.Value = this.Controller.GetPrice((Core.Entities.Product)e.Object);
		}
		#endregion

		#region txtSearch_ValueChanged
		private void txtSearch_ValueChanged(object sender, EventArgs e)
		{
			this.Controller.OnSearchChanged(this.txtSearch.Text, true);
		}
		#endregion

		#region grid_DoubleClickRow
		private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			this.Controller.OnDoubleClick();
		}
		#endregion

		#region grid_AfterRowActivate
		private void grid_AfterRowActivate(object sender, EventArgs e)
		{
			this.Controller.OnProductActivate((Core.Entities.Product)this.grid.SelectedObject);
		}
		#endregion

		#region grid_Leave
		private void grid_Leave(object sender, EventArgs e)
		{
			Controller.OnGridHasFocusChanged(false);
		}
		#endregion

		#region grid_Enter
		private void grid_Enter(object sender, EventArgs e)
		{
			Controller.OnGridHasFocusChanged(true);
		}
		#endregion

		#region txtSearch_KeyDown
		private void txtSearch_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = true;

			if (e.KeyCode == System.Windows.Forms.Keys.Down && e.Modifiers == System.Windows.Forms.Keys.None)
			{
				this.grid.PerformAction(UltraGridAction.BelowCell);
				return;
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Up && e.Modifiers == System.Windows.Forms.Keys.None)
			{
				this.grid.PerformAction(UltraGridAction.AboveCell);
				return;
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.PageDown)
			{
				this.grid.PerformAction(UltraGridAction.PageDownCell);
				return;
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.PageUp)
			{
				this.grid.PerformAction(UltraGridAction.PageUpCell);
				return;
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Home)
			{
				this.grid.PerformAction(UltraGridAction.FirstRowInGrid);
				return;
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.End)
			{
				this.grid.PerformAction(UltraGridAction.LastRowInGrid);
				return;
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Enter && this.SelectedProduct != null)
			{
				this.Controller.OnDoubleClick();
				return;
			}
			else if (e.KeyData == (Keys.Up | Keys.Control) ||
					 e.KeyData == (Keys.Down | Keys.Control) ||
					 e.KeyData == (Keys.Up | Keys.Shift | Keys.Control) ||
					 e.KeyData == (Keys.Down | Keys.Shift | Keys.Control))
			{
				this.Controller.CtrlPressed(e);
				return;
			}
			else
				e.Handled = false;
		}
		#endregion

		#region StyleSetName
		public string StyleSetName
		{
			get
			{
				return this.grid.StyleSetName;
			}
			set
			{
				this.grid.StyleSetName = this.txtSearch.StyleSetName = this.label.StyleSetName = value;
			}
		}
		#endregion

		#region SetCurrencyFormat
		public void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed)
		{
			ColumnsCollection columns=this.grid.DisplayLayout.Bands[0].Columns;
			columns["UnitPrice"].MaskInput = editMaskDetailed;
			columns["UnitPrice"].Format = formatString;
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
            UltraGridBand ultraGridBand1 = new UltraGridBand("Product", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("ID");
            UltraGridColumn ultraGridColumn2 = new UltraGridColumn("Description");
            UltraGridColumn ultraGridColumn3 = new UltraGridColumn("Code", -1, null, 0, SortIndicator.Ascending, false);
            UltraGridColumn ultraGridColumn4 = new UltraGridColumn("UnitPrice");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            UltraDataColumn ultraDataColumn1 = new UltraDataColumn("ID");
            UltraDataColumn ultraDataColumn2 = new UltraDataColumn("Description");
            UltraDataColumn ultraDataColumn4 = new UltraDataColumn("Code");
            UltraDataColumn ultraDataColumn5 = new UltraDataColumn("UnitPrice");
            this.searchPanel = new System.Windows.Forms.Panel();
            this.label = new Alrato.WinForms.Editors.WinfraLabel();
            this.txtSearch = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.grid = new DataGrid();
            this.dsProducts = new Alrato.WinForms.Data.WinfraDataSource();
            this.searchPanel.SuspendLayout();
            this.txtSearch.BeginInit();
            this.gridPanel.SuspendLayout();
            this.grid.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsProducts)).BeginInit();
            this.SuspendLayout();
            //
            // searchPanel
            // 
            this.searchPanel.Controls.Add(this.label);
            this.searchPanel.Controls.Add(this.txtSearch);
            this.searchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchPanel.Location = new System.Drawing.Point(0, 0);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Size = new System.Drawing.Size(308, 28);
            this.searchPanel.TabIndex = 0;
            //
            // label
            // 
            this.label.BackColorInternal = System.Drawing.Color.Transparent;
            this.label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label.Location = new System.Drawing.Point(3, 3);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(51, 20);
            this.label.TabIndex = 2;
            this.label.Text = "Search:";
            //
            // txtSearch
            // 
            this.txtSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSearch.DataReadOnly = false;
            this.txtSearch.Location = new System.Drawing.Point(60, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(248, 19);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.txtSearch.ValueChanged += new System.EventHandler(this.txtSearch_ValueChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.grid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 28);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(308, 315);
            this.gridPanel.TabIndex = 6;
            // 
            // grid
            // 
            this.grid.DataSource = this.dsProducts;
            this.grid.DefaultCell = "Code";
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 45;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn2.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            ultraGridColumn2.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.MaxLength = 2048;
            ultraGridColumn2.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Memo;
            ultraGridColumn2.Width = 180;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn3.Header.Caption = "Number";
            ultraGridColumn3.Header.VisiblePosition = 1;
            ultraGridColumn3.MaxLength = 50;
            ultraGridColumn3.Width = 67;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            appearance1.TextHAlignAsString = "Right";
            ultraGridColumn4.CellAppearance = appearance1;
            ultraGridColumn4.Format = "#,###,##0.00##";
            appearance2.TextHAlignAsString = "Right";
            ultraGridColumn4.Header.Appearance = appearance2;
            ultraGridColumn4.Header.Caption = "Price";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
            ultraGridColumn4.PromptChar = ' ';
            ultraGridColumn4.Width = 59;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grid.DisplayLayout.GroupByBox.Hidden = true;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grid.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SelectWithContinuousSortOnRightClick;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFixed;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(308, 315);
            this.grid.TabIndex = 1;
            this.grid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            this.grid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grid_DoubleClickRow);
            this.grid.Enter += new System.EventHandler(this.grid_Enter);
            this.grid.Leave += new System.EventHandler(this.grid_Leave);
            this.grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
            // 
            // dsProducts
            // 
            this.dsProducts.AllowAdd = false;
            this.dsProducts.AllowDelete = false;
            ultraDataColumn1.DataType = typeof(long);
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn1.Tag = "ID";
            ultraDataColumn2.Tag = "Description";
            ultraDataColumn4.Tag = "Code";
            ultraDataColumn5.DataType = typeof(decimal);
            ultraDataColumn5.Tag = "System.Decimal:custom#UnitPrice";
            this.dsProducts.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn4,
            ultraDataColumn5});
            this.dsProducts.Band.Key = "Product";
            this.dsProducts.Grid = this.grid;
            this.dsProducts.IgnoreAutoEvents = false;
            this.dsProducts.ReadOnly = true;
            this.dsProducts.SelectCommand = null;
            this.dsProducts.WinfraBand.DataSource = this.dsProducts;
            this.dsProducts.WinfraBand.Fields.Add("ID");
            this.dsProducts.WinfraBand.Fields.Add("Code");
            this.dsProducts.WinfraBand.Fields.Add("Description");
            this.dsProducts.WinfraBand.Fields.Add("System.Decimal:custom#UnitPrice");
            this.dsProducts.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.Product);
            this.dsProducts.WinfraBand.ParentField = null;
            this.dsProducts.WinfraBand.UltraDataBand = this.dsProducts.Band;
            this.dsProducts.ResolveCustomFieldValue += new System.EventHandler<Alrato.WinForms.Data.CustomFieldValueEventArgs>(this.dsProducts_ResolveCustomFieldValue);
            //
            // ProductSearchListControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.searchPanel);
            this.Name = "ProductSearchListControl";
            this.Size = new System.Drawing.Size(308, 343);
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.txtSearch.EndInit();
            this.gridPanel.ResumeLayout(false);
            this.grid.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsProducts)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#region Logic.IControlView Members

		bool Logic.IControlView.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		#endregion

		#region IView Members

		bool Logic.IView.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		bool Logic.IView.UseWaitCursor
		{
			get
			{
				return base.UseWaitCursor;
			}
			set
			{
				base.UseWaitCursor = value;
			}
		}

		#endregion

	}
}
