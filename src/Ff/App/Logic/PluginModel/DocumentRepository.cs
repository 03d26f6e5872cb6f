/*
 * Lets plugins search documents in the current company and open one in the shell. The internal
 * Lookup builds a query over the company's vouchers, adds optional date and number bounds, sorts
 * by number and wraps each result. The public Lookup and the enumerator pass in the current
 * company profile and the storage name of the Document type.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Api;
using System.Collections.Generic;
using DataObjects;
using DataObjects.NET;
using DataObjects.NET.ObjectModel;
using Alrato.Ff.App.Logic.PluginModel;
using System.Collections;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class DocumentRepository : IDocumentRepository
    {
        public DocumentRepository(PluginBridge bridge)
        {
            this.bridge = bridge;
        }

        private readonly PluginBridge bridge;

        public IEnumerable<IDocument> Lookup(VoucherLookupCriterias criterias)
        {
            // The storage name of the Document type limits the query to documents. Each wrapper is
            // cast to IDocument, which throws if a result's wrapper does not implement it.
            foreach (var v in Lookup(bridge.BootStrapper.Shell.Controller.Context.CompanyProfile, criterias, ((Node)bridge.BootStrapper.Shell.Controller.Context.CompanyProfile.Domain.Types[typeof(Document)]).DbName))
            {
                yield return (IDocument)v;
            }
        }

        /// <summary>
        /// As an iterator, this method builds and runs the query only when enumeration starts, and
        /// each enumeration runs it again.
        /// </summary>
        internal static IEnumerable Lookup(CompanyProfile companyProfile, VoucherLookupCriterias criterias, string dbName)
        {
            // Null criteria mean no filters, so every document in the company is returned.
            if (criterias == null)
            {
                criterias = new VoucherLookupCriterias();
            }

            // Each call gets its own wrapper context, so a voucher appearing twice in one
            // enumeration maps to one wrapper, while separate lookups produce different wrapper
            // objects.
            var w = new EntityWrapperContext();
            var q = companyProfile.Vouchers.CreateQuery();
            // "WHERE 1 = 1" lets each optional filter be appended with " and". For example, bounds
            // 10 and 20 on Number give "Select X WHERE 1 = 1 and {Number} >= @minNumber and
            // {Number} <= @maxNumber Order By {Number}".
            string text = "Select " + dbName + " WHERE 1 = 1";
            if (criterias.MinimumDate != null)
            {
                text += " and {Date} >= @minDate";
                q.Parameters.Add("@minDate", criterias.MinimumDate);
            }
            if (criterias.MaximumDate != null)
            {
                text += " and {Date} <= @maxDate";
                q.Parameters.Add("@maxDate", criterias.MaximumDate);
            }
            if (criterias.MinimumNumber != null)
            {
                text += " and {Number} >= @minNumber";
                q.Parameters.Add("@minNumber", criterias.MinimumNumber.Value);
            }
            if (criterias.MaximumNumber != null)
            {
                text += " and {Number} <= @maxNumber";
                q.Parameters.Add("@maxNumber", criterias.MaximumNumber.Value);
            }
            // Results come back in ascending number order whatever filters are applied.
            text += " Order By {Number}";
            q.Text = text;
            foreach (var v in q.Execute())
            {
                var voucher = (Voucher)v;
                yield return w.Get<IVoucher>(voucher);
            }
        }

        public System.Collections.Generic.IEnumerator<IDocument> GetEnumerator()
        {
            // Enumerating the repository directly means a lookup with no bounds.
            return this.Lookup(new VoucherLookupCriterias()).GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Goto(IDocument document)
        {
            // Goto uses a new context only to unwrap the document. A non-wrapper argument makes
            // Resolve throw NotSupportedException.
            EntityWrapperContext c = new EntityWrapperContext();
            Document doc = c.Resolve<Document>(document);
            // A null document opens nothing.
            if (doc == null) return;
            bridge.BootStrapper.Shell.Controller.OpenVoucher(doc);
        }
    }
}
