/*
 * Lists a document's attachments. LoadAttachments fills the list from a collection, and
 * SelectAttachment highlights one entry in it.
 */
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IDocumentAttachmentsView : IView, IControlView
  {
    DocumentAttachmentsController Controller { get; }
    void LoadAttachments(DataObjectCollection<DocumentAttachment> collection);
    void SelectAttachment(DocumentAttachment attachment);
  }
}
