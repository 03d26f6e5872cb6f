namespace Alrato.Ff.Reports {
    /// <summary>
    ///   Strongly-typed and parameterized string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ReportStringsSwedish {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportStringsSwedish() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrato.Ff.Reports.ReportStringsSwedish", typeof(ReportStringsSwedish).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AccountReportHeader {
            get {
                return ResourceManager.GetString("AccountReportHeader", resourceCulture);
            }
        }
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string AllocatedAmount {
            get {
                return ResourceManager.GetString("AllocatedAmount", resourceCulture);
            }
        }
        
        internal static string Allocations {
            get {
                return ResourceManager.GetString("Allocations", resourceCulture);
            }
        }
        
        internal static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }
        
        internal static string BalancedBy {
            get {
                return ResourceManager.GetString("BalancedBy", resourceCulture);
            }
        }
        
        internal static string BankAccountBankCode {
            get {
                return ResourceManager.GetString("BankAccountBankCode", resourceCulture);
            }
        }
        
        internal static string BankAccountBankName {
            get {
                return ResourceManager.GetString("BankAccountBankName", resourceCulture);
            }
        }
        
        internal static string BankAccountBIC {
            get {
                return ResourceManager.GetString("BankAccountBIC", resourceCulture);
            }
        }
        
        internal static string BankAccountIBAN {
            get {
                return ResourceManager.GetString("BankAccountIBAN", resourceCulture);
            }
        }
        
        internal static string BankAccountNumber {
            get {
                return ResourceManager.GetString("BankAccountNumber", resourceCulture);
            }
        }
        
        internal static string BankAccountOwner {
            get {
                return ResourceManager.GetString("BankAccountOwner", resourceCulture);
            }
        }
        
        internal static string BillingAddress {
            get {
                return ResourceManager.GetString("BillingAddress", resourceCulture);
            }
        }
        
        internal static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        internal static string CorrectionAfter {
            get {
                return ResourceManager.GetString("CorrectionAfter", resourceCulture);
            }
        }
        
        internal static string CorrectionBefore {
            get {
                return ResourceManager.GetString("CorrectionBefore", resourceCulture);
            }
        }
        
        internal static string CorrectionDifference {
            get {
                return ResourceManager.GetString("CorrectionDifference", resourceCulture);
            }
        }
        
        internal static string CorrectionInvoiceHeader {
            get {
                return ResourceManager.GetString("CorrectionInvoiceHeader", resourceCulture);
            }
        }
        
        internal static string CorrectionInvoiceNumber {
            get {
                return ResourceManager.GetString("CorrectionInvoiceNumber", resourceCulture);
            }
        }
        
        internal static string Credit {
            get {
                return ResourceManager.GetString("Credit", resourceCulture);
            }
        }
        
        internal static string CreditNoteDate {
            get {
                return ResourceManager.GetString("CreditNoteDate", resourceCulture);
            }
        }
        
        internal static string CreditNoteHeader {
            get {
                return ResourceManager.GetString("CreditNoteHeader", resourceCulture);
            }
        }
        
        internal static string CreditNoteNumber {
            get {
                return ResourceManager.GetString("CreditNoteNumber", resourceCulture);
            }
        }
        
        internal static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        internal static string CustomerName {
            get {
                return ResourceManager.GetString("CustomerName", resourceCulture);
            }
        }
        
        internal static string CustomerNumber {
            get {
                return ResourceManager.GetString("CustomerNumber", resourceCulture);
            }
        }
        
        internal static string CustomerReference {
            get {
                return ResourceManager.GetString("CustomerReference", resourceCulture);
            }
        }
        
        internal static string CustomerVatNumber {
            get {
                return ResourceManager.GetString("CustomerVatNumber", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DateDue {
            get {
                return ResourceManager.GetString("DateDue", resourceCulture);
            }
        }
        
        internal static string DeliveryAddress {
            get {
                return ResourceManager.GetString("DeliveryAddress", resourceCulture);
            }
        }
        
        internal static string DeliveryDate {
            get {
                return ResourceManager.GetString("DeliveryDate", resourceCulture);
            }
        }
        
        internal static string DeliveryNoteDate {
            get {
                return ResourceManager.GetString("DeliveryNoteDate", resourceCulture);
            }
        }
        
        internal static string DeliveryNoteHeader {
            get {
                return ResourceManager.GetString("DeliveryNoteHeader", resourceCulture);
            }
        }
        
        internal static string DeliveryNoteNumber {
            get {
                return ResourceManager.GetString("DeliveryNoteNumber", resourceCulture);
            }
        }
        
        internal static string DeliveryTerms {
            get {
                return ResourceManager.GetString("DeliveryTerms", resourceCulture);
            }
        }
        
        internal static string DocumentsReportHeader {
            get {
                return ResourceManager.GetString("DocumentsReportHeader", resourceCulture);
            }
        }
        
        internal static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }
        
        internal static string Gross {
            get {
                return ResourceManager.GetString("Gross", resourceCulture);
            }
        }
        
        internal static string GrossDiscount {
            get {
                return ResourceManager.GetString("GrossDiscount", resourceCulture);
            }
        }
        
        internal static string GrossSumBeforeDiscount {
            get {
                return ResourceManager.GetString("GrossSumBeforeDiscount", resourceCulture);
            }
        }
        
        internal static string GrossTotal {
            get {
                return ResourceManager.GetString("GrossTotal", resourceCulture);
            }
        }
        
        internal static string GrossVatDetailed {
            get {
                return ResourceManager.GetString("GrossVatDetailed", resourceCulture);
            }
        }
        
        internal static string GrossVatSimple {
            get {
                return ResourceManager.GetString("GrossVatSimple", resourceCulture);
            }
        }
        
        internal static string Immediately {
            get {
                return ResourceManager.GetString("Immediately", resourceCulture);
            }
        }
        
        internal static string Interest {
            get {
                return ResourceManager.GetString("Interest", resourceCulture);
            }
        }
        
        internal static string InvoiceDate {
            get {
                return ResourceManager.GetString("InvoiceDate", resourceCulture);
            }
        }
        
        internal static string InvoiceHeader {
            get {
                return ResourceManager.GetString("InvoiceHeader", resourceCulture);
            }
        }
        
        internal static string InvoiceNumber {
            get {
                return ResourceManager.GetString("InvoiceNumber", resourceCulture);
            }
        }
        
        internal static string ItemDescription {
            get {
                return ResourceManager.GetString("ItemDescription", resourceCulture);
            }
        }
        
        internal static string ItemDiscount {
            get {
                return ResourceManager.GetString("ItemDiscount", resourceCulture);
            }
        }
        
        internal static string ItemDiscountShort {
            get {
                return ResourceManager.GetString("ItemDiscountShort", resourceCulture);
            }
        }
        
        internal static string ItemGrossPrice {
            get {
                return ResourceManager.GetString("ItemGrossPrice", resourceCulture);
            }
        }
        
        internal static string ItemIndex {
            get {
                return ResourceManager.GetString("ItemIndex", resourceCulture);
            }
        }
        
        internal static string ItemIndexShort {
            get {
                return ResourceManager.GetString("ItemIndexShort", resourceCulture);
            }
        }
        
        internal static string ItemNetPrice {
            get {
                return ResourceManager.GetString("ItemNetPrice", resourceCulture);
            }
        }
        
        internal static string ItemProductNumber {
            get {
                return ResourceManager.GetString("ItemProductNumber", resourceCulture);
            }
        }
        
        internal static string ItemQuantity {
            get {
                return ResourceManager.GetString("ItemQuantity", resourceCulture);
            }
        }
        
        internal static string ItemQuantityShort {
            get {
                return ResourceManager.GetString("ItemQuantityShort", resourceCulture);
            }
        }
        
        internal static string ItemTotalNetPrice {
            get {
                return ResourceManager.GetString("ItemTotalNetPrice", resourceCulture);
            }
        }
        
        internal static string ItemTotalPrice {
            get {
                return ResourceManager.GetString("ItemTotalPrice", resourceCulture);
            }
        }
        
        internal static string ItemUnit {
            get {
                return ResourceManager.GetString("ItemUnit", resourceCulture);
            }
        }
        
        internal static string ItemUnitPrice {
            get {
                return ResourceManager.GetString("ItemUnitPrice", resourceCulture);
            }
        }
        
        internal static string JournalItemAmount {
            get {
                return ResourceManager.GetString("JournalItemAmount", resourceCulture);
            }
        }
        
        internal static string JournalItemDescription {
            get {
                return ResourceManager.GetString("JournalItemDescription", resourceCulture);
            }
        }
        
        internal static string JournalOutstandingAmount {
            get {
                return ResourceManager.GetString("JournalOutstandingAmount", resourceCulture);
            }
        }
        
        internal static string JournalTotal {
            get {
                return ResourceManager.GetString("JournalTotal", resourceCulture);
            }
        }
        
        internal static string LatePaymentInterestRate {
            get {
                return ResourceManager.GetString("LatePaymentInterestRate", resourceCulture);
            }
        }
        
        internal static string LegalInfoCompanyNafCode {
            get {
                return ResourceManager.GetString("LegalInfoCompanyNafCode", resourceCulture);
            }
        }
        
        internal static string LegalInfoCompanyRegisterId {
            get {
                return ResourceManager.GetString("LegalInfoCompanyRegisterId", resourceCulture);
            }
        }
        
        internal static string LegalInfoCompanyRegisterName {
            get {
                return ResourceManager.GetString("LegalInfoCompanyRegisterName", resourceCulture);
            }
        }
        
        internal static string LegalInfoDirector {
            get {
                return ResourceManager.GetString("LegalInfoDirector", resourceCulture);
            }
        }
        
        internal static string LegalInfoOwner {
            get {
                return ResourceManager.GetString("LegalInfoOwner", resourceCulture);
            }
        }
        
        internal static string LegalInfoTaxNumber {
            get {
                return ResourceManager.GetString("LegalInfoTaxNumber", resourceCulture);
            }
        }
        
        internal static string LegalInfoVatNumber {
            get {
                return ResourceManager.GetString("LegalInfoVatNumber", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string Net {
            get {
                return ResourceManager.GetString("Net", resourceCulture);
            }
        }
        
        internal static string NetDiscount {
            get {
                return ResourceManager.GetString("NetDiscount", resourceCulture);
            }
        }
        
        internal static string NetNetTotal {
            get {
                return ResourceManager.GetString("NetNetTotal", resourceCulture);
            }
        }
        
        internal static string NetNetTotalAfterCorrection {
            get {
                return ResourceManager.GetString("NetNetTotalAfterCorrection", resourceCulture);
            }
        }
        
        internal static string NetNetTotalBeforeCorrection {
            get {
                return ResourceManager.GetString("NetNetTotalBeforeCorrection", resourceCulture);
            }
        }
        
        internal static string NetSumBeforeDiscount {
            get {
                return ResourceManager.GetString("NetSumBeforeDiscount", resourceCulture);
            }
        }
        
        internal static string NetTotal {
            get {
                return ResourceManager.GetString("NetTotal", resourceCulture);
            }
        }
        
        internal static string NetVatDetailed {
            get {
                return ResourceManager.GetString("NetVatDetailed", resourceCulture);
            }
        }
        
        internal static string NetVatSimple {
            get {
                return ResourceManager.GetString("NetVatSimple", resourceCulture);
            }
        }
        
        internal static string NotAllocated {
            get {
                return ResourceManager.GetString("NotAllocated", resourceCulture);
            }
        }
        
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        internal static string OriginalAmount {
            get {
                return ResourceManager.GetString("OriginalAmount", resourceCulture);
            }
        }
        
        internal static string OutstandingAmount {
            get {
                return ResourceManager.GetString("OutstandingAmount", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        internal static string PageBreakSubTotal {
            get {
                return ResourceManager.GetString("PageBreakSubTotal", resourceCulture);
            }
        }
        
        internal static string PageXofY {
            get {
                return ResourceManager.GetString("PageXofY", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string PasswordMessage {
            get {
                return ResourceManager.GetString("PasswordMessage", resourceCulture);
            }
        }
        
        internal static string PasswordWarning {
            get {
                return ResourceManager.GetString("PasswordWarning", resourceCulture);
            }
        }
        
        internal static string PaymentDate {
            get {
                return ResourceManager.GetString("PaymentDate", resourceCulture);
            }
        }
        
        internal static string PaymentHeader {
            get {
                return ResourceManager.GetString("PaymentHeader", resourceCulture);
            }
        }
        
        internal static string PaymentNumber {
            get {
                return ResourceManager.GetString("PaymentNumber", resourceCulture);
            }
        }
        
        internal static string PaymentTerms {
            get {
                return ResourceManager.GetString("PaymentTerms", resourceCulture);
            }
        }
        
        internal static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        internal static string QuoteDate {
            get {
                return ResourceManager.GetString("QuoteDate", resourceCulture);
            }
        }
        
        internal static string QuoteHeader {
            get {
                return ResourceManager.GetString("QuoteHeader", resourceCulture);
            }
        }
        
        internal static string QuoteNumber {
            get {
                return ResourceManager.GetString("QuoteNumber", resourceCulture);
            }
        }
        
        internal static string QuotesReportHeader {
            get {
                return ResourceManager.GetString("QuotesReportHeader", resourceCulture);
            }
        }
        
        internal static string Reminder {
            get {
                return ResourceManager.GetString("Reminder", resourceCulture);
            }
        }
        
        internal static string ReminderAmount {
            get {
                return ResourceManager.GetString("ReminderAmount", resourceCulture);
            }
        }
        
        internal static string ReminderDate {
            get {
                return ResourceManager.GetString("ReminderDate", resourceCulture);
            }
        }
        
        internal static string ReminderFee {
            get {
                return ResourceManager.GetString("ReminderFee", resourceCulture);
            }
        }
        
        internal static string ReminderNumber {
            get {
                return ResourceManager.GetString("ReminderNumber", resourceCulture);
            }
        }
        
        internal static string ReminderTotal {
            get {
                return ResourceManager.GetString("ReminderTotal", resourceCulture);
            }
        }
        
        internal static string ReportCreatedByGalsarix {
            get {
                return ResourceManager.GetString("ReportCreatedByGalsarix", resourceCulture);
            }
        }
        
        internal static string ReportDeposit {
            get {
                return ResourceManager.GetString("ReportDeposit", resourceCulture);
            }
        }
        
        internal static string ReportOutstandingLabel {
            get {
                return ResourceManager.GetString("ReportOutstandingLabel", resourceCulture);
            }
        }
        
        internal static string ReportPayment {
            get {
                return ResourceManager.GetString("ReportPayment", resourceCulture);
            }
        }
        
        internal static string Rounding {
            get {
                return ResourceManager.GetString("Rounding", resourceCulture);
            }
        }
        
        internal static string SalesOrderConfirmationHeader {
            get {
                return ResourceManager.GetString("SalesOrderConfirmationHeader", resourceCulture);
            }
        }
        
        internal static string SalesOrderDate {
            get {
                return ResourceManager.GetString("SalesOrderDate", resourceCulture);
            }
        }
        
        internal static string SalesOrderNumber {
            get {
                return ResourceManager.GetString("SalesOrderNumber", resourceCulture);
            }
        }
        
        internal static string SumOfAllocations {
            get {
                return ResourceManager.GetString("SumOfAllocations", resourceCulture);
            }
        }
        
        internal static string SumOfPageX {
            get {
                return ResourceManager.GetString("SumOfPageX", resourceCulture);
            }
        }
        
        internal static string SupportLines {
            get {
                return ResourceManager.GetString("SupportLines", resourceCulture);
            }
        }
        
        internal static string ToPay {
            get {
                return ResourceManager.GetString("ToPay", resourceCulture);
            }
        }
        
        internal static string TotalAmountDue {
            get {
                return ResourceManager.GetString("TotalAmountDue", resourceCulture);
            }
        }
        
        internal static string Totals {
            get {
                return ResourceManager.GetString("Totals", resourceCulture);
            }
        }
        
        internal static string TurnoverReportHeader {
            get {
                return ResourceManager.GetString("TurnoverReportHeader", resourceCulture);
            }
        }
        
        internal static string UserAccount {
            get {
                return ResourceManager.GetString("UserAccount", resourceCulture);
            }
        }
        
        internal static string ValidUntil {
            get {
                return ResourceManager.GetString("ValidUntil", resourceCulture);
            }
        }
        
        internal static string Vat {
            get {
                return ResourceManager.GetString("Vat", resourceCulture);
            }
        }
        
        internal static string VatAmount {
            get {
                return ResourceManager.GetString("VatAmount", resourceCulture);
            }
        }
        
        internal static string VatNumber {
            get {
                return ResourceManager.GetString("VatNumber", resourceCulture);
            }
        }
        
        internal static string VatRate {
            get {
                return ResourceManager.GetString("VatRate", resourceCulture);
            }
        }
        
        internal static string VatSpecNet {
            get {
                return ResourceManager.GetString("VatSpecNet", resourceCulture);
            }
        }
        
        internal static string VatSpecRate {
            get {
                return ResourceManager.GetString("VatSpecRate", resourceCulture);
            }
        }
        
        internal static string VatSpecVat {
            get {
                return ResourceManager.GetString("VatSpecVat", resourceCulture);
            }
        }
        
        internal static string WatermarkCancelled {
            get {
                return ResourceManager.GetString("WatermarkCancelled", resourceCulture);
            }
        }
        
        internal static string WatermarkCopy {
            get {
                return ResourceManager.GetString("WatermarkCopy", resourceCulture);
            }
        }
        
        internal static string WatermarkDraft {
            get {
                return ResourceManager.GetString("WatermarkDraft", resourceCulture);
            }
        }
        
        internal static string XofY {
            get {
                return ResourceManager.GetString("XofY", resourceCulture);
            }
        }
    }
}
