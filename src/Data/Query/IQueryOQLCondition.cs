namespace Alrato.Data.Query
{
	/// <summary>
	/// A condition given as a piece of OQL text.
	/// </summary>
	public interface IQueryOQLCondition : IQueryCondition
	{
		string OQL { get; set; }
	}
}
