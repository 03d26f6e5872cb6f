/*
 * A WinForms control that lets the user turn on attachments and then edit how they are stored: the
 * folder, whether they print with documents, and whether they go to online storage. The
 * constructor fills control texts from localized resources and current user settings. It then
 * shows either the enable panel (two radio buttons and an Enable button) or the settings panel,
 * depending on the company profile's AttachmentsEnabled flag. Each edit is written to
 * UserSettings.Default and saved at once. A status label counts referenced attachments by backup
 * state; it is refreshed on load, on toggling online storage, and whenever
 * DocumentAttachmentsChanged is called.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
    /// <summary>
    /// Edit settings for attachments under user-select drive
    /// </summary>
	public class EditAttachmentsSettingsControl : ControlBase
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Settings panel; shown only once attachments are enabled, and then the enable panel is
		/// hidden.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;
		private Infragistics.Win.Misc.UltraButton btnChangeAttachmentsPath;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAttachmentsPath;
		private Infragistics.Win.Misc.UltraLabel lblAttachmentsPath;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkStoreOnline;
		private System.Windows.Forms.LinkLabel lnkOnlineAttachmentsFAQ;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPrintWithDocument;
		private Infragistics.Win.Misc.UltraButton btnEnableAttachments;
		private System.Windows.Forms.RadioButton optOnline;
		private System.Windows.Forms.RadioButton optOffline;
		/// <summary>
		/// Enable panel; holds the online/offline choice and the Enable button, shown instead of
		/// tableLayoutPanel1.
		/// </summary>
		private TableLayoutPanel tlpEnableAttachments;
		private Infragistics.Win.Misc.UltraLabel lblAttachmentStatus;

        /// <summary>
        /// Constructor
        /// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Infragistics.Win.Misc.UltraButton.set_Text(System.String)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Infragistics.Win.Misc.UltraLabel.set_Text(System.String)")]
        public EditAttachmentsSettingsControl()
        {
			// refresh field names since the ControlBase did a very bad job of
			// handling localization for Offline editors (such as these.)
			InitializeComponent();

			// Overwrites the English defaults set in InitializeComponent with localized strings.
			this.btnEnableAttachments.Text = Dialogs.Enable;
			
			optOnline.Text = Dialogs.StoreAttachmentsOnlinePreEnable;
			optOffline.Text = Dialogs.StoreAttachmentsOffline;

			this.lblAttachmentsPath.Text = string.Concat(Dialogs.AttachmentsPath, ":");
			// Shows the raw setting, while the folder dialog and the file move work with resolved
			// paths.
			this.txtAttachmentsPath.Text = Logic.UserSettings.Default.AttachmentsDirectory;
			this.btnChangeAttachmentsPath.Text = Dialogs.Change;

			this.chkPrintWithDocument.Text = Dialogs.PrintAttachmentsWithDocument;
			this.chkPrintWithDocument.Checked = Logic.UserSettings.Default.PrintAttachmentsWithDocument;
			this.chkStoreOnline.Text = Dialogs.StoreAttachmentsOnline;
			this.chkStoreOnline.Checked = Logic.UserSettings.Default.StoreAttachmentsOnline;
			// Attached only after Checked is set from settings, so loading the saved value neither
			// writes it back nor runs the upload query.
			this.chkStoreOnline.CheckedChanged += this.chkStoreOnline_CheckedChanged;
			
			// Look at the Localization configuration for any data regarding a website link 
			// here. If no link is found, don't show the link at all.
			if (string.IsNullOrEmpty(Localization.Links.FaqOnlineAttachments))
			{
				// Hidden when the configured link is null or empty, so its click handler can only
				// run when a link exists.
				this.lnkOnlineAttachmentsFAQ.Visible = false;
			}
			else
			{
				this.lnkOnlineAttachmentsFAQ.Text = Dialogs.OnlineAttachmentsFaqLinkText;
			}

			// show panel with checkbox and download count if feature in use,
			// otherwise sho button
			if (Controller.Context.CompanyProfile != null)
			{
				ShowAttachmentSettings(Controller.Context.CompanyProfile.AttachmentsEnabled);
			}
			else
			{
				// A missing company profile is treated the same as attachments being disabled.
				ShowAttachmentSettings(false);
			}
		}

        /// <summary>
        /// Occurs when the control has been enabled
        /// </summary>
        public event EventHandler OnEnabled;

        /// <summary>
        /// Form load handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
		private void EditAttachmentsSettingsControl_Load(object sender, EventArgs e)
		{
			// Keeps the status queries, which need Controller.Context.Session, from running in the
			// designer.
			if (!DesignMode)
			{
				RefreshAttachmentStatusLabel();
			}
		}

        /// <summary>
        /// Document attachments changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="eventArgs">Event arguments. NOT USED</param>
        public void DocumentAttachmentsChanged(Object sender, EventArgs eventArgs)
        {
            // Matches the EventHandler signature so it can be subscribed to an attachment-change
            // event; it only rebuilds the status text.
            RefreshAttachmentStatusLabel();
        }
        
        private void lnkOnlineAttachmentsFAQ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Link.Get(Localization.Links.FaqOnlineAttachments));
        }
        
        private void btnChangeAttachmentsPath_Click(object sender, EventArgs e)
        {
			// The dialog starts at the folder that GetBackupFolderFullPath resolves from the saved
			// setting.
			var dlg = new FolderBrowserDialog
			{
				Description = Dialogs.AttachmentsDirectoryChooser,
				SelectedPath = Logic.DataContext.DataConnection.GetBackupFolderFullPath(UserSettings.Default.AttachmentsDirectory)
			};

			// Cancel leaves the text box and the settings unchanged.
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}

            this.txtAttachmentsPath.Text = dlg.SelectedPath;
			// Saved at once rather than waiting for the text box to lose focus.
			this.SaveAttachmentsPath();
		}
        
        /// <summary>
        /// Runs on every focus loss, even without an edit; SaveAttachmentsPath then returns early
        /// because the resolved folder equals the old one.
        /// </summary>
        private void txtAttachmentsPath_Leave(object sender, EventArgs e)
        {
			// set the new attachments directory if the user has typed in something
			// custom.
            this.SaveAttachmentsPath();
		}
        
        private void chkStoreOnline_CheckedChanged(object sender, EventArgs e)
        {
            UserSettings.Default.StoreAttachmentsOnline = chkStoreOnline.Checked;
            UserSettings.Default.Save();

            // check if switching from offline to online requires to upload pending attachments
            if (chkStoreOnline.Checked)
            {
                // Selects attachments that are still referenced, not backed up online and not yet
                // flagged for online storage. The same query is used first to count and then to
                // fetch them.
                string q = "Select DocumentAttachment Where {Referers} > 0 and {IsBackedupOnline} = 0 and {SaveToOnlineStorage} = 0";
                var c = Controller.Context.Session.CreateQuery(q).ExecuteCount();

                // The prompt appears only when at least one such attachment exists. Its default
                // button is No, so pressing Enter flags nothing. On Yes, the loop only sets
                // SaveToOnlineStorage on each entity.
                if (c > 0 && DialogResult.Yes == MessageBox.Show(Strings.Attachments_Settings_SwitchToOnline,
                    Strings.Attachments_Settings_SwitchToOnline_Caption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2))
                {
                    foreach(DocumentAttachment da in Controller.Context.Session.CreateQuery(q).Execute())
                    {
                        da.SaveToOnlineStorage = true;
                    }
                }
            }
            // Runs in both directions, so the label switches between the online breakdown and the
            // offline total.
            RefreshAttachmentStatusLabel();
        }
        
        private void chkPrintWithDocument_CheckedChanged(object sender, EventArgs e)
        {
            UserSettings.Default.PrintAttachmentsWithDocument = this.chkPrintWithDocument.Checked;
            UserSettings.Default.Save();
        }

        private void btnEnableAttachments_Click(object sender, EventArgs e)
        {
            // Without a profile the click does nothing and the enable panel stays visible.
            if (Controller.Context.CompanyProfile == null)
            {
                return;
            }

            // Copying the radio choice into chkStoreOnline fires its CheckedChanged handler
            // whenever the value changes. That saves the setting and may prompt to flag pending
            // uploads before the panels switch.
            Controller.Context.CompanyProfile.AttachmentsEnabled = true;

            // activate preselection for storing attachments
            chkStoreOnline.Checked = optOnline.Checked;

            // show checkbox and download count
            ShowAttachmentSettings(true);

            // call event that the feature was enabled
            if (OnEnabled != null)
                OnEnabled(this, EventArgs.Empty);
        }

		/// <summary>
		/// Saves the attachments path which the user has typed/chosen into the 
		/// user settings.
		/// </summary>
		private void SaveAttachmentsPath()
		{
			// Read before the new setting is saved. After the save, AttachmentsFolder is read
			// again and the two values are compared to decide whether files move.
			var oldSetting = DocumentAttachmentHelper.AttachmentsFolder;

			// An empty box is refilled with the current folder and nothing is saved.
			if (String.IsNullOrEmpty(txtAttachmentsPath.Text))
			{
				// reset dir to default one when setting string is empty
				txtAttachmentsPath.Text = oldSetting;
				return;
			}

			// set the setting
			UserSettings.Default.AttachmentsDirectory = txtAttachmentsPath.Text;
			UserSettings.Default.Save();
			
			// The new setting stays saved; with no old folder there is nothing to move.
			if ( ! Directory.Exists(oldSetting))
			{
				return;
			}

			var attachmentsDirectory = DocumentAttachmentHelper.AttachmentsFolder;
			// The comparison ignores case, so "C:\Att" and "c:\att" count as the same folder and
			// no files move.
			if (oldSetting.Equals(attachmentsDirectory, StringComparison.CurrentCultureIgnoreCase))
			{
				return;
			}

			// move all the attachments from the current directory
			if (!Directory.Exists(attachmentsDirectory))
			{
				Directory.CreateDirectory(attachmentsDirectory);
			}

			// Top-level files only; subfolders are not searched or moved.
			var files = Directory.GetFiles(oldSetting);
			foreach (var file in files)
			{
				var basename = Path.GetFileName(file);
				// Only 32-character names pass, which fits a GUID written as 32 hex digits without
				// hyphens. Names with extensions or hyphens are longer and are skipped.
				if (String.IsNullOrEmpty(basename) || basename.Length != 32)
				{
					// only files named by a guid are attachments
					continue;
				}

				try
				{
					// The parse only validates the name. A FormatException leaves the file in
					// place, while exceptions from File.Move are not caught here and propagate.
					var g = new Guid(basename);
                    System.IO.File.Move(file, Path.Combine(attachmentsDirectory, basename));
                }
				catch (FormatException)
				{
					// do nothing since filename is not guid apparently.
				}
			}
		}
        /// <summary>
        /// Exactly one of the two panels is visible, and the visible one is docked to Fill.
        /// tableLayoutPanel1 is docked to Bottom in the designer until this runs.
        /// </summary>
        private void ShowAttachmentSettings(bool showActualSettings)
        {
            tlpEnableAttachments.Visible = ! showActualSettings;
            tableLayoutPanel1.Visible = showActualSettings;
            if (showActualSettings)
            {
                tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else
            {
                tlpEnableAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }

        /// <summary>
        /// In online mode each referenced attachment lands in exactly one bucket: backed up, else
        /// flagged for upload, else pending. Example: 5 referenced, 2 backed up, 1 flagged and 2
        /// neither give pending 2 and backed up 2, then a second line for 1 waiting.
        /// </summary>
        private void RefreshAttachmentStatusLabel()
        {
            if (chkStoreOnline.Checked)
            {
                int attachmentsPending = 0;
                int attachmentsBackedUp = 0;
                int attachmentsWaitingForUpload = 0;

                foreach (DocumentAttachment da in Controller.Context.Session.CreateQuery("Select DocumentAttachment Where {Referers} > 0").Execute())
                {
                    if (da.IsBackedupOnline)
                    {
                        attachmentsBackedUp++;
                    }
                    else if (da.SaveToOnlineStorage)
                    {
                        attachmentsWaitingForUpload++;
                    }
                    else
                    {
                        attachmentsPending++;
                    }
                }

                if (attachmentsBackedUp + attachmentsPending + attachmentsWaitingForUpload == 0)
                {
                    lblAttachmentStatus.Text = Dialogs.Attachments_Settings_NoAttachmentsDefined;
                }
                else
                {
                    lblAttachmentStatus.Text = String.Format(Dialogs.Attachments_Settings_Status, attachmentsPending, attachmentsBackedUp);
                    if (attachmentsWaitingForUpload > 0)
                    {
                        // A line break is added only if the first format produced text.
                        if (lblAttachmentStatus.Text.Length > 0) lblAttachmentStatus.Text += Environment.NewLine;
                        lblAttachmentStatus.Text += String.Format(Dialogs.Attachments_Settings_PendingUpload, attachmentsWaitingForUpload);
                    }
                }
            }
            else
            {
                // Offline mode needs only a count, so no attachments are loaded.
                var attachmentsSaved = Controller.Context.Session.CreateQuery("Select DocumentAttachment Where {Referers} > 0").ExecuteCount();
                if (attachmentsSaved == 0)
                {
                    this.lblAttachmentStatus.Text = Dialogs.Attachments_Settings_NoAttachmentsDefined;
                }
                else
                {
                    // The checkbox caption is passed in so the message can name the option that
                    // enables online storage.
                    this.lblAttachmentStatus.Text = string.Format(Dialogs.Attachments_Settings_OfflineMode, attachmentsSaved, Dialogs.StoreAttachmentsOnline);
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds two panels. tlpEnableAttachments stacks the radios and the Enable button.
		/// tableLayoutPanel1 is a 4x4 grid for path, print, online and status. optOnline starts
		/// checked, so Enable defaults to online storage.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnEnableAttachments = new Infragistics.Win.Misc.UltraButton();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.lnkOnlineAttachmentsFAQ = new System.Windows.Forms.LinkLabel();
			this.btnChangeAttachmentsPath = new Infragistics.Win.Misc.UltraButton();
			this.txtAttachmentsPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblAttachmentsPath = new Infragistics.Win.Misc.UltraLabel();
			this.chkStoreOnline = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkPrintWithDocument = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.lblAttachmentStatus = new Infragistics.Win.Misc.UltraLabel();
			this.optOnline = new System.Windows.Forms.RadioButton();
			this.optOffline = new System.Windows.Forms.RadioButton();
			this.tlpEnableAttachments = new TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAttachmentsPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkStoreOnline)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPrintWithDocument)).BeginInit();
			this.tlpEnableAttachments.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// btnEnableAttachments
			// 
			this.bm.SetBindingExpression(this.btnEnableAttachments, null);
			this.btnEnableAttachments.Location = new System.Drawing.Point(3, 69);
			this.btnEnableAttachments.Name = "btnEnableAttachments";
			this.btnEnableAttachments.Size = new System.Drawing.Size(75, 23);
			this.btnEnableAttachments.TabIndex = 2;
			this.btnEnableAttachments.Text = "Enable";
			this.btnEnableAttachments.Click += new System.EventHandler(this.btnEnableAttachments_Click);
			// 
			// tableLayoutPanel1
			// 
			this.bm.SetBindingExpression(this.tableLayoutPanel1, null);
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.lnkOnlineAttachmentsFAQ, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.btnChangeAttachmentsPath, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtAttachmentsPath, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblAttachmentsPath, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkStoreOnline, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.chkPrintWithDocument, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblAttachmentStatus, 1, 3);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 106);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(423, 150);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// lnkOnlineAttachmentsFAQ
			// 
			this.lnkOnlineAttachmentsFAQ.AutoSize = true;
			this.bm.SetBindingExpression(this.lnkOnlineAttachmentsFAQ, null);
			this.lnkOnlineAttachmentsFAQ.Location = new System.Drawing.Point(291, 50);
			this.lnkOnlineAttachmentsFAQ.Name = "lnkOnlineAttachmentsFAQ";
			this.lnkOnlineAttachmentsFAQ.Size = new System.Drawing.Size(123, 13);
			this.lnkOnlineAttachmentsFAQ.TabIndex = 11;
			this.lnkOnlineAttachmentsFAQ.TabStop = true;
			this.lnkOnlineAttachmentsFAQ.Text = "Online Attachments FAQ";
			this.lnkOnlineAttachmentsFAQ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkOnlineAttachmentsFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOnlineAttachmentsFAQ_LinkClicked);
			// 
			// btnChangeAttachmentsPath
			// 
			this.bm.SetBindingExpression(this.btnChangeAttachmentsPath, null);
			this.btnChangeAttachmentsPath.Location = new System.Drawing.Point(290, 2);
			this.btnChangeAttachmentsPath.Margin = new System.Windows.Forms.Padding(2);
			this.btnChangeAttachmentsPath.Name = "btnChangeAttachmentsPath";
			this.btnChangeAttachmentsPath.Size = new System.Drawing.Size(75, 23);
			this.btnChangeAttachmentsPath.TabIndex = 8;
			this.btnChangeAttachmentsPath.Text = "Change";
			this.btnChangeAttachmentsPath.Click += new System.EventHandler(this.btnChangeAttachmentsPath_Click);
			// 
			// txtAttachmentsPath
			// 
			this.txtAttachmentsPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bm.SetBindingExpression(this.txtAttachmentsPath, null);
			this.txtAttachmentsPath.Location = new System.Drawing.Point(99, 2);
			this.txtAttachmentsPath.Margin = new System.Windows.Forms.Padding(2);
			this.txtAttachmentsPath.Name = "txtAttachmentsPath";
			this.txtAttachmentsPath.Size = new System.Drawing.Size(187, 21);
			this.txtAttachmentsPath.TabIndex = 7;
			this.txtAttachmentsPath.Leave += new System.EventHandler(this.txtAttachmentsPath_Leave);
			// 
			// lblAttachmentsPath
			// 
			this.lblAttachmentsPath.AutoSize = true;
			this.bm.SetBindingExpression(this.lblAttachmentsPath, null);
			this.lblAttachmentsPath.Location = new System.Drawing.Point(2, 2);
			this.lblAttachmentsPath.Margin = new System.Windows.Forms.Padding(2);
			this.lblAttachmentsPath.MinimumSize = new System.Drawing.Size(86, 19);
			this.lblAttachmentsPath.Name = "lblAttachmentsPath";
			this.lblAttachmentsPath.Size = new System.Drawing.Size(93, 19);
			this.lblAttachmentsPath.TabIndex = 9;
			this.lblAttachmentsPath.Text = "Attachments Path";
			// 
			// chkStoreOnline
			// 
			this.chkStoreOnline.AutoSize = true;
			this.bm.SetBindingExpression(this.chkStoreOnline, null);
			this.tableLayoutPanel1.SetColumnSpan(this.chkStoreOnline, 2);
			this.chkStoreOnline.Location = new System.Drawing.Point(3, 53);
			this.chkStoreOnline.Name = "chkStoreOnline";
			this.chkStoreOnline.Size = new System.Drawing.Size(150, 17);
			this.chkStoreOnline.TabIndex = 10;
			this.chkStoreOnline.Text = "Store Attachments Online";
			// 
			// chkPrintWithDocument
			// 
			this.chkPrintWithDocument.AutoSize = true;
			this.bm.SetBindingExpression(this.chkPrintWithDocument, null);
			this.tableLayoutPanel1.SetColumnSpan(this.chkPrintWithDocument, 2);
			this.chkPrintWithDocument.Location = new System.Drawing.Point(3, 30);
			this.chkPrintWithDocument.Name = "chkPrintWithDocument";
			this.chkPrintWithDocument.Size = new System.Drawing.Size(219, 17);
			this.chkPrintWithDocument.TabIndex = 12;
			this.chkPrintWithDocument.Text = "Print Attachments along with Document";
			this.chkPrintWithDocument.CheckedChanged += new System.EventHandler(this.chkPrintWithDocument_CheckedChanged);
			// 
			// lblAttachmentStatus
			// 
			this.lblAttachmentStatus.AutoSize = true;
			this.bm.SetBindingExpression(this.lblAttachmentStatus, null);
			this.lblAttachmentStatus.Location = new System.Drawing.Point(99, 75);
			this.lblAttachmentStatus.Margin = new System.Windows.Forms.Padding(2);
			this.lblAttachmentStatus.MinimumSize = new System.Drawing.Size(86, 19);
			this.lblAttachmentStatus.Name = "lblAttachmentStatus";
			this.lblAttachmentStatus.Size = new System.Drawing.Size(118, 39);
			this.lblAttachmentStatus.TabIndex = 13;
			this.lblAttachmentStatus.Text = "Offline :\r\nPending Attachments :\r\nSaved : ";
			// 
			// optOnline
			// 
			this.optOnline.AutoSize = true;
			this.bm.SetBindingExpression(this.optOnline, null);
			this.optOnline.Checked = true;
			this.optOnline.Location = new System.Drawing.Point(3, 3);
			this.optOnline.Name = "optOnline";
			this.optOnline.Size = new System.Drawing.Size(55, 17);
			this.optOnline.TabIndex = 3;
			this.optOnline.TabStop = true;
			this.optOnline.Text = "Online";
			this.optOnline.UseVisualStyleBackColor = true;
			// 
			// optOffline
			// 
			this.optOffline.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.optOffline.AutoEllipsis = true;
			this.bm.SetBindingExpression(this.optOffline, null);
			this.optOffline.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.optOffline.Location = new System.Drawing.Point(3, 26);
			this.optOffline.Name = "optOffline";
			this.optOffline.Size = new System.Drawing.Size(417, 37);
			this.optOffline.TabIndex = 4;
			this.optOffline.Text = "Offline";
			this.optOffline.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.optOffline.UseVisualStyleBackColor = true;
			// 
			// tlpEnableAttachments
			// 
			this.bm.SetBindingExpression(this.tlpEnableAttachments, null);
			this.tlpEnableAttachments.ColumnCount = 1;
			this.tlpEnableAttachments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpEnableAttachments.Controls.Add(this.optOnline, 0, 0);
			this.tlpEnableAttachments.Controls.Add(this.btnEnableAttachments, 0, 2);
			this.tlpEnableAttachments.Controls.Add(this.optOffline, 0, 1);
			this.tlpEnableAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpEnableAttachments.Location = new System.Drawing.Point(0, 0);
			this.tlpEnableAttachments.Name = "tlpEnableAttachments";
			this.tlpEnableAttachments.RowCount = 3;
			this.tlpEnableAttachments.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpEnableAttachments.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpEnableAttachments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpEnableAttachments.Size = new System.Drawing.Size(423, 106);
			this.tlpEnableAttachments.TabIndex = 5;
			// 
			// EditAttachmentsSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.tlpEnableAttachments);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "EditAttachmentsSettingsControl";
			this.Size = new System.Drawing.Size(423, 256);
			this.Load += new System.EventHandler(this.EditAttachmentsSettingsControl_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAttachmentsPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkStoreOnline)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPrintWithDocument)).EndInit();
			this.tlpEnableAttachments.ResumeLayout(false);
			this.tlpEnableAttachments.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
