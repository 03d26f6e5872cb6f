/*
 * Hosts a WinForms wizard: one step view at a time fills the control, above a bottom-right strip
 * of Back, Next, Finish and Cancel buttons. The constructor stores a controller type, and the base
 * class's CreateController builds that controller by reflection, passing this control as its view.
 * Button clicks are forwarded to the controller. The controller steers the wizard by calling
 * ShowView, the Set methods and the Make…Default methods back on this control. Each shown view's
 * client size sets the wizard's size, plus 40 pixels of height for the button strip.
 */
namespace Alrato.Ff.App.UI.General {
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class WizardControl : ControlBase, Alrato.Ff.App.Logic.IView, Alrato.Ff.App.Logic.IControlView, Alrato.Ff.App.Logic.IWizardView {
        /// <summary>
        /// The type must derive from ControlControllerBase and, through the Controller property,
        /// from WizardController. The first constructor reflection returns must take one argument
        /// that accepts this control.
        /// </summary>
        private readonly System.Type wizardControllerType;
        private System.Windows.Forms.Control currentControl;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel navigationPanel;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnBack;
        private Infragistics.Win.Misc.UltraButton btnNext;
        private Infragistics.Win.Misc.UltraButton btnFinish;
        private System.Windows.Forms.Panel container;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WizardControl(Type wizardControllerType) {
            this.wizardControllerType = wizardControllerType;
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Alrato.Ff.App.Logic.ControlControllerBase CreateController() {
            // GetConstructors returns public constructors in no guaranteed order, so this relies
            // on the type having a single public one. With none, indexing the empty array throws
            // IndexOutOfRangeException.
            return ((Alrato.Ff.App.Logic.ControlControllerBase)(this.wizardControllerType.GetConstructors()[0].Invoke(new object[] {
                ((object)this)
            })));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowView(Alrato.Ff.App.Logic.IControlView view) {
            // Unhooks the previous view's resize handler, so a removed view can no longer resize
            // the wizard.
            if (null != this.currentControl) {
                this.currentControl.Resize -= new System.EventHandler(this.CurrentControl_OnResize);
            }
            // Clear removes the old view without disposing it, so whoever created that view still
            // owns it.
            this.container.Controls.Clear();
            // Throws InvalidCastException if the view passed in is not a Control.
            this.currentControl = ((System.Windows.Forms.Control)(view));
            this.container.Controls.Add(this.currentControl);
            this.currentControl.Resize += new System.EventHandler(this.CurrentControl_OnResize);
            // Called directly, with null sender and args, so the wizard fits the new view at once.
            // The handler ignores both arguments.
            this.CurrentControl_OnResize(null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CurrentControl_OnResize(object sender, System.EventArgs e) {
            // Example: a view with client size 469x205 gives the wizard a client size of 469x245,
            // leaving 40 pixels for the 31-pixel-high button strip.
            this.ClientSize = System.Drawing.Size.Add(this.currentControl.ClientSize, new System.Drawing.Size(0, 40));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad(e);
            // ParentForm is null until the control sits on a form, so Escape maps to Cancel only
            // when the control is loaded inside one.
            if (null != this.ParentForm) {
                this.ParentForm.CancelButton = this.btnCancel;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MakeNextDefault() {
            // AcceptButton decides which button Enter presses. Each Make…Default call replaces the
            // previous choice and does nothing when there is no parent form.
            if (null != this.ParentForm) {
                this.ParentForm.AcceptButton = this.btnNext;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MakeBackDefault() {
            if (null != this.ParentForm) {
                this.ParentForm.AcceptButton = this.btnBack;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MakeCancelDefault() {
            if (null != this.ParentForm) {
                this.ParentForm.AcceptButton = this.btnCancel;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MakeFinishDefault() {
            if (null != this.ParentForm) {
                this.ParentForm.AcceptButton = this.btnFinish;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBack(string text, bool enabled) {
            // Sets text and enabled state together, so the controller can relabel or disable each
            // button per step.
            this.btnBack.Text = text;
            this.btnBack.Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetNext(string text, bool enabled) {
            this.btnNext.Text = text;
            this.btnNext.Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFinish(string text, bool enabled) {
            this.btnFinish.Text = text;
            this.btnFinish.Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCancel(string text, bool enabled) {
            this.btnCancel.Text = text;
            this.btnCancel.Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnBack_Click(object sender, System.EventArgs e) {
            // Click handlers only delegate to the controller; all navigation logic lives there.
            this.Controller.OnBackClicked();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnNext_Click(object sender, System.EventArgs e) {
            this.Controller.OnNextClicked();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnFinish_Click(object sender, System.EventArgs e) {
            this.Controller.OnFinishClicked();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.Controller.OnCancelClicked();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing
                        && (null != this.components)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.navigationPanel = new System.Windows.Forms.Panel();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnBack = new Infragistics.Win.Misc.UltraButton();
            this.btnNext = new Infragistics.Win.Misc.UltraButton();
            this.btnFinish = new Infragistics.Win.Misc.UltraButton();
            this.container = new System.Windows.Forms.Panel();
            this.navigationPanel.SuspendLayout();
            this.SuspendLayout();
            // navigationPanel
            this.navigationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.navigationPanel.Controls.Add(this.btnCancel);
            this.navigationPanel.Controls.Add(this.btnBack);
            this.navigationPanel.Controls.Add(this.btnNext);
            this.navigationPanel.Controls.Add(this.btnFinish);
            this.navigationPanel.Location = new System.Drawing.Point(110, 211);
            this.navigationPanel.Name = "navigationPanel";
            this.navigationPanel.Size = new System.Drawing.Size(356, 31);
            this.navigationPanel.TabIndex = 7;
            // btnCancel
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(278, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnBack
            this.btnBack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBack.Location = new System.Drawing.Point(9, 5);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "<< &Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // btnNext
            this.btnNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnNext.Location = new System.Drawing.Point(90, 5);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(87, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "&Next >>";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // btnFinish
            this.btnFinish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFinish.Location = new System.Drawing.Point(183, 5);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(89, 23);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "&Finish >|";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // container
            this.container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.container.Location = new System.Drawing.Point(0, 0);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(469, 245);
            this.container.TabIndex = 8;
            // WizardControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigationPanel);
            this.Controls.Add(this.container);
            this.Name = "WizardControl";
            this.Size = new System.Drawing.Size(469, 245);
            this.navigationPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These explicit interface members pass the logic layer's view properties through to the
        /// matching Control properties.
        /// </summary>
        bool Alrato.Ff.App.Logic.IControlView.Enabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.Enabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.Enabled = value;
            }
        }

        bool Alrato.Ff.App.Logic.IView.Visible {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.Visible = value;
            }
        }

        bool Alrato.Ff.App.Logic.IView.UseWaitCursor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.UseWaitCursor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.UseWaitCursor = value;
            }
        }

        public Alrato.Ff.App.Logic.WizardController Controller {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The double cast throws InvalidCastException when wizardControllerType names a
                // ControlControllerBase subclass that is not a WizardController.
                return ((Alrato.Ff.App.Logic.WizardController)(((Alrato.Ff.App.Logic.ControlControllerBase)(base.Controller))));
            }
        }
    }
}
