/*
 * Exposes an Invoice entity through IInvoice as read-only properties, and inherits its remaining
 * members from SalesDocumentWrapper.
 */
using System;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class InvoiceWrapper : SalesDocumentWrapper, IInvoice
    {
        // Constructors

        public InvoiceWrapper(EntityWrapperContext context, EntityBase source) : base(context, source) { }

        // Properties

        protected new Invoice Source { get { return (Invoice)base.Source; } }

        // IInvoice Impl

        public DateTime DateDue { get { return Source.DateDue; } }

        public DateTime? DeliveryDate { get { return Source.DeliveryDate; } }

        /// <summary>
        /// The address is resolved through the shared context rather than returned directly, so
        /// callers receive an IAddress.
        /// </summary>
        public IAddress DeliveryAddress { get { return Context.Get<IAddress>(Source.DeliveryAddress); } }
    }
}
