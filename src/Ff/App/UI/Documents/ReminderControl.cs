/*
 * Provides a WinForms editing control for a reminder document, whose logic is handled by a
 * ReminderController created in CreateController. It shows a terms drop-down and four read-only
 * amount editors bound to the editing object. When the editing object changes, the drop-down is
 * set from the reminder's Terms under a guard flag, so the ValueChanged handler passes only user
 * selections to the controller. SetInfoBar decides whether the payment area is shown.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.WinForms.Editors;
using Alrato.Ff.Localization;

#endregion

namespace Alrato.Ff.App.UI.Documents
{
	public class ReminderControl : DocumentControlBase, IReminderView
	{
		#region Fields

		/// <summary>
		/// True only while OnEditingObjectChanged writes the drop-down value, so that programmatic
		/// change is not reported to the controller as a selection.
		/// </summary>
		private bool isSettingReminderTerms;

		private IContainer components;
		private ReminderItemsControl items;
		private ReminderTermsDropDown reminderTermsDropDown;
		private TableLayoutPanel tableLayoutPanel2;
		private WinfraLabel termsLabel;
		private TableLayoutPanel tableLayoutPanel3;
		private WinfraLabel feeLabel;
		private WinfraLabel interestLabel;
		private WinfraLabel claimLabel;
		private WinfraLabel totalClaimLabel;
		private WinfraNumericEditor claim;
		private WinfraNumericEditor totalFees;
		private WinfraNumericEditor totalInterest;
		private WinfraNumericEditor totalClaim;

		#endregion

		#region Constructor

		public ReminderControl()
		{
			InitializeComponent();

			SetDocumentNumberLabel(Voucher.GetVoucherName(typeof(Reminder)));
			termsLabel.Text = Dialogs.ReminderTermsShort + ":";
			claimLabel.Text = Dialogs.InitialClaim + ":";
			feeLabel.Text = Dialogs.Fee + ":";
			interestLabel.Text = Dialogs.Interest + ":";
			totalClaimLabel.Text = Dialogs.TotalClaim + ":";
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Creates a Controller instance.
		/// </summary>
		protected override ControlControllerBase CreateController()
		{
			return new ReminderController(this);
		}

		#endregion

		#region Properties

		public new ReminderController Controller
		{
			get { return (ReminderController)base.Controller; }
		}

		public ReminderItemsController Items
		{
			get { return items.Controller; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Loads the lists from the company profile.
		/// </summary>
		public override void LoadCompanyProfileRelatedLists(CompanyProfile companyProfile)
		{
			base.LoadCompanyProfileRelatedLists(companyProfile);

			// The profile's terms are assigned before Reload so the reloaded list reflects them.
			reminderTermsDropDown.ReminderTerms = companyProfile.ReminderTerms;
			reminderTermsDropDown.Reload();
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Occurs when the EditingObject property has changed.
		/// </summary>
		protected override void OnEditingObjectChanged()
		{
			base.OnEditingObjectChanged();

			// With no editing object, the drop-down keeps its previous value.
			if (EditingObject != null)
			{
				isSettingReminderTerms = true;
				// The finally block clears the flag even if the assignment throws; otherwise every
				// later user selection would be ignored.
				try
				{
					reminderTermsDropDown.Value = ((Reminder) EditingObject).Terms;
				}
				finally
				{
					isSettingReminderTerms = false;
				}
			}
		}

		#endregion

		#region Event Handlers

		private void reminderTermsDropDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (!isSettingReminderTerms)
			{
				Controller.ReminderTermsSelected(reminderTermsDropDown.Value);
			}
		}

		#endregion

		#region Public Methods

		public override void SetLocked(bool isLocked)
		{
			base.SetLocked(isLocked);
			// Runs after the base locking and sets the customer chooser read-only whatever
			// isLocked is, so it stays read-only even when the document is unlocked.
			CustomerChooser.View.ReadOnly = true;
		}

		public void SetCurrencyFormat(string formatString, string editMask)
		{
			// The same mask goes to all four amount editors, replacing the mask set in
			// InitializeComponent.
			claim.MaskInput = editMask;
			totalFees.MaskInput = editMask;
			totalInterest.MaskInput = editMask;
			totalClaim.MaskInput = editMask;
		}

		#endregion

		#region Overrides

		public override void SetInfoBar(string encodedText)
		{
			base.SetInfoBar(encodedText);			
			
			var reminder = Controller.SelectedObject as Reminder;
			// If nothing is selected or the selection is not a Reminder, the payment area keeps
			// its current state.
			if (reminder == null)
			{
				return;
			}

			// Rounding to four decimals treats tiny residues as paid: 0.00004 rounds to 0 and
			// hides the area, while 0.5 shows it.
			var mustPay = reminder.IsLocked && System.Math.Round(reminder.OutstandingAmount, 4) > 0 && reminder.Status == DocumentStatus.Sent;
			ShowRegisterPaymentButton(mustPay);			
		}

		#endregion

		private void ShowRegisterPaymentButton(bool show)
		{
			splitContainer2.Panel1Collapsed = !show;
			// The deposit button is hidden whether or not the panel is shown.
			btnRegisterDeposit.Hide();
		}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The amount editors are bound through bm to EditingObject property paths, so they follow
		/// whichever reminder is being edited.
		/// </summary>
		private void InitializeComponent()
		{
			this.items = new ReminderItemsControl();
			this.reminderTermsDropDown = new ReminderTermsDropDown();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.termsLabel = new WinfraLabel();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.feeLabel = new WinfraLabel();
			this.interestLabel = new WinfraLabel();
			this.claimLabel = new WinfraLabel();
			this.totalClaimLabel = new WinfraLabel();
			this.claim = new WinfraNumericEditor();
			this.totalFees = new WinfraNumericEditor();
			this.totalInterest = new WinfraNumericEditor();
			this.totalClaim = new WinfraNumericEditor();
			this.mainPanel.SuspendLayout();
			this.summaryPanel.SuspendLayout();
			this.moreOptionsPanel2.SuspendLayout();
			((ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((ISupportInitialize)(this.items)).BeginInit();
			((ISupportInitialize)(this.reminderTermsDropDown)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((ISupportInitialize)(this.claim)).BeginInit();
			((ISupportInitialize)(this.totalFees)).BeginInit();
			((ISupportInitialize)(this.totalInterest)).BeginInit();
			((ISupportInitialize)(this.totalClaim)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.bm.SetBindingExpression(this.mainPanel, null);
			this.mainPanel.Controls.Add(this.items);
			this.mainPanel.Size = new Size(851, 131);
			// 
			// summaryPanel
			// 
			this.bm.SetBindingExpression(this.summaryPanel, null);
			this.summaryPanel.Controls.Add(this.tableLayoutPanel3);
			this.summaryPanel.Size = new Size(254, 150);
			this.summaryPanel.Controls.SetChildIndex(this.tableLayoutPanel3, 0);
			// 
			// moreOptionsTopPanel
			// 
			this.bm.SetBindingExpression(this.moreOptionsTopPanel, null);
			this.moreOptionsTopPanel.Location = new Point(0, 0);
			this.moreOptionsTopPanel.Size = new Size(200, 0);
			// 
			// moreOptionsBottomPanel
			// 
			this.bm.SetBindingExpression(this.moreOptionsBottomPanel, null);
			this.moreOptionsBottomPanel.Location = new Point(0, 54);
			this.moreOptionsBottomPanel.Size = new Size(200, 0);
			// 
			// moreOptionsPanel2
			// 
			this.bm.SetBindingExpression(this.moreOptionsPanel2, null);
			this.moreOptionsPanel2.Controls.Add(this.tableLayoutPanel2);
			this.moreOptionsPanel2.Location = new Point(0, 81);
			this.moreOptionsPanel2.Size = new Size(200, 27);
			// 
			// splitContainer2
			// 
			this.bm.SetBindingExpression(this.splitContainer2, null);
			this.bm.SetBindingExpression(this.splitContainer2.Panel1, null);
			this.bm.SetBindingExpression(this.splitContainer2.Panel2, null);
			// 
			// btnRegisterPayment
			// 
			this.bm.SetBindingExpression(this.btnRegisterPayment, null);
			// 
			// btnRegisterDeposit
			// 
			this.bm.SetBindingExpression(this.btnRegisterDeposit, null);
			// 
			// items
			// 
			this.items.AutoSize = true;
			this.bm.SetBindingExpression(this.items, null);
			this.items.Cursor = Cursors.Default;
			this.items.Dirty = false;
			this.items.DisableSaveOnNoAccess = true;
			this.items.Dock = DockStyle.Fill;
			this.items.Location = new Point(0, 0);
			this.items.Name = "items";
			this.items.Size = new Size(851, 131);
			this.items.TabIndex = 7;
			// 
			// reminderTermsDropDown
			// 
			this.bm.SetBindingExpression(this.reminderTermsDropDown, null);
			this.reminderTermsDropDown.DataEnabled = true;
			this.reminderTermsDropDown.Dock = DockStyle.Fill;
			this.reminderTermsDropDown.Location = new Point(99, 3);
			this.reminderTermsDropDown.Name = "reminderTermsDropDown";
			this.reminderTermsDropDown.NoneSelectedText = null;
			this.reminderTermsDropDown.Size = new Size(112, 21);
			this.reminderTermsDropDown.TabIndex = 15;
			this.reminderTermsDropDown.ValueChanged += new System.EventHandler(this.reminderTermsDropDown_ValueChanged);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.bm.SetBindingExpression(this.tableLayoutPanel2, null);
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
			this.tableLayoutPanel2.Controls.Add(this.termsLabel, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.reminderTermsDropDown, 1, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Top;
			this.tableLayoutPanel2.Location = new Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel2.Size = new Size(200, 27);
			this.tableLayoutPanel2.TabIndex = 16;
			// 
			// termsLabel
			// 
			this.bm.SetBindingExpression(this.termsLabel, null);
			this.termsLabel.Location = new Point(3, 3);
			this.termsLabel.Name = "termsLabel";
			this.termsLabel.Size = new Size(90, 21);
			this.termsLabel.TabIndex = 8;
			this.termsLabel.Text = "Terms:";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.bm.SetBindingExpression(this.tableLayoutPanel3, null);
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel3.Controls.Add(this.feeLabel, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.interestLabel, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.claimLabel, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.totalClaimLabel, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.claim, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.totalFees, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.totalInterest, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.totalClaim, 1, 3);
			this.tableLayoutPanel3.Dock = DockStyle.Top;
			this.tableLayoutPanel3.Location = new Point(0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 4;
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel3.Size = new Size(254, 116);
			this.tableLayoutPanel3.TabIndex = 2;
			// 
			// feeLabel
			// 
			this.bm.SetBindingExpression(this.feeLabel, null);
			this.feeLabel.Location = new Point(3, 38);
			this.feeLabel.Name = "feeLabel";
			this.feeLabel.Size = new Size(76, 21);
			this.feeLabel.TabIndex = 8;
			this.feeLabel.Text = "Fee:";
			// 
			// interestLabel
			// 
			this.bm.SetBindingExpression(this.interestLabel, null);
			this.interestLabel.Location = new Point(3, 65);
			this.interestLabel.Name = "interestLabel";
			this.interestLabel.Size = new Size(76, 21);
			this.interestLabel.TabIndex = 8;
			this.interestLabel.Text = "Interest:";
			// 
			// claimLabel
			// 
			this.bm.SetBindingExpression(this.claimLabel, null);
			this.claimLabel.Location = new Point(3, 3);
			this.claimLabel.Name = "claimLabel";
			this.claimLabel.Size = new Size(108, 29);
			this.claimLabel.TabIndex = 8;
			this.claimLabel.Text = "Initial amount due:";
			// 
			// totalClaimLabel
			// 
			this.bm.SetBindingExpression(this.totalClaimLabel, null);
			this.totalClaimLabel.Location = new Point(3, 92);
			this.totalClaimLabel.Name = "totalClaimLabel";
			this.totalClaimLabel.Size = new Size(76, 21);
			this.totalClaimLabel.TabIndex = 8;
			this.totalClaimLabel.Text = "Total:";
			// 
			// claim
			// 
			this.claim.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.bm.SetBindingExpression(this.claim, "EditingObject.Claim");
			this.claim.Location = new Point(117, 7);
			this.claim.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
			this.claim.Name = "claim";
			this.claim.NumericType = NumericType.Decimal;
			this.claim.PromptChar = ' ';
			this.claim.ReadOnly = true;
			this.claim.Size = new Size(134, 21);
			this.claim.TabIndex = 9;
			// 
			// totalFees
			// 
			this.totalFees.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.bm.SetBindingExpression(this.totalFees, "EditingObject.TotalFees");
			this.totalFees.Location = new Point(117, 38);
			this.totalFees.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
			this.totalFees.Name = "totalFees";
			this.totalFees.NumericType = NumericType.Decimal;
			this.totalFees.PromptChar = ' ';
			this.totalFees.ReadOnly = true;
			this.totalFees.Size = new Size(134, 21);
			this.totalFees.TabIndex = 9;
			// 
			// totalInterest
			// 
			this.totalInterest.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.bm.SetBindingExpression(this.totalInterest, "EditingObject.TotalInterest");
			this.totalInterest.Location = new Point(117, 65);
			this.totalInterest.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
			this.totalInterest.Name = "totalInterest";
			this.totalInterest.NumericType = NumericType.Decimal;
			this.totalInterest.PromptChar = ' ';
			this.totalInterest.ReadOnly = true;
			this.totalInterest.Size = new Size(134, 21);
			this.totalInterest.TabIndex = 9;
			// 
			// totalClaim
			// 
			this.totalClaim.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.bm.SetBindingExpression(this.totalClaim, "EditingObject.TotalClaim");
			this.totalClaim.Location = new Point(117, 92);
			this.totalClaim.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
			this.totalClaim.Name = "totalClaim";
			this.totalClaim.NumericType = NumericType.Decimal;
			this.totalClaim.PromptChar = ' ';
			this.totalClaim.ReadOnly = true;
			this.totalClaim.Size = new Size(134, 21);
			this.totalClaim.StyleSetName = "Total";
			this.totalClaim.TabIndex = 9;
			// 
			// ReminderControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Name = "ReminderControl";
			this.ShowMoreOptions = false;
			this.ShowSalesItemCalculation = false;
			this.ShowSecondAddress = false;
			this.ShowSummary = false;
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.summaryPanel.ResumeLayout(false);
			this.summaryPanel.PerformLayout();
			this.moreOptionsPanel2.ResumeLayout(false);
			this.moreOptionsPanel2.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			((ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((ISupportInitialize)(this.items)).EndInit();
			((ISupportInitialize)(this.reminderTermsDropDown)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((ISupportInitialize)(this.claim)).EndInit();
			((ISupportInitialize)(this.totalFees)).EndInit();
			((ISupportInitialize)(this.totalInterest)).EndInit();
			((ISupportInitialize)(this.totalClaim)).EndInit();
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
