/*
 * Models a delivery note whose items are delivery note items and whose defaults come from delivery
 * note options. Default messages, layout and e-mail template are looked up per customer through
 * ResolveDeliveryNoteSetting, using reader delegates that are cached in static fields. A note can
 * be turned into an invoice that copies its content and addresses. Changing the customer replaces
 * the delivery address with a snapshot of the customer's one, and the billing address too unless
 * the current one is owned by the new customer. The billing address must always be a snapshot.
 */
namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Core.Exceptions;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;
	
	/// <summary>Doc comment for <see cref="DeliveryNote"/></summary>
	public abstract class DeliveryNote : ItemsDocument {
		#region Type fields
		/// <summary>
		/// Reader delegates for the default lookups below, built on first use and shared by all
		/// instances.
		/// </summary>
		private static GetTypeMemberValueHandler<string, DeliveryNoteOptions> sharedResolveCacheMessage1ResolveHandler;
		private static GetTypeMemberValueHandler<string, DeliveryNoteOptions> sharedResolveCacheMessage2ResolveHandler;
		private static GetTypeMemberValueHandler<string, DeliveryNoteOptions> sharedResolveCacheMessage3ResolveHandler;
		private static GetTypeMemberValueHandler<DocumentLayout, DeliveryNoteOptions> sharedResolveCacheLayoutResolveHandler;
		private static GetTypeMemberValueHandler<EmailTemplate, DeliveryNoteOptions> sharedResolveCacheEmailTemplateResolveHandler;
		/// <summary>
		/// Typed on invoice options, not delivery note options: it is resolved against the new
		/// invoice in CreateInvoice.
		/// </summary>
		private static GetTypeMemberValueHandler<bool, InvoiceOptions> sharedResolveCacheCopyMessagesResolveHandler;
		#endregion
		#region Fields
		#endregion



		#region Constructors
		// Generator:SpecialMembers
		#endregion



		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Item CreateItem() {
			// Items cannot be added without a current license; the exception carries the company
			// profile.
			if (CompanyProfile.CurrentLicense == null) {
				throw new ValidLicenseNotFoundException(CompanyProfile);
			}
			// The new item is created with this note passed in.
			return Session.CreateObject<DeliveryNoteItem>(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile) {
			// Numbering comes from the company's delivery note options; a null companyProfile
			// throws NullReferenceException here.
			OnCreate(companyProfile, companyProfile.DeliveryNoteOptions.NumberSeries);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage1(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			return ResolveDeliveryNoteSetting(customerCopy, sharedResolveCacheMessage1ResolveHandler ?? (sharedResolveCacheMessage1ResolveHandler = delegate(DeliveryNoteOptions o) { return o.Message1; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage2(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			return ResolveDeliveryNoteSetting(customerCopy, sharedResolveCacheMessage2ResolveHandler ?? (sharedResolveCacheMessage2ResolveHandler = delegate(DeliveryNoteOptions o) { return o.Message2; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage3(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			return ResolveDeliveryNoteSetting(customerCopy, sharedResolveCacheMessage3ResolveHandler ?? (sharedResolveCacheMessage3ResolveHandler = delegate(DeliveryNoteOptions o) { return o.Message3; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override DocumentLayout GetDefaultDocumentLayout(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			// Same lookup as the messages; the result may be null if no layout is configured.
			return ResolveDeliveryNoteSetting(customerCopy, sharedResolveCacheLayoutResolveHandler ?? (sharedResolveCacheLayoutResolveHandler = delegate(DeliveryNoteOptions o) { return o.Layout; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override EmailTemplate GetDefaultEmailTemplate(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			return ResolveDeliveryNoteSetting(customerCopy, sharedResolveCacheEmailTemplateResolveHandler ?? (sharedResolveCacheEmailTemplateResolveHandler = delegate(DeliveryNoteOptions o) { return o.EmailTemplate; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Invoice CreateInvoice(NumberSeries numberSeries) {
			// The number series given decides the invoice's numbering, not the delivery note's own
			// series.
			var doc = (Invoice)CreateEmptyCopy(numberSeries, typeof(Invoice));
			// Whether messages are copied is decided by the invoice's settings for this customer,
			// resolved on the new invoice itself.
			CopyContent(doc, false, doc.ResolveInvoiceSetting(Customer, sharedResolveCacheCopyMessagesResolveHandler ?? (sharedResolveCacheCopyMessagesResolveHandler = delegate(InvoiceOptions o) { return o.CopyMessagesResolved; })));
			// The billing address becomes the invoice address; with no billing address the
			// delivery address is used for both.
			doc.Address = BillingAddress ?? Address;
			doc.DeliveryAddress = Address;
			return doc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnChangeCustomer(Customer newCustomer) {
			// Base handling runs first, so the customer change is applied before the addresses are
			// replaced.
			base.OnChangeCustomer(newCustomer);
			// A snapshot is stored, so later edits to the customer's address do not alter this
			// note; no customer or no delivery address gives null.
			Address = (newCustomer == null || newCustomer.DeliveryAddress == null) ? null : newCustomer.DeliveryAddress.GetSnapshot();
			// A billing address owned by the new customer is kept, so reassigning the same
			// customer keeps its billing address.
			if ((BillingAddress == null) || (BillingAddress.Owner != newCustomer)) {
				BillingAddress = (newCustomer == null || newCustomer.BillingAddress == null) ? null : newCustomer.BillingAddress.GetSnapshot();
			}
		}
		/// <summary>Tracks changes of persistent properties</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, Culture culture, object value) {
			// Null is allowed; any non-null billing address that is not a snapshot makes this
			// throw InvalidOperationException before the base handler runs.
			if (name=="BillingAddress" && value!=null && !BillingAddress.IsSnapshot) {
				throw new InvalidOperationException("The billing address is not a snapshot");
			}
			base.OnPropertyChanged(name, culture, value);
		}
		#endregion

		#region Object properties
		[BlockDeletion]
		// Auto=BillingAddress
		// Generator:IUseFieldGenerator
		public abstract Address BillingAddress {
			get; set;
		}
		#endregion		
	}

}
