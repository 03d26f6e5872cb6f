/*
 * A sales document layout subtype that declares no members of its own.
 */
namespace Alrato.Ff.Core.Entities
{
  public abstract class InvoiceLayout : SalesDocumentLayout
  {
  }
}
