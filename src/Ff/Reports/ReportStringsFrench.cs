/*
 * Serves a fixed set of report label texts as static string properties, each fetched by key from
 * resources embedded in this assembly. Every property getter goes through the shared
 * ResourceManager, which is built the first time it is needed, and passes in the culture stored in
 * Culture. While Culture stays null, each lookup follows the calling thread's current UI culture.
 * No text is cached in this class, so a change to Culture applies to the next property read on
 * every thread. Nothing has to be called first, but setting Culture before reading labels decides
 * which culture's resources supply the text.
 */
namespace Alrato.Ff.Reports {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ReportStringsFrench {
        
        /// <summary>
        /// Stays null until the ResourceManager getter first runs. After that, every label lookup
        /// reuses it; nothing in the class resets it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Holds the culture passed to every GetString call and stays null unless Culture is set.
        /// With a null culture, ResourceManager uses the thread's CurrentUICulture on each call, so
        /// the same property can return different text on threads with different UI cultures.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor has an empty body. All members are static, so no instance is needed to
        /// read a label, and code outside this assembly cannot call this constructor directly.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportStringsFrench() {
        }
        
        /// <summary>
        ///   Gibt die internen zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Creation waits until the first read, so no resource lookup work happens while the
            // type merely loads.
            get {
                // No lock guards this check. Two threads reading at the same moment may each
                // construct a manager, and the later assignment is the one kept. Both managers use
                // the same base name and assembly, so their lookups return the same texts.
                if ((object.ReferenceEquals(resourceMan, null))) {
                    // The base name is the namespace-qualified class name, and resources are
                    // searched in the assembly that holds this type. If the embedded resource name
                    // ever differs from this literal, for example after moving the class to
                    // another namespace, the constructor still succeeds. The first GetString then
                    // throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrato.Ff.Reports.ReportStringsFrench", typeof(ReportStringsFrench).Assembly);
                    resourceMan = temp;
                }
                // Every label property calls this getter, so every read after the first skips
                // construction and reuses the stored manager.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen mithilfe dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Returns null until a caller assigns a culture. The label properties treat null as
            // "use the current thread's UI culture".
            get {
                return resourceCulture;
            }
            // The field is static, so the assigned value applies to all threads at once. Setting
            // fr-FR while one report renders also changes labels read concurrently on any other
            // thread. Assigning null brings back per-thread UI culture lookup. No check is made on
            // the value. A culture with no resources of its own falls back through its parent
            // cultures to the neutral resources.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every label property follows this pattern. The literal key must match an entry name in
        /// the resources, and a key with no entry yields null rather than an exception. That null
        /// then reaches whatever report field displays it.
        /// </summary>
        public static string AccountReportHeader {
            get {
                return ResourceManager.GetString("AccountReportHeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// resourceCulture is read on every call rather than captured once. The returned text
        /// therefore follows the most recent Culture assignment, not the one in force when the
        /// manager was built.
        /// </summary>
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        /// <summary>
        /// AllocatedAmount, Allocations, NotAllocated and SumOfAllocations are four separate
        /// entries with no shared prefix. Finding every allocation label means searching for the
        /// word, not for a key group.
        /// </summary>
        public static string AllocatedAmount {
            get {
                return ResourceManager.GetString("AllocatedAmount", resourceCulture);
            }
        }
        
        public static string Allocations {
            get {
                return ResourceManager.GetString("Allocations", resourceCulture);
            }
        }
        
        public static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }
        
        public static string BalancedBy {
            get {
                return ResourceManager.GetString("BalancedBy", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six BankAccount keys are independent lookups. A report showing all of them makes six
        /// GetString calls, which the manager answers from its cached resource set for the culture
        /// after the first.
        /// </summary>
        public static string BankAccountBankCode {
            get {
                return ResourceManager.GetString("BankAccountBankCode", resourceCulture);
            }
        }
        
        public static string BankAccountBankName {
            get {
                return ResourceManager.GetString("BankAccountBankName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key writes BIC in capitals. ResourceManager matches keys case-sensitively unless its
        /// IgnoreCase is set, and this class never sets it. The resource entry must therefore use
        /// the same capitals, or this property returns null.
        /// </summary>
        public static string BankAccountBIC {
            get {
                return ResourceManager.GetString("BankAccountBIC", resourceCulture);
            }
        }
        
        public static string BankAccountIBAN {
            get {
                return ResourceManager.GetString("BankAccountIBAN", resourceCulture);
            }
        }
        
        public static string BankAccountNumber {
            get {
                return ResourceManager.GetString("BankAccountNumber", resourceCulture);
            }
        }
        
        public static string BankAccountOwner {
            get {
                return ResourceManager.GetString("BankAccountOwner", resourceCulture);
            }
        }
        
        /// <summary>
        /// BillingAddress and DeliveryAddress are entries separate from the plain Address label.
        /// Each can therefore carry its own wording in every culture.
        /// </summary>
        public static string BillingAddress {
            get {
                return ResourceManager.GetString("BillingAddress", resourceCulture);
            }
        }
        
        public static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        /// CorrectionAfter, CorrectionBefore and CorrectionDifference are independent keys. Nothing
        /// here ties their texts together or checks that a culture supplies all three.
        /// </summary>
        public static string CorrectionAfter {
            get {
                return ResourceManager.GetString("CorrectionAfter", resourceCulture);
            }
        }
        
        public static string CorrectionBefore {
            get {
                return ResourceManager.GetString("CorrectionBefore", resourceCulture);
            }
        }
        
        public static string CorrectionDifference {
            get {
                return ResourceManager.GetString("CorrectionDifference", resourceCulture);
            }
        }
        
        public static string CorrectionInvoiceHeader {
            get {
                return ResourceManager.GetString("CorrectionInvoiceHeader", resourceCulture);
            }
        }
        
        public static string CorrectionInvoiceNumber {
            get {
                return ResourceManager.GetString("CorrectionInvoiceNumber", resourceCulture);
            }
        }
        
        public static string Credit {
            get {
                return ResourceManager.GetString("Credit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CreditNote, DeliveryNote, Invoice, Quote, SalesOrder and Payment groups each have a
        /// header, a date and a number key. A new document type needs matching resource entries
        /// plus one property per key here.
        /// </summary>
        public static string CreditNoteDate {
            get {
                return ResourceManager.GetString("CreditNoteDate", resourceCulture);
            }
        }
        
        public static string CreditNoteHeader {
            get {
                return ResourceManager.GetString("CreditNoteHeader", resourceCulture);
            }
        }
        
        public static string CreditNoteNumber {
            get {
                return ResourceManager.GetString("CreditNoteNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// Customer and the four Customer-prefixed keys are looked up separately. CustomerVatNumber
        /// is its own entry, apart from VatNumber and LegalInfoVatNumber.
        /// </summary>
        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        public static string CustomerName {
            get {
                return ResourceManager.GetString("CustomerName", resourceCulture);
            }
        }
        
        public static string CustomerNumber {
            get {
                return ResourceManager.GetString("CustomerNumber", resourceCulture);
            }
        }
        
        public static string CustomerReference {
            get {
                return ResourceManager.GetString("CustomerReference", resourceCulture);
            }
        }
        
        public static string CustomerVatNumber {
            get {
                return ResourceManager.GetString("CustomerVatNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// Date is a general label, separate from the document-specific keys such as InvoiceDate or
        /// QuoteDate. The caller chooses which of them appears on a report.
        /// </summary>
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DateDue {
            get {
                return ResourceManager.GetString("DateDue", resourceCulture);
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
        
        public static string DeliveryNoteDate {
            get {
                return ResourceManager.GetString("DeliveryNoteDate", resourceCulture);
            }
        }
        
        public static string DeliveryNoteHeader {
            get {
                return ResourceManager.GetString("DeliveryNoteHeader", resourceCulture);
            }
        }
        
        public static string DeliveryNoteNumber {
            get {
                return ResourceManager.GetString("DeliveryNoteNumber", resourceCulture);
            }
        }
        
        public static string DeliveryTerms {
            get {
                return ResourceManager.GetString("DeliveryTerms", resourceCulture);
            }
        }
        
        /// <summary>
        /// DocumentsReportHeader, QuotesReportHeader, TurnoverReportHeader and AccountReportHeader
        /// share a suffix rather than a prefix. Because of that, they sit apart from each other in
        /// this alphabetical list.
        /// </summary>
        public static string DocumentsReportHeader {
            get {
                return ResourceManager.GetString("DocumentsReportHeader", resourceCulture);
            }
        }
        
        public static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        /// Gross, GrossDiscount, GrossSumBeforeDiscount and GrossTotal have Net-prefixed
        /// counterparts further down. Each is its own entry, so a culture can word the gross and
        /// net forms differently.
        /// </summary>
        public static string Gross {
            get {
                return ResourceManager.GetString("Gross", resourceCulture);
            }
        }
        
        public static string GrossDiscount {
            get {
                return ResourceManager.GetString("GrossDiscount", resourceCulture);
            }
        }
        
        public static string GrossSumBeforeDiscount {
            get {
                return ResourceManager.GetString("GrossSumBeforeDiscount", resourceCulture);
            }
        }
        
        public static string GrossTotal {
            get {
                return ResourceManager.GetString("GrossTotal", resourceCulture);
            }
        }
        
        /// <summary>
        /// GrossVatDetailed and GrossVatSimple are two stored texts. This class does not decide
        /// which one a report shows; that choice belongs to the caller.
        /// </summary>
        public static string GrossVatDetailed {
            get {
                return ResourceManager.GetString("GrossVatDetailed", resourceCulture);
            }
        }
        
        public static string GrossVatSimple {
            get {
                return ResourceManager.GetString("GrossVatSimple", resourceCulture);
            }
        }
        
        public static string Immediately {
            get {
                return ResourceManager.GetString("Immediately", resourceCulture);
            }
        }
        
        public static string Interest {
            get {
                return ResourceManager.GetString("Interest", resourceCulture);
            }
        }
        
        public static string InvoiceDate {
            get {
                return ResourceManager.GetString("InvoiceDate", resourceCulture);
            }
        }
        
        public static string InvoiceHeader {
            get {
                return ResourceManager.GetString("InvoiceHeader", resourceCulture);
            }
        }
        
        public static string InvoiceNumber {
            get {
                return ResourceManager.GetString("InvoiceNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Item keys label line-item columns. ItemDiscount, ItemIndex and ItemQuantity each
        /// have a Short variant, which is stored as a separate entry rather than derived by
        /// trimming the long text.
        /// </summary>
        public static string ItemDescription {
            get {
                return ResourceManager.GetString("ItemDescription", resourceCulture);
            }
        }
        
        public static string ItemDiscount {
            get {
                return ResourceManager.GetString("ItemDiscount", resourceCulture);
            }
        }
        
        public static string ItemDiscountShort {
            get {
                return ResourceManager.GetString("ItemDiscountShort", resourceCulture);
            }
        }
        
        public static string ItemGrossPrice {
            get {
                return ResourceManager.GetString("ItemGrossPrice", resourceCulture);
            }
        }
        
        public static string ItemIndex {
            get {
                return ResourceManager.GetString("ItemIndex", resourceCulture);
            }
        }
        
        public static string ItemIndexShort {
            get {
                return ResourceManager.GetString("ItemIndexShort", resourceCulture);
            }
        }
        
        public static string ItemNetPrice {
            get {
                return ResourceManager.GetString("ItemNetPrice", resourceCulture);
            }
        }
        
        public static string ItemProductNumber {
            get {
                return ResourceManager.GetString("ItemProductNumber", resourceCulture);
            }
        }
        
        public static string ItemQuantity {
            get {
                return ResourceManager.GetString("ItemQuantity", resourceCulture);
            }
        }
        
        public static string ItemQuantityShort {
            get {
                return ResourceManager.GetString("ItemQuantityShort", resourceCulture);
            }
        }
        
        /// <summary>
        /// ItemTotalNetPrice and ItemTotalPrice are separate keys. Removing either one from the
        /// resources makes only that property return null.
        /// </summary>
        public static string ItemTotalNetPrice {
            get {
                return ResourceManager.GetString("ItemTotalNetPrice", resourceCulture);
            }
        }
        
        public static string ItemTotalPrice {
            get {
                return ResourceManager.GetString("ItemTotalPrice", resourceCulture);
            }
        }
        
        public static string ItemUnit {
            get {
                return ResourceManager.GetString("ItemUnit", resourceCulture);
            }
        }
        
        public static string ItemUnitPrice {
            get {
                return ResourceManager.GetString("ItemUnitPrice", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four Journal keys are distinct from Amount and OutstandingAmount. The same concept
        /// can therefore be worded differently in journal tables than elsewhere.
        /// </summary>
        public static string JournalItemAmount {
            get {
                return ResourceManager.GetString("JournalItemAmount", resourceCulture);
            }
        }
        
        public static string JournalItemDescription {
            get {
                return ResourceManager.GetString("JournalItemDescription", resourceCulture);
            }
        }
        
        public static string JournalOutstandingAmount {
            get {
                return ResourceManager.GetString("JournalOutstandingAmount", resourceCulture);
            }
        }
        
        public static string JournalTotal {
            get {
                return ResourceManager.GetString("JournalTotal", resourceCulture);
            }
        }
        
        public static string LatePaymentInterestRate {
            get {
                return ResourceManager.GetString("LatePaymentInterestRate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The seven LegalInfo keys are read one by one like all other labels. LegalInfoVatNumber
        /// and LegalInfoTaxNumber stay separate from the plain VatNumber key.
        /// </summary>
        public static string LegalInfoCompanyNafCode {
            get {
                return ResourceManager.GetString("LegalInfoCompanyNafCode", resourceCulture);
            }
        }
        
        public static string LegalInfoCompanyRegisterId {
            get {
                return ResourceManager.GetString("LegalInfoCompanyRegisterId", resourceCulture);
            }
        }
        
        public static string LegalInfoCompanyRegisterName {
            get {
                return ResourceManager.GetString("LegalInfoCompanyRegisterName", resourceCulture);
            }
        }
        
        public static string LegalInfoDirector {
            get {
                return ResourceManager.GetString("LegalInfoDirector", resourceCulture);
            }
        }
        
        public static string LegalInfoOwner {
            get {
                return ResourceManager.GetString("LegalInfoOwner", resourceCulture);
            }
        }
        
        public static string LegalInfoTaxNumber {
            get {
                return ResourceManager.GetString("LegalInfoTaxNumber", resourceCulture);
            }
        }
        
        public static string LegalInfoVatNumber {
            get {
                return ResourceManager.GetString("LegalInfoVatNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is a string literal, not nameof(Name). Renaming this property leaves the lookup
        /// working, while renaming the resource entry without updating the literal makes the
        /// property return null.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string Net {
            get {
                return ResourceManager.GetString("Net", resourceCulture);
            }
        }
        
        public static string NetDiscount {
            get {
                return ResourceManager.GetString("NetDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        /// NetNetTotal and its AfterCorrection and BeforeCorrection forms are three entries. Each
        /// is fetched on its own, and nothing checks that a culture defines all three.
        /// </summary>
        public static string NetNetTotal {
            get {
                return ResourceManager.GetString("NetNetTotal", resourceCulture);
            }
        }
        
        public static string NetNetTotalAfterCorrection {
            get {
                return ResourceManager.GetString("NetNetTotalAfterCorrection", resourceCulture);
            }
        }
        
        public static string NetNetTotalBeforeCorrection {
            get {
                return ResourceManager.GetString("NetNetTotalBeforeCorrection", resourceCulture);
            }
        }
        
        public static string NetSumBeforeDiscount {
            get {
                return ResourceManager.GetString("NetSumBeforeDiscount", resourceCulture);
            }
        }
        
        public static string NetTotal {
            get {
                return ResourceManager.GetString("NetTotal", resourceCulture);
            }
        }
        
        /// <summary>
        /// NetVatDetailed and NetVatSimple mirror the gross pair above. Either one can be missing
        /// from a culture's resources without affecting the other.
        /// </summary>
        public static string NetVatDetailed {
            get {
                return ResourceManager.GetString("NetVatDetailed", resourceCulture);
            }
        }
        
        public static string NetVatSimple {
            get {
                return ResourceManager.GetString("NetVatSimple", resourceCulture);
            }
        }
        
        public static string NotAllocated {
            get {
                return ResourceManager.GetString("NotAllocated", resourceCulture);
            }
        }
        
        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        public static string OriginalAmount {
            get {
                return ResourceManager.GetString("OriginalAmount", resourceCulture);
            }
        }
        
        public static string OutstandingAmount {
            get {
                return ResourceManager.GetString("OutstandingAmount", resourceCulture);
            }
        }
        
        public static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        public static string PageBreakSubTotal {
            get {
                return ResourceManager.GetString("PageBreakSubTotal", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text comes back exactly as stored, and no string.Format is applied here. If it holds
        /// placeholders for page numbers, the caller must fill them with its own arguments.
        /// </summary>
        public static string PageXofY {
            get {
                return ResourceManager.GetString("PageXofY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Password, PasswordMessage and PasswordWarning are plain resource texts like the rest.
        /// Reading them touches only the resource entries of those names.
        /// </summary>
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PasswordMessage {
            get {
                return ResourceManager.GetString("PasswordMessage", resourceCulture);
            }
        }
        
        public static string PasswordWarning {
            get {
                return ResourceManager.GetString("PasswordWarning", resourceCulture);
            }
        }
        
        public static string PaymentDate {
            get {
                return ResourceManager.GetString("PaymentDate", resourceCulture);
            }
        }
        
        public static string PaymentHeader {
            get {
                return ResourceManager.GetString("PaymentHeader", resourceCulture);
            }
        }
        
        public static string PaymentNumber {
            get {
                return ResourceManager.GetString("PaymentNumber", resourceCulture);
            }
        }
        
        public static string PaymentTerms {
            get {
                return ResourceManager.GetString("PaymentTerms", resourceCulture);
            }
        }
        
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        public static string QuoteDate {
            get {
                return ResourceManager.GetString("QuoteDate", resourceCulture);
            }
        }
        
        public static string QuoteHeader {
            get {
                return ResourceManager.GetString("QuoteHeader", resourceCulture);
            }
        }
        
        public static string QuoteNumber {
            get {
                return ResourceManager.GetString("QuoteNumber", resourceCulture);
            }
        }
        
        public static string QuotesReportHeader {
            get {
                return ResourceManager.GetString("QuotesReportHeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reminder is the only key in its group without a suffix. ReminderAmount, ReminderDate,
        /// ReminderFee, ReminderNumber and ReminderTotal are each looked up separately.
        /// </summary>
        public static string Reminder {
            get {
                return ResourceManager.GetString("Reminder", resourceCulture);
            }
        }
        
        public static string ReminderAmount {
            get {
                return ResourceManager.GetString("ReminderAmount", resourceCulture);
            }
        }
        
        public static string ReminderDate {
            get {
                return ResourceManager.GetString("ReminderDate", resourceCulture);
            }
        }
        
        public static string ReminderFee {
            get {
                return ResourceManager.GetString("ReminderFee", resourceCulture);
            }
        }
        
        public static string ReminderNumber {
            get {
                return ResourceManager.GetString("ReminderNumber", resourceCulture);
            }
        }
        
        public static string ReminderTotal {
            get {
                return ResourceManager.GetString("ReminderTotal", resourceCulture);
            }
        }
        
        public static string ReportCreatedByGalsarix {
            get {
                return ResourceManager.GetString("ReportCreatedByGalsarix", resourceCulture);
            }
        }
        
        /// <summary>
        /// ReportDeposit, ReportOutstandingLabel and ReportPayment share the Report prefix, but
        /// lookup does nothing with the prefix; each key is matched as a whole string.
        /// </summary>
        public static string ReportDeposit {
            get {
                return ResourceManager.GetString("ReportDeposit", resourceCulture);
            }
        }
        
        public static string ReportOutstandingLabel {
            get {
                return ResourceManager.GetString("ReportOutstandingLabel", resourceCulture);
            }
        }
        
        public static string ReportPayment {
            get {
                return ResourceManager.GetString("ReportPayment", resourceCulture);
            }
        }
        
        public static string Rounding {
            get {
                return ResourceManager.GetString("Rounding", resourceCulture);
            }
        }
        
        public static string SalesOrderConfirmationHeader {
            get {
                return ResourceManager.GetString("SalesOrderConfirmationHeader", resourceCulture);
            }
        }
        
        public static string SalesOrderDate {
            get {
                return ResourceManager.GetString("SalesOrderDate", resourceCulture);
            }
        }
        
        public static string SalesOrderNumber {
            get {
                return ResourceManager.GetString("SalesOrderNumber", resourceCulture);
            }
        }
        
        public static string SumOfAllocations {
            get {
                return ResourceManager.GetString("SumOfAllocations", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with PageXofY, the stored text is returned unformatted. Any page number it needs must
        /// be inserted by the caller.
        /// </summary>
        public static string SumOfPageX {
            get {
                return ResourceManager.GetString("SumOfPageX", resourceCulture);
            }
        }
        
        public static string SupportLines {
            get {
                return ResourceManager.GetString("SupportLines", resourceCulture);
            }
        }
        
        public static string ToPay {
            get {
                return ResourceManager.GetString("ToPay", resourceCulture);
            }
        }
        
        public static string TotalAmountDue {
            get {
                return ResourceManager.GetString("TotalAmountDue", resourceCulture);
            }
        }
        
        public static string Totals {
            get {
                return ResourceManager.GetString("Totals", resourceCulture);
            }
        }
        
        public static string TurnoverReportHeader {
            get {
                return ResourceManager.GetString("TurnoverReportHeader", resourceCulture);
            }
        }
        
        public static string UserAccount {
            get {
                return ResourceManager.GetString("UserAccount", resourceCulture);
            }
        }
        
        public static string ValidUntil {
            get {
                return ResourceManager.GetString("ValidUntil", resourceCulture);
            }
        }
        
        /// <summary>
        /// Vat, VatAmount, VatNumber and VatRate are four independent entries. A culture lacking
        /// one of them returns null only for that property.
        /// </summary>
        public static string Vat {
            get {
                return ResourceManager.GetString("Vat", resourceCulture);
            }
        }
        
        public static string VatAmount {
            get {
                return ResourceManager.GetString("VatAmount", resourceCulture);
            }
        }
        
        public static string VatNumber {
            get {
                return ResourceManager.GetString("VatNumber", resourceCulture);
            }
        }
        
        public static string VatRate {
            get {
                return ResourceManager.GetString("VatRate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three VatSpec keys form a separate set of labels apart from VatRate and VatAmount,
        /// so both sets can be worded independently.
        /// </summary>
        public static string VatSpecNet {
            get {
                return ResourceManager.GetString("VatSpecNet", resourceCulture);
            }
        }
        
        public static string VatSpecRate {
            get {
                return ResourceManager.GetString("VatSpecRate", resourceCulture);
            }
        }
        
        public static string VatSpecVat {
            get {
                return ResourceManager.GetString("VatSpecVat", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three Watermark texts come back as stored. Whether and where a report shows one is
        /// decided outside this class.
        /// </summary>
        public static string WatermarkCancelled {
            get {
                return ResourceManager.GetString("WatermarkCancelled", resourceCulture);
            }
        }
        
        public static string WatermarkCopy {
            get {
                return ResourceManager.GetString("WatermarkCopy", resourceCulture);
            }
        }
        
        public static string WatermarkDraft {
            get {
                return ResourceManager.GetString("WatermarkDraft", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last entry. The properties are listed in case-insensitive alphabetical order
        /// of their keys, and that order has no effect on lookup, so a new key can be placed
        /// anywhere without changing behavior.
        /// </summary>
        public static string XofY {
            get {
                return ResourceManager.GetString("XofY", resourceCulture);
            }
        }
    }
}
