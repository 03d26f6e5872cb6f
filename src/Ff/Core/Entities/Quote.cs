/*
 * Represents a quote as a sales document with payment terms, a delivery address and date, a
 * validity period in days and its own quote status. Per-customer defaults for validity, messages,
 * layout and email template all come from ResolveQuoteSetting. A quote can be turned into a sales
 * order, invoice or delivery note: each is built by CreateEmptyCopy followed by CopyContent, with
 * message copying decided by the target document's own settings. QuoteStatus and the shared
 * DocumentStatus are mapped onto each other in both directions, by OnPropertyChanged and
 * OnStatusChanged, so changing either mapping means checking the other.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

using DataObjects.NET;
using DataObjects.NET.Attributes;

using Alrato.Common;
using Alrato.Common.Exceptions;
using Alrato.Data.Exceptions;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    public abstract class Quote : SalesDocument
    {

        #region Class implementation details
        [Nullable(false), BlockDeletion()]
        public abstract PaymentTerms PaymentTerms
        {
            get;
            set;
        }

        public abstract QuotesStatus QuoteStatus
        {
            get; set;
        }

        [BlockDeletion()]
        public abstract Address DeliveryAddress
        {
            get;
            set;
        }

        public abstract DateTime? DeliveryDate
        {
            get;
            set;
        }

        public abstract int? DaysValid
        {
            get; set;
        }


        [NotPersistent()]
        public virtual DateTime? ValidUntil
        {
            get
            {
                if (DaysValid == null) return null;
                // The expiry is computed from Date on every read rather than stored, so moving the
                // document Date moves ValidUntil with it; for example, Date plus a DaysValid of 14
                // gives a date two weeks later.
                return Date.AddDays(DaysValid.Value);

            }
            set
            {
                // Only whole days are kept, because TimeSpan.Days truncates: a value twelve hours
                // after Date stores 0. Assigning null clears DaysValid.
                DaysValid = value.HasValue ? (value.Value - Date).Days : (int?)null;

            }
        }


        #endregion

        protected virtual void OnCreate(CompanyProfile companyProfile)
        {
            OnCreate(companyProfile, companyProfile.QuoteOptions.NumberSeries);
        }

        protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
        {
            base.OnCreate(companyProfile, numberSeries);
            // Runs after the base creation, so Customer is already set when the default validity
            // is resolved.
            DaysValid = ResolveQuoteSetting<int?>(Customer, t => t.DaysValid); 
            
        }

        protected override void OnChangeCustomer(Customer newCustomer)
        {
            base.OnChangeCustomer(newCustomer);
            //Only change the value of the Quote if its value is still identical to the value from the
            //old customer. Make it possible to override the validity options in each document 
            int? t1 = this.ResolveQuoteSetting<int?>(Customer, t => t.DaysValid);
            // Compares against the default resolved from Customer as it stands after the base
            // call. A DaysValid that was edited by hand will not match it, so that edit survives
            // the customer change.
            if (t1 == this.DaysValid)
            {
                DaysValid = ResolveQuoteSetting<int?>(newCustomer, k => k.DaysValid); 
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage1(Customer customer)
        {
            return ResolveQuoteSetting<string>(customer, t => t.Message1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage2(Customer customer)
        {
            return ResolveQuoteSetting<string>(customer, t => t.Message2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage3(Customer customer)
        {
            return ResolveQuoteSetting<string>(customer, t => t.Message3);
        }


        /// <summary>
        /// Creates a sales order for this document using a custom series
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesOrder CreateSalesOrder(NumberSeries numberSeries)
        {
            // Create an instance of the salesorder and copy content
            SalesOrder order = (SalesOrder)CreateEmptyCopy(numberSeries, typeof(SalesOrder));

            // The flag is resolved through the new order's settings, not the quote's, so copying
            // messages follows the target document type.
            bool copyMessages = order.ResolveSalesOrderSetting<bool>(Customer, t => t.CopyMessagesResolved);
            CopyContent(order, false, copyMessages);
            return order;
        }

        /// <summary>
        /// Creates an invoice for this document using a custom series
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Invoice CreateInvoice(NumberSeries numberSeries)
        {
            //Create an instance of the invoice and copy content
            Invoice invoice = (Invoice)CreateEmptyCopy(numberSeries, typeof(Invoice));

            bool copyMessages = invoice.ResolveInvoiceSetting<bool>(Customer, t => t.CopyMessagesResolved);
            CopyContent(invoice, false, copyMessages);
            // A status of zero is treated like Open. Cancelled, Draft, Lost and Won quotes keep
            // their status.
            if ((this.QuoteStatus == 0) || (this.QuoteStatus == QuotesStatus.Open))
            {
                this.QuoteStatus = QuotesStatus.Won;
            }
            return invoice;
        }

        /// <summary>
        /// Creates a deliverynote for this document using a custom series
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DeliveryNote CreateDeliveryNote(NumberSeries numberSeries)
        {
            //Create an instance of the deliverynote and copy content
            DeliveryNote deliveryNote = (DeliveryNote)CreateEmptyCopy(numberSeries, typeof(DeliveryNote));

            bool copyMessages = deliveryNote.ResolveDeliveryNoteSetting<bool>(Customer, t => t.CopyMessagesResolved);
            CopyContent(deliveryNote, false, copyMessages);
            // The addresses are split only when a separate delivery address is set. The quote's
            // main address then becomes the billing address, and the delivery address becomes the
            // note's address.
            if ((this.Address != this.DeliveryAddress) && (DeliveryAddress != null))
            {
                deliveryNote.BillingAddress = this.Address;
                deliveryNote.Address = DeliveryAddress;
            }
            if ((this.QuoteStatus == 0) || (this.QuoteStatus == QuotesStatus.Open))
            {
                this.QuoteStatus = QuotesStatus.Won;
            }
            return deliveryNote;
        }

        /// <summary>
        /// Creates a quoteitem for use in this document
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Item CreateItem()
        {
            // Items can only be added while the company profile has a current license.
            if (CompanyProfile.CurrentLicense == null) throw new ValidLicenseNotFoundException(CompanyProfile);
            return Session.CreateObject<QuoteItem>(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
        {
            return ResolveQuoteSetting<DocumentLayout>(customer, t => t.Layout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
        {
            return ResolveQuoteSetting<EmailTemplate>(customer, t => t.EmailTemplate);
        }

        #region Overrides
        /// <summary>
        /// Sets the binary status field as well as updates the userdefined inventory status
        /// field to reflect the new status
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyChanged(String name, Culture culture, object value)
        {
            //Synchronise statusses
            if (name == "QuoteStatus")
            {
                // Lost, Open and Won all map to DocumentStatus.Sent, so the document status alone
                // cannot tell those three apart.
                if (QuoteStatus == QuotesStatus.Cancelled) SetStatus(DocumentStatus.Cancelled);
                if (QuoteStatus == QuotesStatus.Draft) SetStatus(DocumentStatus.Draft);
                if (QuoteStatus == QuotesStatus.Lost) SetStatus(DocumentStatus.Sent);
                if (QuoteStatus == QuotesStatus.Open) SetStatus(DocumentStatus.Sent);
                if (QuoteStatus == QuotesStatus.Won) SetStatus(DocumentStatus.Sent);
            }
            base.OnPropertyChanged(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
        {
            switch (newStatus)
            {
                case DocumentStatus.Cancelled:
                    {
                        QuoteStatus = QuotesStatus.Cancelled;
                        break;
                    }
                case DocumentStatus.Draft:
                    {
                        QuoteStatus = QuotesStatus.Draft;
                        break;
                    }
                case DocumentStatus.Sent:
                    {
                        // Only Cancelled and Draft are moved to Open here. A quote already Open,
                        // Won or Lost keeps its outcome when the document becomes Sent, so a Won
                        // to Sent round trip stays Won.
                        if ((QuoteStatus == QuotesStatus.Cancelled) || (QuoteStatus == QuotesStatus.Draft))
                            QuoteStatus = QuotesStatus.Open;
                        break;
                    }
            }
            base.OnStatusChanged(newStatus, oldStatus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsFieldLocked(string name)
        {
            if (!base.IsFieldLocked(name)) return false;
            // This keeps QuoteStatus editable when the base class locks fields, so a locked
            // document can still be marked Won or Lost. Fields the base leaves unlocked stay
            // unlocked.
            return (name != "QuoteStatus");
        }
        #endregion

    }

}
