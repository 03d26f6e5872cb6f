namespace Alrato.Ff.App.UI.General
{
    partial class CustomerChooserControl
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
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.customerName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.selectCustomer = new Infragistics.Win.Misc.UltraButton();
            this.addCustomer = new Infragistics.Win.Misc.UltraButton();
            this.searchList = new Alrato.Ff.App.UI.General.CustomerSearchListControl();
            this.popupSearchList = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.createCustomer = new Alrato.Ff.App.UI.General.CreateCustomerControl();
            this.popupCreateCustomer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.createCustomerPanel = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.customerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createCustomer)).BeginInit();
            this.createCustomerPanel.ClientArea.SuspendLayout();
            this.createCustomerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // customerName
            // 
            this.customerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            appearance1.FontData.SizeInPoints = 10F;
            this.customerName.Appearance = appearance1;
            this.customerName.AutoSize = false;
            this.customerName.BindingContext = this.BindingContext;
            this.customerName.Location = new System.Drawing.Point(0, 0);
            this.customerName.Name = "customerName";
            this.customerName.NullText = "<customer not selected>";
            appearance3.ForeColor = System.Drawing.Color.Gray;
            this.customerName.NullTextAppearance = appearance3;
            this.customerName.Size = new System.Drawing.Size(304, 24);
            this.customerName.TabIndex = 0;
            this.customerName.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.customerName.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.customerName_BeforeEnterEditMode);
            // 
            // selectCustomer
            // 
            this.selectCustomer.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance8.Image = global::Alrato.Ff.App.Properties.Resources.down_arrow;
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.selectCustomer.Appearance = appearance8;
            this.selectCustomer.BindingContext = this.BindingContext;
            this.selectCustomer.ImageSize = new System.Drawing.Size(11, 6);
            this.selectCustomer.Location = new System.Drawing.Point(309, 0);
            this.selectCustomer.Name = "selectCustomer";
            this.selectCustomer.Size = new System.Drawing.Size(23, 24);
            this.selectCustomer.TabIndex = 1;
            this.selectCustomer.Click += new System.EventHandler(this.selectCustomer_Click);
            // 
            // addCustomer
            // 
            this.addCustomer.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance9.Image = global::Alrato.Ff.App.Properties.Resources.user_add_24;
            this.addCustomer.Appearance = appearance9;
            this.addCustomer.BindingContext = this.BindingContext;
            this.addCustomer.ImageSize = new System.Drawing.Size(13, 13);
            this.addCustomer.Location = new System.Drawing.Point(338, 0);
            this.addCustomer.Name = "addCustomer";
            this.addCustomer.Size = new System.Drawing.Size(23, 24);
            this.addCustomer.TabIndex = 2;
            this.addCustomer.Click += new System.EventHandler(this.addCustomer_Click);
            // 
            // searchList
            // 
            this.searchList.BindingContext = this.BindingContext;
            this.searchList.Cursor = System.Windows.Forms.Cursors.Default;
            this.searchList.Dirty = false;
            this.searchList.DisableSaveOnNoAccess = true;
            this.searchList.Location = new System.Drawing.Point(0, 35);
            this.searchList.Name = "searchList";
            this.searchList.ShowCreateCustomer = false;
            this.searchList.Size = new System.Drawing.Size(331, 377);
            this.searchList.TabIndex = 3;
            this.searchList.Visible = false;
            // 
            // popupSearchList
            // 
            this.popupSearchList.PopupControl = this.searchList;
            this.popupSearchList.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            // 
            // createCustomer
            // 
            this.createCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.createCustomer.BindingContext = this.BindingContext;
            this.createCustomer.Cursor = System.Windows.Forms.Cursors.Default;
            this.createCustomer.Dirty = false;
            this.createCustomer.DisableSaveOnNoAccess = true;
            this.createCustomer.Location = new System.Drawing.Point(1, 1);
            this.createCustomer.Name = "createCustomer";
            this.createCustomer.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.createCustomer.Size = new System.Drawing.Size(358, 468);
            this.createCustomer.TabIndex = 4;
            // 
            // popupCreateCustomer
            // 
            this.popupCreateCustomer.PopupControl = this.createCustomerPanel;
            this.popupCreateCustomer.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            // 
            // createCustomerPanel
            // 
            this.createCustomerPanel.BindingContext = this.BindingContext;
            // 
            // createCustomerPanel.ClientArea
            // 
            this.createCustomerPanel.ClientArea.Controls.Add(this.createCustomer);
            this.createCustomerPanel.Location = new System.Drawing.Point(0, 0);
            this.createCustomerPanel.Name = "createCustomerPanel";
            this.createCustomerPanel.Size = new System.Drawing.Size(360, 470);
            this.createCustomerPanel.StyleSetName = "PopupPanel";
            this.createCustomerPanel.TabIndex = 5;
            this.createCustomerPanel.Visible = false;
            // 
            // CustomerChooserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.BindingContext = this.BindingContext;
            this.Controls.Add(this.createCustomerPanel);
            this.Controls.Add(this.searchList);
            this.Controls.Add(this.addCustomer);
            this.Controls.Add(this.selectCustomer);
            this.Controls.Add(this.customerName);
            this.Name = "CustomerChooserControl";
            this.Size = new System.Drawing.Size(361, 24);
            ((System.ComponentModel.ISupportInitialize)(this.customerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createCustomer)).EndInit();
            this.createCustomerPanel.ClientArea.ResumeLayout(false);
            this.createCustomerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraTextEditor customerName;
        private Infragistics.Win.Misc.UltraButton selectCustomer;
        private Infragistics.Win.Misc.UltraButton addCustomer;
        private Alrato.Ff.App.UI.General.CustomerSearchListControl searchList;
        private Infragistics.Win.Misc.UltraPopupControlContainer popupSearchList;
        private CreateCustomerControl createCustomer;
        private Infragistics.Win.Misc.UltraPopupControlContainer popupCreateCustomer;
        private Infragistics.Win.Misc.UltraPanel createCustomerPanel;
    }
}
