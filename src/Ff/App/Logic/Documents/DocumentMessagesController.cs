/*
 * Feeds a document's message editor. The available template functions depend on the company's
 * country and are registered once, in the constructor, before any document is bound.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
namespace Alrato.Ff.App.Logic.Documents
{
    public class DocumentMessagesController : ControlControllerBase
    {
        public new IDocumentMessagesView View
        {
            get { return (IDocumentMessagesView)base.View; }
        }

        public DocumentMessagesController(IDocumentMessagesView view)
            : base(view)
        {
            // With no company profile, the country stays null and is still passed on to get the
            // function list.
            Country country = null;
            if (Context.CompanyProfile != null)
                country = Context.CompanyProfile.Country;

            foreach (string function in DocumentReportContext.GetDocumentFunctions(country))
                view.RegisterTemplateFunction(function, function);
        }

        public void LoadDocument(Document document)
        {
            TrackerbirdHelper.FeatureTrack("DocumentMessages", "DocumentMessagesLoaded");
            View.SetDataBinding(document);
        }
    }
}
