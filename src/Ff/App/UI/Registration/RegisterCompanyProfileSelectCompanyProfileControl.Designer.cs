using System.ComponentModel;
using System.Windows.Forms;

namespace Alrato.Ff.App.UI.Registration
{
    partial class RegisterCompanyProfileSelectCompanyProfile
    {

        private IContainer components = null;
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
            this.chkCreateNewFsAccount = new Alrato.WinForms.Editors.WinfraCheckEditor();
            this.companyProfilesControl = new Alrato.Ff.App.UI.General.AvailableCompanyProfilesControl();
            this.label = new Alrato.WinForms.Editors.WinfraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateNewFsAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyProfilesControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // chkCreateNewFsAccount
            // 
            bm.SetBindingExpression(this.chkCreateNewFsAccount, null);
            this.chkCreateNewFsAccount.DataEnabled = true;
            this.chkCreateNewFsAccount.Location = new System.Drawing.Point(13, 180);
            this.chkCreateNewFsAccount.Name = "chkCreateNewFsAccount";
            this.chkCreateNewFsAccount.Size = new System.Drawing.Size(328, 20);
            this.chkCreateNewFsAccount.TabIndex = 5;
            this.chkCreateNewFsAccount.Text = "I would like to register a new company";
            this.chkCreateNewFsAccount.CheckedChanged += new System.EventHandler(this.chkCreateNewFsAccount_CheckedChanged);
            // 
            // companyProfilesControl
            // 
            bm.SetBindingExpression(this.companyProfilesControl, null);
            this.companyProfilesControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.companyProfilesControl.Dirty = false;
            this.companyProfilesControl.DisableSaveOnNoAccess = true;
            this.companyProfilesControl.Location = new System.Drawing.Point(13, 47);
            this.companyProfilesControl.Name = "companyProfilesControl";
            this.companyProfilesControl.Size = new System.Drawing.Size(386, 127);
            this.companyProfilesControl.TabIndex = 3;
            // 
            // label
            // 
            bm.SetBindingExpression(this.label, null);
            this.label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label.Location = new System.Drawing.Point(13, 13);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(386, 28);
            this.label.TabIndex = 4;
            this.label.Text = "There is already a registered company using this e-mail address. Please select th" +
                "e correct company:";
            // 
            // RegisterCompanyProfileSelectCompanyProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            bm.SetBindingExpression(this, null);
            this.Controls.Add(this.chkCreateNewFsAccount);
            this.Controls.Add(this.label);
            this.Controls.Add(this.companyProfilesControl);
            this.Name = "RegisterCompanyProfileSelectCompanyProfile";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(414, 214);
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateNewFsAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyProfilesControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Alrato.WinForms.Editors.WinfraCheckEditor chkCreateNewFsAccount;
        private Alrato.Ff.App.UI.General.AvailableCompanyProfilesControl companyProfilesControl;
        private Alrato.WinForms.Editors.WinfraLabel label;

        #region ISwitchableView Members

        bool Logic.IControlView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        bool Logic.IView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool Logic.IView.UseWaitCursor
        {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        #endregion
    }
}
