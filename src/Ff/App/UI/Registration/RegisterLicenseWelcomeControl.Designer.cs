using System.Windows.Forms;

namespace Alrato.Ff.App.UI.Registration
{
    partial class RegisterLicenseWelcomeControl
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.winfraLabel16 = new Alrato.WinForms.Editors.WinfraLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // winfraLabel16
            // 
            this.winfraLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            bm.SetBindingExpression(this.winfraLabel16, null);
            this.winfraLabel16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.winfraLabel16.Location = new System.Drawing.Point(13, 13);
            this.winfraLabel16.Name = "winfraLabel16";
            this.winfraLabel16.Size = new System.Drawing.Size(522, 359);
            this.winfraLabel16.StyleSetName = "TextLabel";
            this.winfraLabel16.TabIndex = 1;
            this.winfraLabel16.Text = "This assistant will help you through the payment process. In the next step you ca" +
                "n choose the license that best fits your needs.";
            this.winfraLabel16.UseAppStyling = false;
            // 
            // RegisterLicenseWelcomeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            bm.SetBindingExpression(this, null);
            this.Controls.Add(this.winfraLabel16);
            this.Name = "RegisterLicenseWelcomeControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(548, 385);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Alrato.WinForms.Editors.WinfraLabel winfraLabel16;
    }
}
