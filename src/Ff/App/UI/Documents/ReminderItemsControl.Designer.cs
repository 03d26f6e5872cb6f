using Alrato.Ff.Core.Entities;
using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.Documents
{
	partial class ReminderItemsControl
	{
		private DataGrid grid;
		private WinfraDataSource items;

		private void InitializeComponent()
		{
			this.grid = new DataGrid();
			this.items = new WinfraDataSource();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.items)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// grid, items
			// 
			this.bm.SetBindingExpression(this.grid, null);
			ViewLayout.SetupList(this.grid, this.items, typeof(ReminderItem),
				"AccountEntry.Name", "FirstInterestDay", "InterestDays", "Claim", "Interest", "Fee", "Total");
			this.grid.Name = "grid";
			// 
			// ReminderItemsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.grid);
			this.Name = "ReminderItemsControl";
			this.Size = new System.Drawing.Size(600, 250);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.items)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
