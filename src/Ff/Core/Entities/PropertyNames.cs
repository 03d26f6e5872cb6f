namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Names of entity properties that are read or written by name (GetProperty, SetProperty,
	/// SetProtectedProperty, PairTo and the property change hooks).
	/// </summary>
	public static class PropertyNames
	{
		public const string Code = "Code";
		public const string Country = "Country";
		public const string DeliveryTerms = "DeliveryTerms";
		public const string Fee = "Fee";
		public const string Guid = "Guid";
		public const string InterestRate = "InterestRate";
		public const string IsCustom = "IsCustom";
		public const string IsReadOnly = "IsReadOnly";
		public const string LastChange = "LastChange";
		public const string Name = "Name";
		public const string Referers = "Referers";
		public const string Snapshots = "Snapshots";
		public const string Text = "Text";
		public const string Title = "Title";
	}
}
