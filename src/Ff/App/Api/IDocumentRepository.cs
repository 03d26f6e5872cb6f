using System.Collections.Generic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// The documents of every type of the current company profile, in number order.
    /// </summary>
    public interface IDocumentRepository : IEnumerable<IDocument>
    {
        IEnumerable<IDocument> Lookup(VoucherLookupCriterias criterias);

        /// <summary>
        /// Opens the document in the main window.
        /// </summary>
        void Goto(IDocument document);
    }
}
