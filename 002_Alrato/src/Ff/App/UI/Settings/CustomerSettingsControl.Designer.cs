using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	partial class CustomerSettingsControl
	{
		private TableLayoutPanel table;
		private NumberSeriesDropDown numberSeriesDropDown;

		private void InitializeComponent()
		{
			this.numberSeriesDropDown = new NumberSeriesDropDown();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.numberSeriesDropDown, "EditingObject.CustomerNumberSeries");
			this.numberSeriesDropDown.DataEnabled = true;
			this.numberSeriesDropDown.Name = "numberSeriesDropDown";
			this.numberSeriesDropDown.Usage = NumberSeriesType.Customer;
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.CustomerNumberSeries + ":", this.numberSeriesDropDown);
			// 
			// CustomerSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "CustomerSettingsControl";
			this.Size = new System.Drawing.Size(450, 40);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
