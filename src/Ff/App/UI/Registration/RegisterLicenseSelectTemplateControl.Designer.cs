using System.ComponentModel;
namespace Alrato.Ff.App.UI.Registration
{
    // NOTE: this partial declaration is necessary for WinFormsDesigner (VS bug: it doesn't accept generated partial class declarations)
    partial class RegisterLicenseSelectTemplateControl
    {
        #region Fields

        private IContainer components;
        private global::Alrato.WinForms.Editors.WinfraLabel introLabel;
        private global::Alrato.Ff.App.UI.General.AvailableLicenseTemplatesControl availableLicenseTemplatesControl1;
        private global::Alrato.WinForms.Editors.WinfraLabel pricesExcludesVatLabel;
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
            this.introLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.availableLicenseTemplatesControl1 = new Alrato.Ff.App.UI.General.AvailableLicenseTemplatesControl();
            this.pricesExcludesVatLabel = new Alrato.WinForms.Editors.WinfraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.availableLicenseTemplatesControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // introLabel
            // 
            this.introLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.introLabel.Location = new System.Drawing.Point(13, 13);
            this.introLabel.Name = "introLabel";
            this.introLabel.Size = new System.Drawing.Size(351, 18);
            this.introLabel.TabIndex = 3;
            this.introLabel.Text = "Please select the license of your choice:";
            // 
            // availableLicenseTemplatesControl1
            // 
            this.availableLicenseTemplatesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.availableLicenseTemplatesControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.availableLicenseTemplatesControl1.Dirty = false;
            this.availableLicenseTemplatesControl1.DisableSaveOnNoAccess = true;
            this.availableLicenseTemplatesControl1.Location = new System.Drawing.Point(13, 37);
            this.availableLicenseTemplatesControl1.Name = "availableLicenseTemplatesControl1";
            this.availableLicenseTemplatesControl1.Size = new System.Drawing.Size(522, 311);
            this.availableLicenseTemplatesControl1.TabIndex = 2;
            // 
            // pricesExcludesVatLabel
            // 
            this.pricesExcludesVatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pricesExcludesVatLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pricesExcludesVatLabel.Location = new System.Drawing.Point(13, 354);
            this.pricesExcludesVatLabel.Name = "pricesExcludesVatLabel";
            this.pricesExcludesVatLabel.Size = new System.Drawing.Size(351, 18);
            this.pricesExcludesVatLabel.TabIndex = 4;
            this.pricesExcludesVatLabel.Text = "All prices excluding VAT";
            // 
            // RegisterLicenseSelectTemplateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pricesExcludesVatLabel);
            this.Controls.Add(this.introLabel);
            this.Controls.Add(this.availableLicenseTemplatesControl1);
            this.Name = "RegisterLicenseSelectTemplateControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(548, 385);
            ((System.ComponentModel.ISupportInitialize)(this.availableLicenseTemplatesControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion Component Designer generated code

        #endregion Methods
    }
}
