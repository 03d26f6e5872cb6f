using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.Settings
{
	partial class CustomerSettingsControl
	{
		private TableLayoutPanel table;
		private NumberSeriesDropDown numberSeriesDropDown;
		private WinfraTextEditor txtCustomFieldTitle;
		private CustomFieldListControl customFieldList;

		private void InitializeComponent()
		{
			this.numberSeriesDropDown = new NumberSeriesDropDown();
			this.txtCustomFieldTitle = new WinfraTextEditor();
			this.customFieldList = new CustomFieldListControl();
			((System.ComponentModel.ISupportInitialize)(this.customFieldList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.numberSeriesDropDown, "EditingObject.CustomerNumberSeries");
			this.numberSeriesDropDown.DataEnabled = true;
			this.numberSeriesDropDown.Name = "numberSeriesDropDown";
			this.numberSeriesDropDown.Usage = NumberSeriesType.Customer;
			this.bm.SetBindingExpression(this.txtCustomFieldTitle, "EditingObject.CustomField1Title");
			this.txtCustomFieldTitle.Name = "txtCustomFieldTitle";
			this.bm.SetBindingExpression(this.customFieldList, null);
			this.customFieldList.Name = "customFieldList";
			this.customFieldList.Height = 160;
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.CustomerNumberSeries + ":", this.numberSeriesDropDown);
			ViewLayout.AddRow(this.table, Dialogs.CustomFieldTitle + ":", this.txtCustomFieldTitle);
			ViewLayout.AddRow(this.table, Dialogs.CustomFieldValues + ":", this.customFieldList);
			// 
			// CustomerSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "CustomerSettingsControl";
			this.Size = new System.Drawing.Size(450, 230);
			((System.ComponentModel.ISupportInitialize)(this.customFieldList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
