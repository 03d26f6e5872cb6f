namespace Alrato.Ff.Core.Entities {
  /// <summary>
  /// Lay-out for credit note documents.
  /// </summary>
  public abstract class CreditNoteLayout : SalesDocumentLayout {
  }
}
