namespace Alrato.Ff.App.UI.Settings
{
    public partial class SalesDocumentVatOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.vatZoneLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.vatGroupLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.vatModeLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.vatZoneDropDown1 = new Alrato.Ff.App.UI.General.VatZoneDropDown();
            this.vatGroupDropDown1 = new Alrato.Ff.App.UI.General.VatGroupDropDown();
            this.vatModeDropDown1 = new Alrato.Ff.App.UI.General.VatModeDropDown();
            this.useDefaultsVatMode = new Alrato.Ff.App.UI.Settings.UseBasedOnCheckBox();
            this.useDefaultVatGroup = new Alrato.Ff.App.UI.Settings.UseBasedOnCheckBox();
            this.useDefaultVatZone = new Alrato.Ff.App.UI.Settings.UseBasedOnCheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatZoneDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatGroupDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatModeDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultsVatMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultVatGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultVatZone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.bm.SetBindingExpression(this.tableLayoutPanel1, null);
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tableLayoutPanel1.Controls.Add(this.vatZoneLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.vatGroupLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.vatModeLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.vatZoneDropDown1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.vatGroupDropDown1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.vatModeDropDown1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.useDefaultsVatMode, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.useDefaultVatGroup, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.useDefaultVatZone, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(418, 81);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // vatZoneLabel
            // 
            this.vatZoneLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.TextVAlignAsString = "Middle";
            this.vatZoneLabel.Appearance = appearance1;
            this.bm.SetBindingExpression(this.vatZoneLabel, null);
            this.vatZoneLabel.Location = new System.Drawing.Point(3, 57);
            this.vatZoneLabel.Name = "vatZoneLabel";
            this.vatZoneLabel.Size = new System.Drawing.Size(81, 21);
            this.vatZoneLabel.TabIndex = 6;
            this.vatZoneLabel.Text = "Vat zone:";
            // 
            // vatGroupLabel
            // 
            this.vatGroupLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.TextVAlignAsString = "Middle";
            this.vatGroupLabel.Appearance = appearance2;
            this.bm.SetBindingExpression(this.vatGroupLabel, null);
            this.vatGroupLabel.Location = new System.Drawing.Point(3, 30);
            this.vatGroupLabel.Name = "vatGroupLabel";
            this.vatGroupLabel.Size = new System.Drawing.Size(81, 21);
            this.vatGroupLabel.TabIndex = 3;
            this.vatGroupLabel.Text = "Vat group:";
            // 
            // vatModeLabel
            // 
            this.vatModeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.TextVAlignAsString = "Middle";
            this.vatModeLabel.Appearance = appearance3;
            this.bm.SetBindingExpression(this.vatModeLabel, null);
            this.vatModeLabel.Location = new System.Drawing.Point(3, 3);
            this.vatModeLabel.Name = "vatModeLabel";
            this.vatModeLabel.Size = new System.Drawing.Size(81, 21);
            this.vatModeLabel.TabIndex = 0;
            this.vatModeLabel.Text = "Vat mode:";
            // 
            // vatZoneDropDown1
            // 
            this.vatZoneDropDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.vatZoneDropDown1, "EditingObject.VatZone");
            this.vatZoneDropDown1.DataEnabled = true;
            this.vatZoneDropDown1.Location = new System.Drawing.Point(90, 57);
            this.vatZoneDropDown1.Name = "vatZoneDropDown1";
            this.vatZoneDropDown1.NoneSelectedText = null;
            this.vatZoneDropDown1.Size = new System.Drawing.Size(199, 21);
            this.vatZoneDropDown1.TabIndex = 7;
            // 
            // vatGroupDropDown1
            // 
            this.vatGroupDropDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.vatGroupDropDown1, "EditingObject.VatGroup");
            this.vatGroupDropDown1.DataEnabled = true;
            this.vatGroupDropDown1.Location = new System.Drawing.Point(90, 30);
            this.vatGroupDropDown1.Name = "vatGroupDropDown1";
            this.vatGroupDropDown1.NoneSelectedText = null;
            this.vatGroupDropDown1.Size = new System.Drawing.Size(199, 21);
            this.vatGroupDropDown1.TabIndex = 4;
            // 
            // vatModeDropDown1
            // 
            this.vatModeDropDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.vatModeDropDown1, "EditingObject.VatMode");
            this.vatModeDropDown1.DataEnabled = true;
            this.vatModeDropDown1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.vatModeDropDown1.Location = new System.Drawing.Point(90, 3);
            this.vatModeDropDown1.Name = "vatModeDropDown1";
            this.vatModeDropDown1.NoneSelectedText = null;
            this.vatModeDropDown1.Size = new System.Drawing.Size(199, 21);
            this.vatModeDropDown1.TabIndex = 1;
            this.vatModeDropDown1.Text = "Net";
            // 
            // useDefaultsVatMode
            // 
            this.bm.SetBindingExpression(this.useDefaultsVatMode, null);
            this.useDefaultsVatMode.Control = this.vatModeDropDown1;
            this.useDefaultsVatMode.DataEnabled = true;
            this.useDefaultsVatMode.Location = new System.Drawing.Point(295, 3);
            this.useDefaultsVatMode.Name = "useDefaultsVatMode";
            this.useDefaultsVatMode.Size = new System.Drawing.Size(120, 20);
            this.useDefaultsVatMode.TabIndex = 2;
            this.useDefaultsVatMode.Visible = false;
            // 
            // useDefaultVatGroup
            // 
            this.bm.SetBindingExpression(this.useDefaultVatGroup, null);
            this.useDefaultVatGroup.Control = this.vatGroupDropDown1;
            this.useDefaultVatGroup.DataEnabled = true;
            this.useDefaultVatGroup.Location = new System.Drawing.Point(295, 30);
            this.useDefaultVatGroup.Name = "useDefaultVatGroup";
            this.useDefaultVatGroup.Size = new System.Drawing.Size(120, 20);
            this.useDefaultVatGroup.TabIndex = 5;
            this.useDefaultVatGroup.Visible = false;
            // 
            // useDefaultVatZone
            // 
            this.bm.SetBindingExpression(this.useDefaultVatZone, null);
            this.useDefaultVatZone.Control = this.vatZoneDropDown1;
            this.useDefaultVatZone.DataEnabled = true;
            this.useDefaultVatZone.Location = new System.Drawing.Point(295, 57);
            this.useDefaultVatZone.Name = "useDefaultVatZone";
            this.useDefaultVatZone.Size = new System.Drawing.Size(120, 20);
            this.useDefaultVatZone.TabIndex = 8;
            this.useDefaultVatZone.Visible = false;
            // 
            // SalesDocumentVatOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SalesDocumentVatOptionsControl";
            this.Size = new System.Drawing.Size(418, 192);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatZoneDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatGroupDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatModeDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultsVatMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultVatGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultVatZone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Alrato.WinForms.Editors.WinfraLabel vatModeLabel;
        private Alrato.WinForms.Editors.WinfraLabel vatZoneLabel;
        private Alrato.WinForms.Editors.WinfraLabel vatGroupLabel;
        private Alrato.Ff.App.UI.General.VatZoneDropDown vatZoneDropDown1;
        private Alrato.Ff.App.UI.General.VatGroupDropDown vatGroupDropDown1;
        private Alrato.Ff.App.UI.General.VatModeDropDown vatModeDropDown1;
        private UseBasedOnCheckBox useDefaultsVatMode;
        private UseBasedOnCheckBox useDefaultVatGroup;
        private UseBasedOnCheckBox useDefaultVatZone;

    }
}
