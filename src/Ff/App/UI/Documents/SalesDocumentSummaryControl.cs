/*
 * Shows the totals of a sales document in one of two stacked layouts: a net layout (subtotal,
 * discount, net, VAT, gross) or a gross layout (subtotal, discount, gross, then either a derived
 * net and VAT or neither). A controller built by CreateController pushes figures in through the
 * Show methods, and discount edits flow back to it as a fraction through discount_ValueChanged.
 * Deposit and outstanding rows exist in both layouts and are always updated in pairs, so switching
 * layouts keeps them consistent. One flag records whether the last deposit or outstanding call
 * showed or hid rows.
 */
using System;
using System.Windows.Forms;

namespace Alrato.Ff.App.UI.Documents
{
    /// <summary>
    /// Control for showing the totals of a sales document.
    /// </summary>
    public class SalesDocumentSummaryControl : ControlBase, Ff.App.Logic.Documents.ISalesDocumentSummaryView
    {
        /// <summary>
        /// Starts false, but the constructor sets it to true before the control is used.
        /// </summary>
        bool depositsShowing = false;

        /// <summary>
        /// ShowDeposit, ShowOutstanding and the constructor set this to true; HideDeposit and
        /// HideOutstanding set it to false.
        /// </summary>
        private bool DepositsShowing 
        {
            get { return depositsShowing; }
            set { depositsShowing = value; }
        }

        /// <summary>
        /// Initializes a new instance of the SalesDocumentSummaryControl class.
        /// </summary>
        public SalesDocumentSummaryControl()
        {
            // Must run first, because it creates the labels assigned below; before it runs those
            // fields are null.
            this.InitializeComponent();
            grossTotalLabel.Text = Localization.Dialogs.Subtotal + ":";
            grossDiscountLabel.Text = Localization.Dialogs.Discount + ":";
            grossAfterDiscountLabel.Text = Localization.Dialogs.GrossTotal + ":";
            grossNetLabel.Text = Localization.Dialogs.GridNetTotal + ":";
            // The VAT label text comes from GetTaxName instead of a fixed resource string, and
            // both layouts use it.
            grossVatLabel.Text = this.GetTaxName() + ":";
            grossDepositLabel.Text = Localization.Dialogs.SalesDocumentSummaryDeposits + ":";
            grossOutstandingLabel.Text = Localization.Dialogs.SalesDocumentSummaryOutstandingAmount + ":";
            netSubTotalLabel.Text = Localization.Dialogs.Subtotal + ":";
            netDiscountLabel.Text = Localization.Dialogs.Discount + ":";
            netVatLabel.Text = this.GetTaxName() + ":";
            netTotalGrossLabel.Text = Localization.Dialogs.GrossTotal + ":";            
            netAmountAfterDiscountLabel.Text = Localization.Dialogs.GridNetTotal;            
            netDepositLabel.Text = Localization.Dialogs.SalesDocumentSummaryDeposits + ":";
            netOutstandingLabel.Text = Localization.Dialogs.SalesDocumentSummaryOutstandingAmount + ":";
            // Matches the designer, which leaves every deposit and outstanding row visible until a
            // Hide method is called.
            DepositsShowing = true;
        }

        /// <summary>
        /// The base class keeps the returned controller, and the Controller property below casts it
        /// back to this type.
        /// </summary>
        protected override Ff.App.Logic.ControlControllerBase CreateController()
        {
            return new Ff.App.Logic.Documents.SalesDocumentSummaryController(this);
        }

        public Ff.App.Logic.Documents.SalesDocumentSummaryController Controller
        {
            // The cast only succeeds while CreateController keeps returning a
            // SalesDocumentSummaryController.
            get { return (Ff.App.Logic.Documents.SalesDocumentSummaryController)base.Controller; }
        }

        /// <summary>
        /// Locks both discount editors together, so the lock holds whichever layout is visible now
        /// or later.
        /// </summary>
        public void SetLocked(bool locked)
        {
            this.discount1.ReadOnly = this.discount2.ReadOnly = locked;
        }

        /// <summary>
        /// Switches to the net layout and hides the gross one. All totals are taken as given; only
        /// the discount amount is worked out here. The discount arrives as a fraction and is shown
        /// as a percentage. For example, 200 before discount at 0.15 shows 15 in the discount box
        /// and -30 as the discount amount.
        /// </summary>
        public void ShowNet(decimal netTotalBeforeDiscount, decimal discount, decimal netTotal, decimal vatTotal, decimal grossTotal)
        {
            this.net.Visible = true;
            this.netOuterTable.Visible = true;
            this.gross.Visible = false;
            this.grossOuterTable.Visible = false;
            netBeforeDiscount1.Value = netTotalBeforeDiscount;
            discount1.Value = discount * 100;
            net1.Value = netTotal;
            vat1.Value = vatTotal;
            gross1.Value = grossTotal;
            discountAmount1.Value = -netTotalBeforeDiscount * discount;
        }

