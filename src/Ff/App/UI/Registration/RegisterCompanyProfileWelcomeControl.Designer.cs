using System.Windows.Forms;

namespace Alrato.Ff.App.UI.Registration
{
    partial class RegisterCompanyProfileWelcomeControl
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.welcomeLabel = new Alrato.WinForms.Editors.WinfraLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            bm.SetBindingExpression(this.welcomeLabel, null);
            this.welcomeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.welcomeLabel.Location = new System.Drawing.Point(13, 13);
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.Size = new System.Drawing.Size(522, 359);
            this.welcomeLabel.StyleSetName = "TextLabel";
            this.welcomeLabel.TabIndex = 1;
            this.welcomeLabel.UseAppStyling = false;
            // 
            // RegisterCompanyProfileWelcomeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            bm.SetBindingExpression(this, null);
            this.Controls.Add(this.welcomeLabel);
            this.Name = "RegisterCompanyProfileWelcomeControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(548, 385);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Alrato.WinForms.Editors.WinfraLabel welcomeLabel;
    }
}
