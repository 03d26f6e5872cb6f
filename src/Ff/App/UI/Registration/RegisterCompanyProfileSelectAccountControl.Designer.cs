using System.ComponentModel;
namespace Alrato.Ff.App.UI.Registration
{
    // NOTE: this partial declaration is necessary for WinFormsDesigner (VS bug: it doesn't accept generated partial class declarations)
    partial class RegisterCompanyProfileSelectAccountControl
    {
        #region Fields

        private IContainer components;
        private global::Alrato.WinForms.Editors.WinfraCheckEditor chkCreateNewFsAccount;
        private global::Alrato.Ff.App.UI.General.UserAccountsControl userAccounts;
        private global::Alrato.WinForms.Editors.WinfraLabel selectLabel;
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
            this.chkCreateNewFsAccount = new Alrato.WinForms.Editors.WinfraCheckEditor();
            this.userAccounts = new Alrato.Ff.App.UI.General.UserAccountsControl();
            this.selectLabel = new Alrato.WinForms.Editors.WinfraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateNewFsAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // chkCreateNewFsAccount
            // 
            this.chkCreateNewFsAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCreateNewFsAccount.DataEnabled = true;
            this.chkCreateNewFsAccount.Location = new System.Drawing.Point(13, 138);
            this.chkCreateNewFsAccount.Name = "chkCreateNewFsAccount";
            this.chkCreateNewFsAccount.Size = new System.Drawing.Size(372, 20);
            this.chkCreateNewFsAccount.TabIndex = 5;
            this.chkCreateNewFsAccount.Text = "I would like to use an e-mail address that is not in this list";
            // 
            // userAccounts
            // 
            this.userAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userAccounts.Cursor = System.Windows.Forms.Cursors.Default;
            this.userAccounts.Dirty = false;
            this.userAccounts.DisableSaveOnNoAccess = true;
            this.userAccounts.Location = new System.Drawing.Point(13, 36);
            this.userAccounts.Name = "userAccounts";
            this.userAccounts.Size = new System.Drawing.Size(400, 96);
            this.userAccounts.TabIndex = 3;
            // 
            // selectLabel
            // 
            this.selectLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectLabel.Location = new System.Drawing.Point(13, 13);
            this.selectLabel.Name = "selectLabel";
            this.selectLabel.Size = new System.Drawing.Size(415, 20);
            this.selectLabel.TabIndex = 4;
            this.selectLabel.Text = "Please select the email address that the company will be registered with:";
            // 
            // RegisterCompanyProfileSelectAccountControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkCreateNewFsAccount);
            this.Controls.Add(this.userAccounts);
            this.Controls.Add(this.selectLabel);
            this.Name = "RegisterCompanyProfileSelectAccountControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(428, 171);
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateNewFsAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion Component Designer generated code

        #endregion Methods
    }
}
