using Alrato.Ff.Core.Entities.Attributes;
using DataObjects.NET.Modelling;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Layout for a <see cref="SalesOrder"/> document.
	/// </summary>
	public abstract class SalesOrderLayout : SalesDocumentLayout
	{
	}
}