        /// <summary>
        /// Switches to the gross layout. Net is derived as gross minus VAT (119 gross with 19 VAT
        /// shows 100 net). It also re-shows the net and VAT rows, because ShowNoVat hides them.
        /// </summary>
        public void ShowGross(decimal grossTotalBeforeDiscount, decimal discount, decimal grossTotal, decimal vatTotal)
        {
            this.net.Visible = false;
            this.netOuterTable.Visible = false;
            this.gross.Visible = true;
            this.grossOuterTable.Visible = true;
            grossBeforeDiscount2.Value = grossTotalBeforeDiscount;
            this.discount2.Value = discount * 100;
            this.gross2.Value = grossTotal;
            this.net2.Value = grossTotal - vatTotal;
            this.vat2.Value = vatTotal;
            this.net2.Visible = this.grossNetLabel.Visible = true;
            this.vat2.Visible = this.grossVatLabel.Visible = true;
            this.discountAmount2.Value = -grossTotalBeforeDiscount * discount;
        }

        /// <summary>
        /// Reuses the gross layout but hides its net and VAT rows. net2 and vat2 keep whatever
        /// values they held before, unseen, until ShowGross writes them again.
        /// </summary>
        public void ShowNoVat(decimal totalBeforeDiscount, decimal discount, decimal total)
        {
            this.net.Visible = false;
            this.netOuterTable.Visible = false;
            this.gross.Visible = true;
            this.grossOuterTable.Visible = true;
            grossBeforeDiscount2.Value = totalBeforeDiscount;
            this.discount2.Value = discount * 100;
            this.gross2.Value = total;
            this.net2.Visible = this.grossNetLabel.Visible = false;
            this.vat2.Visible = this.grossVatLabel.Visible = false;
            this.discountAmount2.Value = -totalBeforeDiscount * discount;
        }

        /// <summary>
        /// The flag only picks the caption, deposits when true and payments when false. The amount
        /// and row visibility are the same in both cases, and both layouts are updated.
        /// </summary>
        public void ShowDeposit(decimal totalDeposit, bool deposit)
        {
            if (deposit)
            {
                this.netDepositLabel.Text = Localization.Dialogs.SalesDocumentSummaryDeposits + ":";
                this.grossDepositLabel.Text = Localization.Dialogs.SalesDocumentSummaryDeposits + ":";
            }
            else
            {
                this.netDepositLabel.Text = Localization.Dialogs.SalesDocumentSummaryPayments + ":";
                this.grossDepositLabel.Text = Localization.Dialogs.SalesDocumentSummaryPayments + ":";
            }
            this.netDepositAmount.Value = totalDeposit;
            this.grossDepositAmount.Value = totalDeposit;
            this.netDepositAmount.Show();
            this.grossDepositAmount.Show();
            this.netDepositLabel.Show();
            this.grossDepositLabel.Show();
            DepositsShowing = true;
        }

        /// <summary>
        /// Writes the same amount to both layouts and shows their rows. It also sets the shared
        /// flag to true.
        /// </summary>
        public void ShowOutstanding(decimal outstandingAmount)
        {
            this.netOutstandingAmount.Value = outstandingAmount;
            this.grossOutstandingAmount.Value = outstandingAmount;
            this.netOutstandingAmount.Show();
            this.grossOutstandingAmount.Show();
            this.netOutstandingLabel.Show();
            this.grossOutstandingLabel.Show();
            DepositsShowing = true;
        }

        /// <summary>
        /// Hides the deposit rows in both layouts and clears the shared flag, even if the
        /// outstanding rows are still visible.
        /// </summary>
        public void HideDeposit()
        {
            this.netDepositAmount.Hide();
            this.grossDepositAmount.Hide();
            this.netDepositLabel.Hide();
            this.grossDepositLabel.Hide();
            DepositsShowing = false;
        }

        /// <summary>
        /// Clears the same flag as HideDeposit, so after ShowDeposit then HideOutstanding the flag
        /// reads false while the deposit rows stay visible.
        /// </summary>
        public void HideOutstanding()
        {
            this.netOutstandingAmount.Hide();
            this.grossOutstandingAmount.Hide();
            this.netOutstandingLabel.Hide();
            this.grossOutstandingLabel.Hide();
            DepositsShowing = false;
        }

