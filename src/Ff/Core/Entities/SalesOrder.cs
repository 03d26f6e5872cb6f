using System;
using System.Collections.Generic;
using System.Linq;
using Alrato.Ff.Core.Exceptions;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents the entity A SALES order.
	/// </summary>
	public abstract class SalesOrder : SalesDocument
	{
		/// <summary>
		/// Gets the orders payment terms.
		/// </summary>
		/// <value></value>
		[DataObjects.NET.Attributes.Nullable(false), BlockDeletion]
		public abstract PaymentTerms PaymentTerms { get; set; }

		/// <summary>
		/// Gets the orders delivery address.
		/// </summary>
		/// <value></value>
		[BlockDeletion]
		public abstract Address DeliveryAddress { get; set; }

		/// <summary>
		/// Gets the orders delivery date.
		/// </summary>
		/// <value></value>
		public abstract System.DateTime? DeliveryDate { get; set; }

        /// <summary>
		/// Creates a new item for this order.
		/// </summary>
		/// <remarks></remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Item CreateItem()
		{
			// Adding items to an order needs a current license on the owning company profile.
			if (this.CompanyProfile.CurrentLicense == null)
			{
				throw new ValidLicenseNotFoundException(this.CompanyProfile);
			}
			return Session.CreateObject<SalesOrderItem>(this);
		}

		/// <summary>
		/// Performed right after creation.
		/// </summary>
		/// <param name="companyProfile">the company profile the instance is owned by.</param>
		/// <remarks>Called from DataObject constructor, so all base class fields are ready. 
		/// Fields are not ready only in derived classes.</remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile)
		{
			// New orders take their numbers from the company's sales order number series.
			OnCreate(companyProfile, companyProfile.SalesOrderOptions.NumberSeries);
		}

		#region Settings resolution
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage1(Customer customer)
		{
			var c = customer;
			// The message default comes from the sales order option chain for the given customer.
			return ResolveSalesOrderSetting<string>(c, o => o.Message1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage2(Customer customer)
		{
			var c = customer;
			return ResolveSalesOrderSetting<string>(c, o => o.Message2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage3(Customer customer)
		{
			var c = customer;
			return ResolveSalesOrderSetting<string>(c, o => o.Message3);
		}
		#endregion

        /// <summary>
        /// Inits a new <see cref="DeliveryNote"/> instance.
        /// </summary>
        /// <param name="numberSeries">The number series.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DeliveryNote CreateDeliveryNote(NumberSeries numberSeries)
        {
            //we have to create the note before copying the items
            //otherwise they'll be notified incorrectly
            var result = (DeliveryNote)CreateEmptyCopy(numberSeries, typeof(DeliveryNote));
            //these fields must be copied regardless of message settings
            CopyFields(result, false, result.ResolveDeliveryNoteSetting<bool>(this.Customer, o => o.CopyMessagesResolved));
            
            // Copies only the quantities still to be delivered. Example: ordered 10 with 4
            // delivered gives a line of 6. Lines with a remainder of zero are skipped.
            foreach (SalesOrderItem si in SortedItems)
            {
                // A negative remainder is not skipped and is copied as a negative quantity.
                decimal toBeDelivered = si.Quantity - si.QuantityDelivered;
                if (toBeDelivered != 0)
                {
                    Item item = si.CopyTo (result, false);
                    item.Quantity = toBeDelivered;
                }
            }
            // Only a delivery address that is set and differs from the order address goes on the
            // note. The order address then becomes the billing address.
            if (this.Address != this.DeliveryAddress && this.DeliveryAddress != null)
            {
                result.BillingAddress = this.Address;
                result.Address = this.DeliveryAddress;
            }
            return result;
        }

        /// <summary>
        /// Inits a new Invoice instance.
        /// </summary>
        /// <param name="numberSeries">The number series.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Invoice CreateInvoice(NumberSeries numberSeries)
        {
            //we have to create docs before copying the items
            //otherwise those will be notified incorrectly
            var result = (Invoice)CreateEmptyCopy(numberSeries, typeof(Invoice));
            //these fields must be copied regardless of message settings
            CopyFields(result, false, result.ResolveInvoiceSetting<bool>(this.Customer, o => o.CopyMessagesResolved));
            // Same remainder logic as delivery notes, using the invoiced quantity. Example:
            // ordered 5 with 5 invoiced copies nothing.
            foreach (SalesOrderItem si in SortedItems)
            {
                decimal toBeInvoiced = si.Quantity - si.QuantityInvoiced;
                if (toBeInvoiced != 0)
                {
                    Item item = si.CopyTo (result, false);
                    item.Quantity = toBeInvoiced;
                }
            }
            return result;
        }

        #region DocumentLayout resolution

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
		{
            var c = customer;
            // The layout falls back through the sales order settings for this customer.
            return ResolveSalesOrderSetting<DocumentLayout>(c, o => o.Layout);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
        {
            var c = customer;
            return ResolveSalesOrderSetting<EmailTemplate>(c, o => o.EmailTemplate);
            }
        #endregion
    }
}
