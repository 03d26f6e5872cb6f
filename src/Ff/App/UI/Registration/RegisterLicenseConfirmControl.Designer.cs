using System.ComponentModel;
using System.Windows.Forms;

namespace Alrato.Ff.App.UI.Registration
{
    partial class RegisterLicenseConfirmControl
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.rtfLicense = new System.Windows.Forms.RichTextBox();
            this.chkAcceptConditions = new Alrato.WinForms.Editors.WinfraCheckEditor();
            this.openTermsAndConditionsLink = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.finishLabel = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.chkAcceptConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rtfLicense
            // 
            this.rtfLicense.BackColor = System.Drawing.Color.White;
            bm.SetBindingExpression((System.Object)this.rtfLicense, null);
            this.rtfLicense.Location = new System.Drawing.Point(13, 13);
            this.rtfLicense.Name = "rtfLicense";
            this.rtfLicense.ReadOnly = true;
            this.rtfLicense.Size = new System.Drawing.Size(522, 283);
            this.rtfLicense.TabIndex = 51;
            this.rtfLicense.Text = "";
            // 
            // chkAcceptConditions
            // 
            appearance5.TextVAlignAsString = "Top";
            this.chkAcceptConditions.Appearance = appearance5;
            bm.SetBindingExpression((System.Object)this.chkAcceptConditions, null);
            this.chkAcceptConditions.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkAcceptConditions.DataEnabled = true;
            this.chkAcceptConditions.Location = new System.Drawing.Point(13, 328);
            this.chkAcceptConditions.Name = "chkAcceptConditions";
            this.chkAcceptConditions.Size = new System.Drawing.Size(388, 19);
            this.chkAcceptConditions.TabIndex = 50;
            this.chkAcceptConditions.Text = "I accept the license agreement";
            this.chkAcceptConditions.CheckedChanged += new System.EventHandler(this.chkAccept_CheckedChanged);
            // 
            // openTermsAndConditionsLink
            // 
            bm.SetBindingExpression((System.Object)this.openTermsAndConditionsLink, null);
            this.openTermsAndConditionsLink.Location = new System.Drawing.Point(13, 302);
            this.openTermsAndConditionsLink.Name = "openTermsAndConditionsLink";
            this.openTermsAndConditionsLink.Size = new System.Drawing.Size(522, 20);
            this.openTermsAndConditionsLink.TabIndex = 55;
            this.openTermsAndConditionsLink.TabStop = true;
            this.openTermsAndConditionsLink.Value = "<a href=\"PDF\">Click here</a> to open the terms and conditions in a PDF documrnt";
            this.openTermsAndConditionsLink.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.ultraFormattedLinkLabel1_LinkClicked);
            // 
            // finishLabel
            // 
            this.finishLabel.AutoSize = true;
            bm.SetBindingExpression((System.Object)this.finishLabel, null);
            this.finishLabel.Location = new System.Drawing.Point(13, 350);
            this.finishLabel.Name = "finishLabel";
            this.finishLabel.Size = new System.Drawing.Size(215, 14);
            this.finishLabel.TabIndex = 56;
            this.finishLabel.Text = "Click \'Finish\' to complete the license order";
            // 
            // RegisterLicenseConfirmControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            bm.SetBindingExpression((System.Object)this, null);
            this.Controls.Add(this.openTermsAndConditionsLink);
            this.Controls.Add(this.chkAcceptConditions);
            this.Controls.Add(this.finishLabel);
            this.Controls.Add(this.rtfLicense);
            this.Name = "RegisterLicenseConfirmControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(548, 385);
            ((System.ComponentModel.ISupportInitialize)(this.chkAcceptConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region ISwitchableView Members

        bool Logic.IControlView.Enabled {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        bool Logic.IView.Visible {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool Logic.IView.UseWaitCursor {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        #endregion
    }
}
