/*
 * A WinForms user control that collects the parts of an outgoing email and exposes them through
 * the ISendEmailView properties: sender, recipient, subject, formatted body, delivery options and
 * the cancellation-note flag. It creates its own SendEmailController and passes the OK and Cancel
 * clicks to it, so this class only reads and writes widget state. Callers supply the address lists
 * through the two Load methods, which preselect the first entry when nothing is chosen. The
 * constructor replaces the designer's English captions with localized text.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	public class SendEmailControl : ControlBase, ISendEmailView
	{
		public SendEmailControl()
		{
			InitializeComponent();

			// These captions must be set after InitializeComponent, because the labels and check
			// boxes do not exist before it runs.
			this.senderLabel.Text = Dialogs.EmailSender + ":";
			this.recipientLabel.Text = Dialogs.EmailReceipient + ":";
			this.subjectLabel.Text = Dialogs.EmailSubject + ":";
			this.bodyLabel.Text = Dialogs.EmailBody + ":";
			this.requestReadReceipt.Text = Dialogs.EmailRequestReadReceipt;
			this.requestDeliveryNotifications.Text = Dialogs.RequestDeliveryNotifications;
			this.sendBlindCopyToSender.Text = Dialogs.SendBlindCopyToSenderAddress;
			// The blind copy to the sender starts checked, while both receipt options keep the
			// designer default.
			this.sendBlindCopyToSender.Checked = true;
			this.chkCancellation.Text = Strings.CancellationNoteCheckBox;
            // The user setting gives the first visibility of this box, and ShowCheckCancellation
            // can change it later.
            this.chkCancellation.Visible = UserSettings.Default.EnableCancellationNotes;
            this.btnOK.Text = Dialogs.OkButton;
            this.btnCancel.Text = Dialogs.CancelButton;
		}

        protected override ControlControllerBase CreateController()
        {
            // The Controller property casts the base controller back to SendEmailController, so
            // this factory must return that type.
            return new SendEmailController(this);
        }

		public new SendEmailController Controller
		{
			get { return (SendEmailController)base.Controller; }
		}

		public string Sender
		{
			get 
			{
				// If the dropdown has matched an address object, its Address is used. Otherwise
				// the text typed into the editable dropdown is returned, with spaces trimmed.
				if (this.senderEditor.Value == null)
				{
					return this.senderEditor.Text.Trim();
				}
				else
				{
					return this.senderEditor.Value.Address;
				}
			}
			set { this.senderEditor.Text = value; }
		}

		public string Recipient
		{
            get 
			{
				if (this.recipientEditor.Value == null)
				{
					// Unlike Sender, free-typed recipient text is returned without trimming.
					return this.recipientEditor.Text;
				}
				else
				{
					return this.recipientEditor.Value.Address;
				}
			}
			set { this.recipientEditor.Text = value; }
		}

		public string Subject
		{
			get { return this.subjectEditor.Text; }
			set { this.subjectEditor.Text = value; }
		}

		public string Body
		{
			get { return this.bodyEditor.Value; }
			set { this.bodyEditor.Value = value; }
		}

		/// <summary>
		/// No widget shows this flag, so it only keeps whatever value the controller sets.
		/// </summary>
		private bool documentIsCopy;

		public bool DocumentIsCopy
		{
			get { return documentIsCopy; }
			set { documentIsCopy = value; }
		}

		public bool RequestReadReceipt
		{
			get { return this.requestReadReceipt.Checked; }
			set { this.requestReadReceipt.Checked = value; }
		}

		public bool RequestDeliveryNotifications
		{
			get { return this.requestDeliveryNotifications.Checked; }
			set { this.requestDeliveryNotifications.Checked = value; }
		}

		public bool SendBlindCopyToSender
		{
			get { return this.sendBlindCopyToSender.Checked; }
			set { this.sendBlindCopyToSender.Checked = value; }
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// ParentForm is null while the control is being built, so Escape is wired to Cancel
			// here, once the control is hosted and its visibility changes.
			if (this.ParentForm != null) this.ParentForm.CancelButton = this.btnCancel;

			base.OnVisibleChanged(e);
		}

		public void LoadSenderAddresses(DataObjectCollection<EmailAddress> emailAddresses)
		{
			this.senderEditor.EmailAddresses = emailAddresses;
			this.senderEditor.Reload();
            // Reload may keep an earlier selection. A first entry is picked only when nothing is
            // selected, and an empty collection leaves the editor blank.
            if (this.senderEditor.Value == null && emailAddresses.Count > 0)
            {
                this.senderEditor.SelectedIndex = 0;
            }
		}

		public void LoadReceipientAddresses(DataObjectCollection<EmailAddress> emailAddresses)
		{
			this.recipientEditor.EmailAddresses = emailAddresses;
			this.recipientEditor.Reload();
            // Same rule as for the sender list: only an empty selection with at least one address
            // falls back to index 0.
            if (this.recipientEditor.Value == null && emailAddresses.Count > 0)
            {
                this.recipientEditor.SelectedIndex = 0;
            }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.Controller.OnOk();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Controller.OnCancel();
		}

		public bool CheckCancellationNotes
		{
			get
			{
				return chkCancellation.Checked;
			}
			set
			{
				chkCancellation.Checked = value;
			}
		}

		/// <summary>
		/// This overrides the visibility that the constructor took from the user setting.
		/// </summary>
		public void ShowCheckCancellation(bool visiblity)
		{
			chkCancellation.Visible = visiblity;
		}

		protected override void Dispose (bool disposing)
		{
			// The components container is disposed only on an explicit Dispose call, not from a
			// finalizer.
			if(disposing && components != null)
				components.Dispose();

			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infragistics.Win.Misc.UltraLabel recipientLabel;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor subjectEditor;
        private Infragistics.Win.Misc.UltraLabel subjectLabel;
        private Infragistics.Win.Misc.UltraLabel bodyLabel;
        private FormattedTextEditor bodyEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor requestReadReceipt;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor requestDeliveryNotifications;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor sendBlindCopyToSender;
        private Infragistics.Win.Misc.UltraLabel senderLabel;
        private EmailAddressDropDown senderEditor;
        private EmailAddressDropDown recipientEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkCancellation;

		private void InitializeComponent()
		{
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.recipientLabel = new Infragistics.Win.Misc.UltraLabel();
            this.subjectEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.subjectLabel = new Infragistics.Win.Misc.UltraLabel();
            this.bodyLabel = new Infragistics.Win.Misc.UltraLabel();
            this.bodyEditor = new Alrato.Ff.App.UI.General.FormattedTextEditor();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.requestReadReceipt = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.requestDeliveryNotifications = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.sendBlindCopyToSender = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.senderLabel = new Infragistics.Win.Misc.UltraLabel();
            this.senderEditor = new Alrato.Ff.App.UI.General.EmailAddressDropDown();
            this.recipientEditor = new Alrato.Ff.App.UI.General.EmailAddressDropDown();
            this.chkCancellation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subjectEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestReadReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestDeliveryNotifications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendBlindCopyToSender)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.senderEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recipientEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCancellation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.recipientLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.subjectEditor, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.subjectLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.bodyLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.bodyEditor, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.requestReadReceipt, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.requestDeliveryNotifications, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.sendBlindCopyToSender, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.senderLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.senderEditor, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.recipientEditor, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkCancellation, 1, 8);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(522, 436);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // recipientLabel
            // 
            this.recipientLabel.Location = new System.Drawing.Point(3, 30);
            this.recipientLabel.Name = "recipientLabel";
            this.recipientLabel.Size = new System.Drawing.Size(70, 21);
            this.recipientLabel.TabIndex = 0;
            this.recipientLabel.Text = "Recipient:";
            // 
            // subjectEditor
            // 
            this.subjectEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.subjectEditor, 2);
            this.subjectEditor.Location = new System.Drawing.Point(79, 57);
            this.subjectEditor.Name = "subjectEditor";
            this.subjectEditor.Size = new System.Drawing.Size(440, 21);
            this.subjectEditor.TabIndex = 0;
            // 
            // subjectLabel
            // 
            this.subjectLabel.Location = new System.Drawing.Point(3, 57);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(70, 21);
            this.subjectLabel.TabIndex = 0;
            this.subjectLabel.Text = "Subject:";
            // 
            // bodyLabel
            // 
            this.bodyLabel.Location = new System.Drawing.Point(3, 84);
            this.bodyLabel.Name = "bodyLabel";
            this.bodyLabel.Size = new System.Drawing.Size(70, 21);
            this.bodyLabel.TabIndex = 0;
            this.bodyLabel.Text = "Body:";
            // 
            // bodyEditor
            // 
            this.bodyEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.bodyEditor, 2);
            this.bodyEditor.Location = new System.Drawing.Point(79, 84);
            this.bodyEditor.Name = "bodyEditor";
            this.bodyEditor.ReadOnly = false;
            this.bodyEditor.ShowFunctions = false;
            this.bodyEditor.Size = new System.Drawing.Size(440, 223);
            this.bodyEditor.TabIndex = 1;
            this.bodyEditor.Value = "";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(79, 402);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(160, 402);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // requestReadReceipt
            // 
            this.requestReadReceipt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.requestReadReceipt, 2);
            this.requestReadReceipt.Location = new System.Drawing.Point(79, 322);
            this.requestReadReceipt.Name = "requestReadReceipt";
            this.requestReadReceipt.Size = new System.Drawing.Size(440, 14);
            this.requestReadReceipt.TabIndex = 2;
            this.requestReadReceipt.Text = "Request read receipt";
            this.requestReadReceipt.UseMnemonics = true;
            // 
            // requestDeliveryNotifications
            // 
            this.requestDeliveryNotifications.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.requestDeliveryNotifications, 2);
            this.requestDeliveryNotifications.Location = new System.Drawing.Point(79, 342);
            this.requestDeliveryNotifications.Name = "requestDeliveryNotifications";
            this.requestDeliveryNotifications.Size = new System.Drawing.Size(440, 14);
            this.requestDeliveryNotifications.TabIndex = 3;
            this.requestDeliveryNotifications.Text = "Request delivery notifications";
            this.requestDeliveryNotifications.UseMnemonics = true;
            // 
            // sendBlindCopyToSender
            // 
            this.sendBlindCopyToSender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.sendBlindCopyToSender, 2);
            this.sendBlindCopyToSender.Location = new System.Drawing.Point(79, 362);
            this.sendBlindCopyToSender.Name = "sendBlindCopyToSender";
            this.sendBlindCopyToSender.Size = new System.Drawing.Size(440, 14);
            this.sendBlindCopyToSender.TabIndex = 4;
            this.sendBlindCopyToSender.Text = "Send a blind copy to sender address";
            this.sendBlindCopyToSender.UseMnemonics = true;
            // 
            // senderLabel
            // 
            this.senderLabel.Location = new System.Drawing.Point(3, 3);
            this.senderLabel.Name = "senderLabel";
            this.senderLabel.Size = new System.Drawing.Size(70, 21);
            this.senderLabel.TabIndex = 0;
            this.senderLabel.Text = "Sender:";
            // 
            // senderEditor
            // 
            this.senderEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.senderEditor, 2);
            this.senderEditor.DataEnabled = true;
            this.senderEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.senderEditor.Location = new System.Drawing.Point(79, 3);
            this.senderEditor.Name = "senderEditor";
            this.senderEditor.NoneSelectedText = null;
            this.senderEditor.Size = new System.Drawing.Size(440, 21);
            this.senderEditor.TabIndex = 7;
            // 
            // recipientEditor
            // 
            this.recipientEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.recipientEditor, 2);
            this.recipientEditor.DataEnabled = true;
            this.recipientEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.recipientEditor.Location = new System.Drawing.Point(79, 30);
            this.recipientEditor.Name = "recipientEditor";
            this.recipientEditor.NoneSelectedText = null;
            this.recipientEditor.Size = new System.Drawing.Size(440, 21);
            this.recipientEditor.TabIndex = 8;
            // 
            // chkCancellation
            // 
            this.chkCancellation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.chkCancellation, 2);
            this.chkCancellation.Location = new System.Drawing.Point(79, 382);
            this.chkCancellation.Name = "chkCancellation";
            this.chkCancellation.Size = new System.Drawing.Size(440, 13);
            this.chkCancellation.TabIndex = 9;
            this.chkCancellation.Text = "Attach cancellation notes or original invoice if applicable";
            this.chkCancellation.UseMnemonics = true;
            this.chkCancellation.Visible = false;
            // 
            // SendEmailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(291, 237);
            this.Name = "SendEmailControl";
            this.Size = new System.Drawing.Size(522, 436);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subjectEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestReadReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestDeliveryNotifications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendBlindCopyToSender)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.senderEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recipientEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCancellation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

	    #region ISendEmailView Members

        /// <summary>
        /// These explicit interface members pass straight to the base Control, so a view caller
        /// enables, hides or sets the wait cursor on the real control.
        /// </summary>
        bool Alrato.Ff.App.Logic.IControlView.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        bool Alrato.Ff.App.Logic.IView.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        bool Alrato.Ff.App.Logic.IView.UseWaitCursor
        {
            get
            {
                return base.UseWaitCursor;
            }
            set
            {
                base.UseWaitCursor = value;
            }
        }

	    #endregion
	}
}
