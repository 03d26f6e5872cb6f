using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents the entity A SALES order layout.
	/// </summary>
	public abstract class SalesOrderLayout : SalesDocumentLayout
	{
	}
}
