/*
 * Edits the price list, discount percent and rounding mode of a SalesDocumentOptions object,
 * either for a company profile or for a customer. Every editor is bound to a path on
 * EditingObject, so assigning EditingObject in either SetDataBinding overload fills them all at
 * once. For a customer, a checkbox beside each editor is checked when that option has a BasedOn
 * and its own value is null. The rounding-mode handler is detached while EditingObject is
 * assigned, so loading data does not show the rounding notice.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	public class SalesDocumentPriceOptionsControl : ControlBase, ISalesDocumentPriceOptionsView
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Alrato.WinForms.Editors.WinfraNumericEditor ultraNumericEditor1;
		private Infragistics.Win.Misc.UltraLabel discountLabel;
		private Infragistics.Win.Misc.UltraLabel priceListLabel;
		private Alrato.Ff.App.UI.General.PriceListDropDown priceListDropDown1;
		private UseBasedOnCheckBox inheritPriceList;
		private UseBasedOnCheckBox inheritDiscount;
		private Alrato.Ff.App.UI.General.RoundingModeDropDown roundingModeDropDown1;
		private UseBasedOnCheckBox inheritRoundingMode;
		private Infragistics.Win.Misc.UltraLabel roundingModeLabel;
		private Alrato.WinForms.Editors.WinfraCheckEditor chkShowAdvancedSettings;

		public SalesDocumentPriceOptionsControl()
		{
			InitializeComponent();

			EnableBindingManager = true;

			priceListLabel.Text = Dialogs.PriceList + ":";
			discountLabel.Text = Dialogs.Discount + ":";
			roundingModeLabel.Text = Dialogs.RoundingMode + ":";
			chkShowAdvancedSettings.Text = Dialogs.ShowAdvancedSettingsInProductPriceList;
		}

		protected override ControlControllerBase CreateController()
		{
			return new SalesDocumentPriceOptionsController(this);
		}

		/// <summary>
		/// Casts the controller made by CreateController, so its cast holds only while
		/// CreateController returns this type.
		/// </summary>
		public new SalesDocumentPriceOptionsController Controller
		{
			get { return (SalesDocumentPriceOptionsController) base.Controller; }
		}

		public void SetDataBinding(CompanyProfile companyProfile)
		{
			// Prevent messagebox when in intializing phase
			roundingModeDropDown1.ValueChanged -= roundingModeDropDown1_ValueChanged;

			// Assigning EditingObject pushes values into the bound editors, which can raise
			// ValueChanged, hence the detach above.
			EditingObject = companyProfile.SalesDocumentOptions;

			inheritRoundingMode.Visible = inheritPriceList.Visible = inheritDiscount.Visible = false;

			roundingModeDropDown1.ValueChanged += roundingModeDropDown1_ValueChanged;
		}

		public void SetDataBinding(Customer customer)
		{
			// Prevent messagebox when in intializing phase
			roundingModeDropDown1.ValueChanged -= roundingModeDropDown1_ValueChanged;

			// A null customer leaves EditingObject null, and all three checkboxes end up
			// unchecked.
			SalesDocumentOptions options = customer != null ? customer.SalesDocumentOptions : null;
			EditingObject = options;

			inheritRoundingMode.Visible = inheritPriceList.Visible = inheritDiscount.Visible = true;
			// For example, with BasedOn set and PriceList null the box is checked; with a
			// PriceList of its own, or no BasedOn, it is unchecked.
			inheritPriceList.SetState(options != null && options.BasedOn != null && options.PriceList == null);
			inheritDiscount.SetState(options != null && options.BasedOn != null && options.Discount == null);
			inheritRoundingMode.SetState(options != null && options.BasedOn != null && options.RoundingMode == null);

			roundingModeDropDown1.ValueChanged += roundingModeDropDown1_ValueChanged;

			// The company overload never changes this visibility, so it keeps whatever the last
			// customer call set.
			chkShowAdvancedSettings.Visible = customer == null;
		}

		public void LoadCompanyProfile(CompanyProfile companyProfile)
		{
			priceListDropDown1.CompanyProfile = companyProfile;
			// Reload runs after CompanyProfile is assigned, so the list is built from the new
			// profile.
			priceListDropDown1.Reload();
		}

		private void roundingModeDropDown1_ValueChanged(object sender, EventArgs e)
		{
			Program.BootStrapper.ShowDismissableDialog(DismissableMessageHelper.Keys.Rounding_Change, Dismissables.RoundingChange_Text,
                Dismissables.RoundingChange_Caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Labels sit in column 0, editors in column 1 and inherit checkboxes in column 2; the
		/// discount editor accepts decimals from 0 to 100.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.roundingModeDropDown1 = new Alrato.Ff.App.UI.General.RoundingModeDropDown();
			this.ultraNumericEditor1 = new Alrato.WinForms.Editors.WinfraNumericEditor();
			this.discountLabel = new Infragistics.Win.Misc.UltraLabel();
			this.priceListLabel = new Infragistics.Win.Misc.UltraLabel();
			this.priceListDropDown1 = new Alrato.Ff.App.UI.General.PriceListDropDown();
			this.inheritPriceList = new UseBasedOnCheckBox();
			this.inheritDiscount = new UseBasedOnCheckBox();
			this.inheritRoundingMode = new UseBasedOnCheckBox();
			this.roundingModeLabel = new Infragistics.Win.Misc.UltraLabel();
			this.chkShowAdvancedSettings = new Alrato.WinForms.Editors.WinfraCheckEditor();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.roundingModeDropDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.priceListDropDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inheritPriceList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inheritDiscount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inheritRoundingMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.bm.SetBindingExpression(this.tableLayoutPanel1, ((string)(null)));
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.ultraNumericEditor1, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.discountLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.priceListLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.priceListDropDown1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.inheritPriceList, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.inheritDiscount, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.roundingModeDropDown1, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.inheritRoundingMode, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.roundingModeLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.chkShowAdvancedSettings, 0, 3);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(535, 104);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// roundingModeDropDown1
			// 
			this.roundingModeDropDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bm.SetBindingExpression(this.roundingModeDropDown1, "EditingObject.RoundingMode");
			this.roundingModeDropDown1.DataEnabled = true;
			this.roundingModeDropDown1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.roundingModeDropDown1.Location = new System.Drawing.Point(91, 57);
			this.roundingModeDropDown1.Name = "roundingModeDropDown1";
			this.roundingModeDropDown1.NoneSelectedText = null;
			this.roundingModeDropDown1.Size = new System.Drawing.Size(345, 21);
			this.roundingModeDropDown1.TabIndex = 15;
			this.roundingModeDropDown1.Text = "None";
			// 
			// ultraNumericEditor1
			// 
			this.ultraNumericEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			appearance1.TextHAlignAsString = "Left";
			this.ultraNumericEditor1.Appearance = appearance1;
			this.bm.SetBindingExpression(this.ultraNumericEditor1, "EditingObject.DiscountPercent");
			this.ultraNumericEditor1.Location = new System.Drawing.Point(91, 30);
			this.ultraNumericEditor1.MaskInput = "nnn.nn %";
			this.ultraNumericEditor1.MaxValue = 100;
			this.ultraNumericEditor1.MinValue = 0;
			this.ultraNumericEditor1.Name = "ultraNumericEditor1";
			this.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
			this.ultraNumericEditor1.PromptChar = ' ';
			this.ultraNumericEditor1.Size = new System.Drawing.Size(345, 21);
			this.ultraNumericEditor1.TabIndex = 1;
			// 
			// discountLabel
			// 
			this.discountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			appearance2.TextVAlignAsString = "Middle";
			this.discountLabel.Appearance = appearance2;
			this.bm.SetBindingExpression(this.discountLabel, ((string)(null)));
			this.discountLabel.Location = new System.Drawing.Point(3, 30);
			this.discountLabel.Name = "discountLabel";
			this.discountLabel.Size = new System.Drawing.Size(82, 21);
			this.discountLabel.TabIndex = 13;
			this.discountLabel.Text = "Discount:";
			// 
			// priceListLabel
			// 
			this.priceListLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			appearance3.TextVAlignAsString = "Middle";
			this.priceListLabel.Appearance = appearance3;
			this.bm.SetBindingExpression(this.priceListLabel, ((string)(null)));
			this.priceListLabel.Location = new System.Drawing.Point(3, 3);
			this.priceListLabel.Name = "priceListLabel";
			this.priceListLabel.Size = new System.Drawing.Size(82, 21);
			this.priceListLabel.TabIndex = 12;
			this.priceListLabel.Text = "Price list:";
			// 
			// priceListDropDown1
			// 
			this.priceListDropDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bm.SetBindingExpression(this.priceListDropDown1, "EditingObject.PriceList");
			this.priceListDropDown1.DataEnabled = true;
			this.priceListDropDown1.Location = new System.Drawing.Point(91, 3);
			this.priceListDropDown1.Name = "priceListDropDown1";
			this.priceListDropDown1.NoneSelectedText = null;
			this.priceListDropDown1.Size = new System.Drawing.Size(345, 21);
			this.priceListDropDown1.TabIndex = 0;
			// 
			// inheritPriceList
			// 
			this.inheritPriceList.AutoSize = true;
			this.bm.SetBindingExpression(this.inheritPriceList, ((string)(null)));
			this.inheritPriceList.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.inheritPriceList.Control = this.priceListDropDown1;
			this.inheritPriceList.DataEnabled = true;
			this.inheritPriceList.Location = new System.Drawing.Point(442, 3);
			this.inheritPriceList.Name = "inheritPriceList";
			this.inheritPriceList.Size = new System.Drawing.Size(90, 17);
			this.inheritPriceList.TabIndex = 14;
			this.inheritPriceList.Visible = false;
			// 
			// inheritDiscount
			// 
			this.inheritDiscount.AutoSize = true;
			this.bm.SetBindingExpression(this.inheritDiscount, ((string)(null)));
			this.inheritDiscount.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.inheritDiscount.Control = this.ultraNumericEditor1;
			this.inheritDiscount.DataEnabled = true;
			this.inheritDiscount.Location = new System.Drawing.Point(442, 30);
			this.inheritDiscount.Name = "inheritDiscount";
			this.inheritDiscount.Size = new System.Drawing.Size(90, 17);
			this.inheritDiscount.TabIndex = 14;
			this.inheritDiscount.Visible = false;
			// 
			// inheritRoundingMode
			// 
			this.inheritRoundingMode.AutoSize = true;
			this.bm.SetBindingExpression(this.inheritRoundingMode, ((string)(null)));
			this.inheritRoundingMode.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.inheritRoundingMode.Control = this.roundingModeDropDown1;
			this.inheritRoundingMode.DataEnabled = true;
			this.inheritRoundingMode.Location = new System.Drawing.Point(442, 57);
			this.inheritRoundingMode.Name = "inheritRoundingMode";
			this.inheritRoundingMode.Size = new System.Drawing.Size(90, 17);
			this.inheritRoundingMode.TabIndex = 14;
			this.inheritRoundingMode.Visible = false;
			// 
			// roundingModeLabel
			// 
			this.roundingModeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			appearance4.TextVAlignAsString = "Middle";
			this.roundingModeLabel.Appearance = appearance4;
			this.bm.SetBindingExpression(this.roundingModeLabel, ((string)(null)));
			this.roundingModeLabel.Location = new System.Drawing.Point(3, 57);
			this.roundingModeLabel.Name = "roundingModeLabel";
			this.roundingModeLabel.Size = new System.Drawing.Size(82, 21);
			this.roundingModeLabel.TabIndex = 13;
			this.roundingModeLabel.Text = "Rounding:";
			// 
			// chkShowAdvancedSettings
			// 
			this.chkShowAdvancedSettings.AutoSize = true;
			this.bm.SetBindingExpression(this.chkShowAdvancedSettings, "EditingObject.ShowAdvancedSettingsInProductPriceList");
			this.chkShowAdvancedSettings.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tableLayoutPanel1.SetColumnSpan(this.chkShowAdvancedSettings, 2);
			this.chkShowAdvancedSettings.Location = new System.Drawing.Point(3, 84);
			this.chkShowAdvancedSettings.Name = "chkShowAdvancedSettings";
			this.chkShowAdvancedSettings.Size = new System.Drawing.Size(226, 17);
			this.chkShowAdvancedSettings.TabIndex = 16;
			this.chkShowAdvancedSettings.Text = "Show advanced settings in Product Prices";
			// 
			// SalesDocumentPriceOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
			this.bm.SetBindingExpression(this, ((string)(null)));
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SalesDocumentPriceOptionsControl";
			this.Size = new System.Drawing.Size(535, 119);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.roundingModeDropDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.priceListDropDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inheritPriceList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inheritDiscount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inheritRoundingMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
