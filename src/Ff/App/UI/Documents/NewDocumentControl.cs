/*
 * Lets the user pick a number series for a new document and passes the choice to a
 * NewDocumentController, which CreateController supplies. The controller drives the view:
 * LoadNumberSeries fills the drop-down for one usage, SetCaption sets the header and
 * SetNumberSeries preselects an entry. OK sends the drop-down's current value to OnOk, and Cancel
 * calls OnCancel. Once the control is shown in a form, its buttons become that form's accept and
 * cancel buttons.
 */
using System;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.UI.General;

namespace Alrato.Ff.App.UI.Documents
{
    public class NewDocumentControl : ControlBase, INewDocumentView
    {
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
        private Alrato.WinForms.Editors.WinfraLabel lblHeader;
        private Alrato.WinForms.Editors.WinfraLabel numberSeriesLabel;
        private NumberSeriesDropDown numberSeriesDropDown1;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public NewDocumentControl()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // These localized texts are set after InitializeComponent, because the designer
            // assigns its own default texts there and would overwrite them.
            numberSeriesLabel.Text = Localization.Dialogs.NumberSeries + ":";
            btnOk.Text = Localization.Dialogs.OkButton;
            btnCancel.Text = Localization.Dialogs.CancelButton;
        }

        protected override ControlControllerBase CreateController()
        {
            return new NewDocumentController(this);
        }

        public NewDocumentController Controller
        {
            // The cast expects base.Controller to hold a NewDocumentController and throws
            // InvalidCastException if it holds another type.
            get { return (NewDocumentController)base.Controller; }
        }

        public void LoadNumberSeries(DataObjectCollection<NumberSeries> collection, NumberSeriesType usage)
        {
            // Usage and the collection are both assigned before Reload, so the reload sees the new
            // values.
            numberSeriesDropDown1.Usage = usage;
            numberSeriesDropDown1.NumberSeries = collection;
            numberSeriesDropDown1.Reload();
        }

        public void SetCaption(string caption)
        {
            lblHeader.Text = caption;
        }

        public void SetNumberSeries(NumberSeries numberSeries)
        {
            numberSeriesDropDown1.Value = numberSeries;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDocumentControl));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.lblHeader = new Alrato.WinForms.Editors.WinfraLabel();
            this.numberSeriesLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.numberSeriesDropDown1 = new Alrato.Ff.App.UI.General.NumberSeriesDropDown();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.numberSeriesDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.ultraPictureBox1, null);
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Image = ((object)(resources.GetObject("ultraPictureBox1.Image")));
            this.ultraPictureBox1.Location = new System.Drawing.Point(258, 3);
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            this.ultraPictureBox1.Size = new System.Drawing.Size(138, 143);
            this.ultraPictureBox1.TabIndex = 5;
            // 
            // lblHeader
            // 
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.SizeInPoints = 13F;
            this.lblHeader.Appearance = appearance2;
            this.bm.SetBindingExpression(this.lblHeader, null);
            this.lblHeader.Location = new System.Drawing.Point(16, 17);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(260, 23);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "New invoice";
            // 
            // numberSeriesLabel
            // 
            this.numberSeriesLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.numberSeriesLabel, null);
            this.numberSeriesLabel.Location = new System.Drawing.Point(16, 53);
            this.numberSeriesLabel.Name = "numberSeriesLabel";
            this.numberSeriesLabel.Size = new System.Drawing.Size(81, 14);
            this.numberSeriesLabel.TabIndex = 1;
            this.numberSeriesLabel.Text = "Number series:";
            // 
            // numberSeriesDropDown1
            // 
            this.bm.SetBindingExpression(this.numberSeriesDropDown1, null);
            this.numberSeriesDropDown1.DataEnabled = true;
            this.numberSeriesDropDown1.Location = new System.Drawing.Point(16, 73);
            this.numberSeriesDropDown1.Name = "numberSeriesDropDown1";
            this.numberSeriesDropDown1.NoneSelectedText = null;
            this.numberSeriesDropDown1.Size = new System.Drawing.Size(236, 21);
            this.numberSeriesDropDown1.TabIndex = 2;
            this.numberSeriesDropDown1.Usage = Alrato.Ff.Core.Entities.NumberSeriesType.None;
            // 
            // btnOk
            // 
            this.bm.SetBindingExpression(this.btnOk, null);
            this.btnOk.Location = new System.Drawing.Point(16, 112);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.bm.SetBindingExpression(this.btnCancel, null);
            this.btnCancel.Location = new System.Drawing.Point(97, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NewDocumentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.numberSeriesDropDown1);
            this.Controls.Add(this.numberSeriesLabel);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.ultraPictureBox1);
            this.Name = "NewDocumentControl";
            this.Size = new System.Drawing.Size(399, 149);
            ((System.ComponentModel.ISupportInitialize)(this.numberSeriesDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The explicit interface members forward to the control's own properties, so code using
        /// the view interfaces can toggle them.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // ParentForm is null until the control is hosted in a form, so the buttons are wired
            // only when the control is visible and has a parent. The base handler runs afterwards.
            if (Visible && ParentForm != null)
            {
                ParentForm.AcceptButton = btnOk;
                ParentForm.CancelButton = btnCancel;
            }
            base.OnVisibleChanged(e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Controller.OnOk(numberSeriesDropDown1.Value);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Controller.OnCancel();
        }

        public NumberSeries AutomaticNumberSeries
        {
            get
            {
                // With exactly one entry there is no real choice, so the current value is
                // returned. With zero entries or two or more, null is returned.
                if (numberSeriesDropDown1.Items.Count==1)
                    return numberSeriesDropDown1.Value;
                return null;
            }
        }

        #region IView
        bool IView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return UseWaitCursor; }
            set { UseWaitCursor = value; }
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, and the base class is
            // called in every case.
            if (disposing)
            {
                if (null != components)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
