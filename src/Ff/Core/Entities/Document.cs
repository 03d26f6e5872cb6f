/*
 * Covers the creation, copying and link traversal of documents. OnCreate fills the language, the
 * first two messages and the layout from the customer's defaults. OnSetProperty rejects addresses
 * that are not snapshots, and OnPropertyChanged clears the customer-reference flag. Copy builds a
 * new document of this document's source type through CreateEmptyCopy, which can link it back to
 * this one as a source, then CopyContent copies the filtered fields and, for invoice targets, the
 * attachments. GetAllRelatedDocuments walks Sources and RelatedDocuments breadth-first across the
 * whole linked graph.
 */
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.ObjectModel;
using Alrato.Common.CommonService;
using Alrato.Data.Entities;
using Alrato.Data.Services;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrato.Data;

namespace Alrato.Ff.Core.Entities
{
    [Abstract]
    public abstract partial class Document : Voucher
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Document() {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
        {
            OnCreate(companyProfile, numberSeries, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries, int number)
        {
            // Defaults are read from Customer after base initialisation; Message3 is not set here,
            // unlike in OnChangeCustomer.
            base.OnCreate(companyProfile, numberSeries, number);

            Language = GetDefaultLanguage(Customer);

            Message1 = GetDefaultMessage1(Customer) ?? string.Empty;
            Message2 = GetDefaultMessage2(Customer) ?? string.Empty;
            DocumentLayout = GetDefaultDocumentLayout(Customer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            // The check runs before the base call, so a non-snapshot address is never stored.
            if (name == "Address" && value != null && !((Address)value).IsSnapshot)
                throw new InvalidOperationException("The address is not a snapshot");

            base.OnSetProperty(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            // Any assignment, including one made while copying fields, clears the flag; this is
            // why Copy sets it only afterwards.
            if (name == "CustomerReference")
                _clearCustomerRefOnCustomerChange = false;
            base.OnPropertyChanged(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<Voucher> GetAllRelatedDocuments()
        {
            List<Voucher> outputDocuments = new List<Voucher>();

            // Seeds the queue with the direct sources and related documents, so results come
            // nearest-first.
            Queue<Voucher> queue = new Queue<Voucher>(Alrato.Data.Utils.EnumerateEnumerators<Document>(Sources, RelatedDocuments));


            while (queue.Count > 0)
            {
                Voucher voucher = queue.Dequeue();

                if (voucher == null) continue;

                outputDocuments.Add(voucher);

                // Vouchers that are not documents are returned but not expanded further.
                if (!(voucher is Document)) continue;

                Document doc = (Document)voucher;

                if (doc.Sources != null)
                    foreach (Document document in doc.Sources)
                    {
                        // Skips documents already returned or queued, and this document itself, so
                        // cycles in the link graph end.
                        if (!outputDocuments.Contains(document) && !queue.Contains(document) && document != this)
                            queue.Enqueue(document);
                    }
                if (doc.RelatedDocuments != null)
                    foreach (Document document in doc.RelatedDocuments)
                    {
                        if (!outputDocuments.Contains(document) && !queue.Contains(document) && document != this)
                            queue.Enqueue(document);
                    }
            }

            return outputDocuments;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool HasRelatedDocuments()
        {
            // Looks only at direct links, not the transitive set.
            return Sources.Count > 0 || RelatedDocuments.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Document Copy(NumberSeries numberSeries, bool keepRelation, bool negatives, bool? copyMessages)
        {
            Document document = CreateEmptyCopy(numberSeries, Type.SourceType, keepRelation);
            CopyContent(document, negatives, copyMessages);
            // Set after CopyContent because copying CustomerReference clears the flag through
            // OnPropertyChanged.
            if (!string.IsNullOrEmpty(CustomerReference)) document._clearCustomerRefOnCustomerChange = true;
            return document;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CopyFields(Document targetDocument, bool negatives, bool? copyMessages)
        {
            if (targetDocument == null)
                throw new ArgumentNullException("targetDocument");

            foreach (Field f in Type.Fields)
            {
                // Fields the target type lacks are skipped, as is the layout when source and
                // target types differ.
                if (targetDocument.Type.Fields[f.Name] == null) continue;
                if (!CopyField(f, copyMessages)) continue;
                if (f.Name == "DocumentLayout" && Type != targetDocument.Type) continue;

                // With negatives, a decimal Quantity is negated, so 5 becomes -5; other fields and
                // non-decimal values copy as they are.
                if ((f.Name == "Quantity") && (negatives))
                    targetDocument.SetProperty(f.Name, GetProperty(f.Name) is decimal ? -(decimal)GetProperty(f.Name) : GetProperty(f.Name));
                else
                    targetDocument.SetProperty(f.Name, GetProperty(f.Name));  
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), Transactional(TransactionMode.ParticipantOrOwn)]
        protected virtual bool CopyField(Field f, bool? copyMessages)
        {
            // Only false is checked, so null behaves like true. The false case also drops the
            // three messages but, unlike the other case, does not exclude paired fields. Both
            // exclude base-entity fields, read-only properties, Status, Sources, QuoteStatus and
            // any field whose name contains "Date".
            if (copyMessages == false)
                return (!Domain.Types[typeof(EntityBase)].Fields.Contains(f) &&
                        f.PropertyInfo.CanWrite &&
                        f.Name != "Status" && !f.Name.Contains("Date") &&
                        f.Name != "Sources" &&
                        f.Name != "Message1" &&
                        f.Name != "Message2" &&
                        f.Name != "Message3") && 
                        f.Name != "QuoteStatus";
            else
                return (!Domain.Types[typeof(EntityBase)].Fields.Contains(f) &&
                        Type.GetPairTo(f) == null &&
                        f.PropertyInfo.CanWrite &&
                        f.Name != "Status" &&
                        !f.Name.Contains("Date") &&
                        f.Name != "Sources") &&
                        f.Name != "QuoteStatus";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CopyContent(Document targetDocument, bool negatives, bool? copyMessages)
        {
            // Kopiert alle für die Bearbeitung maßgebenden Felder als Prototypenvorgabe
            CopyFields(targetDocument, negatives, copyMessages);
 
            // Only invoice targets get attachments; each becomes a new attachment record with the
            // same file path and title.
            if (targetDocument is Invoice)
            {
                // Kopiert alle ordinären Dateianhänge (wenn das vorliegende Dokument das nicht besitzt, wird nichts kopiert).
                foreach (DocumentAttachment documentAttachment in Attachments)
                    Create.DocumentAttachment(targetDocument.Attachments, documentAttachment.FilePath, documentAttachment.Title);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Document CreateEmptyCopy(NumberSeries numberSeries, System.Type type)
        {
            // Keeps the relation by default.
            return CreateEmptyCopy(numberSeries, type, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Document CreateEmptyCopy(NumberSeries numberSeries, System.Type type, bool keepRelation)
        {
            // Creating through the session runs OnCreate with this document's company profile and
            // the given number series.
            Document cDoc = (Document)Session.CreateObject(type, CompanyProfile, numberSeries);

            if (keepRelation)
            {
                // Every document already linked gets a changed event before the new copy is
                // attached as a source link.
                foreach (Voucher doc in GetAllRelatedDocuments())
                    Session.GetService<EventService>().ChangedEvent(doc);

                cDoc.Sources.Add(this);
            }
            return cDoc;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ContainsSendProviderAction(string sendProviderKey)
        {
            // Matches any action for the key, including those whose ActionTime is still MinValue,
            // which the name and image lists ignore.
            return SendProviderActions.Any(a => a.SendProvider == sendProviderKey);
        }
    }
}
