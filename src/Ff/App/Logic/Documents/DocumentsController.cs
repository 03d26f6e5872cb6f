/*
 * Wraps an IDocumentsView in the shared control-controller base and exposes it under its own view
 * type.
 */
namespace Alrato.Ff.App.Logic.Documents
{
    public class DocumentsController : ControlControllerBase
    {
        public DocumentsController(IDocumentsView view)
            : base(view)
        {
        }
        
        public IDocumentsView View
        {
            get { return (IDocumentsView)base.View; }
        }
    }
}