        /// <summary>
        /// Reflects the last Show or Hide call for deposits or outstanding, not the actual
        /// visibility of each row.
        /// </summary>
        public bool AreDepositsShowing()
        {
            return DepositsShowing;
        }

        /// <summary>
        /// Shared by discount1 and discount2 through the designer wiring. It turns the percentage
        /// back into a fraction: 12.5 becomes 0.125, and an empty editor value becomes 0.
        /// </summary>
        private void discount_ValueChanged(object sender, EventArgs e)
        {
            this.Controller.OnDiscountChanged((((Infragistics.Win.UltraWinEditors.UltraNumericEditor)sender).Value as decimal? ?? 0M) / 100);
        }

        /// <summary>
        /// Applies the mask to all 14 amount editors in both layouts. The two discount editors keep
        /// their percentage masks from the designer.
        /// </summary>
        public void SetCurrencyFormat(string formatString, string editMask)
        {
            this.vat2.MaskInput = editMask;
            this.grossBeforeDiscount2.MaskInput = editMask;
            this.gross2.MaskInput = editMask;
            this.net2.MaskInput = editMask;
            this.discountAmount2.MaskInput = editMask;
            this.netBeforeDiscount1.MaskInput = editMask;
            this.vat1.MaskInput = editMask;
            this.gross1.MaskInput = editMask;
            this.net1.MaskInput = editMask;
            this.discountAmount1.MaskInput = editMask;
            this.netDepositAmount.MaskInput = editMask;
            this.grossDepositAmount.MaskInput = editMask;
            this.netOutstandingAmount.MaskInput = editMask;
            this.grossOutstandingAmount.MaskInput = editMask;
        }

