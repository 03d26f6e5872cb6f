namespace Alrato.Ff.App.Logic.Documents
{
	/// <summary>
	/// View of the items of a sales order; it has the members of the sales items view.
	/// </summary>
	public interface ISalesOrderItemsView : ISalesItemsView
	{
	}
}
