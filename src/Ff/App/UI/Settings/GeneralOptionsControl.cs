/*
 * A WinForms control edits the language and preferred send method of a DocumentOptions object.
 * SetDataBinding must be called first: it stores the object, fills the send-method combo with
 * print, email and the company profile's send providers, and sets the current values. The two
 * ValueChanged handlers then write user edits back to that object, unless IsChangingCustomer is
 * true. When the options have a BasedOn parent, the two inherit checkboxes are shown and the combo
 * shows the resolved value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.WinForms.Editors;
using Infragistics.Win;

namespace Alrato.Ff.App.UI.Settings
{
    public class GeneralOptionsControl : ControlBase, IGeneralOptionsView
    {
        /// <summary>
        /// The options being edited. This is null until SetDataBinding runs, and both handlers skip
        /// writes while it is null.
        /// </summary>
        private DocumentOptions _editingObject;
        /// <summary>
        /// While true, both ValueChanged handlers leave the editing object unchanged, so values set
        /// by code during a customer switch are not stored.
        /// </summary>
        private bool _isChangingCustomer;
        public GeneralOptionsControl()
        {
            this.InitializeComponent();
            languageLabel.Text = Localization.Dialogs.Language;
            lblPreferredSendMethod.Text = Localization.Dialogs.PreferredSendMethod + ":";            
        }

        protected override ControlControllerBase CreateController()
        {
            return new GeneralOptionsController(this);
        }

        public new GeneralOptionsController Controller
        {
            get { return (GeneralOptionsController)base.Controller; }
        }

        public virtual void LoadCountryRelatedLists(Country country)
        {
            languageDropDown1.Reload();
        }

        public void SetDataBinding(DocumentOptions documentOptions)
        {
            _editingObject = documentOptions;
            EditingObject = _editingObject;

            // Keys are what PreferredSendMethod stores, and the values are display text. A
            // provider key gets an "SP:" prefix, so key "Fax" becomes "SP:Fax". Dictionary.Add
            // throws on a duplicate key.
            var dictionary = new Dictionary<string, string>();
            dictionary.Add("[Print]", Localization.Dialogs.Print);
            dictionary.Add("[Email]", Localization.Dialogs.Email);
            foreach (var s in Controller.Context.CompanyProfile.SendProviders)
            {
                dictionary.Add("SP:" + s.Key, s.ActionName);
            }
            try
            {
                // The handler is detached so that swapping the data source and setting the stored
                // value do not write back into the editing object. The finally block reattaches it
                // even if binding throws.
                cmbSendMethods.ValueChanged -= cmbSendMethods_ValueChanged;
                cmbSendMethods.DisplayMember = "Value";
                cmbSendMethods.ValueMember = "Key";
                cmbSendMethods.DataSource = new BindingSource(dictionary, null);
                cmbSendMethods.Value = documentOptions.PreferredSendMethod;
            }
            finally
            {
                cmbSendMethods.ValueChanged += cmbSendMethods_ValueChanged;
            }
            
            // The inherit checkboxes appear only when there is a parent to inherit from. Each box
            // is checked when its own value is null.
            bool isVisible = documentOptions.BasedOn != null;
            useCompanyProfileDefault.Visible = isVisible;
            useDefaultsLanguage.Visible = isVisible;
            if (isVisible)
            {
                useDefaultsLanguage.SetState(documentOptions.Language == null);
                this.useCompanyProfileDefault.SetState(documentOptions.PreferredSendMethod == null);
                // Shows the resolved value after the checkbox state is set; the handler is
                // detached around it, so the resolved value is not written to the editing object.
                try
                {
                    cmbSendMethods.ValueChanged -= cmbSendMethods_ValueChanged;
                    this.PreferredSendMethod = documentOptions.PreferredSendMethodResolved;
                }
                finally
                {
                    cmbSendMethods.ValueChanged += cmbSendMethods_ValueChanged;
                }
            }
        }

        void cmbSendMethods_ValueChanged(object sender, EventArgs e)
        {
            // Only string values are kept. A non-string or empty selection stores null.
            if (_editingObject != null && !_isChangingCustomer)
            {
                _editingObject.PreferredSendMethod = cmbSendMethods.Value as string;
            }
        }      
      
        public Language Language
        {
            get { return languageDropDown1.Value; }
            set { languageDropDown1.Value = value; }
        }

        public string PreferredSendMethod
        {
            get { return (cmbSendMethods.Value as string); }
            set { cmbSendMethods.Value = value; }
        }

        public bool IsChangingCustomer
        {
            get { return _isChangingCustomer; }
            set { _isChangingCustomer = value; }
        }

        /// <summary>
        /// Language edits reach the editing object only after SetDataBinding and outside a customer
        /// change.
        /// </summary>
        private void languageDropDown1_ValueChanged(object sender, EventArgs e)
        {
            if (_editingObject != null && !_isChangingCustomer)
            {
                _editingObject.Language = languageDropDown1.Value;
            }
        }

        /// <summary>
        /// These explicit interface members forward to the control's own Enabled, Visible and
        /// UseWaitCursor.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        bool IView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return UseWaitCursor; }
            set { UseWaitCursor = value; }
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
        /// Both editors are bound through bm to paths under EditingObject, which SetDataBinding
        /// assigns. The inherit checkboxes start hidden and are linked to the editor they govern.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.languageLabel = new Infragistics.Win.Misc.UltraLabel();
            this.languageDropDown1 = new Alrato.Ff.App.UI.General.LanguageDropDown();
            this.useDefaultsLanguage = new Alrato.Ff.App.UI.Settings.UseBasedOnCheckBox();
            this.lblPreferredSendMethod = new Alrato.WinForms.Editors.WinfraLabel();
            this.useCompanyProfileDefault = new Alrato.Ff.App.UI.Settings.UseBasedOnCheckBox();
            this.cmbSendMethods = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            ((System.ComponentModel.ISupportInitialize)(this.languageDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultsLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCompanyProfileDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSendMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // languageLabel
            // 
            this.bm.SetBindingExpression(this.languageLabel, null);
            this.languageLabel.Location = new System.Drawing.Point(3, 5);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(100, 23);
            this.languageLabel.TabIndex = 0;
            this.languageLabel.Text = "Language:";
            // 
            // languageDropDown1
            // 
            this.bm.SetBindingExpression(this.languageDropDown1, "EditingObject.Language");
            this.languageDropDown1.DataEnabled = true;
            this.languageDropDown1.Location = new System.Drawing.Point(206, 3);
            this.languageDropDown1.Name = "languageDropDown1";
            this.languageDropDown1.NoneSelectedText = null;
            this.languageDropDown1.Size = new System.Drawing.Size(145, 21);
            this.languageDropDown1.TabIndex = 2;
            this.languageDropDown1.ValueChanged += new System.EventHandler(this.languageDropDown1_ValueChanged);
            // 
            // useDefaultsLanguage
            // 
            this.useDefaultsLanguage.AutoSize = true;
            this.bm.SetBindingExpression(this.useDefaultsLanguage, null);
            this.useDefaultsLanguage.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.useDefaultsLanguage.Control = this.languageDropDown1;
            this.useDefaultsLanguage.DataEnabled = true;
            this.useDefaultsLanguage.Location = new System.Drawing.Point(357, 4);
            this.useDefaultsLanguage.Name = "useDefaultsLanguage";
            this.useDefaultsLanguage.Size = new System.Drawing.Size(90, 17);
            this.useDefaultsLanguage.TabIndex = 14;
            this.useDefaultsLanguage.Visible = false;
            // 
            // lblPreferredSendMethod
            // 
            appearance1.TextVAlignAsString = "Middle";
            this.lblPreferredSendMethod.Appearance = appearance1;
            this.lblPreferredSendMethod.AutoSize = true;
            this.bm.SetBindingExpression(this.lblPreferredSendMethod, null);
            this.lblPreferredSendMethod.Location = new System.Drawing.Point(3, 32);
            this.lblPreferredSendMethod.Name = "lblPreferredSendMethod";
            this.lblPreferredSendMethod.Size = new System.Drawing.Size(119, 14);
            this.lblPreferredSendMethod.TabIndex = 16;
            this.lblPreferredSendMethod.Text = "PreferredSendMethod:";
            // 
            // useCompanyProfileDefault
            // 
            this.useCompanyProfileDefault.AutoSize = true;
            this.bm.SetBindingExpression(this.useCompanyProfileDefault, null);
            this.useCompanyProfileDefault.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.useCompanyProfileDefault.Control = this.cmbSendMethods;
            this.useCompanyProfileDefault.DataEnabled = true;
            this.useCompanyProfileDefault.Location = new System.Drawing.Point(357, 31);
            this.useCompanyProfileDefault.Name = "useCompanyProfileDefault";
            this.useCompanyProfileDefault.Size = new System.Drawing.Size(90, 17);
            this.useCompanyProfileDefault.TabIndex = 17;
            this.useCompanyProfileDefault.Visible = false;
            // 
            // cmbSendMethods
            // 
            this.bm.SetBindingExpression(this.cmbSendMethods, "EditingObject.PreferredSendMethod");
            this.cmbSendMethods.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbSendMethods.Location = new System.Drawing.Point(206, 30);
            this.cmbSendMethods.Name = "cmbSendMethods";
            this.cmbSendMethods.Size = new System.Drawing.Size(145, 21);
            this.cmbSendMethods.TabIndex = 18;
            // 
            // GeneralOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.lblPreferredSendMethod);
            this.Controls.Add(this.useCompanyProfileDefault);
            this.Controls.Add(this.cmbSendMethods);
            this.Controls.Add(this.useDefaultsLanguage);
            this.Controls.Add(this.languageDropDown1);
            this.Controls.Add(this.languageLabel);
            this.Name = "GeneralOptionsControl";
            this.Size = new System.Drawing.Size(485, 80);
            ((System.ComponentModel.ISupportInitialize)(this.languageDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDefaultsLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCompanyProfileDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSendMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel languageLabel;
        private LanguageDropDown languageDropDown1;
        private UseBasedOnCheckBox useDefaultsLanguage;
        private WinfraLabel lblPreferredSendMethod;
        private UseBasedOnCheckBox useCompanyProfileDefault;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbSendMethods;
    }
}
