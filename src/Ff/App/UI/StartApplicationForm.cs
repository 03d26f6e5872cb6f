/*
 * Shows a borderless startup window with a version string and status messages from the startup
 * logic, and keeps it open until CloseForm is called. The load handler writes the engine version
 * into versionLabel and briefly raises the form above other windows. ReportState replaces the
 * status text. FormClosing cancels every close until CloseForm sets the close flag. The explicit
 * interface members pass IFormView and IView properties and events straight through to the
 * inherited form members.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.UI
{
    public class StartApplicationForm : Alrato.Ff.App.UI.FormBase, Alrato.Ff.App.Logic.IView, Alrato.Ff.App.Logic.IFormView, Alrato.Ff.App.Logic.ISplashFormView
    {
        /// <summary>
        /// Set only by CloseForm; while it is false, the FormClosing handler cancels every close
        /// request, whatever its source.
        /// </summary>
        private bool close;
        private System.ComponentModel.IContainer components;
        private Alrato.WinForms.Editors.WinfraLabel StatusLabel;
        private Alrato.WinForms.Editors.WinfraLabel versionLabel;
        private System.Windows.Forms.PictureBox pbAnimation;
        private System.Windows.Forms.PictureBox pbLogo;

        #region Constructor and initialization

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartApplicationForm()
        {
            InitializeComponent();

        }

        #endregion

        #region start/close form

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartApplicationForm_Load(object sender, EventArgs e)
        {
            System.Version engineVersion = Alrato.Ff.Core.DataConnectionBase.CurrentVersion;
            this.versionLabel.Text = string.Format("v{0}.{1}.{2}",
                                              engineVersion.Major,
                                              engineVersion.Minor,
                                              engineVersion.Build);

            Assembly asm = Assembly.GetExecutingAssembly();
            if (asm.Location != null)
            {
                FileInfo assemblyInfo = new FileInfo(asm.Location);
                DateTime buildDate = assemblyInfo.LastWriteTime;
            }

            // Forces the form to be moved to top
            this.TopMost = true;
            this.BringToFront();

            // Clearing TopMost straight after raising leaves the splash in front once without
            // pinning it above windows opened later.
            this.TopMost = false;


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartApplicationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Prevent closing form by user
            if (!this.close)
            {
                // Cancel is set whenever close is false, regardless of CloseReason, so callers
                // must go through CloseForm to dismiss the form.
                e.Cancel = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportState(string state)
        {
            // Each call overwrites the previous message; no history of states is kept.
            this.StatusLabel.Text = state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseForm()
        {
            // The flag has to be set before Close, because Close raises FormClosing, whose handler
            // would otherwise cancel it.
            this.close = true;
            this.Close();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, managed components are left alone and only the base class
            // cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Alrato.Ff.App.UI.StartApplicationForm));
            this.StatusLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.versionLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.pbAnimation = new System.Windows.Forms.PictureBox();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbAnimation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // StatusLabel
            // 
            this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.FontData.SizeInPoints = 8F;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Top";
            this.StatusLabel.Appearance = appearance1;
            this.StatusLabel.Location = new System.Drawing.Point(12, 150);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(356, 38);
            this.StatusLabel.TabIndex = 0;
            this.StatusLabel.UseAppStyling = false;
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.ForeColor = System.Drawing.Color.White;
            appearance2.TextVAlignAsString = "Top";
            this.versionLabel.Appearance = appearance2;
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(320, 12);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(48, 14);
            this.versionLabel.TabIndex = 3;
            this.versionLabel.Text = "v5.99.99";
            this.versionLabel.UseAppStyling = false;
            // 
            // pbAnimation
            // 
            this.pbAnimation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbAnimation.Location = new System.Drawing.Point(173, 109);
            this.pbAnimation.Name = "pbAnimation";
            this.pbAnimation.Size = new System.Drawing.Size(35, 35);
            this.pbAnimation.TabIndex = 4;
            this.pbAnimation.TabStop = false;
            // 
            // pbLogo
            // 
            this.pbLogo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(160, 33);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(60, 60);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabIndex = 5;
            this.pbLogo.TabStop = false;
            // 
            // StartApplicationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(32)))), ((int)(((byte)(39)))));
            this.ClientSize = new System.Drawing.Size(380, 200);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.pbAnimation);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.StatusLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartApplicationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Galsarix Factuur";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartApplicationForm_FormClosing);
            this.Load += new System.EventHandler(this.StartApplicationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbAnimation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Explicit implementations map the interface members onto the form's own properties, so
        /// code holding IFormView reads and changes the same state as direct users of the form.
        /// </summary>
        System.Windows.Forms.FormStartPosition Alrato.Ff.App.Logic.IFormView.StartPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.StartPosition;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.StartPosition = value;
            }
        }
        bool Alrato.Ff.App.Logic.IFormView.ControlBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ControlBox;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ControlBox = value;
            }
        }
        DialogResult Alrato.Ff.App.Logic.IFormView.DialogResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.DialogResult;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.DialogResult = value;
            }
        }
        /// <summary>
        /// Handlers added through the interface are attached directly to the form's event, so
        /// removal through either path detaches the same delegate.
        /// </summary>
        event System.EventHandler Alrato.Ff.App.Logic.IFormView.Shown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.Shown += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.Shown -= value;
            }
        }
        event System.EventHandler Alrato.Ff.App.Logic.IFormView.Closed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.Closed += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.Closed -= value;
            }
        }
        /// <summary>
        /// Handlers added here run after StartApplicationForm_FormClosing, which
        /// InitializeComponent attaches first, so they see e.Cancel already true while close is
        /// false.
        /// </summary>
        event FormClosingEventHandler Alrato.Ff.App.Logic.IFormView.FormClosing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.FormClosing += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.FormClosing -= value;
            }
        }
        /// <summary>
        /// Forwards to the inherited Visible property, so showing or hiding through IView acts on
        /// this form itself.
        /// </summary>
        bool Alrato.Ff.App.Logic.IView.Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Visible = value;
            }
        }
        /// <summary>
        /// Forwards to the inherited UseWaitCursor, which switches the cursor over the form and its
        /// child controls.
        /// </summary>
        bool Alrato.Ff.App.Logic.IView.UseWaitCursor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.UseWaitCursor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.UseWaitCursor = value;
            }
        }
    }
}
