/*
 * A two-step login view: step one asks for an e-mail address, and step two, entered by setting
 * Step2 to true, shows a password field and disables the e-mail panel. The constructor replaces
 * the designer's label texts with strings from the Dialogs resources. Step2 switches the panels'
 * enabled and visible state and recomputes the control's height. The Resize handlers keep each
 * info label wrapping at its panel's width.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Registration;
using Alrato.Ff.Localization;
using Alrato.WinForms.Common;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.Registration{
    public class UserAccountLoginControl : ControlBase, IUserAccountLoginView
    {
        private System.ComponentModel.IContainer components;
        private WinfraLabel emailLabel;
        private WinfraTextEditor tbEmail;
        private Panel panelStep1;
        private Panel panelText2;
        private Label InfoLabel2;
        private Panel panelStep2;
        private WinfraTextEditor tbPassword;
        private WinfraLabel passwordLabel;
        private Panel panelText1;
        private Label infoLabel;

        public UserAccountLoginControl()
        {
            InitializeComponent();

            this.infoLabel.Text = Dialogs.OnlineLoginStep1;
            this.emailLabel.Text = Dialogs.Email + @":";

            this.InfoLabel2.Text = Dialogs.OnlineLoginStep2;
            this.passwordLabel.Text = Dialogs.Password + @":";
        }

        public string Email {
            get{ return this.tbEmail.Text; }
            set {this.tbEmail.Text = value; }
        }

        public string Password {
            get { return this.tbPassword.Text; }
            set {this.tbPassword.Text = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reassigning the field runs the setter once the control has loaded, so enabled,
            // visible and Height are applied from the actual panel sizes.
            this.Step2 = step2;
        }

        private bool step2;
        public bool Step2
        {
            get { return step2; }
            set
            {
                step2 = value;
                panelStep1.Enabled = panelText1.Enabled = !value;

                panelText2.Visible = panelStep2.Visible = value;
                
                // With the designer sizes and Padding 10, step one gives 10+10+31+40 = 91, and
                // step two adds 40+50 for a height of 181.
                Height = Padding.Top + Padding.Bottom + panelStep1.Height + panelText1.Height + (value ? (panelStep2.Height + panelText2.Height) : 0);
            }
        }

        private void panel2_Resize(object sender, EventArgs e){
            // A MaximumSize height of 0 leaves the height unlimited, while the width cap makes the
            // AutoSize label wrap.
            this.InfoLabel2.MaximumSize = new Size(this.panelText2.Width, 0);
        }

        private void infoPanel_Resize(object sender, EventArgs e){
            this.infoLabel.MaximumSize = new Size(this.panelText1.Width, 0);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer code never creates components, so it can be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panels are added in reverse because docking to Top stacks the last-added panel
        /// first, which gives the top-to-bottom order panelText1, panelStep1, panelText2,
        /// panelStep2.
        /// </summary>
        private void InitializeComponent()
        {
            this.emailLabel = new WinfraLabel();
            this.tbEmail = new WinfraTextEditor();
            this.panelStep1 = new Panel();
            this.panelText2 = new Panel();
            this.InfoLabel2 = new Label();
            this.panelStep2 = new Panel();
            this.tbPassword = new WinfraTextEditor();
            this.passwordLabel = new WinfraLabel();
            this.panelText1 = new Panel();
            this.infoLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbEmail)).BeginInit();
            this.panelStep1.SuspendLayout();
            this.panelText2.SuspendLayout();
            this.panelStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword)).BeginInit();
            this.panelText1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // emailLabel
            // 
            this.emailLabel.BackColorInternal = Color.Transparent;
            this.bm.SetBindingExpression(this.emailLabel, null);
            this.emailLabel.Location = new Point(3, 3);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new Size(80, 21);
            this.emailLabel.TabIndex = 36;
            this.emailLabel.Text = "E-Mail:";
            // 
            // tbEmail
            // 
            this.tbEmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.bm.SetBindingExpression(this.tbEmail, null);
            this.tbEmail.DataReadOnly = false;
            this.tbEmail.Location = new Point(89, 3);
            this.tbEmail.MaxLength = 128;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new Size(302, 21);
            this.tbEmail.TabIndex = 35;
            // 
            // panelStep1
            // 
            this.bm.SetBindingExpression(this.panelStep1, null);
            this.panelStep1.Controls.Add(this.emailLabel);
            this.panelStep1.Controls.Add(this.tbEmail);
            this.panelStep1.Dock = DockStyle.Top;
            this.panelStep1.Location = new Point(10, 50);
            this.panelStep1.Name = "panelStep1";
            this.panelStep1.Size = new Size(394, 31);
            this.panelStep1.TabIndex = 39;
            // 
            // panelText2
            // 
            this.panelText2.AutoSize = true;
            this.panelText2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.bm.SetBindingExpression(this.panelText2, null);
            this.panelText2.Controls.Add(this.InfoLabel2);
            this.panelText2.Dock = DockStyle.Top;
            this.panelText2.Location = new Point(10, 81);
            this.panelText2.Name = "panelText2";
            this.panelText2.Padding = new Padding(0, 10, 0, 10);
            this.panelText2.Size = new Size(394, 50);
            this.panelText2.TabIndex = 40;
            this.panelText2.Visible = false;
            this.panelText2.Resize += new EventHandler(this.panel2_Resize);
            // 
            // InfoLabel2
            // 
            this.InfoLabel2.AutoSize = true;
            this.bm.SetBindingExpression(this.InfoLabel2, null);
            this.InfoLabel2.Location = new Point(3, 14);
            this.InfoLabel2.MaximumSize = new Size(400, 0);
            this.InfoLabel2.Name = "InfoLabel2";
            this.InfoLabel2.Size = new Size(374, 26);
            this.InfoLabel2.TabIndex = 0;
            this.InfoLabel2.Text = "An e-mail has been sent to you with your account password. Please enter this password in the field below.";
            // 
            // panelStep2
            // 
            this.bm.SetBindingExpression(this.panelStep2, null);
            this.panelStep2.Controls.Add(this.tbPassword);
            this.panelStep2.Controls.Add(this.passwordLabel);
            this.panelStep2.Dock = DockStyle.Top;
            this.panelStep2.Location = new Point(10, 131);
            this.panelStep2.Name = "panelStep2";
            this.panelStep2.Size = new Size(394, 40);
            this.panelStep2.TabIndex = 41;
            this.panelStep2.Visible = false;
            // 
            // tbPassword
            // 
            this.tbPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.bm.SetBindingExpression(this.tbPassword, null);
            this.tbPassword.DataReadOnly = false;
            this.tbPassword.Location = new Point(89, 6);
            this.tbPassword.MaxLength = 128;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(302, 21);
            this.tbPassword.TabIndex = 37;
            // 
            // passwordLabel
            // 
            this.passwordLabel.BackColorInternal = Color.Transparent;
            this.bm.SetBindingExpression(this.passwordLabel, null);
            this.passwordLabel.Location = new Point(3, 6);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new Size(80, 21);
            this.passwordLabel.TabIndex = 38;
            this.passwordLabel.Text = "Password:";
            // 
            // panelText1
            // 
            this.panelText1.AutoSize = true;
            this.panelText1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.bm.SetBindingExpression(this.panelText1, null);
            this.panelText1.Controls.Add(this.infoLabel);
            this.panelText1.Dock = DockStyle.Top;
            this.panelText1.Location = new Point(10, 10);
            this.panelText1.Name = "panelText1";
            this.panelText1.Padding = new Padding(0, 0, 0, 10);
            this.panelText1.Size = new Size(394, 40);
            this.panelText1.TabIndex = 42;
            this.panelText1.Resize += new EventHandler(this.infoPanel_Resize);
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.infoLabel, null);
            this.infoLabel.Location = new Point(3, 4);
            this.infoLabel.MaximumSize = new Size(400, 0);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new Size(396, 26);
            this.infoLabel.TabIndex = 0;
            this.infoLabel.Text = "This e-mail address will be used to identify your company registration. Please use a valid email address.";
            // 
            // UserAccountLoginControl
            // 
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.panelStep2);
            this.Controls.Add(this.panelText2);
            this.Controls.Add(this.panelStep1);
            this.Controls.Add(this.panelText1);
            this.Name = "UserAccountLoginControl";
            this.Padding = new Padding(10);
            this.Size = new Size(414, 214);
            ((System.ComponentModel.ISupportInitialize)(this.tbEmail)).EndInit();
            this.panelStep1.ResumeLayout(false);
            this.panelStep1.PerformLayout();
            this.panelText2.ResumeLayout(false);
            this.panelText2.PerformLayout();
            this.panelStep2.ResumeLayout(false);
            this.panelStep2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword)).EndInit();
            this.panelText1.ResumeLayout(false);
            this.panelText1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
