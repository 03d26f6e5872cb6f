/*
 * Marks a document view that carries an items grid, reached through Items.
 */
namespace Alrato.Ff.App.Logic.Documents
{
  public interface IItemsDocumentView : IControlView, IVoucherView, IDocumentView
  {
    ItemsController Items { get; }
  }
}
