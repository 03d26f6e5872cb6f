/*
 * Holds string constants for the persistent field names of invoices, phone numbers and products,
 * grouped by entity, with the entity name as the prefix.
 */
namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Names of the persistent fields that the accessor attributes of the entities refer to; each
	/// constant is the name of the field it stands for.
	/// </summary>
	public static class ContractConstants
	{
		/// <summary>
		/// Being const, these values are compiled into every assembly that uses them, so changing
		/// one means rebuilding those assemblies too.
		/// </summary>
		public const string Invoice_PaymentTerms = "PaymentTerms";
		public const string Invoice_Address = "Address";
		public const string Invoice_DeliveryAddress = "DeliveryAddress";
		public const string Invoice_DeliveryDate = "DeliveryDate";
		public const string Invoice_ClosingEntry = "ClosingEntry";
		public const string Invoice_ClosedEntries = "ClosedEntries";
		public const string Invoice_AccountStatus = "AccountStatus";
		public const string Invoice_AccountAmount = "AccountAmount";
		public const string Invoice_Reminders = "Reminders";
		/// <summary>
		/// The name and value differ here: the value is the field name that is matched, so renaming
		/// the constant changes nothing stored.
		/// </summary>
		public const string Invoice_Transfers = "AccountEntryTransfers";

		public const string PhoneNumber_Name = "Name";
		public const string PhoneNumber_Number = "Number";

		/// <summary>
		/// Several entities share a field name, as Product_Code and PhoneNumber_Name show.
		/// </summary>
		public const string Product_CompanyProfile = "CompanyProfile";
		public const string Product_Code = "Code";
		public const string Product_Description = "Description";
		public const string Product_VatGroup = "VatGroup";
		public const string Product_Unit = "Unit";
		public const string Product_UnitCost = "UnitCost";
		public const string Product_UnitCostIsGross = "UnitCostIsGross";
		public const string Product_InStock = "InStock";
		public const string Product_Notes = "Notes";
		public const string Product_Category = "Category";
		public const string Product_Supplier = "Supplier";
		public const string Product_Prices = "Prices";
	}
}
