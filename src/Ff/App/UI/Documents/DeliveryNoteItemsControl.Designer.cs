using System.Windows.Forms;

using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.Documents
{
	partial class DeliveryNoteItemsControl
	{
		private DataGrid grid;
		private WinfraDataSource items;

		private void InitializeComponent()
		{
			UltraGridBand gridBand = new UltraGridBand("DeliveryNoteItem", -1);
			UltraGridColumn idColumn = new UltraGridColumn("ID");
			UltraGridColumn indexColumn = new UltraGridColumn("Index", -1, null, 0, SortIndicator.Ascending, false);
			UltraGridColumn quantityColumn = new UltraGridColumn("Quantity");
			UltraGridColumn unitColumn = new UltraGridColumn("UnitCode");
			UltraGridColumn productColumn = new UltraGridColumn("ProductCode");
			UltraGridColumn descriptionColumn = new UltraGridColumn("Description");
			UltraGridColumn dateColumn = new UltraGridColumn("Date");
			UltraDataColumn idData = new UltraDataColumn("ID");
			UltraDataColumn indexData = new UltraDataColumn("Index");
			UltraDataColumn quantityData = new UltraDataColumn("Quantity");
			UltraDataColumn unitData = new UltraDataColumn("UnitCode");
			UltraDataColumn productData = new UltraDataColumn("ProductCode");
			UltraDataColumn descriptionData = new UltraDataColumn("Description");
			UltraDataColumn dateData = new UltraDataColumn("Date");
			this.grid = new DataGrid();
			this.items = new WinfraDataSource();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.items)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.bm.SetBindingExpression(this.splitContainer1, null);
			this.bm.SetBindingExpression(this.splitContainer1.Panel1, null);
			this.bm.SetBindingExpression(this.splitContainer1.Panel2, null);
			this.splitContainer1.Panel2.Controls.Add(this.grid);
			// 
			// grid
			// 
			this.bm.SetBindingExpression(this.grid, null);
			this.grid.DataSource = this.items;
			this.grid.DefaultCell = "Description";
			this.grid.Dock = DockStyle.Fill;
			this.grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			this.grid.EnableDirtyDetection = false;
			this.grid.EnableDirtyDetectionForChildren = false;
			this.grid.Name = "grid";
			this.grid.StyleSetName = "ItemsGrid";
			this.grid.TabIndex = 3;
			this.grid.UpdateMode = UpdateMode.OnCellChange;
			idColumn.Hidden = true;
			indexColumn.Hidden = true;
			quantityColumn.Format = "#,###,##0.####";
			quantityColumn.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
			quantityColumn.PromptChar = ' ';
			quantityColumn.Width = 60;
			unitColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
			unitColumn.Width = 60;
			productColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
			productColumn.Width = 100;
			descriptionColumn.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
			descriptionColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.FormattedText;
			descriptionColumn.Width = 300;
			dateColumn.Width = 80;
			gridBand.Columns.AddRange(new object[] {
			idColumn, indexColumn, quantityColumn, unitColumn, productColumn, descriptionColumn, dateColumn});
			this.grid.DisplayLayout.BandsSerializer.Add(gridBand);
			this.grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.TemplateOnBottom;
			this.grid.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
			this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.grid.DisplayLayout.Override.RowSizing = RowSizing.AutoFree;
			this.grid.DisplayLayout.Override.SelectTypeCell = SelectType.Single;
			this.grid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			// 
			// items
			// 
			idData.DataType = typeof(long);
			idData.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			idData.Tag = "ID";
			indexData.DataType = typeof(int);
			indexData.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			indexData.Tag = "Index";
			quantityData.DataType = typeof(decimal);
			quantityData.DefaultValue = ((decimal)(1));
			quantityData.Tag = "Quantity";
			unitData.Tag = "UnitCode";
			productData.Tag = "ProductCode";
			descriptionData.Tag = "Description";
			dateData.DataType = typeof(System.DateTime);
			dateData.Tag = "Date";
			this.items.Band.Columns.AddRange(new object[] {
			idData, indexData, quantityData, unitData, productData, descriptionData, dateData});
			this.items.Band.Key = "DeliveryNoteItem";
			this.items.Grid = this.grid;
			this.items.IgnoreAutoEvents = false;
			this.items.SelectCommand = null;
			this.items.WinfraBand.DataSource = this.items;
			this.items.WinfraBand.Fields.Add("ID");
			this.items.WinfraBand.Fields.Add("Index");
			this.items.WinfraBand.Fields.Add("Quantity");
			this.items.WinfraBand.Fields.Add("UnitCode");
			this.items.WinfraBand.Fields.Add("ProductCode");
			this.items.WinfraBand.Fields.Add("Description");
			this.items.WinfraBand.Fields.Add("Date");
			this.items.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.DeliveryNoteItem);
			this.items.WinfraBand.ParentField = null;
			this.items.WinfraBand.UltraDataBand = this.items.Band;
			// 
			// DeliveryNoteItemsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Name = "DeliveryNoteItemsControl";
			this.Size = new System.Drawing.Size(711, 361);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.items)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
