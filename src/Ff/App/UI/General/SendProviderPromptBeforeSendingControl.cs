/*
 * Shows a company profile's scheduled documents as a checklist so the user can pick which ones to
 * send now through providers set to prompt mode. The constructor sets the heading and button
 * texts, stores the profile and optional provider, and then fills the list through
 * PopulateCheckList and EnlistDocumentIfApplicable. Every enlisted document starts checked. The
 * controller created by CreateController reads the result through SelectedDocuments,
 * SelectedReminders, IgnoredDocuments and HasDocumentsToPromptFor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using System.Collections.Generic;
using System.Linq;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.General {
	public class SendProviderPromptBeforeSendingControl : ProgressControl, ISendProviderPromptBeforeSendingProgressView {

		private readonly CompanyProfile companyProfile;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblCompanyProfile;
		private System.Windows.Forms.CheckedListBox chklstDocuments;

		public SendProviderPromptBeforeSendingControl(CompanyProfile companyProfile, SendProvider sendProvider = null) {
			InitializeComponent();

			// This prompt does not use the checkbox and its caption from the base progress
			// control, so both are hidden.
			checkBox1.Visible = false;
			txtCheckbox.Visible = false;

			this.lblCompanyProfile.Text = companyProfile.Name;
			if (sendProvider != null) {
				this.lblCompanyProfile.Text +=  " - " + sendProvider.ActionName;
			}
			body.Text = Dialogs.SendProviderPrompt_Description;
			btnOK.Text = Dialogs.SendProviderPrompt_SendNow;
			btnClose.Text = Dialogs.SendProviderPrompt_SendLater;

			// Both fields must be set before PopulateCheckList runs, because the filter reads
			// SendProvider and, when that is null, walks companyProfile.SendProviders.
			this.companyProfile = companyProfile;
			SendProvider = sendProvider;

			PopulateCheckList(companyProfile.ScheduledDocuments);
		}

		private void SendProviderPromptBeforeSendingControl_Load(object sender, EventArgs e) {
			FormController.View.Text = Dialogs.SendProviderPrompt_Title + " - " + this.companyProfile.Name;
		}

		/// <summary>
		/// Cancelled documents are skipped. A null SendProvider means a document is listed if any
		/// of the profile's providers accepts it.
		/// </summary>
		private void PopulateCheckList(DataObjectCollection<Document> scheduledDocuments) {
			foreach (var scheduledDocument in scheduledDocuments) {
				if (scheduledDocument.Status != DocumentStatus.Cancelled) {
					if (SendProvider != null) { // Show document if applicable for this specific SendProvider
						EnlistDocumentIfApplicable(SendProvider, scheduledDocument);
					} else { // Show document if it's applicable for any of them
						foreach (var sendProvider in companyProfile.SendProviders) {
							// The break stops at the first provider that enlists the document, so
							// a document accepted by several providers is added only once.
							if (EnlistDocumentIfApplicable(sendProvider, scheduledDocument)) {
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A document is added, checked, only if the provider is in Prompt mode, its DocumentState
		/// has the Copy flag, and the document has no action yet for the provider's key. A provider
		/// whose types include "ReminderWithHistory" takes only Reminder documents, and any other
		/// provider takes only non-Reminder documents. For example, an Invoice offered to a
		/// reminder provider returns false. The method returns true only when it adds the document.
		/// </summary>
		private bool EnlistDocumentIfApplicable(SendProvider sendProvider, Document scheduledDocument) {
			if ((sendProvider.SendMode == SendMode.Prompt) && ((sendProvider.DocumentState & DocumentState.Copy) == DocumentState.Copy) && !scheduledDocument.ContainsSendProviderAction(sendProvider.Key)) {
				if (sendProvider.DocumentTypes.Contains("ReminderWithHistory", StringComparer.CurrentCultureIgnoreCase) && (scheduledDocument is Reminder)) {
					// Ensure that if sendProvider can only send Reminders, we only add Reminder types
					chklstDocuments.Items.Add(scheduledDocument, true);
					return true;
				} else if (!sendProvider.DocumentTypes.Contains("ReminderWithHistory", StringComparer.CurrentCultureIgnoreCase) && !(scheduledDocument is Reminder)) {
					chklstDocuments.Items.Add(scheduledDocument, true);
					return true;
				}
			}
			return false;
		}

		public IEnumerable<Document> SelectedDocuments {
			get {
				// Checked items outside invoice, credit note, cancellation note and reminder, or whose
				// account status is neither open nor closed, are silently left out of the send.
				foreach (var item in chklstDocuments.CheckedItems.OfType<Document>()) {
					if (item is Invoice || item is CreditNote || item is CancellationNote || item is Reminder) {
						var account = item as Alrato.Ff.Core.Entities.IAccountEntry;
						if (account.AccountStatus == AccountEntryStatus.Open || account.AccountStatus == AccountEntryStatus.Closed) {
							yield return item;
						}
					}
				}
			}
		}

		public IEnumerable<Reminder> SelectedReminders {
			// Unlike SelectedDocuments, this returns every checked Reminder with no account-status
			// filter.
			get { return chklstDocuments.CheckedItems.OfType<Reminder>().Select(item => item); }
		}

		public IEnumerable<Document> IgnoredDocuments {
			// Lists the documents that were shown but unchecked. Except compares with default
			// equality and also drops repeated items.
			get { return chklstDocuments.Items.OfType<Document>().Except(chklstDocuments.CheckedItems.OfType<Document>()); }
		}

		public bool HasDocumentsToPromptFor {
			// False when the filter enlisted nothing.
			get { return chklstDocuments.Items.Count > 0; }
		}

		private SendProvider _SendProvider;

		public SendProvider SendProvider {
			get { return _SendProvider; }
			private set { _SendProvider = value; }
		}

		protected override ControlControllerBase CreateController() {
			return new SendProviderPromptBeforeSendingController(this);
		}

		/// <summary>
		/// Hides the base Controller with a typed cast of the controller built in CreateController.
		/// </summary>
		public new SendProviderPromptBeforeSendingController Controller {
			get { return (SendProviderPromptBeforeSendingController)base.Controller; }
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.lblCompanyProfile = new System.Windows.Forms.Label();
			this.chklstDocuments = new System.Windows.Forms.CheckedListBox();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlProgress
			// 
			this.bm.SetBindingExpression(this.pnlProgress, null);
			this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlProgress.Location = new System.Drawing.Point(10, 280);
			this.pnlProgress.Size = new System.Drawing.Size(539, 37);
			// 
			// pnlButtons
			// 
			this.bm.SetBindingExpression(this.pnlButtons, null);
			this.pnlButtons.Location = new System.Drawing.Point(10, 317);
			this.pnlButtons.Size = new System.Drawing.Size(539, 32);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.bm.SetBindingExpression(this.btnClose, null);
			this.btnClose.Location = new System.Drawing.Point(453, 3);
			this.btnClose.Size = new System.Drawing.Size(86, 23);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.bm.SetBindingExpression(this.btnOK, null);
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Location = new System.Drawing.Point(361, 3);
			this.btnOK.Size = new System.Drawing.Size(86, 23);
			// 
			// body
			// 
			this.bm.SetBindingExpression(this.body, null);
			this.body.Location = new System.Drawing.Point(10, 38);
			this.body.Padding = new System.Drawing.Size(0, 3);
			this.body.Size = new System.Drawing.Size(539, 19);
			// 
			// txtCheckbox
			// 
			this.bm.SetBindingExpression(this.txtCheckbox, null);
			this.txtCheckbox.Dock = System.Windows.Forms.DockStyle.None;
			this.txtCheckbox.Location = new System.Drawing.Point(10, 57);
			this.txtCheckbox.Size = new System.Drawing.Size(82, 17);
			this.txtCheckbox.Visible = false;
			// 
			// checkBox1
			// 
			this.bm.SetBindingExpression(this.checkBox1, null);
			this.checkBox1.Location = new System.Drawing.Point(10, 57);
			this.checkBox1.Size = new System.Drawing.Size(20, 9);
			// 
			// lblCompanyProfile
			// 
			this.bm.SetBindingExpression(this.lblCompanyProfile, null);
			this.lblCompanyProfile.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCompanyProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCompanyProfile.Location = new System.Drawing.Point(10, 10);
			this.lblCompanyProfile.Name = "lblCompanyProfile";
			this.lblCompanyProfile.Size = new System.Drawing.Size(539, 28);
			this.lblCompanyProfile.TabIndex = 15;
			this.lblCompanyProfile.Text = "Company Profile";
			// 
			// chklstDocuments
			// 
			this.bm.SetBindingExpression(this.chklstDocuments, null);
			this.chklstDocuments.CheckOnClick = true;
			this.chklstDocuments.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.chklstDocuments.FormattingEnabled = true;
			this.chklstDocuments.Location = new System.Drawing.Point(10, 66);
			this.chklstDocuments.Name = "chklstDocuments";
			this.chklstDocuments.Size = new System.Drawing.Size(539, 214);
			this.chklstDocuments.TabIndex = 14;
			// 
			// SendProviderPromptBeforeSendingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.chklstDocuments);
			this.Controls.Add(this.lblCompanyProfile);
			this.Name = "SendProviderPromptBeforeSendingControl";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(559, 359);
			this.Load += new System.EventHandler(this.SendProviderPromptBeforeSendingControl_Load);
			this.Controls.SetChildIndex(this.pnlButtons, 0);
			this.Controls.SetChildIndex(this.lblCompanyProfile, 0);
			this.Controls.SetChildIndex(this.body, 0);
			this.Controls.SetChildIndex(this.txtCheckbox, 0);
			this.Controls.SetChildIndex(this.pnlProgress, 0);
			this.Controls.SetChildIndex(this.chklstDocuments, 0);
			this.Controls.SetChildIndex(this.checkBox1, 0);
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
