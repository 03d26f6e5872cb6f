/*
 * Binds a Document's messages and registers template functions by name with a caption. It also
 * exposes an event-handler method for when attachments are enabled.
 */
using System;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IDocumentMessagesView : IView, IControlView
  {
    DocumentMessagesController Controller { get; }
    void SetDataBinding(Document document);
    void RegisterTemplateFunction(string functionName, string caption);
    void OnAttachmentsEnabled(object sender, EventArgs e);
  }
}
