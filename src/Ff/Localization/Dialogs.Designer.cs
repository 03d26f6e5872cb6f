namespace Alrato.Ff.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Dialogs {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Dialogs() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrato.Ff.Localization.Dialogs", typeof(Dialogs).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AcceptLicenseAgreement {
            get {
                return ResourceManager.GetString("AcceptLicenseAgreement", resourceCulture);
            }
        }
        
        public static string AccountNumber {
            get {
                return ResourceManager.GetString("AccountNumber", resourceCulture);
            }
        }

        public static string AccountOwnerName {
            get {
                return ResourceManager.GetString("AccountOwnerName", resourceCulture);
            }
        }

        public static string AccountStatus {
            get {
                return ResourceManager.GetString("AccountStatus", resourceCulture);
            }
        }

        public static string ActivationCode {
            get {
                return ResourceManager.GetString("ActivationCode", resourceCulture);
            }
        }

        public static string ActiveFrom {
            get {
                return ResourceManager.GetString("ActiveFrom", resourceCulture);
            }
        }
        
        public static string ActiveUntil {
            get {
                return ResourceManager.GetString("ActiveUntil", resourceCulture);
            }
        }
        
        public static string AddAttachmentButton {
            get {
                return ResourceManager.GetString("AddAttachmentButton", resourceCulture);
            }
        }
        
        public static string AddButton {
            get {
                return ResourceManager.GetString("AddButton", resourceCulture);
            }
        }

        public static string AdditionalInformation {
            get {
                return ResourceManager.GetString("AdditionalInformation", resourceCulture);
            }
        }

        public static string AddProduct {
            get {
                return ResourceManager.GetString("AddProduct", resourceCulture);
            }
        }
        
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }

        public static string AddressNotSelected {
            get {
                return ResourceManager.GetString("AddressNotSelected", resourceCulture);
            }
        }
        
        public static string AgreedCashDiscount {
            get {
                return ResourceManager.GetString("AgreedCashDiscount", resourceCulture);
            }
        }
        
        public static string Align {
            get {
                return ResourceManager.GetString("Align", resourceCulture);
            }
        }
        
        public static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }
        
        public static string AskForDefaultEmailClient {
            get {
                return ResourceManager.GetString("AskForDefaultEmailClient", resourceCulture);
            }
        }
        
        public static string AssignPaymentDifferencesText {
            get {
                return ResourceManager.GetString("AssignPaymentDifferencesText", resourceCulture);
            }
        }
        
        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }
        
        public static string Attachments_Settings_NoAttachmentsDefined {
            get {
                return ResourceManager.GetString("Attachments_Settings_NoAttachmentsDefined", resourceCulture);
            }
        }
        
        public static string Attachments_Settings_OfflineMode {
            get {
                return ResourceManager.GetString("Attachments_Settings_OfflineMode", resourceCulture);
            }
        }
        
        public static string Attachments_Settings_PendingUpload {
            get {
                return ResourceManager.GetString("Attachments_Settings_PendingUpload", resourceCulture);
            }
        }
        
        public static string Attachments_Settings_Status {
            get {
                return ResourceManager.GetString("Attachments_Settings_Status", resourceCulture);
            }
        }
        
        public static string AttachmentsDirectoryChooser {
            get {
                return ResourceManager.GetString("AttachmentsDirectoryChooser", resourceCulture);
            }
        }
        
        public static string AttachmentsFaqLinkText {
            get {
                return ResourceManager.GetString("AttachmentsFaqLinkText", resourceCulture);
            }
        }
        
        public static string AttachmentsIntroText {
            get {
                return ResourceManager.GetString("AttachmentsIntroText", resourceCulture);
            }
        }
        
        public static string AttachmentsMissing {
            get {
                return ResourceManager.GetString("AttachmentsMissing", resourceCulture);
            }
        }
        
        public static string AttachmentsPath {
            get {
                return ResourceManager.GetString("AttachmentsPath", resourceCulture);
            }
        }
        
        public static string AttachmentTitle {
            get {
                return ResourceManager.GetString("AttachmentTitle", resourceCulture);
            }
        }
        
        public static string Attn {
            get {
                return ResourceManager.GetString("Attn", resourceCulture);
            }
        }
        
        public static string AutomaticUpdateHeader {
            get {
                return ResourceManager.GetString("AutomaticUpdateHeader", resourceCulture);
            }
        }
        
        public static string AutomaticUpdateInfo {
            get {
                return ResourceManager.GetString("AutomaticUpdateInfo", resourceCulture);
            }
        }
        
        public static string BackDatingDescription {
            get {
                return ResourceManager.GetString("BackDatingDescription", resourceCulture);
            }
        }
        
        public static string BackDatingLabel {
            get {
                return ResourceManager.GetString("BackDatingLabel", resourceCulture);
            }
        }
        
        public static string Background {
            get {
                return ResourceManager.GetString("Background", resourceCulture);
            }
        }
        
        public static string BackgroundImage {
            get {
                return ResourceManager.GetString("BackgroundImage", resourceCulture);
            }
        }
        
        public static string BackingUpDatabase {
            get {
                return ResourceManager.GetString("BackingUpDatabase", resourceCulture);
            }
        }
        
        public static string BackupSettings {
            get {
                return ResourceManager.GetString("BackupSettings", resourceCulture);
            }
        }
        
        public static string BankAccount {
            get {
                return ResourceManager.GetString("BankAccount", resourceCulture);
            }
        }
        
        public static string BankName {
            get {
                return ResourceManager.GetString("BankName", resourceCulture);
            }
        }
        
        public static string BasedOn {
            get {
                return ResourceManager.GetString("BasedOn", resourceCulture);
            }
        }
        
        public static string BIC {
            get {
                return ResourceManager.GetString("BIC", resourceCulture);
            }
        }
        
        public static string BillingAddress {
            get {
                return ResourceManager.GetString("BillingAddress", resourceCulture);
            }
        }
        
        public static string Bold {
            get {
                return ResourceManager.GetString("Bold", resourceCulture);
            }
        }
        
        public static string BrowseButton {
            get {
                return ResourceManager.GetString("BrowseButton", resourceCulture);
            }
        }
        
        public static string CalculatedPricelistInfo {
            get {
                return ResourceManager.GetString("CalculatedPricelistInfo", resourceCulture);
            }
        }
        
        public static string CalculatedPricelistInfoTooltip {
            get {
                return ResourceManager.GetString("CalculatedPricelistInfoTooltip", resourceCulture);
            }
        }
        
        public static string CalculationCosts {
            get {
                return ResourceManager.GetString("CalculationCosts", resourceCulture);
            }
        }
        
        public static string CalculationSalesPrice {
            get {
                return ResourceManager.GetString("CalculationSalesPrice", resourceCulture);
            }
        }
        
        public static string CallbackLabel {
            get {
                return ResourceManager.GetString("CallbackLabel", resourceCulture);
            }
        }
        
        public static string CallbackNameSuggestion {
            get {
                return ResourceManager.GetString("CallbackNameSuggestion", resourceCulture);
            }
        }
        
        public static string CallbackPhoneSuggestion {
            get {
                return ResourceManager.GetString("CallbackPhoneSuggestion", resourceCulture);
            }
        }
        
        public static string CallSupportLabel {
            get {
                return ResourceManager.GetString("CallSupportLabel", resourceCulture);
            }
        }
        
        public static string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }
        
        public static string CancelDocumentTool {
            get {
                return ResourceManager.GetString("CancelDocumentTool", resourceCulture);
            }
        }
        
        public static string CancellationNoteExists {
            get {
                return ResourceManager.GetString("CancellationNoteExists", resourceCulture);
            }
        }
        
        public static string CancellationNoteNotCreated {
            get {
                return ResourceManager.GetString("CancellationNoteNotCreated", resourceCulture);
            }
        }
        
        public static string CancellationNoteOptions {
            get {
                return ResourceManager.GetString("CancellationNoteOptions", resourceCulture);
            }
        }
        
        public static string CancellationNoteWarningCaption {
            get {
                return ResourceManager.GetString("CancellationNoteWarningCaption", resourceCulture);
            }
        }
        
        public static string CancellationNoteWarningMessage {
            get {
                return ResourceManager.GetString("CancellationNoteWarningMessage", resourceCulture);
            }
        }
        
        public static string CashDiscount {
            get {
                return ResourceManager.GetString("CashDiscount", resourceCulture);
            }
        }
        
        public static string CashDiscountDays {
            get {
                return ResourceManager.GetString("CashDiscountDays", resourceCulture);
            }
        }
        
        public static string CashDiscountNumberSeries {
            get {
                return ResourceManager.GetString("CashDiscountNumberSeries", resourceCulture);
            }
        }
        
        public static string Change {
            get {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }
        
        public static string ChangeButton {
            get {
                return ResourceManager.GetString("ChangeButton", resourceCulture);
            }
        }
        
        public static string ChangeCompanyDataInformation {
            get {
                return ResourceManager.GetString("ChangeCompanyDataInformation", resourceCulture);
            }
        }
        
        public static string ChangingCountry {
            get {
                return ResourceManager.GetString("ChangingCountry", resourceCulture);
            }
        }
        
        public static string ChooseCompany {
            get {
                return ResourceManager.GetString("ChooseCompany", resourceCulture);
            }
        }
        
        public static string ChooseDatabaseExistingDatabase {
            get {
                return ResourceManager.GetString("ChooseDatabaseExistingDatabase", resourceCulture);
            }
        }
        
        public static string ChooseDatabaseExistingLabel {
            get {
                return ResourceManager.GetString("ChooseDatabaseExistingLabel", resourceCulture);
            }
        }
        
        public static string ChooseDatabaseInformation {
            get {
                return ResourceManager.GetString("ChooseDatabaseInformation", resourceCulture);
            }
        }
        
        public static string ChooseDatabaseNewDatabase {
            get {
                return ResourceManager.GetString("ChooseDatabaseNewDatabase", resourceCulture);
            }
        }
        
        public static string ChooseDatabaseNewLabel {
            get {
                return ResourceManager.GetString("ChooseDatabaseNewLabel", resourceCulture);
            }
        }
        
        public static string ChooseMultiCustomers {
            get {
                return ResourceManager.GetString("ChooseMultiCustomers", resourceCulture);
            }
        }
        
        public static string Claim {
            get {
                return ResourceManager.GetString("Claim", resourceCulture);
            }
        }
        
        public static string ClearButton {
            get {
                return ResourceManager.GetString("ClearButton", resourceCulture);
            }
        }
        
        public static string ClearSelectedButton {
            get {
                return ResourceManager.GetString("ClearSelectedButton", resourceCulture);
            }
        }
        
        public static string CloseButton {
            get {
                return ResourceManager.GetString("CloseButton", resourceCulture);
            }
        }
        
        public static string ClosingText {
            get {
                return ResourceManager.GetString("ClosingText", resourceCulture);
            }
        }
        
        public static string CloudBackup {
            get {
                return ResourceManager.GetString("CloudBackup", resourceCulture);
            }
        }
        
        public static string CloudBackupActivatedCaption {
            get {
                return ResourceManager.GetString("CloudBackupActivatedCaption", resourceCulture);
            }
        }
        
        public static string CloudBackupSettings {
            get {
                return ResourceManager.GetString("CloudBackupSettings", resourceCulture);
            }
        }
        
        public static string Columns {
            get {
                return ResourceManager.GetString("Columns", resourceCulture);
            }
        }

        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        public static string CompanyExistsOnEmail {
            get {
                return ResourceManager.GetString("CompanyExistsOnEmail", resourceCulture);
            }
        }
        
        public static string CompanyInformation {
            get {
                return ResourceManager.GetString("CompanyInformation", resourceCulture);
            }
        }
        
        public static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        public static string CompanyOwner {
            get {
                return ResourceManager.GetString("CompanyOwner", resourceCulture);
            }
        }
        
        public static string ConfirmDelete {
            get {
                return ResourceManager.GetString("ConfirmDelete", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteAttachment {
            get {
                return ResourceManager.GetString("ConfirmDeleteAttachment", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteEmail {
            get {
                return ResourceManager.GetString("ConfirmDeleteEmail", resourceCulture);
            }
        }
        
        public static string ConfirmDeletePhone {
            get {
                return ResourceManager.GetString("ConfirmDeletePhone", resourceCulture);
            }
        }
        
        public static string ContactPerson {
            get {
                return ResourceManager.GetString("ContactPerson", resourceCulture);
            }
        }

        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string CopyMessages {
            get {
                return ResourceManager.GetString("CopyMessages", resourceCulture);
            }
        }
        
        public static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        public static string CorrectionNumberSeries {
            get {
                return ResourceManager.GetString("CorrectionNumberSeries", resourceCulture);
            }
        }
        
        public static string CorruptUserConfig {
            get {
                return ResourceManager.GetString("CorruptUserConfig", resourceCulture);
            }
        }
        
        public static string CorruptUserConfigTitle {
            get {
                return ResourceManager.GetString("CorruptUserConfigTitle", resourceCulture);
            }
        }
        
        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        public static string CreateAttachmentCaption {
            get {
                return ResourceManager.GetString("CreateAttachmentCaption", resourceCulture);
            }
        }
        
        public static string CreateNewCustomerLink {
            get {
                return ResourceManager.GetString("CreateNewCustomerLink", resourceCulture);
            }
        }
        
        public static string CreditNoteNumberSeries {
            get {
                return ResourceManager.GetString("CreditNoteNumberSeries", resourceCulture);
            }
        }
        
        public static string CreditNoteOptions {
            get {
                return ResourceManager.GetString("CreditNoteOptions", resourceCulture);
            }
        }
        
        public static string CurrencyFormat {
            get {
                return ResourceManager.GetString("CurrencyFormat", resourceCulture);
            }
        }
        
        public static string CurrencyFormatSettings {
            get {
                return ResourceManager.GetString("CurrencyFormatSettings", resourceCulture);
            }
        }
        
        public static string CurrencyHelpLinkText {
            get {
                return ResourceManager.GetString("CurrencyHelpLinkText", resourceCulture);
            }
        }
        
        public static string CustomerName {
            get {
                return ResourceManager.GetString("CustomerName", resourceCulture);
            }
        }
        
        public static string CustomerNotSelected {
            get {
                return ResourceManager.GetString("CustomerNotSelected", resourceCulture);
            }
        }
        
        public static string CustomerNumber {
            get {
                return ResourceManager.GetString("CustomerNumber", resourceCulture);
            }
        }
        
        public static string CustomerNumberSeries {
            get {
                return ResourceManager.GetString("CustomerNumberSeries", resourceCulture);
            }
        }
        
        public static string CustomerReference {
            get {
                return ResourceManager.GetString("CustomerReference", resourceCulture);
            }
        }
        
        public static string Customers {
            get {
                return ResourceManager.GetString("Customers", resourceCulture);
            }
        }
        
        public static string CustomerStatus {
            get {
                return ResourceManager.GetString("CustomerStatus", resourceCulture);
            }
        }
        
        public static string CustomerTitle {
            get {
                return ResourceManager.GetString("CustomerTitle", resourceCulture);
            }
        }
        
        public static string CustomField {
            get {
                return ResourceManager.GetString("CustomField", resourceCulture);
            }
        }
        
        public static string CustomFieldTitle {
            get {
                return ResourceManager.GetString("CustomFieldTitle", resourceCulture);
            }
        }
        
        public static string CustomFieldValues {
            get {
                return ResourceManager.GetString("CustomFieldValues", resourceCulture);
            }
        }
        
        public static string Customize {
            get {
                return ResourceManager.GetString("Customize", resourceCulture);
            }
        }
        
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string Days {
            get {
                return ResourceManager.GetString("Days", resourceCulture);
            }
        }
        
        public static string DaysCredit {
            get {
                return ResourceManager.GetString("DaysCredit", resourceCulture);
            }
        }
        
        public static string DecryptionPasswordRequest {
            get {
                return ResourceManager.GetString("DecryptionPasswordRequest", resourceCulture);
            }
        }
        
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string Defaults {
            get {
                return ResourceManager.GetString("Defaults", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeliveryAddress {
            get {
                return ResourceManager.GetString("DeliveryAddress", resourceCulture);
            }
        }
        
        public static string DeliveryDate {
            get {
                return ResourceManager.GetString("DeliveryDate", resourceCulture);
            }
        }
        
        public static string DeliveryNoteNumberSeries {
            get {
                return ResourceManager.GetString("DeliveryNoteNumberSeries", resourceCulture);
            }
        }
        
        public static string DeliveryNoteOptions {
            get {
                return ResourceManager.GetString("DeliveryNoteOptions", resourceCulture);
            }
        }
        
        public static string DeliveryTerms {
            get {
                return ResourceManager.GetString("DeliveryTerms", resourceCulture);
            }
        }
        
        public static string DepositsAssigned {
            get {
                return ResourceManager.GetString("DepositsAssigned", resourceCulture);
            }
        }
        
        public static string Director {
            get {
                return ResourceManager.GetString("Director", resourceCulture);
            }
        }
        
        public static string Disable {
            get {
                return ResourceManager.GetString("Disable", resourceCulture);
            }
        }
        
        public static string DisableCloudBackupPrompt {
            get {
                return ResourceManager.GetString("DisableCloudBackupPrompt", resourceCulture);
            }
        }
        
        public static string Discount {
            get {
                return ResourceManager.GetString("Discount", resourceCulture);
            }
        }
        
        public static string DiscountAmount {
            get {
                return ResourceManager.GetString("DiscountAmount", resourceCulture);
            }
        }
        
        public static string DocumentFileNamePatternDescription {
            get {
                return ResourceManager.GetString("DocumentFileNamePatternDescription", resourceCulture);
            }
        }
        
        public static string DocumentFileNamePatternLabel {
            get {
                return ResourceManager.GetString("DocumentFileNamePatternLabel", resourceCulture);
            }
        }
        
        public static string DocumentFileNamePatternTooltip {
            get {
                return ResourceManager.GetString("DocumentFileNamePatternTooltip", resourceCulture);
            }
        }
        
        public static string DocumentFinalisedWarning {
            get {
                return ResourceManager.GetString("DocumentFinalisedWarning", resourceCulture);
            }
        }
        
        public static string DocumentLayout {
            get {
                return ResourceManager.GetString("DocumentLayout", resourceCulture);
            }
        }
        
        public static string DocumentLayoutExamplesLinkText {
            get {
                return ResourceManager.GetString("DocumentLayoutExamplesLinkText", resourceCulture);
            }
        }
        
        public static string DocumentOptions {
            get {
                return ResourceManager.GetString("DocumentOptions", resourceCulture);
            }
        }
        
        public static string DocumentStatus {
            get {
                return ResourceManager.GetString("DocumentStatus", resourceCulture);
            }
        }
        
        public static string DocumentTitle {
            get {
                return ResourceManager.GetString("DocumentTitle", resourceCulture);
            }
        }
        
        public static string DocumentType {
            get {
                return ResourceManager.GetString("DocumentType", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string EmailAddressAddress {
            get {
                return ResourceManager.GetString("EmailAddressAddress", resourceCulture);
            }
        }
        
        public static string EmailAddresses {
            get {
                return ResourceManager.GetString("EmailAddresses", resourceCulture);
            }
        }
        
        public static string EmailBody {
            get {
                return ResourceManager.GetString("EmailBody", resourceCulture);
            }
        }
        
        public static string EmailReceipient {
            get {
                return ResourceManager.GetString("EmailReceipient", resourceCulture);
            }
        }
        
        public static string EmailRequestReadReceipt {
            get {
                return ResourceManager.GetString("EmailRequestReadReceipt", resourceCulture);
            }
        }
        
        public static string EmailSender {
            get {
                return ResourceManager.GetString("EmailSender", resourceCulture);
            }
        }
        
        public static string EmailSettings {
            get {
                return ResourceManager.GetString("EmailSettings", resourceCulture);
            }
        }
        
        public static string EmailSubject {
            get {
                return ResourceManager.GetString("EmailSubject", resourceCulture);
            }
        }
        
        public static string EmailTemplate {
            get {
                return ResourceManager.GetString("EmailTemplate", resourceCulture);
            }
        }
        
        public static string EmailTemplates {
            get {
                return ResourceManager.GetString("EmailTemplates", resourceCulture);
            }
        }
        
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        public static string EnableAdvancedVATSettings {
            get {
                return ResourceManager.GetString("EnableAdvancedVATSettings", resourceCulture);
            }
        }

        public static string EnableCategoriesAndSuppliers {
            get {
                return ResourceManager.GetString("EnableCategoriesAndSuppliers", resourceCulture);
            }
        }
        
        public static string EnableNotes {
            get {
                return ResourceManager.GetString("EnableNotes", resourceCulture);
            }
        }
        
        public static string EncryptionPassword {
            get {
                return ResourceManager.GetString("EncryptionPassword", resourceCulture);
            }
        }
        
        public static string EncryptionPasswordFileLocation {
            get {
                return ResourceManager.GetString("EncryptionPasswordFileLocation", resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        public static string ExportDocumentsToPDF {
            get {
                return ResourceManager.GetString("ExportDocumentsToPDF", resourceCulture);
            }
        }

        public static string FAQLabel {
            get {
                return ResourceManager.GetString("FAQLabel", resourceCulture);
            }
        }
        
        public static string FAQLinkText {
            get {
                return ResourceManager.GetString("FAQLinkText", resourceCulture);
            }
        }
        
        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }
        
        public static string Fee {
            get {
                return ResourceManager.GetString("Fee", resourceCulture);
            }
        }
        
        public static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        public static string Filename {
            get {
                return ResourceManager.GetString("Filename", resourceCulture);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string FinishLicenseOrderText {
            get {
                return ResourceManager.GetString("FinishLicenseOrderText", resourceCulture);
            }
        }
        
        public static string Footer {
            get {
                return ResourceManager.GetString("Footer", resourceCulture);
            }
        }
        
        public static string FooterBlockPattern {
            get {
                return ResourceManager.GetString("FooterBlockPattern", resourceCulture);
            }
        }
        
        public static string FooterDescription {
            get {
                return ResourceManager.GetString("FooterDescription", resourceCulture);
            }
        }
        
        public static string FromDate {
            get {
                return ResourceManager.GetString("FromDate", resourceCulture);
            }
        }
        
        public static string FromYear {
            get {
                return ResourceManager.GetString("FromYear", resourceCulture);
            }
        }
        
        public static string FullPrice {
            get {
                return ResourceManager.GetString("FullPrice", resourceCulture);
            }
        }

        public static string Functions {
            get {
                return ResourceManager.GetString("Functions", resourceCulture);
            }
        }
        
        public static string GdprConsentAnnouncment {
            get {
                return ResourceManager.GetString("GdprConsentAnnouncment", resourceCulture);
            }
        }
        
        public static string GdprConsentQuestion {
            get {
                return ResourceManager.GetString("GdprConsentQuestion", resourceCulture);
            }
        }
        
        public static string GdprTrackerbird {
            get {
                return ResourceManager.GetString("GdprTrackerbird", resourceCulture);
            }
        }
        
        public static string GeneralName {
            get {
                return ResourceManager.GetString("GeneralName", resourceCulture);
            }
        }
        
        public static string GeneralOptions {
            get {
                return ResourceManager.GetString("GeneralOptions", resourceCulture);
            }
        }
        
        public static string GridArticleNo {
            get {
                return ResourceManager.GetString("GridArticleNo", resourceCulture);
            }
        }
        
        public static string GridBalancedBy {
            get {
                return ResourceManager.GetString("GridBalancedBy", resourceCulture);
            }
        }
        
        public static string GridCustomer {
            get {
                return ResourceManager.GetString("GridCustomer", resourceCulture);
            }
        }
        
        public static string GridDateDue {
            get {
                return ResourceManager.GetString("GridDateDue", resourceCulture);
            }
        }
        
        public static string GridDescription {
            get {
                return ResourceManager.GetString("GridDescription", resourceCulture);
            }
        }
        
        public static string GridDocumentName {
            get {
                return ResourceManager.GetString("GridDocumentName", resourceCulture);
            }
        }
        
        public static string GridGrossTotal {
            get {
                return ResourceManager.GetString("GridGrossTotal", resourceCulture);
            }
        }
        
        public static string GridNetTotal {
            get {
                return ResourceManager.GetString("GridNetTotal", resourceCulture);
            }
        }
        
        public static string GridPayments {
            get {
                return ResourceManager.GetString("GridPayments", resourceCulture);
            }
        }
        
        public static string GridPossiblyRequired {
            get {
                return ResourceManager.GetString("GridPossiblyRequired", resourceCulture);
            }
        }
        
        public static string GridProductCategory {
            get {
                return ResourceManager.GetString("GridProductCategory", resourceCulture);
            }
        }
        
        public static string GridProductSupplier {
            get {
                return ResourceManager.GetString("GridProductSupplier", resourceCulture);
            }
        }
        
        public static string GridQuantity {
            get {
                return ResourceManager.GetString("GridQuantity", resourceCulture);
            }
        }
        
        public static string GridReminder {
            get {
                return ResourceManager.GetString("GridReminder", resourceCulture);
            }
        }
        
        public static string GridRestAmount {
            get {
                return ResourceManager.GetString("GridRestAmount", resourceCulture);
            }
        }
        
        public static string GridRoundingAmount {
            get {
                return ResourceManager.GetString("GridRoundingAmount", resourceCulture);
            }
        }
        
        public static string GridSum {
            get {
                return ResourceManager.GetString("GridSum", resourceCulture);
            }
        }
        
        public static string GridTemplateStartTypingHere {
            get {
                return ResourceManager.GetString("GridTemplateStartTypingHere", resourceCulture);
            }
        }
        
        public static string GridTotal {
            get {
                return ResourceManager.GetString("GridTotal", resourceCulture);
            }
        }
        
        public static string GridUnit {
            get {
                return ResourceManager.GetString("GridUnit", resourceCulture);
            }
        }
        
        public static string GridUnitPrice {
            get {
                return ResourceManager.GetString("GridUnitPrice", resourceCulture);
            }
        }
        
        public static string GridValue {
            get {
                return ResourceManager.GetString("GridValue", resourceCulture);
            }
        }
        
        public static string GrossTotal {
            get {
                return ResourceManager.GetString("GrossTotal", resourceCulture);
            }
        }
        
        public static string HandleDate {
            get {
                return ResourceManager.GetString("HandleDate", resourceCulture);
            }
        }
        
        public static string HandleDiscount {
            get {
                return ResourceManager.GetString("HandleDiscount", resourceCulture);
            }
        }

        public static string HandleUnit {
            get {
                return ResourceManager.GetString("HandleUnit", resourceCulture);
            }
        }
        
        public static string HandleVat {
            get {
                return ResourceManager.GetString("HandleVat", resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        public static string HideCurrencySign {
            get {
                return ResourceManager.GetString("HideCurrencySign", resourceCulture);
            }
        }
        
        public static string HideFinalizeMenuOnCopy {
            get {
                return ResourceManager.GetString("HideFinalizeMenuOnCopy", resourceCulture);
            }
        }
        
        public static string IBAN {
            get {
                return ResourceManager.GetString("IBAN", resourceCulture);
            }
        }
        
        public static string ImportSuccessful {
            get {
                return ResourceManager.GetString("ImportSuccessful", resourceCulture);
            }
        }
        
        public static string IncludeDrafts {
            get {
                return ResourceManager.GetString("IncludeDrafts", resourceCulture);
            }
        }
        
        public static string InheritedUnitPrice {
            get {
                return ResourceManager.GetString("InheritedUnitPrice", resourceCulture);
            }
        }
        
        public static string InheritedUnitPriceIsGross {
            get {
                return ResourceManager.GetString("InheritedUnitPriceIsGross", resourceCulture);
            }
        }
        
        public static string InitialClaim {
            get {
                return ResourceManager.GetString("InitialClaim", resourceCulture);
            }
        }
        
        public static string Interest {
            get {
                return ResourceManager.GetString("Interest", resourceCulture);
            }
        }
        
        public static string InterestDays {
            get {
                return ResourceManager.GetString("InterestDays", resourceCulture);
            }
        }
        
        public static string InterestRate {
            get {
                return ResourceManager.GetString("InterestRate", resourceCulture);
            }
        }
        
        public static string InternalComments {
            get {
                return ResourceManager.GetString("InternalComments", resourceCulture);
            }
        }
        
        public static string InternalNotes {
            get {
                return ResourceManager.GetString("InternalNotes", resourceCulture);
            }
        }
        
        public static string IntroductionText {
            get {
                return ResourceManager.GetString("IntroductionText", resourceCulture);
            }
        }
        
        public static string InvoiceAlreadyCancelled {
            get {
                return ResourceManager.GetString("InvoiceAlreadyCancelled", resourceCulture);
            }
        }
        
        public static string InvoiceCancellationNoteWarningMessage {
            get {
                return ResourceManager.GetString("InvoiceCancellationNoteWarningMessage", resourceCulture);
            }
        }
        
        public static string InvoiceNumberSeries {
            get {
                return ResourceManager.GetString("InvoiceNumberSeries", resourceCulture);
            }
        }
        
        public static string InvoiceOptions {
            get {
                return ResourceManager.GetString("InvoiceOptions", resourceCulture);
            }
        }
        
        public static string Italic {
            get {
                return ResourceManager.GetString("Italic", resourceCulture);
            }
        }

        public static string JournalAccountEntriesSearchTooltip {
            get {
                return ResourceManager.GetString("JournalAccountEntriesSearchTooltip", resourceCulture);
            }
        }
        
        public static string JournalDocumentsSearchTooltip {
            get {
                return ResourceManager.GetString("JournalDocumentsSearchTooltip", resourceCulture);
            }
        }
        
        public static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string LastSendProvider {
            get {
                return ResourceManager.GetString("LastSendProvider", resourceCulture);
            }
        }
        
        public static string LaunchRemoteLabel {
            get {
                return ResourceManager.GetString("LaunchRemoteLabel", resourceCulture);
            }
        }
        
        public static string LaunchRemoteLinkText {
            get {
                return ResourceManager.GetString("LaunchRemoteLinkText", resourceCulture);
            }
        }
        
        public static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        public static string LayoutCustomizationInfo {
            get {
                return ResourceManager.GetString("LayoutCustomizationInfo", resourceCulture);
            }
        }
        
        public static string LayoutHeaderTemplate {
            get {
                return ResourceManager.GetString("LayoutHeaderTemplate", resourceCulture);
            }
        }
        
        public static string LayoutSkewX {
            get {
                return ResourceManager.GetString("LayoutSkewX", resourceCulture);
            }
        }
        
        public static string LayoutSkewXToolTip {
            get {
                return ResourceManager.GetString("LayoutSkewXToolTip", resourceCulture);
            }
        }
        
        public static string LayoutSkewY {
            get {
                return ResourceManager.GetString("LayoutSkewY", resourceCulture);
            }
        }
        
        public static string LayoutSkewYToolTip {
            get {
                return ResourceManager.GetString("LayoutSkewYToolTip", resourceCulture);
            }
        }
        
        public static string LayoutStyle {
            get {
                return ResourceManager.GetString("LayoutStyle", resourceCulture);
            }
        }
        
        public static string LayoutTemplate {
            get {
                return ResourceManager.GetString("LayoutTemplate", resourceCulture);
            }
        }
        
        public static string LegalCompanyInformationIntro {
            get {
                return ResourceManager.GetString("LegalCompanyInformationIntro", resourceCulture);
            }
        }
        
        public static string LegalInformation {
            get {
                return ResourceManager.GetString("LegalInformation", resourceCulture);
            }
        }
        
        public static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }
        
        public static string LicenseExpires {
            get {
                return ResourceManager.GetString("LicenseExpires", resourceCulture);
            }
        }
        
        public static string LicenseInformation {
            get {
                return ResourceManager.GetString("LicenseInformation", resourceCulture);
            }
        }
        
        public static string LicenseKey {
            get {
                return ResourceManager.GetString("LicenseKey", resourceCulture);
            }
        }
        
        public static string Logo {
            get {
                return ResourceManager.GetString("Logo", resourceCulture);
            }
        }
        
        public static string LogoImage {
            get {
                return ResourceManager.GetString("LogoImage", resourceCulture);
            }
        }
        
        public static string LogoSizeWarning {
            get {
                return ResourceManager.GetString("LogoSizeWarning", resourceCulture);
            }
        }
        
        public static string LogoText {
            get {
                return ResourceManager.GetString("LogoText", resourceCulture);
            }
        }
        
        public static string MarketResearchEmployeesLabel {
            get {
                return ResourceManager.GetString("MarketResearchEmployeesLabel", resourceCulture);
            }
        }
        
        public static string MarketResearchIndustryLabel {
            get {
                return ResourceManager.GetString("MarketResearchIndustryLabel", resourceCulture);
            }
        }
        
        public static string MarketResearchInvoicesLabel {
            get {
                return ResourceManager.GetString("MarketResearchInvoicesLabel", resourceCulture);
            }
        }
        
        public static string MarketResearchMessage {
            get {
                return ResourceManager.GetString("MarketResearchMessage", resourceCulture);
            }
        }
        
        public static string MaxLogoHeight {
            get {
                return ResourceManager.GetString("MaxLogoHeight", resourceCulture);
            }
        }
        
        public static string MaxLogoWidth {
            get {
                return ResourceManager.GetString("MaxLogoWidth", resourceCulture);
            }
        }
        
        public static string Miscellaneous {
            get {
                return ResourceManager.GetString("Miscellaneous", resourceCulture);
            }
        }
        
        public static string MobilePhone {
            get {
                return ResourceManager.GetString("MobilePhone", resourceCulture);
            }
        }
        
        public static string MoreButton {
            get {
                return ResourceManager.GetString("MoreButton", resourceCulture);
            }
        }
        
        public static string MoreOptions {
            get {
                return ResourceManager.GetString("MoreOptions", resourceCulture);
            }
        }
        
        public static string MultiSend_Message {
            get {
                return ResourceManager.GetString("MultiSend_Message", resourceCulture);
            }
        }
        
        public static string MultiSend_Title {
            get {
                return ResourceManager.GetString("MultiSend_Title", resourceCulture);
            }
        }

        public static string NameAndAddress {
            get {
                return ResourceManager.GetString("NameAndAddress", resourceCulture);
            }
        }
        
        public static string NavigateInDocuments {
            get {
                return ResourceManager.GetString("NavigateInDocuments", resourceCulture);
            }
        }
        
        public static string NextNumber {
            get {
                return ResourceManager.GetString("NextNumber", resourceCulture);
            }
        }
        
        public static string NoDepositsAssigned {
            get {
                return ResourceManager.GetString("NoDepositsAssigned", resourceCulture);
            }
        }
        
        public static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        public static string NumberSeries {
            get {
                return ResourceManager.GetString("NumberSeries", resourceCulture);
            }
        }
        
        public static string OfflineLicenseKeyIntro {
            get {
                return ResourceManager.GetString("OfflineLicenseKeyIntro", resourceCulture);
            }
        }
        
        public static string OkButton {
            get {
                return ResourceManager.GetString("OkButton", resourceCulture);
            }
        }
        
        public static string OnlineAttachmentsFaqLinkText {
            get {
                return ResourceManager.GetString("OnlineAttachmentsFaqLinkText", resourceCulture);
            }
        }
        
        public static string OnlineLoginStep1 {
            get {
                return ResourceManager.GetString("OnlineLoginStep1", resourceCulture);
            }
        }
        
        public static string OnlineLoginStep2 {
            get {
                return ResourceManager.GetString("OnlineLoginStep2", resourceCulture);
            }
        }
        
        public static string OnlyPaymentsSelected {
            get {
                return ResourceManager.GetString("OnlyPaymentsSelected", resourceCulture);
            }
        }
        
        public static string OnlyPaymentsSelectedCaption {
            get {
                return ResourceManager.GetString("OnlyPaymentsSelectedCaption", resourceCulture);
            }
        }
        
        public static string OpenTermsAndConditionsLink {
            get {
                return ResourceManager.GetString("OpenTermsAndConditionsLink", resourceCulture);
            }
        }
        
        public static string OrderConfirmationNumberSeries {
            get {
                return ResourceManager.GetString("OrderConfirmationNumberSeries", resourceCulture);
            }
        }
        
        public static string OrderConfirmationOptions {
            get {
                return ResourceManager.GetString("OrderConfirmationOptions", resourceCulture);
            }
        }
        
        public static string OriginalInvoiceWarningCaption {
            get {
                return ResourceManager.GetString("OriginalInvoiceWarningCaption", resourceCulture);
            }
        }
        
        public static string OtherSettings {
            get {
                return ResourceManager.GetString("OtherSettings", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PasswordIncorrectException {
            get {
                return ResourceManager.GetString("PasswordIncorrectException", resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }

        public static string PaymentDate {
            get {
                return ResourceManager.GetString("PaymentDate", resourceCulture);
            }
        }

        public static string PaymentInformation {
            get {
                return ResourceManager.GetString("PaymentInformation", resourceCulture);
            }
        }
        
        public static string PaymentNote {
            get {
                return ResourceManager.GetString("PaymentNote", resourceCulture);
            }
        }
        
        public static string PaymentNumberSeries {
            get {
                return ResourceManager.GetString("PaymentNumberSeries", resourceCulture);
            }
        }
        
        public static string PaymentTerms {
            get {
                return ResourceManager.GetString("PaymentTerms", resourceCulture);
            }
        }
        
        public static string PdfBackupExplainedFAQ {
            get {
                return ResourceManager.GetString("PdfBackupExplainedFAQ", resourceCulture);
            }
        }
        
        public static string PdfBackupSettings {
            get {
                return ResourceManager.GetString("PdfBackupSettings", resourceCulture);
            }
        }
        
        public static string PdfDirectoryChooser {
            get {
                return ResourceManager.GetString("PdfDirectoryChooser", resourceCulture);
            }
        }
        
        public static string PdfPath {
            get {
                return ResourceManager.GetString("PdfPath", resourceCulture);
            }
        }
        
        public static string PhoneNumberNumber {
            get {
                return ResourceManager.GetString("PhoneNumberNumber", resourceCulture);
            }
        }
        
        public static string PhoneNumbers {
            get {
                return ResourceManager.GetString("PhoneNumbers", resourceCulture);
            }
        }
        
        public static string PleaseNote {
            get {
                return ResourceManager.GetString("PleaseNote", resourceCulture);
            }
        }
        
        public static string PleaseSelectADocument {
            get {
                return ResourceManager.GetString("PleaseSelectADocument", resourceCulture);
            }
        }
        
        public static string PreferredSendMethod {
            get {
                return ResourceManager.GetString("PreferredSendMethod", resourceCulture);
            }
        }
        
        public static string PreviewDocumentDraftWarningMessage {
            get {
                return ResourceManager.GetString("PreviewDocumentDraftWarningMessage", resourceCulture);
            }
        }
        
        public static string PreviewDocumentNotFound {
            get {
                return ResourceManager.GetString("PreviewDocumentNotFound", resourceCulture);
            }
        }
        
        public static string Price {
            get {
                return ResourceManager.GetString("Price", resourceCulture);
            }
        }
        
        public static string PriceList {
            get {
                return ResourceManager.GetString("PriceList", resourceCulture);
            }
        }
        
        public static string PriceLists {
            get {
                return ResourceManager.GetString("PriceLists", resourceCulture);
            }
        }
        
        public static string Prices {
            get {
                return ResourceManager.GetString("Prices", resourceCulture);
            }
        }
        
        public static string PricesExcludingVat {
            get {
                return ResourceManager.GetString("PricesExcludingVat", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string PrintArticleNumbers {
            get {
                return ResourceManager.GetString("PrintArticleNumbers", resourceCulture);
            }
        }
        
        public static string PrintArticlePosition {
            get {
                return ResourceManager.GetString("PrintArticlePosition", resourceCulture);
            }
        }
        
        public static string PrintArticleQuantity {
            get {
                return ResourceManager.GetString("PrintArticleQuantity", resourceCulture);
            }
        }
        
        public static string PrintArticleUnit {
            get {
                return ResourceManager.GetString("PrintArticleUnit", resourceCulture);
            }
        }
        
        public static string PrintAttachmentsWithDocument {
            get {
                return ResourceManager.GetString("PrintAttachmentsWithDocument", resourceCulture);
            }
        }
        
        public static string PrintBackgroundImage {
            get {
                return ResourceManager.GetString("PrintBackgroundImage", resourceCulture);
            }
        }
        
        public static string PrintBackgroundToolTip {
            get {
                return ResourceManager.GetString("PrintBackgroundToolTip", resourceCulture);
            }
        }
        
        public static string PrintDate {
            get {
                return ResourceManager.GetString("PrintDate", resourceCulture);
            }
        }
        
        public static string PrintDiscount {
            get {
                return ResourceManager.GetString("PrintDiscount", resourceCulture);
            }
        }
        
        public static string PrintTotal {
            get {
                return ResourceManager.GetString("PrintTotal", resourceCulture);
            }
        }
        
        public static string PrintVat {
            get {
                return ResourceManager.GetString("PrintVat", resourceCulture);
            }
        }
        
        public static string PrintWatermark {
            get {
                return ResourceManager.GetString("PrintWatermark", resourceCulture);
            }
        }
        
        public static string PrintWatermarkToolTip {
            get {
                return ResourceManager.GetString("PrintWatermarkToolTip", resourceCulture);
            }
        }
        
        public static string ProfitMargin {
            get {
                return ResourceManager.GetString("ProfitMargin", resourceCulture);
            }
        }
        
        public static string QuantityShortcutsInfoTooltip {
            get {
                return ResourceManager.GetString("QuantityShortcutsInfoTooltip", resourceCulture);
            }
        }
        
        public static string QuoteNumberSeries {
            get {
                return ResourceManager.GetString("QuoteNumberSeries", resourceCulture);
            }
        }
        
        public static string QuoteOptions {
            get {
                return ResourceManager.GetString("QuoteOptions", resourceCulture);
            }
        }
        
        public static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        
        public static string Redo {
            get {
                return ResourceManager.GetString("Redo", resourceCulture);
            }
        }
        
        public static string RegisterDeposit {
            get {
                return ResourceManager.GetString("RegisterDeposit", resourceCulture);
            }
        }
        
        public static string RegisterNewCompany {
            get {
                return ResourceManager.GetString("RegisterNewCompany", resourceCulture);
            }
        }
        
        public static string RegisterNewCompanyButton {
            get {
                return ResourceManager.GetString("RegisterNewCompanyButton", resourceCulture);
            }
        }
        
        public static string RegisterPayment {
            get {
                return ResourceManager.GetString("RegisterPayment", resourceCulture);
            }
        }
        
        public static string RegisterPaymentCreateCorrectionEntry {
            get {
                return ResourceManager.GetString("RegisterPaymentCreateCorrectionEntry", resourceCulture);
            }
        }
        
        public static string RegistrationNumber {
            get {
                return ResourceManager.GetString("RegistrationNumber", resourceCulture);
            }
        }

        public static string RegistrationOffice {
            get {
                return ResourceManager.GetString("RegistrationOffice", resourceCulture);
            }
        }

        public static string RegistrationWelcomeMessage {
            get {
                return ResourceManager.GetString("RegistrationWelcomeMessage", resourceCulture);
            }
        }
        
        public static string ReminderFee {
            get {
                return ResourceManager.GetString("ReminderFee", resourceCulture);
            }
        }
        
        public static string ReminderItemName {
            get {
                return ResourceManager.GetString("ReminderItemName", resourceCulture);
            }
        }
        
        public static string ReminderNumberSeries {
            get {
                return ResourceManager.GetString("ReminderNumberSeries", resourceCulture);
            }
        }
        
        public static string ReminderTerms {
            get {
                return ResourceManager.GetString("ReminderTerms", resourceCulture);
            }
        }
        
        public static string ReminderTermsShort {
            get {
                return ResourceManager.GetString("ReminderTermsShort", resourceCulture);
            }
        }

        public static string RenewLicense {
            get {
                return ResourceManager.GetString("RenewLicense", resourceCulture);
            }
        }
        
        public static string ReopenInvoice {
            get {
                return ResourceManager.GetString("ReopenInvoice", resourceCulture);
            }
        }
        
        public static string ReopenInvoiceDisable {
            get {
                return ResourceManager.GetString("ReopenInvoiceDisable", resourceCulture);
            }
        }
        
        public static string ReopenInvoiceEnable {
            get {
                return ResourceManager.GetString("ReopenInvoiceEnable", resourceCulture);
            }
        }
        
        public static string ReportErrorCommentLabel {
            get {
                return ResourceManager.GetString("ReportErrorCommentLabel", resourceCulture);
            }
        }
        
        public static string RequestDeliveryNotifications {
            get {
                return ResourceManager.GetString("RequestDeliveryNotifications", resourceCulture);
            }
        }
        
        public static string RoundingMode {
            get {
                return ResourceManager.GetString("RoundingMode", resourceCulture);
            }
        }
        
        public static string SalesAccount {
            get {
                return ResourceManager.GetString("SalesAccount", resourceCulture);
            }
        }
        
        public static string SalesDocumentSummaryDeposits {
            get {
                return ResourceManager.GetString("SalesDocumentSummaryDeposits", resourceCulture);
            }
        }
        
        public static string SalesDocumentSummaryOutstandingAmount {
            get {
                return ResourceManager.GetString("SalesDocumentSummaryOutstandingAmount", resourceCulture);
            }
        }
        
        public static string SalesDocumentSummaryPayments {
            get {
                return ResourceManager.GetString("SalesDocumentSummaryPayments", resourceCulture);
            }
        }
        
        public static string SaveAsNew {
            get {
                return ResourceManager.GetString("SaveAsNew", resourceCulture);
            }
        }

        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SelectCompanyProfileText {
            get {
                return ResourceManager.GetString("SelectCompanyProfileText", resourceCulture);
            }
        }
        
        public static string SelectCountry {
            get {
                return ResourceManager.GetString("SelectCountry", resourceCulture);
            }
        }
        
        public static string SelectDatabaseLinkText {
            get {
                return ResourceManager.GetString("SelectDatabaseLinkText", resourceCulture);
            }
        }

        public static string SelectLicense {
            get {
                return ResourceManager.GetString("SelectLicense", resourceCulture);
            }
        }

        public static string SendBlindCopyToSenderAddress {
            get {
                return ResourceManager.GetString("SendBlindCopyToSenderAddress", resourceCulture);
            }
        }
        
        public static string SendButton {
            get {
                return ResourceManager.GetString("SendButton", resourceCulture);
            }
        }
        
        public static string SendByEmailCloudBackupMessage {
            get {
                return ResourceManager.GetString("SendByEmailCloudBackupMessage", resourceCulture);
            }
        }
        
        public static string SendByEmailCloudBackupSubject {
            get {
                return ResourceManager.GetString("SendByEmailCloudBackupSubject", resourceCulture);
            }
        }
        
        public static string SendProviderPrompt_Description {
            get {
                return ResourceManager.GetString("SendProviderPrompt_Description", resourceCulture);
            }
        }
        
        public static string SendProviderPrompt_SendLater {
            get {
                return ResourceManager.GetString("SendProviderPrompt_SendLater", resourceCulture);
            }
        }
        
        public static string SendProviderPrompt_SendNow {
            get {
                return ResourceManager.GetString("SendProviderPrompt_SendNow", resourceCulture);
            }
        }
        
        public static string SendProviderPrompt_Title {
            get {
                return ResourceManager.GetString("SendProviderPrompt_Title", resourceCulture);
            }
        }
        
        public static string SendProviderSilent_Description {
            get {
                return ResourceManager.GetString("SendProviderSilent_Description", resourceCulture);
            }
        }
        
        public static string SendProviderSilent_Title {
            get {
                return ResourceManager.GetString("SendProviderSilent_Title", resourceCulture);
            }
        }
        
        public static string ShortcutKeysBold {
            get {
                return ResourceManager.GetString("ShortcutKeysBold", resourceCulture);
            }
        }
        
        public static string ShortcutKeysItalics {
            get {
                return ResourceManager.GetString("ShortcutKeysItalics", resourceCulture);
            }
        }
        
        public static string ShowAdvancedSettingsInProductPriceList {
            get {
                return ResourceManager.GetString("ShowAdvancedSettingsInProductPriceList", resourceCulture);
            }
        }
        
        public static string ShowAll {
            get {
                return ResourceManager.GetString("ShowAll", resourceCulture);
            }
        }
        
        public static string ShowCopyMenu {
            get {
                return ResourceManager.GetString("ShowCopyMenu", resourceCulture);
            }
        }
        
        public static string ShowDate {
            get {
                return ResourceManager.GetString("ShowDate", resourceCulture);
            }
        }
        
        public static string ShowInactive {
            get {
                return ResourceManager.GetString("ShowInactive", resourceCulture);
            }
        }
        
        public static string ShowSignBeforeNumber {
            get {
                return ResourceManager.GetString("ShowSignBeforeNumber", resourceCulture);
            }
        }
        
        public static string Stats_VatReport_chkExcludeOpen_Text {
            get {
                return ResourceManager.GetString("Stats_VatReport_chkExcludeOpen_Text", resourceCulture);
            }
        }
        
        public static string Stats_VatReport_chkExcludeOpen_Tooltip {
            get {
                return ResourceManager.GetString("Stats_VatReport_chkExcludeOpen_Tooltip", resourceCulture);
            }
        }
        
        public static string Stock {
            get {
                return ResourceManager.GetString("Stock", resourceCulture);
            }
        }
        
        public static string StoreAttachmentsOffline {
            get {
                return ResourceManager.GetString("StoreAttachmentsOffline", resourceCulture);
            }
        }
        
        public static string StoreAttachmentsOnline {
            get {
                return ResourceManager.GetString("StoreAttachmentsOnline", resourceCulture);
            }
        }
        
        public static string StoreAttachmentsOnlinePreEnable {
            get {
                return ResourceManager.GetString("StoreAttachmentsOnlinePreEnable", resourceCulture);
            }
        }
        
        public static string SubmitChanges {
            get {
                return ResourceManager.GetString("SubmitChanges", resourceCulture);
            }
        }

        public static string Subtotal {
            get {
                return ResourceManager.GetString("Subtotal", resourceCulture);
            }
        }
        
        public static string Successful {
            get {
                return ResourceManager.GetString("Successful", resourceCulture);
            }
        }
        
        public static string SumOfCancelledAmount {
            get {
                return ResourceManager.GetString("SumOfCancelledAmount", resourceCulture);
            }
        }
        
        public static string SupportDialog_Email_Label {
            get {
                return ResourceManager.GetString("SupportDialog_Email_Label", resourceCulture);
            }
        }
        
        public static string SupportDialogCallbackRequestSent {
            get {
                return ResourceManager.GetString("SupportDialogCallbackRequestSent", resourceCulture);
            }
        }
        
        public static string SupportDialogCallbackRequestSentCaption {
            get {
                return ResourceManager.GetString("SupportDialogCallbackRequestSentCaption", resourceCulture);
            }
        }
        
        public static string SupportDialogInvalidPhoneErrorMessage {
            get {
                return ResourceManager.GetString("SupportDialogInvalidPhoneErrorMessage", resourceCulture);
            }
        }
        
        public static string SupportDialogTitle {
            get {
                return ResourceManager.GetString("SupportDialogTitle", resourceCulture);
            }
        }
        
        public static string SupportEmail {
            get {
                return ResourceManager.GetString("SupportEmail", resourceCulture);
            }
        }
        
        public static string SupportPhone {
            get {
                return ResourceManager.GetString("SupportPhone", resourceCulture);
            }
        }
        
        public static string TabAccountJournal {
            get {
                return ResourceManager.GetString("TabAccountJournal", resourceCulture);
            }
        }
        
        public static string TabArticles {
            get {
                return ResourceManager.GetString("TabArticles", resourceCulture);
            }
        }
        
        public static string TabCalculation {
            get {
                return ResourceManager.GetString("TabCalculation", resourceCulture);
            }
        }
        
        public static string TabCreditNote {
            get {
                return ResourceManager.GetString("TabCreditNote", resourceCulture);
            }
        }
        
        public static string TabCustomerDefaults {
            get {
                return ResourceManager.GetString("TabCustomerDefaults", resourceCulture);
            }
        }
        
        public static string TabCustomerDetails {
            get {
                return ResourceManager.GetString("TabCustomerDetails", resourceCulture);
            }
        }
        
        public static string TabCustomerNotes {
            get {
                return ResourceManager.GetString("TabCustomerNotes", resourceCulture);
            }
        }
        
        public static string TabCustomers {
            get {
                return ResourceManager.GetString("TabCustomers", resourceCulture);
            }
        }
        
        public static string TabDeliveryNote {
            get {
                return ResourceManager.GetString("TabDeliveryNote", resourceCulture);
            }
        }
        
        public static string TabDocumentJournal {
            get {
                return ResourceManager.GetString("TabDocumentJournal", resourceCulture);
            }
        }
        
        public static string TabDocuments {
            get {
                return ResourceManager.GetString("TabDocuments", resourceCulture);
            }
        }
        
        public static string TabEditAddress {
            get {
                return ResourceManager.GetString("TabEditAddress", resourceCulture);
            }
        }
        
        public static string TabInvoice {
            get {
                return ResourceManager.GetString("TabInvoice", resourceCulture);
            }
        }
        
        public static string TabJournal {
            get {
                return ResourceManager.GetString("TabJournal", resourceCulture);
            }
        }
        
        public static string TabNumberSeries {
            get {
                return ResourceManager.GetString("TabNumberSeries", resourceCulture);
            }
        }
        
        public static string TabOrderConfirmation {
            get {
                return ResourceManager.GetString("TabOrderConfirmation", resourceCulture);
            }
        }
        
        public static string TabPrices {
            get {
                return ResourceManager.GetString("TabPrices", resourceCulture);
            }
        }
        
        public static string TabQuote {
            get {
                return ResourceManager.GetString("TabQuote", resourceCulture);
            }
        }
        
        public static string TabQuotes {
            get {
                return ResourceManager.GetString("TabQuotes", resourceCulture);
            }
        }
        
        public static string TabReminder {
            get {
                return ResourceManager.GetString("TabReminder", resourceCulture);
            }
        }
        
        public static string TabSettings {
            get {
                return ResourceManager.GetString("TabSettings", resourceCulture);
            }
        }
        
        public static string TabStatistics {
            get {
                return ResourceManager.GetString("TabStatistics", resourceCulture);
            }
        }
        
        public static string TabTurnover {
            get {
                return ResourceManager.GetString("TabTurnover", resourceCulture);
            }
        }
        
        public static string TabUseSavedAddress {
            get {
                return ResourceManager.GetString("TabUseSavedAddress", resourceCulture);
            }
        }
        
        public static string TabVatReport {
            get {
                return ResourceManager.GetString("TabVatReport", resourceCulture);
            }
        }
        
        public static string TaxNumber {
            get {
                return ResourceManager.GetString("TaxNumber", resourceCulture);
            }
        }
        
        public static string Telephone {
            get {
                return ResourceManager.GetString("Telephone", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string ToDate {
            get {
                return ResourceManager.GetString("ToDate", resourceCulture);
            }
        }
        
        public static string ToolbarActions {
            get {
                return ResourceManager.GetString("ToolbarActions", resourceCulture);
            }
        }
        
        public static string ToolbarAppendItemsToDocument {
            get {
                return ResourceManager.GetString("ToolbarAppendItemsToDocument", resourceCulture);
            }
        }
        
        public static string ToolbarCancellationNoteLayout {
            get {
                return ResourceManager.GetString("ToolbarCancellationNoteLayout", resourceCulture);
            }
        }
        
        public static string ToolbarClose {
            get {
                return ResourceManager.GetString("ToolbarClose", resourceCulture);
            }
        }
        
        public static string ToolbarCloseSearchArticles {
            get {
                return ResourceManager.GetString("ToolbarCloseSearchArticles", resourceCulture);
            }
        }
        
        public static string ToolbarCloseSelectedItems {
            get {
                return ResourceManager.GetString("ToolbarCloseSelectedItems", resourceCulture);
            }
        }
        
        public static string ToolbarCopyToCustomers {
            get {
                return ResourceManager.GetString("ToolbarCopyToCustomers", resourceCulture);
            }
        }
        
        public static string ToolbarCreateContinuingInvoice {
            get {
                return ResourceManager.GetString("ToolbarCreateContinuingInvoice", resourceCulture);
            }
        }
        
        public static string ToolbarCreateCopy {
            get {
                return ResourceManager.GetString("ToolbarCreateCopy", resourceCulture);
            }
        }
        
        public static string ToolbarCreateCreditNote {
            get {
                return ResourceManager.GetString("ToolbarCreateCreditNote", resourceCulture);
            }
        }
        
        public static string ToolbarCreateDeliveryNote {
            get {
                return ResourceManager.GetString("ToolbarCreateDeliveryNote", resourceCulture);
            }
        }
        
        public static string ToolbarCreateInvoice {
            get {
                return ResourceManager.GetString("ToolbarCreateInvoice", resourceCulture);
            }
        }
        
        public static string ToolbarCreateReminder {
            get {
                return ResourceManager.GetString("ToolbarCreateReminder", resourceCulture);
            }
        }
        
        public static string ToolbarCreateSalesOrder {
            get {
                return ResourceManager.GetString("ToolbarCreateSalesOrder", resourceCulture);
            }
        }
        
        public static string ToolbarCreditNoteLayout {
            get {
                return ResourceManager.GetString("ToolbarCreditNoteLayout", resourceCulture);
            }
        }
        
        public static string ToolbarDelete {
            get {
                return ResourceManager.GetString("ToolbarDelete", resourceCulture);
            }
        }
        
        public static string ToolbarDeliveryNoteLayout {
            get {
                return ResourceManager.GetString("ToolbarDeliveryNoteLayout", resourceCulture);
            }
        }
        
        public static string ToolbarDocumentCopy {
            get {
                return ResourceManager.GetString("ToolbarDocumentCopy", resourceCulture);
            }
        }
        
        public static string ToolbarDuplicateEntry {
            get {
                return ResourceManager.GetString("ToolbarDuplicateEntry", resourceCulture);
            }
        }
        
        public static string ToolbarEditSelected {
            get {
                return ResourceManager.GetString("ToolbarEditSelected", resourceCulture);
            }
        }
        
        public static string ToolbarExportCopyToPdf {
            get {
                return ResourceManager.GetString("ToolbarExportCopyToPdf", resourceCulture);
            }
        }
        
        public static string ToolbarExportMenu {
            get {
                return ResourceManager.GetString("ToolbarExportMenu", resourceCulture);
            }
        }
        
        public static string ToolbarExportToExcel {
            get {
                return ResourceManager.GetString("ToolbarExportToExcel", resourceCulture);
            }
        }
        
        public static string ToolbarExportToPdf {
            get {
                return ResourceManager.GetString("ToolbarExportToPdf", resourceCulture);
            }
        }
        
        public static string ToolbarFinalize {
            get {
                return ResourceManager.GetString("ToolbarFinalize", resourceCulture);
            }
        }
        
        public static string ToolbarFinalizeDocument {
            get {
                return ResourceManager.GetString("ToolbarFinalizeDocument", resourceCulture);
            }
        }
        
        public static string ToolbarImportExportHelp {
            get {
                return ResourceManager.GetString("ToolbarImportExportHelp", resourceCulture);
            }
        }
        
        public static string ToolbarImportFromExcel {
            get {
                return ResourceManager.GetString("ToolbarImportFromExcel", resourceCulture);
            }
        }
        
        public static string ToolbarImportMenu {
            get {
                return ResourceManager.GetString("ToolbarImportMenu", resourceCulture);
            }
        }
        
        public static string ToolbarInsertEntryAbove {
            get {
                return ResourceManager.GetString("ToolbarInsertEntryAbove", resourceCulture);
            }
        }
        
        public static string ToolbarInvoiceLayout {
            get {
                return ResourceManager.GetString("ToolbarInvoiceLayout", resourceCulture);
            }
        }
        
        public static string ToolbarMoveDown {
            get {
                return ResourceManager.GetString("ToolbarMoveDown", resourceCulture);
            }
        }
        
        public static string ToolbarMoveUp {
            get {
                return ResourceManager.GetString("ToolbarMoveUp", resourceCulture);
            }
        }
        
        public static string ToolbarMultiSend {
            get {
                return ResourceManager.GetString("ToolbarMultiSend", resourceCulture);
            }
        }
        
        public static string ToolbarNewCustomer {
            get {
                return ResourceManager.GetString("ToolbarNewCustomer", resourceCulture);
            }
        }
        
        public static string ToolbarNewObject {
            get {
                return ResourceManager.GetString("ToolbarNewObject", resourceCulture);
            }
        }
        
        public static string ToolbarPaymentLayout {
            get {
                return ResourceManager.GetString("ToolbarPaymentLayout", resourceCulture);
            }
        }
        
        public static string ToolbarPrint {
            get {
                return ResourceManager.GetString("ToolbarPrint", resourceCulture);
            }
        }
        
        public static string ToolbarPrintCopy {
            get {
                return ResourceManager.GetString("ToolbarPrintCopy", resourceCulture);
            }
        }
        
        public static string ToolbarPrintJournal {
            get {
                return ResourceManager.GetString("ToolbarPrintJournal", resourceCulture);
            }
        }
        
        public static string ToolbarPrintPreview {
            get {
                return ResourceManager.GetString("ToolbarPrintPreview", resourceCulture);
            }
        }
        
        public static string ToolbarPrintPreviewJournal {
            get {
                return ResourceManager.GetString("ToolbarPrintPreviewJournal", resourceCulture);
            }
        }
        
        public static string ToolbarProceedMenu {
            get {
                return ResourceManager.GetString("ToolbarProceedMenu", resourceCulture);
            }
        }
        
        public static string ToolbarQuoteLayout {
            get {
                return ResourceManager.GetString("ToolbarQuoteLayout", resourceCulture);
            }
        }
        
        public static string ToolbarRegisterPayment {
            get {
                return ResourceManager.GetString("ToolbarRegisterPayment", resourceCulture);
            }
        }
        
        public static string ToolbarRelatedMenu {
            get {
                return ResourceManager.GetString("ToolbarRelatedMenu", resourceCulture);
            }
        }
        
        public static string ToolbarReminderLayout {
            get {
                return ResourceManager.GetString("ToolbarReminderLayout", resourceCulture);
            }
        }
        
        public static string ToolbarRemove {
            get {
                return ResourceManager.GetString("ToolbarRemove", resourceCulture);
            }
        }
        
        public static string ToolbarReopenSelectedItem {
            get {
                return ResourceManager.GetString("ToolbarReopenSelectedItem", resourceCulture);
            }
        }

        public static string ToolbarSalesAccountReport {
            get {
                return ResourceManager.GetString("ToolbarSalesAccountReport", resourceCulture);
            }
        }
        
        public static string ToolbarSalesDocumentLayout {
            get {
                return ResourceManager.GetString("ToolbarSalesDocumentLayout", resourceCulture);
            }
        }
        
        public static string ToolbarSalesOrderLayout {
            get {
                return ResourceManager.GetString("ToolbarSalesOrderLayout", resourceCulture);
            }
        }
        
        public static string ToolbarSaveAsProduct {
            get {
                return ResourceManager.GetString("ToolbarSaveAsProduct", resourceCulture);
            }
        }
        
        public static string ToolbarSearchArticles {
            get {
                return ResourceManager.GetString("ToolbarSearchArticles", resourceCulture);
            }
        }
        
        public static string ToolbarSendCopyPdfEmail {
            get {
                return ResourceManager.GetString("ToolbarSendCopyPdfEmail", resourceCulture);
            }
        }
        
        public static string ToolbarSendPdfEmail {
            get {
                return ResourceManager.GetString("ToolbarSendPdfEmail", resourceCulture);
            }
        }
        
        public static string TotalClaim {
            get {
                return ResourceManager.GetString("TotalClaim", resourceCulture);
            }
        }
        
        public static string ToYear {
            get {
                return ResourceManager.GetString("ToYear", resourceCulture);
            }
        }
        
        public static string TurnoverChartCompareYearsGross {
            get {
                return ResourceManager.GetString("TurnoverChartCompareYearsGross", resourceCulture);
            }
        }
        
        public static string TurnoverChartCompareYearsNet {
            get {
                return ResourceManager.GetString("TurnoverChartCompareYearsNet", resourceCulture);
            }
        }
        
        public static string TurnoverChartDetailed {
            get {
                return ResourceManager.GetString("TurnoverChartDetailed", resourceCulture);
            }
        }
        
        public static string TurnoverChartNegativeNet {
            get {
                return ResourceManager.GetString("TurnoverChartNegativeNet", resourceCulture);
            }
        }
        
        public static string TurnoverChartNegativeVat {
            get {
                return ResourceManager.GetString("TurnoverChartNegativeVat", resourceCulture);
            }
        }
        
        public static string TurnoverChartPositiveNet {
            get {
                return ResourceManager.GetString("TurnoverChartPositiveNet", resourceCulture);
            }
        }
        
        public static string TurnoverChartPositiveVat {
            get {
                return ResourceManager.GetString("TurnoverChartPositiveVat", resourceCulture);
            }
        }
        
        public static string Underline {
            get {
                return ResourceManager.GetString("Underline", resourceCulture);
            }
        }
        
        public static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        public static string UnitColumnIsGrossToolTip {
            get {
                return ResourceManager.GetString("UnitColumnIsGrossToolTip", resourceCulture);
            }
        }
        
        public static string UnitCost {
            get {
                return ResourceManager.GetString("UnitCost", resourceCulture);
            }
        }
        
        public static string UnitCostIsGross {
            get {
                return ResourceManager.GetString("UnitCostIsGross", resourceCulture);
            }
        }
        
        public static string UnitPriceIsGross {
            get {
                return ResourceManager.GetString("UnitPriceIsGross", resourceCulture);
            }
        }
        
        public static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }
        
        public static string UseApplicationContactDetails {
            get {
                return ResourceManager.GetString("UseApplicationContactDetails", resourceCulture);
            }
        }
        
        public static string UseCurrencyIsoCode {
            get {
                return ResourceManager.GetString("UseCurrencyIsoCode", resourceCulture);
            }
        }
        
        public static string UseOtherEmailAddress {
            get {
                return ResourceManager.GetString("UseOtherEmailAddress", resourceCulture);
            }
        }
        
        public static string ValidUntil {
            get {
                return ResourceManager.GetString("ValidUntil", resourceCulture);
            }
        }
        
        public static string Vat {
            get {
                return ResourceManager.GetString("Vat", resourceCulture);
            }
        }

        public static string VatCode {
            get {
                return ResourceManager.GetString("VatCode", resourceCulture);
            }
        }
        
        public static string VatCodeMappings {
            get {
                return ResourceManager.GetString("VatCodeMappings", resourceCulture);
            }
        }
        
        public static string VatCodes {
            get {
                return ResourceManager.GetString("VatCodes", resourceCulture);
            }
        }

        public static string VatExplainedFaqLinkText {
            get {
                return ResourceManager.GetString("VatExplainedFaqLinkText", resourceCulture);
            }
        }
        
        public static string VatGroup {
            get {
                return ResourceManager.GetString("VatGroup", resourceCulture);
            }
        }
        
        public static string VatGroups {
            get {
                return ResourceManager.GetString("VatGroups", resourceCulture);
            }
        }
        
        public static string VatMode {
            get {
                return ResourceManager.GetString("VatMode", resourceCulture);
            }
        }
        
        public static string VatNumber {
            get {
                return ResourceManager.GetString("VatNumber", resourceCulture);
            }
        }

        public static string VatZone {
            get {
                return ResourceManager.GetString("VatZone", resourceCulture);
            }
        }
        
        public static string VatZones {
            get {
                return ResourceManager.GetString("VatZones", resourceCulture);
            }
        }
        
        public static string Wizard_Back {
            get {
                return ResourceManager.GetString("Wizard_Back", resourceCulture);
            }
        }
        
        public static string Wizard_Next {
            get {
                return ResourceManager.GetString("Wizard_Next", resourceCulture);
            }
        }
        
        public static string WizardComplete {
            get {
                return ResourceManager.GetString("WizardComplete", resourceCulture);
            }
        }
        
        public static string YourName {
            get {
                return ResourceManager.GetString("YourName", resourceCulture);
            }
        }
        
        public static string Zip {
            get {
                return ResourceManager.GetString("Zip", resourceCulture);
            }
        }
        
        public static string ZipAndCity {
            get {
                return ResourceManager.GetString("ZipAndCity", resourceCulture);
            }
        }
    }
}
