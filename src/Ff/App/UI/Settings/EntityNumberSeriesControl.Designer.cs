using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.Settings
{
	partial class EntityNumberSeriesControl
	{
		private TableLayoutPanel table;
		private NumberSeriesDropDown defaultDropDown;
		private DataGrid grid;
		private WinfraDataSource series;

		private void InitializeComponent()
		{
			this.defaultDropDown = new NumberSeriesDropDown();
			this.grid = new DataGrid();
			this.series = new WinfraDataSource();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.series)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// defaultDropDown
			// 
			this.bm.SetBindingExpression(this.defaultDropDown, null);
			this.defaultDropDown.Name = "defaultDropDown";
			this.defaultDropDown.ValueChanged += new System.EventHandler(this.defaultDropDown_ValueChanged);
			// 
			// grid, series: name and next number of each series; new ones are added in the add row
			// 
			this.bm.SetBindingExpression(this.grid, null);
			ViewLayout.SetupList(this.grid, this.series, typeof(NumberSeries), "Name", "NextNumber");
			this.series.AllowAdd = true;
			this.series.ReadOnly = false;
			this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
			this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.grid.Name = "grid";
			this.grid.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.grid_AfterRowUpdate);
			this.series.CreateDataObject += new CreateDataObjectHandler(this.series_CreateDataObject);
			// 
			// EntityNumberSeriesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.grid);
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.Default + ":", this.defaultDropDown);
			this.grid.BringToFront();
			this.Name = "EntityNumberSeriesControl";
			this.Size = new System.Drawing.Size(450, 200);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.series)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
