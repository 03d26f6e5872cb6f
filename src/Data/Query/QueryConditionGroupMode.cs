namespace Alrato.Data.Query
{
	/// <summary>
	/// How the conditions of a group combine: all must hold, at least one, or exactly one.
	/// </summary>
	public enum QueryConditionGroupMode
	{
		And,
		AtLeastOne,
		OnlyOne
	}
}
