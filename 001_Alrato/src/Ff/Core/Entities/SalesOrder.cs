using System;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities.Attributes;
using DataObjects.NET.Attributes;
using DataObjects.NET.Modelling;
using Alrato.Ff.Core.EmailSupport.Templates;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Sales order. Starting point for sales chain.
	/// </summary>
	public abstract class SalesOrder : SalesDocument
	{
		/// <summary>
		/// Payment terms. You can use one of <see cref="Customer.PreferredInvoicePaymentTerms"/> or create new one.
		/// </summary>
		[BlockDeletion]
		[Nullable(false)]
		public abstract PaymentTerms PaymentTerms
		{
			get;
			set;
		}

		/// <summary>
		/// Address for a delivery. The default value is a <see cref="Customer.DefaultDeliveryAddress"/>.
		/// </summary>
		[BlockDeletion]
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

		#region Overrides
		
		/// <summary>
		/// Creates the new SalesOrderItem instance.
		/// </summary>
		/// <returns>A new SalesOrderItem instance.</returns>
		protected override Item CreateItem()
		{
			// Adding any order item requires a current license on the company profile; without one
			// this throws before an item is created.
			if (CompanyProfile.CurrentLicense == null) {
				throw new Exceptions.ValidLicenseNotFoundException (CompanyProfile);
			}
			return Session.CreateObject<SalesOrderItem>(this);
		}

		#endregion

		#region Callbacks

		protected virtual void OnCreate(CompanyProfile companyProfile)
		{
			// The number series defaults to the one configured in the company's sales order
			// options.
			OnCreate (companyProfile, companyProfile.SalesOrderOptions.NumberSeries);
		}

		protected override string GetDefaultMessage1(Customer customer)
		{
			return ResolveSalesOrderSetting (customer, o => o.Message1);
		}

		protected override string GetDefaultMessage2(Customer customer)
		{
			return ResolveSalesOrderSetting (customer, o => o.Message2);
		}

		protected override string GetDefaultMessage3(Customer customer)
		{
			return ResolveSalesOrderSetting (customer, o => o.Message3);
		}

		#endregion

		#region Conversion

		/// <summary>
		/// Creates a delivery note from all unprocessed order items.
		/// </summary>
		/// <param name="numberSeries">A number series to use.</param>
		/// <returns>A new delivery note.</returns>
		public virtual DeliveryNote CreateDeliveryNote(NumberSeries numberSeries)
		{
			// Creates the header only; fields and items are copied below, with messages copied
			// only when the delivery note setting for this customer says so.
			var deliveryNote = (DeliveryNote) CreateEmptyCopy(numberSeries, typeof (DeliveryNote));
			bool copyMessages = deliveryNote.ResolveDeliveryNoteSetting (Customer, o => o.CopyMessagesResolved);
			CopyFields(deliveryNote, false, copyMessages);
			decimal quantity;
			Item newItem;
			foreach (SalesOrderItem item in SortedItems) {
				// Only the undelivered remainder is carried over, e.g. ordered 10, delivered 4
				// gives a note item of 6. Items with nothing left are skipped; a negative
				// remainder is still copied.
				quantity = item.Quantity - item.QuantityDelivered;
				if (quantity != 0) {
					newItem = item.CopyTo(deliveryNote, false);
					newItem.Quantity = quantity;
				}
			}

			// Handling delivery address for this case
			if (Address != DeliveryAddress && DeliveryAddress != null) {
				deliveryNote.BillingAddress = Address;
				deliveryNote.Address = DeliveryAddress;
			}
			return deliveryNote;
		}

		/// <summary>
		/// Creates an invoice from all unprocessed order items.
		/// </summary>
		/// <param name="numberSeries">A number series to use.</param>
		/// <returns>A new invoice.</returns>
		public virtual Invoice CreateInvoice(NumberSeries numberSeries)
		{
			// Mirrors CreateDeliveryNote but uses invoice settings and QuantityInvoiced, and
			// leaves addresses as CopyFields set them.
			var invoice = (Invoice) CreateEmptyCopy(numberSeries, typeof (Invoice));
			bool copyMessages = invoice.ResolveInvoiceSetting (Customer, o => o.CopyMessagesResolved);
			CopyFields(invoice, false, copyMessages);
			decimal quantity;
			Item newItem;
			foreach (SalesOrderItem item in SortedItems) {
				// Remaining uninvoiced quantity, e.g. 10 ordered and 7 invoiced gives 3.
				quantity = item.Quantity - item.QuantityInvoiced;
				if (quantity != 0) {
					newItem = item.CopyTo(invoice, false);
					newItem.Quantity = quantity;
				}
			}
			return invoice;
		}

		#endregion

		#region Templates

		/// <inheritdoc />
		public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
		{
			return ResolveSalesOrderSetting (customer, o => o.Layout);
		}

		/// <inheritdoc />
		public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
		{
			return ResolveSalesOrderSetting (customer, o => o.EmailTemplate);
		}

		#endregion
	}
}
