using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.MarketResearch
{
	partial class MarketResearchQuestionsControl
	{
		#region Windows Form Designer generated code

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.numberOfEmployees = new Alrato.WinForms.Editors.WinfraLabel();
			this.industryLabel = new Alrato.WinForms.Editors.WinfraLabel();
			this.expectedInvoicesLabel = new Alrato.WinForms.Editors.WinfraLabel();
			this.employeeDropdown = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.industryDropdown = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.invoicesDropdown = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			((System.ComponentModel.ISupportInitialize)(this.employeeDropdown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.industryDropdown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.invoicesDropdown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// numberOfEmployees
			// 
			this.numberOfEmployees.BackColorInternal = System.Drawing.Color.Transparent;
			this.bm.SetBindingExpression(this.numberOfEmployees, null);
			this.numberOfEmployees.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.numberOfEmployees.Location = new System.Drawing.Point(6, 84);
			this.numberOfEmployees.Margin = new System.Windows.Forms.Padding(6);
			this.numberOfEmployees.Name = "numberOfEmployees";
			this.numberOfEmployees.Size = new System.Drawing.Size(530, 57);
			this.numberOfEmployees.TabIndex = 51;
			this.numberOfEmployees.Text = "How many employees will be using this software?";
			// 
			// industryLabel
			// 
			this.industryLabel.BackColorInternal = System.Drawing.Color.Transparent;
			this.bm.SetBindingExpression(this.industryLabel, null);
			this.industryLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.industryLabel.Location = new System.Drawing.Point(6, 136);
			this.industryLabel.Margin = new System.Windows.Forms.Padding(6);
			this.industryLabel.Name = "industryLabel";
			this.industryLabel.Size = new System.Drawing.Size(530, 53);
			this.industryLabel.TabIndex = 46;
			this.industryLabel.Text = "Which industry does your company belong to?";
			// 
			// expectedInvoicesLabel
			// 
			this.expectedInvoicesLabel.BackColorInternal = System.Drawing.Color.Transparent;
			this.bm.SetBindingExpression(this.expectedInvoicesLabel, null);
			this.expectedInvoicesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.expectedInvoicesLabel.Location = new System.Drawing.Point(6, 25);
			this.expectedInvoicesLabel.Margin = new System.Windows.Forms.Padding(6);
			this.expectedInvoicesLabel.Name = "expectedInvoicesLabel";
			this.expectedInvoicesLabel.Size = new System.Drawing.Size(530, 57);
			this.expectedInvoicesLabel.TabIndex = 55;
			this.expectedInvoicesLabel.Text = "How many invoices will you create every month?";
			// 
			// employeeDropdown
			// 
			this.bm.SetBindingExpression(this.employeeDropdown, null);
			this.employeeDropdown.Location = new System.Drawing.Point(566, 84);
			this.employeeDropdown.Margin = new System.Windows.Forms.Padding(6);
			this.employeeDropdown.Name = "employeeDropdown";
			this.employeeDropdown.Size = new System.Drawing.Size(363, 31);
			this.employeeDropdown.TabIndex = 54;
			this.employeeDropdown.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			// 
			// industryDropdown
			// 
			this.bm.SetBindingExpression(this.industryDropdown, null);
			this.industryDropdown.Location = new System.Drawing.Point(566, 136);
			this.industryDropdown.Margin = new System.Windows.Forms.Padding(6);
			this.industryDropdown.Name = "industryDropdown";
			this.industryDropdown.Size = new System.Drawing.Size(363, 31);
			this.industryDropdown.StyleSetName = "d";
			this.industryDropdown.TabIndex = 52;
			this.industryDropdown.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			// 
			// invoicesDropdown
			// 
			this.bm.SetBindingExpression(this.invoicesDropdown, null);
			this.invoicesDropdown.Location = new System.Drawing.Point(566, 25);
			this.invoicesDropdown.Margin = new System.Windows.Forms.Padding(6);
			this.invoicesDropdown.Name = "invoicesDropdown";
			this.invoicesDropdown.Size = new System.Drawing.Size(363, 31);
			this.invoicesDropdown.TabIndex = 53;
			this.invoicesDropdown.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			// 
			// MarketResearchQuestionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.invoicesDropdown);
			this.Controls.Add(this.expectedInvoicesLabel);
			this.Controls.Add(this.numberOfEmployees);
			this.Controls.Add(this.employeeDropdown);
			this.Controls.Add(this.industryLabel);
			this.Controls.Add(this.industryDropdown);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "MarketResearchQuestionsControl";
			this.Size = new System.Drawing.Size(935, 195);
			((System.ComponentModel.ISupportInitialize)(this.employeeDropdown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.industryDropdown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.invoicesDropdown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private IContainer components;
		private WinfraLabel industryLabel;
		private WinfraLabel numberOfEmployees;
		private UltraComboEditor employeeDropdown;
		private UltraComboEditor industryDropdown;
		private UltraComboEditor invoicesDropdown;
		private WinfraLabel expectedInvoicesLabel;
	}
}
