using System;
using System.Configuration;
using System.Diagnostics;

namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// The settings of the application that belong to the user. They are kept per user in the
	/// user.config file of the .NET settings (under the user's local application data) and read back
	/// at the next start; <see cref="ApplicationSettingsBase.Save"/> writes them and
	/// <see cref="ApplicationSettingsBase.Upgrade"/> takes over the values of a previous version.
	/// </summary>
	public sealed partial class UserSettings : ApplicationSettingsBase
	{
		private static UserSettings defaultInstance = (UserSettings) Synchronized(new UserSettings());

		/// <summary>
		/// The one instance the application uses.
		/// </summary>
		public static UserSettings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// Writes the settings of the user. Mono's settings provider writes a value that is still at
		/// its default as empty text, which reads back as empty instead of as the default; there
		/// every such value is first set to itself, so that it is written as it is.
		/// </summary>
		public override void Save()
		{
			if (Type.GetType("Mono.Runtime") != null)
			{
				foreach (SettingsPropertyValue value in PropertyValues)
				{
					// Reading the value first loads it, which tells whether it is the default.
					object current = value.PropertyValue;
					if (value.UsingDefaultValue && current != null)
						value.PropertyValue = current;
				}
			}
			base.Save();
		}

		/// <summary>
		/// Page orientation of the account journal report: a PageOrientation name.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("Portrait")]
		public string AccountJournalOrientation
		{
			get { return ((string) (this["AccountJournalOrientation"])); }
			set { this["AccountJournalOrientation"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool AllowReopeningOfClosedDocuments
		{
			get { return ((bool) (this["AllowReopeningOfClosedDocuments"])); }
			set { this["AllowReopeningOfClosedDocuments"] = value; }
		}

		/// <summary>
		/// Folder of the document attachments; a relative path lies under Documents\Galsarix.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("Attachments")]
		public string AttachmentsDirectory
		{
			get { return ((string) (this["AttachmentsDirectory"])); }
			set { this["AttachmentsDirectory"] = value; }
		}

		/// <summary>
		/// Number of days into the past a document date may be set; 0 allows none.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("0")]
		public int BackDatingDays
		{
			get { return ((int) (this["BackDatingDays"])); }
			set { this["BackDatingDays"] = value; }
		}

		/// <summary>
		/// Folder of the database backups; a relative path lies beside the database.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("Backup")]
		public string BackupDirectory
		{
			get { return ((string) (this["BackupDirectory"])); }
			set { this["BackupDirectory"] = value; }
		}

		/// <summary>
		/// Index of the backup choice on exit: 0 never, 1 ask, 2 always.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("0")]
		public int BackupMode
		{
			get { return ((int) (this["BackupMode"])); }
			set { this["BackupMode"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("5")]
		public int BackupVersionsToKeep
		{
			get { return ((int) (this["BackupVersionsToKeep"])); }
			set { this["BackupVersionsToKeep"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool CloudBackupPromptShown
		{
			get { return ((bool) (this["CloudBackupPromptShown"])); }
			set { this["CloudBackupPromptShown"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool ConsistentReportQuantity
		{
			get { return ((bool) (this["ConsistentReportQuantity"])); }
			set { this["ConsistentReportQuantity"] = value; }
		}

		/// <summary>
		/// ID of the company profile opened at start; 0 for none.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("0")]
		public long DefaultCompanyProfile
		{
			get { return ((long) (this["DefaultCompanyProfile"])); }
			set { this["DefaultCompanyProfile"] = value; }
		}

		/// <summary>
		/// Comma-separated names of the dismissed messages.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("")]
		public string DismissableMessages
		{
			get { return ((string) (this["DismissableMessages"])); }
			set { this["DismissableMessages"] = value; }
		}

		/// <summary>
		/// File name of a saved document: {0} document name, {1} number, {2} customer name.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("{0} {1} {2}")]
		public string DocumentFileNamePattern
		{
			get { return ((string) (this["DocumentFileNamePattern"])); }
			set { this["DocumentFileNamePattern"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("Portrait")]
		public string DocumentsJournalOrientation
		{
			get { return ((string) (this["DocumentsJournalOrientation"])); }
			set { this["DocumentsJournalOrientation"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool EnableCancellationNotes
		{
			get { return ((bool) (this["EnableCancellationNotes"])); }
			set { this["EnableCancellationNotes"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool EnableCategoriesAndSuppliers
		{
			get { return ((bool) (this["EnableCategoriesAndSuppliers"])); }
			set { this["EnableCategoriesAndSuppliers"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("True")]
		public bool EnableCreateCreditNote
		{
			get { return ((bool) (this["EnableCreateCreditNote"])); }
			set { this["EnableCreateCreditNote"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool EnableNotes
		{
			get { return ((bool) (this["EnableNotes"])); }
			set { this["EnableNotes"] = value; }
		}

		/// <summary>
		/// Date of the newest product message received.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("2000-01-01")]
		public global::System.DateTime LastMessageReceived
		{
			get { return ((global::System.DateTime) (this["LastMessageReceived"])); }
			set { this["LastMessageReceived"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool OnlineBackup
		{
			get { return ((bool) (this["OnlineBackup"])); }
			set { this["OnlineBackup"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool OpenClosedEntriesAdminVisibilityOverride
		{
			get { return ((bool) (this["OpenClosedEntriesAdminVisibilityOverride"])); }
			set { this["OpenClosedEntriesAdminVisibilityOverride"] = value; }
		}

		/// <summary>
		/// Folder of the PDF archive; a relative path lies under Documents\Galsarix.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("PDF")]
		public string PdfBackupDirectory
		{
			get { return ((string) (this["PdfBackupDirectory"])); }
			set { this["PdfBackupDirectory"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool PrintAttachmentsWithDocument
		{
			get { return ((bool) (this["PrintAttachmentsWithDocument"])); }
			set { this["PrintAttachmentsWithDocument"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("800, 600")]
		public global::System.Drawing.Size PrintPreviewSize
		{
			get { return ((global::System.Drawing.Size) (this["PrintPreviewSize"])); }
			set { this["PrintPreviewSize"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("Portrait")]
		public string QuotesJournalOrientation
		{
			get { return ((string) (this["QuotesJournalOrientation"])); }
			set { this["QuotesJournalOrientation"] = value; }
		}

		/// <summary>
		/// Remembered dialog answers as pairs: message key, then the DialogResult name.
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		public global::System.Collections.Specialized.StringCollection RememberableMessages
		{
			get { return ((global::System.Collections.Specialized.StringCollection) (this["RememberableMessages"])); }
			set { this["RememberableMessages"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool SavePDFs
		{
			get { return ((bool) (this["SavePDFs"])); }
			set { this["SavePDFs"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("0")]
		public long SelectedInvoiceId
		{
			get { return ((long) (this["SelectedInvoiceId"])); }
			set { this["SelectedInvoiceId"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("True")]
		public bool ShowEncPasswordDialog
		{
			get { return ((bool) (this["ShowEncPasswordDialog"])); }
			set { this["ShowEncPasswordDialog"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool StoreAttachmentsOnline
		{
			get { return ((bool) (this["StoreAttachmentsOnline"])); }
			set { this["StoreAttachmentsOnline"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("Portrait")]
		public string TurnoverJournalOrientation
		{
			get { return ((string) (this["TurnoverJournalOrientation"])); }
			set { this["TurnoverJournalOrientation"] = value; }
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool UseMapiClientForEmails
		{
			get { return ((bool) (this["UseMapiClientForEmails"])); }
			set { this["UseMapiClientForEmails"] = value; }
		}

	}
}
