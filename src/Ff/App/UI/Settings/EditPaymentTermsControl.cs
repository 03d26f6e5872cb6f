/*
 * Edits one PaymentTerms entity in a WinForms control whose editors are bound through the binding
 * manager to paths under EditingObject, so SetDataBinding only has to assign that object. The
 * constructor builds the designer layout and turns the binding manager on. It then replaces the
 * designer label texts with localized ones. CreateController hands this view to an
 * EditPaymentTermsController.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI.Settings
{
    [ExcludeFromCodeCoverage]
    public class EditPaymentTermsControl : ControlBase, IEditPaymentTermsView
    {
        #region FIELDS

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel3;
        private UltraLabel nameLabel;
        private UltraLabel daysCreditLabel;
        private WinfraTextEditor tbName;
        private UltraLabel cashDiscountDaysLabel;
        private UltraLabel cashDiscountLabel;
        private UltraLabel textLabel;
        /// <summary>
        /// Bound in order to EditingObject.DaysCredit, CashDiscountDays and CashDiscountPercent,
        /// since the names do not tell them apart.
        /// </summary>
        private WinfraNumericEditor winfraNumericEditor1;
        private WinfraNumericEditor winfraNumericEditor2;
        private WinfraNumericEditor winfraNumericEditor3;
        private FormattedTextEditor textEditor;
        private FormattedTextEditor deliveryTermsEditor;
        private UltraLabel deliveryTermsLabel;

        #endregion

        #region CONSTRUCTION

        /// <summary>
        /// Constructor
        /// </summary>
        public EditPaymentTermsControl()
        {
            InitializeComponent();
            EnableBindingManager = true;

            // Runs after InitializeComponent so the localized texts, each with a trailing colon,
            // overwrite the fixed designer texts.
            nameLabel.Text = Dialogs.GeneralName + ":";
            daysCreditLabel.Text = Dialogs.DaysCredit + ":";
            cashDiscountDaysLabel.Text = Dialogs.CashDiscountDays + ":";
            cashDiscountLabel.Text = Dialogs.CashDiscount + ":";
            textLabel.Text = Dialogs.Text + ":";
            deliveryTermsLabel.Text = Dialogs.DeliveryTerms + ":";
        }

        /// <summary>
        /// Creates the controller
        /// </summary>
        /// <returns></returns>
        protected override Logic.ControlControllerBase CreateController()
        {
            return new EditPaymentTermsController(this);
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Controller
        /// </summary>
        public EditPaymentTermsController Controller
        {
            // The cast assumes base.Controller holds the instance built by CreateController.
            get { return (EditPaymentTermsController)base.Controller; }
        }

        #endregion

        #region METHODEN

        /// <summary>
        /// Sets the data binding
        /// </summary>
        /// <param name="paymentTerms">Payment terms</param>
        public void SetDataBinding(PaymentTerms paymentTerms)
        {
            // The editors' binding expressions name paths under EditingObject, such as
            // EditingObject.DaysCredit, so this object is what they resolve against.
            EditingObject = paymentTerms;
        }

        /// <summary>
        /// Called from controller
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="caption"></param>
        public void RegisterTemplateFunction(string functionName, string caption)
        {
            // Both formatted editors get the same function, so Text and DeliveryTerms offer
            // identical template choices.
            textEditor.AddFunction(functionName, caption);
            deliveryTermsEditor.AddFunction(functionName, caption);
        }

        #endregion

        #region DESIGNER

        /// <summary>
        /// Releases the used resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out six rows in two columns: labels in a fixed 150-pixel column and editors in the
        /// stretching one. The day editors accept up to three digits (mask nnn, 0 to 999). The
        /// percent editor is decimal with mask nn.nn %, for example 12.50.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.textEditor = new FormattedTextEditor();
            this.nameLabel = new UltraLabel();
            this.daysCreditLabel = new UltraLabel();
            this.tbName = new WinfraTextEditor();
            this.cashDiscountDaysLabel = new UltraLabel();
            this.cashDiscountLabel = new UltraLabel();
            this.textLabel = new UltraLabel();
            this.winfraNumericEditor1 = new WinfraNumericEditor();
            this.winfraNumericEditor2 = new WinfraNumericEditor();
            this.winfraNumericEditor3 = new WinfraNumericEditor();
            this.deliveryTermsEditor = new FormattedTextEditor();
            this.deliveryTermsLabel = new UltraLabel();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)(this.tbName)).BeginInit();
            ((ISupportInitialize)(this.winfraNumericEditor1)).BeginInit();
            ((ISupportInitialize)(this.winfraNumericEditor2)).BeginInit();
            ((ISupportInitialize)(this.winfraNumericEditor3)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // tableLayoutPanel3
            //
            this.tableLayoutPanel3.AutoSize = true;
            this.bm.SetBindingExpression(this.tableLayoutPanel3, null);
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.textEditor, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.nameLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.daysCreditLabel, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tbName, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.cashDiscountDaysLabel, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cashDiscountLabel, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.textLabel, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.winfraNumericEditor1, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.winfraNumericEditor2, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.winfraNumericEditor3, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.deliveryTermsEditor, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.deliveryTermsLabel, 0, 5);
            this.tableLayoutPanel3.Dock = DockStyle.Top;
            this.tableLayoutPanel3.Location = new Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.Size = new Size(474, 327);
            this.tableLayoutPanel3.TabIndex = 2;
            //
            // textEditor
            //
            this.bm.SetBindingExpression(this.textEditor, "EditingObject.Text");
            this.textEditor.Location = new Point(153, 108);
            this.textEditor.Name = "textEditor";
            this.textEditor.ReadOnly = false;
            this.textEditor.Size = new Size(318, 105);
            this.textEditor.TabIndex = 4;
            this.textEditor.Value = "";
            //
            // nameLabel
            //
            this.nameLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance1.TextVAlignAsString = "Middle";
            this.nameLabel.Appearance = appearance1;
            this.nameLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.nameLabel, null);
            this.nameLabel.Location = new Point(3, 3);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(144, 14);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Name:";
            //
            // daysCreditLabel
            //
            this.daysCreditLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance2.TextVAlignAsString = "Middle";
            this.daysCreditLabel.Appearance = appearance2;
            this.daysCreditLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.daysCreditLabel, null);
            this.daysCreditLabel.Location = new Point(3, 30);
            this.daysCreditLabel.Name = "daysCreditLabel";
            this.daysCreditLabel.Size = new Size(144, 14);
            this.daysCreditLabel.TabIndex = 1;
            this.daysCreditLabel.Text = "Days credit:";
            //
            // tbName
            //
            this.tbName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.tbName, "EditingObject.Name");
            this.tbName.DataReadOnly = false;
            this.tbName.Location = new Point(153, 3);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(318, 21);
            this.tbName.TabIndex = 0;
            //
            // cashDiscountDaysLabel
            //
            this.cashDiscountDaysLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance3.TextVAlignAsString = "Middle";
            this.cashDiscountDaysLabel.Appearance = appearance3;
            this.cashDiscountDaysLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.cashDiscountDaysLabel, null);
            this.cashDiscountDaysLabel.Location = new Point(3, 56);
            this.cashDiscountDaysLabel.Name = "cashDiscountDaysLabel";
            this.cashDiscountDaysLabel.Size = new Size(144, 14);
            this.cashDiscountDaysLabel.TabIndex = 1;
            this.cashDiscountDaysLabel.Text = "Cash discount days:";
            //
            // cashDiscountLabel
            //
            this.cashDiscountLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance4.TextVAlignAsString = "Middle";
            this.cashDiscountLabel.Appearance = appearance4;
            this.cashDiscountLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.cashDiscountLabel, null);
            this.cashDiscountLabel.Location = new Point(3, 82);
            this.cashDiscountLabel.Name = "cashDiscountLabel";
            this.cashDiscountLabel.Size = new Size(144, 14);
            this.cashDiscountLabel.TabIndex = 1;
            this.cashDiscountLabel.Text = "Cash discount:";
            //
            // textLabel
            //
            this.textLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance5.TextVAlignAsString = "Middle";
            this.textLabel.Appearance = appearance5;
            this.textLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.textLabel, null);
            this.textLabel.Location = new Point(3, 108);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new Size(144, 14);
            this.textLabel.TabIndex = 1;
            this.textLabel.Text = "Text:";
            //
            // winfraNumericEditor1
            //
            this.bm.SetBindingExpression(this.winfraNumericEditor1, "EditingObject.DaysCredit");
            this.winfraNumericEditor1.Location = new Point(153, 30);
            this.winfraNumericEditor1.MaskInput = "nnn";
            this.winfraNumericEditor1.MinValue = 0;
            this.winfraNumericEditor1.Name = "winfraNumericEditor1";
            this.winfraNumericEditor1.PromptChar = ' ';
            this.winfraNumericEditor1.Size = new Size(100, 21);
            this.winfraNumericEditor1.TabIndex = 1;
            //
            // winfraNumericEditor2
            //
            this.bm.SetBindingExpression(this.winfraNumericEditor2, "EditingObject.CashDiscountDays");
            this.winfraNumericEditor2.Location = new Point(153, 56);
            this.winfraNumericEditor2.MaskInput = "nnn";
            this.winfraNumericEditor2.MinValue = 0;
            this.winfraNumericEditor2.Name = "winfraNumericEditor2";
            this.winfraNumericEditor2.PromptChar = ' ';
            this.winfraNumericEditor2.Size = new Size(100, 21);
            this.winfraNumericEditor2.TabIndex = 2;
            //
            // winfraNumericEditor3
            //
            this.bm.SetBindingExpression(this.winfraNumericEditor3, "EditingObject.CashDiscountPercent");
            this.winfraNumericEditor3.FormatString = "";
            this.winfraNumericEditor3.Location = new Point(153, 82);
            this.winfraNumericEditor3.MaskInput = "nn.nn %";
            this.winfraNumericEditor3.MinValue = 0;
            this.winfraNumericEditor3.Name = "winfraNumericEditor3";
            this.winfraNumericEditor3.NumericType = NumericType.Decimal;
            this.winfraNumericEditor3.PromptChar = ' ';
            this.winfraNumericEditor3.Size = new Size(100, 21);
            this.winfraNumericEditor3.TabIndex = 3;
            //
            // deliveryTermsEditor
            //
            this.bm.SetBindingExpression(this.deliveryTermsEditor, "EditingObject.DeliveryTerms");
            this.deliveryTermsEditor.Location = new Point(153, 219);
            this.deliveryTermsEditor.Name = "deliveryTermsEditor";
            this.deliveryTermsEditor.ReadOnly = false;
            this.deliveryTermsEditor.Size = new Size(318, 105);
            this.deliveryTermsEditor.TabIndex = 4;
            this.deliveryTermsEditor.Value = "";
            //
            // deliveryTermsLabel
            //
            this.deliveryTermsLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance6.TextVAlignAsString = "Middle";
            this.deliveryTermsLabel.Appearance = appearance6;
            this.deliveryTermsLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.deliveryTermsLabel, null);
            this.deliveryTermsLabel.Location = new Point(3, 219);
            this.deliveryTermsLabel.Name = "deliveryTermsLabel";
            this.deliveryTermsLabel.Size = new Size(144, 14);
            this.deliveryTermsLabel.TabIndex = 1;
            this.deliveryTermsLabel.Text = "Delivery Terms:";
            //
            // EditPaymentTermsControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "EditPaymentTermsControl";
            this.Size = new Size(474, 391);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)(this.tbName)).EndInit();
            ((ISupportInitialize)(this.winfraNumericEditor1)).EndInit();
            ((ISupportInitialize)(this.winfraNumericEditor2)).EndInit();
            ((ISupportInitialize)(this.winfraNumericEditor3)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
