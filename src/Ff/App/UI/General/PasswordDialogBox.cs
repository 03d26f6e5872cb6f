/*
 * Collects the backup password for the account in Credentials. OK or Enter checks the password's
 * length, stores it, and closes the hosting form with DialogResult OK. StorePassword runs in a
 * transaction: it finds or creates the account's password document, sets the password, and renders
 * the document to PDF. The save dialog follows only when a PDF was produced. Credentials must be
 * set before OK, since StorePassword reads its Email and Password. DoNotShowThisMessage is only
 * exposed here, not acted on.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.General
{
    /// <summary>
    /// Asks for the password of the online database backup of an account, with a check box to not
    /// be asked again. OK stores the password in the account's password document and offers to
    /// save that document where the user chooses.
    /// </summary>
    public class PasswordDialogBox : ControlBase, IPasswordDialogBox
    {
        private Label lblEmail;
        private TextBox txtEmail;
        private Label lblPassword;
        private TextBox txtPassword;
        private CheckBox chkDoNotShow;
        private Button btnOk;
        private Credentials credentials;

        public PasswordDialogBox()
        {
            // InitializeComponent creates the controls, so it must run before their designer texts
            // are replaced with localised ones.
            InitializeComponent();

            lblEmail.Text = Dialogs.Email + ":";
            lblPassword.Text = Dialogs.EncryptionPassword + ":";
            chkDoNotShow.Text = Dismissables.DismissableCheckboxText;
            btnOk.Text = Dialogs.OkButton;
        }

        /// <summary>
        /// The account of the backup; its e-mail address is shown.
        /// </summary>
        public Credentials Credentials
        {
            get { return credentials; }
            set
            {
                credentials = value;
                // A null account shows an empty e-mail box.
                txtEmail.Text = value == null ? string.Empty : value.Email;
            }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value ?? string.Empty; }
        }

        public bool DoNotShowThisMessage
        {
            get { return chkDoNotShow.Checked; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The backup's encryption takes the password's UTF-16 bytes as its key.
            if (!new RijndaelManaged().ValidKeySize(Encoding.Unicode.GetByteCount(Password) * 8))
            {
                // Rijndael accepts 128, 192 or 256-bit keys, which at two UTF-16 bytes per
                // character means 8, 12 or 16 characters; for example, 8 characters give 16 bytes,
                // which is 128 bits. The box stays open so the user can retype.
                MessageBox.Show(this, "Het wachtwoord voor versleuteling moet 8, 12 of 16 tekens lang zijn.",
                    Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            StorePassword();
            // This is set only after StorePassword, so the save dialog appears while this box is
            // still shown. Setting DialogResult closes the modal form.
            this.ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Keeps the password in the password document of the account; a new or changed one is
        /// rendered and saved where the user chooses.
        /// </summary>
        private void StorePassword()
        {
            byte[] pdf = null;
            ExecTransactionally(delegate
            {
                PasswordDocument document = Session.GetService<LookupService>().PasswordDocument(credentials.Email);
                // An unchanged password ends the delegate early and leaves pdf null, so no save
                // dialog is shown.
                if (document != null && document.DatabaseBackupPassword == Password)
                    return;
                if (document == null)
                    document = Session.GetService<CreationService>().PasswordDocument(credentials.Email, credentials.Password, Password);
                else
                    document.DatabaseBackupPassword = Password;
                pdf = ReportingUtils.GetPdf(Session.GetService<ReportingService>().RenderPasswordDocument(document, RenderTarget.Pdf));
            });
            if (pdf == null)
                return;

            using (var dialog = new SaveFileDialog { Title = Dialogs.EncryptionPasswordFileLocation, Filter = "PDF|*.pdf", FileName = Dialogs.EncryptionPassword + ".pdf" })
            {
                // Cancelling the dialog keeps the stored password but writes no file.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllBytes(dialog.FileName, pdf);
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Shown without an owner (on exit, after the main window has closed).
            if (ParentForm != null)
                ParentForm.StartPosition = FormStartPosition.CenterScreen;
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress stops the Enter from reaching the text box; OK's handler then
                // runs as if the button were clicked.
                e.SuppressKeyPress = true;
                btnOk_Click(sender, e);
            }
        }

        private void InitializeComponent()
        {
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkDoNotShow = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(12, 15);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(210, 20);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = "E-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(228, 12);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            this.txtEmail.Size = new System.Drawing.Size(240, 20);
            this.txtEmail.TabIndex = 1;
            this.txtEmail.TabStop = false;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 41);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(210, 20);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(228, 38);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(240, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // chkDoNotShow
            // 
            this.chkDoNotShow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDoNotShow.Location = new System.Drawing.Point(228, 66);
            this.chkDoNotShow.Name = "chkDoNotShow";
            this.chkDoNotShow.Size = new System.Drawing.Size(240, 20);
            this.chkDoNotShow.TabIndex = 4;
            this.chkDoNotShow.Text = "Do not show this message again";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(393, 96);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // PasswordDialogBox
            // 
            this.AutoSize = false;
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkDoNotShow);
            this.Controls.Add(this.btnOk);
            this.Name = "PasswordDialogBox";
            this.Size = new System.Drawing.Size(480, 132);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
