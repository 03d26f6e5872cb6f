using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Document which can be cancelled.
	/// </summary>
	[Abstract]
	public abstract class CancellableDocument : SalesDocument
    {
    }
}
