using System.ComponentModel;
namespace Alrato.Ff.App.UI.Registration
{
    // NOTE: this partial declaration is necessary for WinFormsDesigner (VS bug: it doesn't accept generated partial class declarations)
    partial class RegisterOfflineLicenseControl
    {
        #region Fields

        private IContainer components;
        private global::Alrato.WinForms.Editors.WinfraTextEditor tbPostalCode;
        private global::Alrato.WinForms.Editors.WinfraLabel introLabel;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit tbLicenseKey;
        private global::Alrato.WinForms.Editors.WinfraTextEditor tbCompanyName;
        private global::Alrato.WinForms.Editors.WinfraLabel companyNameLabel;
        private global::Alrato.WinForms.Editors.WinfraLabel licenseKeyLabel;
        private global::Alrato.WinForms.Editors.WinfraLabel zipCodeLabel;
        private global::Alrato.WinForms.Editors.WinfraLabel countryLabel;
        private global::Alrato.Ff.App.UI.General.CountryDropDown ddCountry;
        #endregion Fields

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.tbPostalCode = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.introLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.tbLicenseKey = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.tbCompanyName = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.companyNameLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.licenseKeyLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.zipCodeLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.countryLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.ddCountry = new Alrato.Ff.App.UI.General.CountryDropDown();
            ((System.ComponentModel.ISupportInitialize)(this.tbPostalCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompanyName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tbPostalCode
            // 
            this.tbPostalCode.DataReadOnly = false;
            this.tbPostalCode.Location = new System.Drawing.Point(124, 171);
            this.tbPostalCode.MaxLength = 11;
            this.tbPostalCode.Name = "tbPostalCode";
            this.tbPostalCode.Size = new System.Drawing.Size(235, 21);
            this.tbPostalCode.TabIndex = 2;
            // 
            // introLabel
            // 
            this.introLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.introLabel.Location = new System.Drawing.Point(10, 6);
            this.introLabel.Name = "introLabel";
            this.introLabel.Size = new System.Drawing.Size(350, 100);
            this.introLabel.TabIndex = 30;
            this.introLabel.Text = "Please telephone our Support Centre: XX-XXXXXXX to recieve your license key code." +
                " \r\n\r\nAfter recieving your license key, please fill in the information form here" +
                " below.";
            // 
            // tbLicenseKey
            // 
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.tbLicenseKey.Appearance = appearance7;
            this.tbLicenseKey.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.UseSpecifiedMask;
            this.tbLicenseKey.InputMask = "AAAA-AAAA-AAAA-AAAA";
            this.tbLicenseKey.Location = new System.Drawing.Point(124, 198);
            this.tbLicenseKey.Name = "tbLicenseKey";
            this.tbLicenseKey.Size = new System.Drawing.Size(235, 20);
            this.tbLicenseKey.TabIndex = 3;
            this.tbLicenseKey.Text = "---";
            // 
            // tbCompanyName
            // 
            this.tbCompanyName.DataReadOnly = false;
            this.tbCompanyName.Location = new System.Drawing.Point(124, 144);
            this.tbCompanyName.Name = "tbCompanyName";
            this.tbCompanyName.Size = new System.Drawing.Size(235, 21);
            this.tbCompanyName.TabIndex = 1;
            // 
            // companyNameLabel
            // 
            this.companyNameLabel.BackColorInternal = System.Drawing.Color.Transparent;
            this.companyNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.companyNameLabel.Location = new System.Drawing.Point(10, 147);
            this.companyNameLabel.Name = "companyNameLabel";
            this.companyNameLabel.Size = new System.Drawing.Size(123, 23);
            this.companyNameLabel.TabIndex = 29;
            this.companyNameLabel.Text = "Company name:";
            // 
            // licenseKeyLabel
            // 
            this.licenseKeyLabel.BackColorInternal = System.Drawing.Color.Transparent;
            this.licenseKeyLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.licenseKeyLabel.Location = new System.Drawing.Point(10, 201);
            this.licenseKeyLabel.Name = "licenseKeyLabel";
            this.licenseKeyLabel.Size = new System.Drawing.Size(100, 23);
            this.licenseKeyLabel.TabIndex = 28;
            this.licenseKeyLabel.Text = "License key:";
            // 
            // zipCodeLabel
            // 
            this.zipCodeLabel.BackColorInternal = System.Drawing.Color.Transparent;
            this.zipCodeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.zipCodeLabel.Location = new System.Drawing.Point(10, 174);
            this.zipCodeLabel.Name = "zipCodeLabel";
            this.zipCodeLabel.Size = new System.Drawing.Size(100, 23);
            this.zipCodeLabel.TabIndex = 31;
            this.zipCodeLabel.Text = "ZIP code:";
            // 
            // countryLabel
            // 
            this.countryLabel.BackColorInternal = System.Drawing.Color.Transparent;
            this.countryLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.countryLabel.Location = new System.Drawing.Point(10, 118);
            this.countryLabel.Name = "countryLabel";
            this.countryLabel.Size = new System.Drawing.Size(108, 23);
            this.countryLabel.TabIndex = 29;
            this.countryLabel.Text = "Country:";
            // 
            // ddCountry
            // 
            this.ddCountry.DataEnabled = true;
            this.ddCountry.Location = new System.Drawing.Point(124, 118);
            this.ddCountry.Name = "ddCountry";
            this.ddCountry.NoneSelectedText = null;
            this.ddCountry.Size = new System.Drawing.Size(235, 21);
            this.ddCountry.TabIndex = 0;
            // 
            // RegisterOfflineLicenseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ddCountry);
            this.Controls.Add(this.tbPostalCode);
            this.Controls.Add(this.introLabel);
            this.Controls.Add(this.tbLicenseKey);
            this.Controls.Add(this.tbCompanyName);
            this.Controls.Add(this.countryLabel);
            this.Controls.Add(this.companyNameLabel);
            this.Controls.Add(this.licenseKeyLabel);
            this.Controls.Add(this.zipCodeLabel);
            this.Name = "RegisterOfflineLicenseControl";
            this.Size = new System.Drawing.Size(370, 273);
            ((System.ComponentModel.ISupportInitialize)(this.tbPostalCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompanyName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion Component Designer generated code

        #endregion Methods
    }
}
