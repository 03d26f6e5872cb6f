namespace Alrato.Ff.Core.Entities {
  /// <summary>
  /// Refining abstract sales document lay-out.
  /// </summary>
  public abstract class SalesDocumentLayout : ItemsDocumentLayout {
  }
}
