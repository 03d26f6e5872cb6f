/*
 * View contract that only adds the controller for creating a document attachment.
 */
using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface ICreateDocumentAttachmentView : IView, IControlView
  {
    CreateDocumentAttachmentController Controller { get; }
  }
}
