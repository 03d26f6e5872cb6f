/*
 * Asks for marketing consent with a label and a check box, and records when the box was last
 * ticked. ConsentGiven reads and writes the check box directly, and any change to checked, whether
 * by the user or by setting ConsentGiven to true, stamps DateConsented with the local time, which
 * ConsentDate returns. Controller creation goes through the CreateController override, and the
 * Controller property casts the base controller back to GdprConsentController.
 */
namespace Alrato.Ff.App.UI.Gdpr
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    using Alrato.Ff.App.Logic;
    using Alrato.Ff.App.Logic.Gdpr;
    using Alrato.Ff.App.Logic.Settings;
    using Alrato.Ff.Localization;

    public class GdprConsentControl : ControlBase, IGdprConsentView
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.CheckBox markettingConsentchk;

        public GdprConsentControl()
        {
            InitializeComponent();
            // Both texts are set after InitializeComponent, so the localized strings replace the
            // designer's literal texts.
            this.markettingConsentchk.Text = Strings.MarkettingConsentChk;
            this.ultraLabel1.Text = Dialogs.GdprConsentQuestion;
        }

        public bool ConsentGiven
        {
            get
			{
                return this.markettingConsentchk.Checked;
			}
            set
			{
                this.markettingConsentchk.Checked = value;
			}
        }

        public DateTime ConsentDate
        {
            get 
            {
                return DateConsented;
            }
        }
        /// <summary>
        /// Stays at default(DateTime) until the box is first ticked, and unticking never resets it,
        /// so a date remains after consent is withdrawn.
        /// </summary>
        public DateTime DateConsented;

        private void markettingConsentchk_CheckedChanged(object sender, EventArgs e)
        {
            if (this.markettingConsentchk.Checked)
            {
                this.DateConsented = DateTime.Now;
            }
        }

        protected override ControlControllerBase CreateController()
        {
            return new GdprConsentController(this);
        }

        public GdprConsentController Controller
        {
            get
            {
                // Explicit cast, so a base controller of any other type throws
                // InvalidCastException here.
                return (GdprConsentController)base.Controller;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.markettingConsentchk = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(0, 0);
            this.ultraLabel1.Margin = new System.Windows.Forms.Padding(6);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(905, 84);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "Do you allow us to contact you for marketting ? ( you can change your mind whenever you want )";
            // 
            // markettingConsentchk
            // 
            this.markettingConsentchk.AutoSize = true;
            this.markettingConsentchk.Location = new System.Drawing.Point(783, 45);
            this.markettingConsentchk.Margin = new System.Windows.Forms.Padding(6);
            this.markettingConsentchk.Name = "markettingConsentchk";
            this.markettingConsentchk.Size = new System.Drawing.Size(122, 29);
            this.markettingConsentchk.TabIndex = 1;
            this.markettingConsentchk.Text = "I Consent";
            this.markettingConsentchk.UseVisualStyleBackColor = true;
            this.markettingConsentchk.CheckedChanged += new System.EventHandler(this.markettingConsentchk_CheckedChanged);
            // 
            // GdprConsentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.markettingConsentchk);
            this.Controls.Add(this.ultraLabel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "GdprConsentControl";
            this.Size = new System.Drawing.Size(938, 149);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region IControlView Members

        /// <summary>
        /// Explicit interface members, so code holding only the view interfaces still changes this
        /// control's own state.
        /// </summary>
        bool Alrato.Ff.App.Logic.IControlView.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        #endregion

        #region IView Members

        bool IView.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        bool IView.UseWaitCursor
        {
            get
            {
                return this.UseWaitCursor;
            }
            set
            {
                this.UseWaitCursor = value;
            }
        }

        #endregion
    }
}
