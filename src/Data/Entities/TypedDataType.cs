namespace Alrato.Data.Entities
{
	/// <summary>
	/// Kind of value a TypedData holds or a field has.
	/// </summary>
	public enum TypedDataType
	{
		String,
		Number,
		Integer,
		Decimal,
		DateTime,
		Bool,
		DataObject,
		File,
		Object
	}
}
