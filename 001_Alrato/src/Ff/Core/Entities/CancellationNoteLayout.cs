/*
 * Abstract layout type for cancellation notes, adding nothing to SalesDocumentLayout.
 */
namespace Alrato.Ff.Core.Entities
{
	public abstract class CancellationNoteLayout : SalesDocumentLayout
	{
		protected CancellationNoteLayout()
		{
		}
	}
}
