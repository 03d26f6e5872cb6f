namespace Alrato.Ff.Core.Entities.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Captions of entities and their properties, named by the Faktus attributes.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrato.Ff.Core.Entities.Strings", typeof(Strings).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account status.
        /// </summary>
        public static string AccountEntry_AccountStatus {
            get {
                return ResourceManager.GetString("AccountEntry_AccountStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outstanding amount.
        /// </summary>
        public static string AccountEntry_OutstandingAmount {
            get {
                return ResourceManager.GetString("AccountEntry_OutstandingAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invoice.
        /// </summary>
        public static string Invoice {
            get {
                return ResourceManager.GetString("Invoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed entries.
        /// </summary>
        public static string Invoice_ClosedEntries {
            get {
                return ResourceManager.GetString("Invoice_ClosedEntries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed by.
        /// </summary>
        public static string Invoice_ClosingEntriesNames {
            get {
                return ResourceManager.GetString("Invoice_ClosingEntriesNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closing entry.
        /// </summary>
        public static string Invoice_ClosingEntry {
            get {
                return ResourceManager.GetString("Invoice_ClosingEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due date.
        /// </summary>
        public static string Invoice_DateDue {
            get {
                return ResourceManager.GetString("Invoice_DateDue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delivery address.
        /// </summary>
        public static string Invoice_DeliveryAddress {
            get {
                return ResourceManager.GetString("Invoice_DeliveryAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delivery date.
        /// </summary>
        public static string Invoice_DeliveryDate {
            get {
                return ResourceManager.GetString("Invoice_DeliveryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total incl. VAT.
        /// </summary>
        public static string Invoice_GrossTotal {
            get {
                return ResourceManager.GetString("Invoice_GrossTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last reminder.
        /// </summary>
        public static string Invoice_LastReminder {
            get {
                return ResourceManager.GetString("Invoice_LastReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment terms.
        /// </summary>
        public static string Invoice_PaymentTerms {
            get {
                return ResourceManager.GetString("Invoice_PaymentTerms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reminders.
        /// </summary>
        public static string Invoice_Reminders {
            get {
                return ResourceManager.GetString("Invoice_Reminders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deposited amount.
        /// </summary>
        public static string Invoice_TotalDepositedAmount {
            get {
                return ResourceManager.GetString("Invoice_TotalDepositedAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transfers.
        /// </summary>
        public static string Invoice_Transfers {
            get {
                return ResourceManager.GetString("Invoice_Transfers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turnover incl. VAT.
        /// </summary>
        public static string Invoice_TurnoverGross {
            get {
                return ResourceManager.GetString("Invoice_TurnoverGross", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turnover excl. VAT.
        /// </summary>
        public static string Invoice_TurnoverNet {
            get {
                return ResourceManager.GetString("Invoice_TurnoverNet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rounding.
        /// </summary>
        public static string Invoice_TurnoverRoundingAmount {
            get {
                return ResourceManager.GetString("Invoice_TurnoverRoundingAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VAT.
        /// </summary>
        public static string Invoice_TurnoverVat {
            get {
                return ResourceManager.GetString("Invoice_TurnoverVat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        public static string OwnedEntity_CompanyProfile {
            get {
                return ResourceManager.GetString("OwnedEntity_CompanyProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phone number.
        /// </summary>
        public static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PhoneNumber_Name {
            get {
                return ResourceManager.GetString("PhoneNumber_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number.
        /// </summary>
        public static string PhoneNumber_Number {
            get {
                return ResourceManager.GetString("PhoneNumber_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product.
        /// </summary>
        public static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category.
        /// </summary>
        public static string Product_Category {
            get {
                return ResourceManager.GetString("Product_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category.
        /// </summary>
        public static string Product_CategoryTitle {
            get {
                return ResourceManager.GetString("Product_CategoryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code.
        /// </summary>
        public static string Product_Code {
            get {
                return ResourceManager.GetString("Product_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Product_Description {
            get {
                return ResourceManager.GetString("Product_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In stock.
        /// </summary>
        public static string Product_InStock {
            get {
                return ResourceManager.GetString("Product_InStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        public static string Product_Notes {
            get {
                return ResourceManager.GetString("Product_Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prices.
        /// </summary>
        public static string Product_Prices {
            get {
                return ResourceManager.GetString("Product_Prices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier.
        /// </summary>
        public static string Product_Supplier {
            get {
                return ResourceManager.GetString("Product_Supplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier.
        /// </summary>
        public static string Product_SupplierName {
            get {
                return ResourceManager.GetString("Product_SupplierName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit.
        /// </summary>
        public static string Product_Unit {
            get {
                return ResourceManager.GetString("Product_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit.
        /// </summary>
        public static string Product_UnitCode {
            get {
                return ResourceManager.GetString("Product_UnitCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost price.
        /// </summary>
        public static string Product_UnitCost {
            get {
                return ResourceManager.GetString("Product_UnitCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost price incl. VAT.
        /// </summary>
        public static string Product_UnitCostIsGross {
            get {
                return ResourceManager.GetString("Product_UnitCostIsGross", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VAT group.
        /// </summary>
        public static string Product_VatGroup {
            get {
                return ResourceManager.GetString("Product_VatGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VAT group.
        /// </summary>
        public static string Product_VatGroupId {
            get {
                return ResourceManager.GetString("Product_VatGroupId", resourceCulture);
            }
        }
    }
}
