namespace Alrato.Data.Query
{
	/// <summary>
	/// Comparison a query condition applies between a field and its value.
	/// </summary>
	public enum Operator
	{
		Equal,
		NotEqual,
		GreaterThan,
		GreaterThanOrEqual,
		LessThan,
		LessThanOrEqual,
		Like,
		Contains,
		RegExp,
		Custom
	}
}
