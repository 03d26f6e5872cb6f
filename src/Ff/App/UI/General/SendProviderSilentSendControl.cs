/*
 * Shows a company profile heading and progress panel, and starts a send by itself when the control
 * is first entered, with no OK press. The OK button is hidden and the close button reads as
 * Cancel. The sendStarted flag keeps later entries from starting the send again.
 */
using System;
using System.ComponentModel;
using Alrato.Ff.App.Logic;
using System.Windows.Forms;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.General {
	public class SendProviderSilentSendControl : ProgressControl, ISendProviderSilentProgressView {
		private readonly CompanyProfile companyProfile;
		/// <summary>
		/// Set on the first Enter so that refocusing the control never starts a second send.
		/// </summary>
		private bool sendStarted;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblCompanyProfile;

		public SendProviderSilentSendControl(CompanyProfile companyProfile) {
			InitializeComponent();

			checkBox1.Visible = false;
			txtCheckbox.Visible = false;

			this.lblCompanyProfile.Text = companyProfile.Name;
			this.body.Text = Dialogs.SendProviderSilent_Description;
			this.btnClose.Text = Dialogs.CancelButton;

			this.companyProfile = companyProfile;
		}

		/// <summary>
		/// Wired to Enter, not Load, despite the name; the send starts only on the first entry
		/// into the control.
		/// </summary>
		private void SendProviderSilentSendControl_Load(object sender, EventArgs e) {
			if (sendStarted) {
				return;
			}
			sendStarted = true;
			this.FormController.View.Text = Dialogs.SendProviderSilent_Title;
			this.pnlProgress.Visible = true;
			// Handles pending messages so the new title and the progress panel can repaint before
			// PerformOnOk runs.
			Application.DoEvents();
			// Stands in for a click on the hidden OK button.
			PerformOnOk(this, new EventArgs());
		}

		protected override ControlControllerBase CreateController() {
			return new SendProviderSilentSendController(this);
		}

		public new SendProviderSilentSendController Controller {
			get { return (SendProviderSilentSendController)base.Controller; }
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.lblCompanyProfile = new System.Windows.Forms.Label();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlProgress
			// 
			this.bm.SetBindingExpression(this.pnlProgress, null);
			this.pnlProgress.Location = new System.Drawing.Point(20, 64);
			// 
			// pnlButtons
			// 
			this.bm.SetBindingExpression(this.pnlButtons, null);
			this.pnlButtons.Location = new System.Drawing.Point(20, 101);
			this.pnlButtons.Size = new System.Drawing.Size(319, 44);
			// 
			// btnClose
			// 
			this.bm.SetBindingExpression(this.btnClose, null);
			this.btnClose.Location = new System.Drawing.Point(161, 11);
			// 
			// btnOK
			// 
			this.bm.SetBindingExpression(this.btnOK, null);
			this.btnOK.Location = new System.Drawing.Point(62, 11);
			this.btnOK.Visible = false;
			// 
			// body
			// 
			this.bm.SetBindingExpression(this.body, null);
			this.body.Location = new System.Drawing.Point(0, 28);
			// 
			// txtCheckbox
			// 
			this.bm.SetBindingExpression(this.txtCheckbox, null);
			this.txtCheckbox.Location = new System.Drawing.Point(20, 47);
			this.txtCheckbox.Size = new System.Drawing.Size(319, 17);
			// 
			// checkBox1
			// 
			this.bm.SetBindingExpression(this.checkBox1, null);
			this.checkBox1.Location = new System.Drawing.Point(0, 47);
			// 
			// lblCompanyProfile
			// 
			this.bm.SetBindingExpression(this.lblCompanyProfile, null);
			this.lblCompanyProfile.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCompanyProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCompanyProfile.Location = new System.Drawing.Point(0, 0);
			this.lblCompanyProfile.Name = "lblCompanyProfile";
			this.lblCompanyProfile.Size = new System.Drawing.Size(339, 28);
			this.lblCompanyProfile.TabIndex = 16;
			this.lblCompanyProfile.Text = "Company Profile";
			// 
			// SendProviderSilentSendControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.lblCompanyProfile);
			this.Name = "SendProviderSilentSendControl";
			this.Size = new System.Drawing.Size(339, 145);
			this.Enter += new System.EventHandler(this.SendProviderSilentSendControl_Load);
			this.Controls.SetChildIndex(this.lblCompanyProfile, 0);
			this.Controls.SetChildIndex(this.body, 0);
			this.Controls.SetChildIndex(this.checkBox1, 0);
			this.Controls.SetChildIndex(this.txtCheckbox, 0);
			this.Controls.SetChildIndex(this.pnlProgress, 0);
			this.Controls.SetChildIndex(this.pnlButtons, 0);
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