        /// <summary>
        /// Dispose only disposes this container when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Controls ending in 2 belong to the gross layout (gross and tableLayoutPanel2 inside
        /// grossOuterTable). Controls ending in 1 belong to the net layout (net and
        /// tableLayoutPanel1 inside netOuterTable).
        /// </summary>
        private TableLayoutPanel gross;
        private Alrato.WinForms.Editors.WinfraLabel grossVatLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor vat2;
        private Alrato.WinForms.Editors.WinfraLabel grossTotalLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor grossBeforeDiscount2;
        private TableLayoutPanel net;
        private Alrato.WinForms.Editors.WinfraLabel netTotalGrossLabel;
        private Alrato.WinForms.Editors.WinfraLabel netSubTotalLabel;
        private Alrato.WinForms.Editors.WinfraLabel netVatLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor netBeforeDiscount1;
        private Alrato.WinForms.Editors.WinfraNumericEditor vat1;
        private Alrato.WinForms.Editors.WinfraNumericEditor gross1;
        private Alrato.WinForms.Editors.WinfraLabel netDiscountLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor discount1;
        private Alrato.WinForms.Editors.WinfraNumericEditor net1;
        private Alrato.WinForms.Editors.WinfraLabel grossDiscountLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor discount2;
        private Alrato.WinForms.Editors.WinfraNumericEditor gross2;
        private Alrato.WinForms.Editors.WinfraLabel grossAfterDiscountLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor discountAmount2;
        private Alrato.WinForms.Editors.WinfraLabel netAmountAfterDiscountLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor discountAmount1;
        private Alrato.WinForms.Editors.WinfraLabel grossNetLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor net2;
        private Alrato.WinForms.Editors.WinfraLabel grossDepositLabel;
        private Alrato.WinForms.Editors.WinfraLabel grossOutstandingLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor grossDepositAmount;
        private TableLayoutPanel tableLayoutPanel2;
        private Alrato.WinForms.Editors.WinfraNumericEditor grossOutstandingAmount;
        private Alrato.WinForms.Editors.WinfraLabel netDepositLabel;
        private Alrato.WinForms.Editors.WinfraLabel netOutstandingLabel;
        private Alrato.WinForms.Editors.WinfraNumericEditor netDepositAmount;
        private TableLayoutPanel tableLayoutPanel1;
        private Alrato.WinForms.Editors.WinfraNumericEditor netOutstandingAmount;
        private TableLayoutPanel grossOuterTable;
        private TableLayoutPanel netOuterTable;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both outer tables fill the same area, and the net one starts hidden, so the gross layout
        /// shows until ShowNet is called. The label texts set here are replaced by the
        /// constructor's localized strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.gross = new System.Windows.Forms.TableLayoutPanel();
            this.grossTotalLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.grossBeforeDiscount2 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.grossDiscountLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.discount2 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.grossVatLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.grossAfterDiscountLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.vat2 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.gross2 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.discountAmount2 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.grossNetLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.net2 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.net = new System.Windows.Forms.TableLayoutPanel();
            this.discountAmount1 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.netAmountAfterDiscountLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.netSubTotalLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.netBeforeDiscount1 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.netDiscountLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.discount1 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.netTotalGrossLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.netVatLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.gross1 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.vat1 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.net1 = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.grossDepositLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.grossOutstandingLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.grossDepositAmount = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.grossOutstandingAmount = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.netDepositLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.netOutstandingLabel = new Alrato.WinForms.Editors.WinfraLabel();
            this.netDepositAmount = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.netOutstandingAmount = new Alrato.WinForms.Editors.WinfraNumericEditor();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grossOuterTable = new System.Windows.Forms.TableLayoutPanel();
            this.netOuterTable = new System.Windows.Forms.TableLayoutPanel();
            this.gross.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grossBeforeDiscount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.discount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vat2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gross2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.discountAmount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.net2)).BeginInit();
            this.net.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.discountAmount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.netBeforeDiscount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.discount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gross1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vat1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.net1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grossDepositAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grossOutstandingAmount)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.netDepositAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.netOutstandingAmount)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.grossOuterTable.SuspendLayout();
            this.netOuterTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gross
            // 
            this.gross.AutoSize = true;
            this.gross.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gross.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.gross, null);
            this.gross.ColumnCount = 3;
            this.gross.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gross.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.gross.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gross.Controls.Add(this.grossTotalLabel, 0, 0);
            this.gross.Controls.Add(this.grossBeforeDiscount2, 1, 0);
            this.gross.Controls.Add(this.grossDiscountLabel, 0, 1);
            this.gross.Controls.Add(this.discount2, 1, 1);
            this.gross.Controls.Add(this.grossVatLabel, 0, 5);
            this.gross.Controls.Add(this.grossAfterDiscountLabel, 0, 2);
            this.gross.Controls.Add(this.vat2, 1, 5);
            this.gross.Controls.Add(this.gross2, 1, 2);
            this.gross.Controls.Add(this.discountAmount2, 2, 1);
            this.gross.Controls.Add(this.grossNetLabel, 0, 4);
            this.gross.Controls.Add(this.net2, 1, 4);
            this.gross.Location = new System.Drawing.Point(0, 0);
            this.gross.Margin = new System.Windows.Forms.Padding(0);
            this.gross.Name = "gross";
            this.gross.RowCount = 6;
            this.gross.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gross.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gross.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gross.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gross.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gross.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gross.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gross.Size = new System.Drawing.Size(296, 135);
            this.gross.TabIndex = 2;
            // 
            // grossTotalLabel
            // 
            this.grossTotalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossTotalLabel, null);
            this.grossTotalLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grossTotalLabel.Location = new System.Drawing.Point(3, 3);
            this.grossTotalLabel.Name = "grossTotalLabel";
            this.grossTotalLabel.Size = new System.Drawing.Size(95, 21);
            this.grossTotalLabel.TabIndex = 4;
            this.grossTotalLabel.Text = "Sum:";
            // 
            // grossBeforeDiscount2
            // 
            this.grossBeforeDiscount2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossBeforeDiscount2, null);
            this.gross.SetColumnSpan(this.grossBeforeDiscount2, 2);
            this.grossBeforeDiscount2.Location = new System.Drawing.Point(104, 3);
            this.grossBeforeDiscount2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.grossBeforeDiscount2.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.grossBeforeDiscount2.Name = "grossBeforeDiscount2";
            this.grossBeforeDiscount2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.grossBeforeDiscount2.PromptChar = ' ';
            this.grossBeforeDiscount2.ReadOnly = true;
            this.grossBeforeDiscount2.Size = new System.Drawing.Size(189, 21);
            this.grossBeforeDiscount2.TabIndex = 0;
            // 
            // grossDiscountLabel
            // 
            this.grossDiscountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossDiscountLabel, null);
            this.grossDiscountLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grossDiscountLabel.Location = new System.Drawing.Point(3, 30);
            this.grossDiscountLabel.Name = "grossDiscountLabel";
            this.grossDiscountLabel.Size = new System.Drawing.Size(95, 21);
            this.grossDiscountLabel.TabIndex = 6;
            this.grossDiscountLabel.Text = "Discount:";
            // 
            // discount2
            // 
            this.discount2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.discount2, null);
            this.discount2.Location = new System.Drawing.Point(104, 30);
            this.discount2.MaskInput = "nn.nn%";
            this.discount2.Name = "discount2";
            this.discount2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.discount2.PromptChar = ' ';
            this.discount2.Size = new System.Drawing.Size(64, 21);
            this.discount2.TabIndex = 1;
            this.discount2.ValueChanged += new System.EventHandler(this.discount_ValueChanged);
            // 
            // grossVatLabel
            // 
            this.grossVatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossVatLabel, null);
            this.grossVatLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grossVatLabel.Location = new System.Drawing.Point(3, 111);
            this.grossVatLabel.Name = "grossVatLabel";
            this.grossVatLabel.Size = new System.Drawing.Size(95, 21);
            this.grossVatLabel.TabIndex = 2;
            this.grossVatLabel.Text = "VAT:";
            // 
            // grossAfterDiscountLabel
            // 
            this.grossAfterDiscountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossAfterDiscountLabel, null);
            this.grossAfterDiscountLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grossAfterDiscountLabel.Location = new System.Drawing.Point(3, 57);
            this.grossAfterDiscountLabel.Name = "grossAfterDiscountLabel";
            this.grossAfterDiscountLabel.Size = new System.Drawing.Size(95, 21);
            this.grossAfterDiscountLabel.TabIndex = 7;
            this.grossAfterDiscountLabel.Text = "Amount after discount:";
            // 
            // vat2
            // 
            this.vat2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.vat2, null);
            this.gross.SetColumnSpan(this.vat2, 2);
            this.vat2.Location = new System.Drawing.Point(104, 111);
            this.vat2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.vat2.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.vat2.Name = "vat2";
            this.vat2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.vat2.PromptChar = ' ';
            this.vat2.ReadOnly = true;
            this.vat2.Size = new System.Drawing.Size(189, 21);
            this.vat2.TabIndex = 5;
            // 
            // gross2
            // 
            this.gross2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.gross2, null);
            this.gross.SetColumnSpan(this.gross2, 2);
            this.gross2.Location = new System.Drawing.Point(104, 57);
            this.gross2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.gross2.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.gross2.Name = "gross2";
            this.gross2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.gross2.PromptChar = ' ';
            this.gross2.ReadOnly = true;
            this.gross2.Size = new System.Drawing.Size(189, 21);
            this.gross2.StyleSetName = "Total";
            this.gross2.TabIndex = 3;
            // 
            // discountAmount2
            // 
            this.discountAmount2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.discountAmount2, null);
            this.discountAmount2.Location = new System.Drawing.Point(174, 30);
            this.discountAmount2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.discountAmount2.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.discountAmount2.Name = "discountAmount2";
            this.discountAmount2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.discountAmount2.PromptChar = ' ';
            this.discountAmount2.ReadOnly = true;
            this.discountAmount2.Size = new System.Drawing.Size(119, 21);
            this.discountAmount2.TabIndex = 2;
            // 
            // grossNetLabel
            // 
            this.grossNetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossNetLabel, null);
            this.grossNetLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grossNetLabel.Location = new System.Drawing.Point(3, 84);
            this.grossNetLabel.Name = "grossNetLabel";
            this.grossNetLabel.Size = new System.Drawing.Size(95, 21);
            this.grossNetLabel.TabIndex = 7;
            this.grossNetLabel.Text = "Net total:";
            // 
            // net2
            // 
            this.net2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.net2, null);
            this.gross.SetColumnSpan(this.net2, 2);
            this.net2.Location = new System.Drawing.Point(104, 84);
            this.net2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.net2.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.net2.Name = "net2";
            this.net2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.net2.PromptChar = ' ';
            this.net2.ReadOnly = true;
            this.net2.Size = new System.Drawing.Size(189, 21);
            this.net2.TabIndex = 4;
            // 
            // net
            // 
            this.net.AutoSize = true;
            this.net.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.net.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.net, null);
            this.net.ColumnCount = 3;
            this.net.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.net.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.net.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.net.Controls.Add(this.discountAmount1, 2, 1);
            this.net.Controls.Add(this.netAmountAfterDiscountLabel, 0, 2);
            this.net.Controls.Add(this.netSubTotalLabel, 0, 0);
            this.net.Controls.Add(this.netBeforeDiscount1, 1, 0);
            this.net.Controls.Add(this.netDiscountLabel, 0, 1);
            this.net.Controls.Add(this.discount1, 1, 1);
            this.net.Controls.Add(this.netTotalGrossLabel, 0, 4);
            this.net.Controls.Add(this.netVatLabel, 0, 3);
            this.net.Controls.Add(this.gross1, 1, 4);
            this.net.Controls.Add(this.vat1, 1, 3);
            this.net.Controls.Add(this.net1, 1, 2);
            this.net.Location = new System.Drawing.Point(0, 0);
            this.net.Margin = new System.Windows.Forms.Padding(0);
            this.net.Name = "net";
            this.net.RowCount = 5;
            this.net.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.net.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.net.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.net.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.net.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.net.Size = new System.Drawing.Size(296, 135);
            this.net.TabIndex = 3;
            this.net.Visible = false;
            // 
            // discountAmount1
            // 
            this.discountAmount1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.discountAmount1, null);
            this.discountAmount1.Location = new System.Drawing.Point(174, 30);
            this.discountAmount1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.discountAmount1.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.discountAmount1.Name = "discountAmount1";
            this.discountAmount1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.discountAmount1.PromptChar = ' ';
            this.discountAmount1.ReadOnly = true;
            this.discountAmount1.Size = new System.Drawing.Size(119, 21);
            this.discountAmount1.TabIndex = 2;
            // 
            // netAmountAfterDiscountLabel
            // 
            this.netAmountAfterDiscountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netAmountAfterDiscountLabel, null);
            this.netAmountAfterDiscountLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.netAmountAfterDiscountLabel.Location = new System.Drawing.Point(3, 57);
            this.netAmountAfterDiscountLabel.Name = "netAmountAfterDiscountLabel";
            this.netAmountAfterDiscountLabel.Size = new System.Drawing.Size(95, 21);
            this.netAmountAfterDiscountLabel.TabIndex = 8;
            this.netAmountAfterDiscountLabel.Text = "Amount after discount:";
            // 
            // netSubTotalLabel
            // 
            this.netSubTotalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netSubTotalLabel, null);
            this.netSubTotalLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.netSubTotalLabel.Location = new System.Drawing.Point(3, 3);
            this.netSubTotalLabel.Name = "netSubTotalLabel";
            this.netSubTotalLabel.Size = new System.Drawing.Size(95, 21);
            this.netSubTotalLabel.TabIndex = 0;
            this.netSubTotalLabel.Text = "Subtotal:";
            // 
            // netBeforeDiscount1
            // 
            this.netBeforeDiscount1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netBeforeDiscount1, null);
            this.net.SetColumnSpan(this.netBeforeDiscount1, 2);
            this.netBeforeDiscount1.Location = new System.Drawing.Point(104, 3);
            this.netBeforeDiscount1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.netBeforeDiscount1.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.netBeforeDiscount1.Name = "netBeforeDiscount1";
            this.netBeforeDiscount1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.netBeforeDiscount1.PromptChar = ' ';
            this.netBeforeDiscount1.ReadOnly = true;
            this.netBeforeDiscount1.Size = new System.Drawing.Size(189, 21);
            this.netBeforeDiscount1.TabIndex = 0;
            // 
            // netDiscountLabel
            // 
            this.netDiscountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netDiscountLabel, null);
            this.netDiscountLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.netDiscountLabel.Location = new System.Drawing.Point(3, 30);
            this.netDiscountLabel.Name = "netDiscountLabel";
            this.netDiscountLabel.Size = new System.Drawing.Size(95, 21);
            this.netDiscountLabel.TabIndex = 6;
            this.netDiscountLabel.Text = "Discount:";
            // 
            // discount1
            // 
            this.discount1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.discount1, null);
            this.discount1.Location = new System.Drawing.Point(104, 30);
            this.discount1.MaskInput = "nnn.nn %";
            this.discount1.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.discount1.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.discount1.Name = "discount1";
            this.discount1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.discount1.PromptChar = ' ';
            this.discount1.Size = new System.Drawing.Size(64, 21);
            this.discount1.TabIndex = 1;
            this.discount1.ValueChanged += new System.EventHandler(this.discount_ValueChanged);
            // 
            // netTotalGrossLabel
            // 
            this.netTotalGrossLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netTotalGrossLabel, null);
            this.netTotalGrossLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.netTotalGrossLabel.Location = new System.Drawing.Point(3, 111);
            this.netTotalGrossLabel.Name = "netTotalGrossLabel";
            this.netTotalGrossLabel.Size = new System.Drawing.Size(95, 21);
            this.netTotalGrossLabel.TabIndex = 4;
            this.netTotalGrossLabel.Text = "Sum:";
            // 
            // netVatLabel
            // 
            this.netVatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netVatLabel, null);
            this.netVatLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.netVatLabel.Location = new System.Drawing.Point(3, 84);
            this.netVatLabel.Name = "netVatLabel";
            this.netVatLabel.Size = new System.Drawing.Size(95, 21);
            this.netVatLabel.TabIndex = 2;
            this.netVatLabel.Text = "VAT:";
            // 
            // gross1
            // 
            this.gross1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.gross1, null);
            this.net.SetColumnSpan(this.gross1, 2);
            this.gross1.Location = new System.Drawing.Point(104, 111);
            this.gross1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.gross1.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.gross1.Name = "gross1";
            this.gross1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.gross1.PromptChar = ' ';
            this.gross1.ReadOnly = true;
            this.gross1.Size = new System.Drawing.Size(189, 21);
            this.gross1.StyleSetName = "Total";
            this.gross1.TabIndex = 5;
            // 
            // vat1
            // 
            this.vat1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.vat1, null);
            this.net.SetColumnSpan(this.vat1, 2);
            this.vat1.Location = new System.Drawing.Point(104, 84);
            this.vat1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.vat1.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.vat1.Name = "vat1";
            this.vat1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.vat1.PromptChar = ' ';
            this.vat1.ReadOnly = true;
            this.vat1.Size = new System.Drawing.Size(189, 21);
            this.vat1.TabIndex = 4;
            // 
            // net1
            // 
            this.net1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.net1, null);
            this.net.SetColumnSpan(this.net1, 2);
            this.net1.Location = new System.Drawing.Point(104, 57);
            this.net1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.net1.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.net1.Name = "net1";
            this.net1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.net1.PromptChar = ' ';
            this.net1.ReadOnly = true;
            this.net1.Size = new System.Drawing.Size(189, 21);
            this.net1.TabIndex = 3;
            // 
            // grossDepositLabel
            // 
            this.grossDepositLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossDepositLabel, null);
            this.grossDepositLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grossDepositLabel.Location = new System.Drawing.Point(3, 3);
            this.grossDepositLabel.Name = "grossDepositLabel";
            this.grossDepositLabel.Size = new System.Drawing.Size(95, 21);
            this.grossDepositLabel.TabIndex = 5;
            this.grossDepositLabel.Text = "Deposit:";
            // 
            // grossOutstandingLabel
            // 
            this.grossOutstandingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossOutstandingLabel, null);
            this.grossOutstandingLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grossOutstandingLabel.Location = new System.Drawing.Point(3, 30);
            this.grossOutstandingLabel.Name = "grossOutstandingLabel";
            this.grossOutstandingLabel.Size = new System.Drawing.Size(95, 21);
            this.grossOutstandingLabel.TabIndex = 5;
            this.grossOutstandingLabel.Text = "Outstanding Amt:";
            // 
            // grossDepositAmount
            // 
            this.grossDepositAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossDepositAmount, null);
            this.tableLayoutPanel2.SetColumnSpan(this.grossDepositAmount, 2);
            this.grossDepositAmount.Location = new System.Drawing.Point(104, 3);
            this.grossDepositAmount.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.grossDepositAmount.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.grossDepositAmount.Name = "grossDepositAmount";
            this.grossDepositAmount.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.grossDepositAmount.PromptChar = ' ';
            this.grossDepositAmount.ReadOnly = true;
            this.grossDepositAmount.Size = new System.Drawing.Size(189, 21);
            this.grossDepositAmount.TabIndex = 4;
            // 
            // grossOutstandingAmount
            // 
            this.grossOutstandingAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.grossOutstandingAmount, null);
            this.tableLayoutPanel2.SetColumnSpan(this.grossOutstandingAmount, 2);
            this.grossOutstandingAmount.Location = new System.Drawing.Point(104, 30);
            this.grossOutstandingAmount.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.grossOutstandingAmount.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.grossOutstandingAmount.Name = "grossOutstandingAmount";
            this.grossOutstandingAmount.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.grossOutstandingAmount.PromptChar = ' ';
            this.grossOutstandingAmount.ReadOnly = true;
            this.grossOutstandingAmount.Size = new System.Drawing.Size(189, 21);
            this.grossOutstandingAmount.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.tableLayoutPanel2, null);
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.grossOutstandingAmount, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.grossDepositAmount, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.grossOutstandingLabel, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.grossDepositLabel, 0, 6);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 135);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 8;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(296, 54);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // netDepositLabel
            // 
            this.netDepositLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netDepositLabel, null);
            this.netDepositLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.netDepositLabel.Location = new System.Drawing.Point(3, 3);
            this.netDepositLabel.Name = "netDepositLabel";
            this.netDepositLabel.Size = new System.Drawing.Size(95, 23);
            this.netDepositLabel.TabIndex = 5;
            this.netDepositLabel.Text = "Deposit";
            // 
            // netOutstandingLabel
            // 
            this.netOutstandingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netOutstandingLabel, null);
            this.netOutstandingLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.netOutstandingLabel.Location = new System.Drawing.Point(3, 32);
            this.netOutstandingLabel.Name = "netOutstandingLabel";
            this.netOutstandingLabel.Size = new System.Drawing.Size(95, 23);
            this.netOutstandingLabel.TabIndex = 5;
            this.netOutstandingLabel.Text = "Outstanding Amt:";
            // 
            // netDepositAmount
            // 
            this.netDepositAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netDepositAmount, null);
            this.tableLayoutPanel1.SetColumnSpan(this.netDepositAmount, 2);
            this.netDepositAmount.Location = new System.Drawing.Point(104, 4);
            this.netDepositAmount.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.netDepositAmount.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.netDepositAmount.Name = "netDepositAmount";
            this.netDepositAmount.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.netDepositAmount.PromptChar = ' ';
            this.netDepositAmount.ReadOnly = true;
            this.netDepositAmount.Size = new System.Drawing.Size(189, 21);
            this.netDepositAmount.TabIndex = 4;
            // 
            // netOutstandingAmount
            // 
            this.netOutstandingAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.netOutstandingAmount, null);
            this.tableLayoutPanel1.SetColumnSpan(this.netOutstandingAmount, 2);
            this.netOutstandingAmount.Location = new System.Drawing.Point(104, 33);
            this.netOutstandingAmount.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.netOutstandingAmount.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
            this.netOutstandingAmount.Name = "netOutstandingAmount";
            this.netOutstandingAmount.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.netOutstandingAmount.PromptChar = ' ';
            this.netOutstandingAmount.ReadOnly = true;
            this.netOutstandingAmount.Size = new System.Drawing.Size(189, 21);
            this.netOutstandingAmount.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.tableLayoutPanel1, null);
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.netOutstandingAmount, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.netDepositAmount, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.netOutstandingLabel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.netDepositLabel, 0, 5);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 135);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(296, 58);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // grossOuterTable
            // 
            this.grossOuterTable.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.grossOuterTable, null);
            this.grossOuterTable.ColumnCount = 1;
            this.grossOuterTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.grossOuterTable.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.grossOuterTable.Controls.Add(this.gross, 0, 0);
            this.grossOuterTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grossOuterTable.Location = new System.Drawing.Point(0, 0);
            this.grossOuterTable.Margin = new System.Windows.Forms.Padding(0);
            this.grossOuterTable.Name = "grossOuterTable";
            this.grossOuterTable.RowCount = 2;
            this.grossOuterTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.grossOuterTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.grossOuterTable.Size = new System.Drawing.Size(302, 211);
            this.grossOuterTable.TabIndex = 6;
            // 
            // netOuterTable
            // 
            this.netOuterTable.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.netOuterTable, null);
            this.netOuterTable.ColumnCount = 1;
            this.netOuterTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.netOuterTable.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.netOuterTable.Controls.Add(this.net, 0, 0);
            this.netOuterTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.netOuterTable.Location = new System.Drawing.Point(0, 0);
            this.netOuterTable.Margin = new System.Windows.Forms.Padding(0);
            this.netOuterTable.Name = "netOuterTable";
            this.netOuterTable.RowCount = 2;
            this.netOuterTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.netOuterTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.netOuterTable.Size = new System.Drawing.Size(302, 211);
            this.netOuterTable.TabIndex = 7;
            this.netOuterTable.Visible = false;
            // 
            // SalesDocumentSummaryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.grossOuterTable);
            this.Controls.Add(this.netOuterTable);
            this.Name = "SalesDocumentSummaryControl";
            this.Size = new System.Drawing.Size(302, 211);
            this.gross.ResumeLayout(false);
            this.gross.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grossBeforeDiscount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.discount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vat2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gross2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.discountAmount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.net2)).EndInit();
            this.net.ResumeLayout(false);
            this.net.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.discountAmount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.netBeforeDiscount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.discount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gross1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vat1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.net1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grossDepositAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grossOutstandingAmount)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.netDepositAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.netOutstandingAmount)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grossOuterTable.ResumeLayout(false);
            this.grossOuterTable.PerformLayout();
            this.netOuterTable.ResumeLayout(false);
            this.netOuterTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
