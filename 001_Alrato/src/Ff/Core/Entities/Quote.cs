using System;
using System.Linq;
using Alrato.Data;
using Alrato.Data.Extensions;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
	// Abstract quote document. QuoteStatus is kept in step with the document status in both
	// directions by OnPropertyChanged and OnStatusChanged. A quote can be turned into a sales
	// order, an invoice or a delivery note.
	[Serializable]
	[DataObjects.NET.Attributes.DisplayName("Quote", "HL_Core_Entities2_Quote")]
	[DataObjects.NET.Attributes.DisplayNamePlural("Quotes", "HL_Core_Entities2_QuotePl")]
	[DataObjects.NET.Attributes.Namespace]
	[DataObjects.NET.Attributes.Documentation(@"A quote is an estimation of a product or service being sold, prepared by a seller for a buyer to buy. Quotation amounts are not required to be binding on either party, but both parties may find them helpful for decision-making and budgeting purposes.
---
En offert är en uppskattning av en produkt eller tjänst som ska säljas, förberedd av säljare och kunden till köpet.")]
	[DataObjects.NET.Attributes.HierarchyRoot(typeof(DataObjects.NET.Multiple), InheritanceSchema = DataObjects.NET.InheritanceSchema.ClassTable)]
	[DataObjects.NET.Attributes.View(@"CREATE VIEW [Quote] AS
SELECT
d.[Number] AS DocumentNumber,
d.Project.Number AS ProjectNumber,
Format(d.[Date], 'yyyy-MM-dd') AS Date,
a.Company As Address_BillingCompany,
va.Company As Address_DeliveryCompany,
a.[Address] As Address_BillingAddress,
va.[Address] As Address_DeliveryAddress,
a.ZipCode AS Address_BillingZipCode,
va.ZipCode AS Address_DeliveryZipCode,
a.[City] As Address_BillingCity,
va.[City] As Address_DeliveryCity,
a.Country.Code2 AS Address_BillingCountryCode,
va.Country.Code2 AS Address_DeliveryCountryCode,
a.Code As Address_BillingCode,
va.Code As Address_DeliveryCode,
d.Customer.FormattedNumber AS CustomerNumber,
Format(d.DueDate, 'yyyy-MM-dd') AS DueDate,
d.OurReference AS OurReference,
d.YourReference AS YourReference,
d.Comments AS Comments,
d.UserNameReference AS UserNameReference,
Format(d.Q_DeliveryDate, 'yyyy-MM-dd') AS DeliveryDate,
d.Q_PaymentTerms.Code AS TermsOfPayment,
d.Q_DeliveryTerms.Code AS TermsOfDelivery,
d.Q_DaysValid AS DaysValid,
Format(d.Q_DaysValid+d.[Date], 'yyyy-MM-dd') AS ValidUntil,
d.ExternalReferenceNumber AS ExternalReferenceNumber,
iif(d.Q_QuoteStatus.Name=d.Q_QuoteStatus.Name.[0],'Ongoing',
iif(d.Q_QuoteStatus.Name=d.Q_QuoteStatus.Name.[1],'Won',
iif(d.Q_QuoteStatus.Name=d.Q_QuoteStatus.Name.[2],'NotWon',
iif(d.Q_QuoteStatus.Name=d.Q_QuoteStatus.Name.[3],'Draft',
iif(d.Q_QuoteStatus.Name=d.Q_QuoteStatus.Name.[4],'Cancelled','none'))))) AS OfferStatus
FROM
Q_Quote as d
JOIN Q_DocumentAddress AS a ON a.Document = d.Id and a.Type=0
JOIN Q_DocumentAddress AS va ON va.Document = d.Id and va.Type=1", Dependencies = new string[] {
        "Q_Quote",
        "Q_DocumentAddress"})]
	public abstract class Quote : SalesDocument
	{
		[BlockDeletion()]
		[DataObjects.NET.Attributes.Field(false)]
		[DataObjects.NET.Attributes.Nullable(false)]
		[DataObjects.NET.Attributes.NonIndexedReference(OnTargetRemove = DataObjects.NET.OnRemoveAction.Deny)]
		[DataObjects.NET.Attributes.Association(LowerBound = 0, UpperBound = 1, ClientLowerBound = 0, ClientUpperBound = 1)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract Alrato.Ff.Core.Entities.PaymentTerms PaymentTerms { get; set; }
		
		[DataObjects.NET.Attributes.Field(false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract Alrato.Ff.Core.Entities.QuotesStatus QuoteStatus { get; set; }
		
		[BlockDeletion()]
		[DataObjects.NET.Attributes.Field(false)]
		[DataObjects.NET.Attributes.InverseProperty("DeliveryAddressRef")]
		[DataObjects.NET.Attributes.NonIndexedReference(OnTargetRemove = DataObjects.NET.OnRemoveAction.Clear)]
		[DataObjects.NET.Attributes.Association(LowerBound = 0, UpperBound = 1, ClientLowerBound = 0, ClientUpperBound = 1)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract Alrato.Ff.Core.Entities.Address DeliveryAddress { get; set; }
		
		[DataObjects.NET.Attributes.Field(false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract System.Nullable<System.DateTime> DeliveryDate { get; set; }
		
		[DataObjects.NET.Attributes.Field(false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract System.Nullable<int> DaysValid { get; set; }
		
		[DataObjects.NET.Attributes.NotPersistent()]
		[DataObjects.NET.Attributes.Documentation("Gets the date until this offer is valid (if number of days are specified).\r\n---\r" +
			"\nGet datum då detta offerdokument är giltigt (om antalet dagar är angivet).")]
		[System.Diagnostics.DebuggerNonUserCode()]
		public virtual System.Nullable<System.DateTime> ValidUntil {
			[System.Diagnostics.DebuggerStepThrough()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Without DaysValid there is no end date, so ValidUntil is null rather than Date
				// itself.
				if (((System.Nullable<int>)(this.DaysValid)).HasValue == false)
				{
					return ((System.Nullable<System.DateTime>)(default(System.Nullable<System.DateTime>)));
				}
				// For example, DaysValid 30 gives the quote Date plus 30 days.
				return ((System.Nullable<System.DateTime>)(this.Date.AddDays(((double)(this.DaysValid.Value)))));
			}
			[System.Diagnostics.DebuggerStepThrough()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// Stores whole days between Date and the given value. TimeSpan.Days truncates, so
				// 29.5 days later stores 29. A value before Date stores a negative count. Null
				// clears DaysValid.
				this.DaysValid = ((System.Nullable<int>)(((((System.Nullable<System.DateTime>)(value)).HasValue == true) ? ((System.Nullable<int>)(((System.Nullable<int>)(value.Value.Subtract(this.Date).Days)))) : ((System.Nullable<int>)(null)))));
			}
		}
		
		/// <summary>
		/// Called when an entity is created.
		/// </summary>
		/// <param name="companyProfile">The company profile.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(Alrato.Ff.Core.Entities.CompanyProfile companyProfile)
		{
			// The signature of this method must conform to the needs of BaseDataType.Create() methods. The first parameter
			// is always a reference to the company profile because the base classes need that parameter at least, and
			// the derived types needs it to. In some cases the companyProfile reference is used for different purposes and
			// we therefore use the naming above.
			
			// If you need additional parameters you can define additional Create() methods in your type. The result will
			// be that you can use both the BaseDataType.Create(parameters) which calls BaseDataType.OnCreate(parameters) and
			// your own Create(parameters) which calls your OnCreate(parameters). If you need more parameters or need changes
			// please let us know.
			
			OnCreate(companyProfile, companyProfile.QuoteOptions.NumberSeries);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
		{
			// The base call runs first so the customer and profile are in place before the
			// customer-specific default is resolved.
			base.OnCreate(companyProfile, numberSeries);
			// Takes the days-valid default from the quote settings, resolved for this quote's
			// customer.
			this.DaysValid = ResolveQuoteSetting<int?>(this.Customer, ( o) => o.DaysValid);
		}
		
		/// <summary>
		/// Called when the customer is changed.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnChangeCustomer(Customer newCustomer )
		{
			base.OnChangeCustomer(newCustomer);
			// DaysValid is replaced only while it still equals the default resolved for the
			// current customer. A value the user typed in is kept when the customer changes.
			if (ResolveQuoteSetting<int?>(this.Customer, ( o) => o.DaysValid) == this.DaysValid)
			{
				this.DaysValid = ResolveQuoteSetting<int?>(newCustomer, ( o) => o.DaysValid);
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage1(Customer customer)
		{
			return ResolveQuoteSetting<string>(customer, ( o) => o.Message1 );
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage2(Customer customer)
		{
			return ResolveQuoteSetting<string>(customer, ( o) => o.Message2 );
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage3(Customer customer)
		{
			return ResolveQuoteSetting<string>(customer, ( o) => o.Message3 );
		}
		
		/// <summary>
		/// Creates a <see cref="Alrato.Ff.Core.Entities.SalesOrder"/> containing a copy of this offer.
		/// </summary>
		/// <param name="numberSeries">The number series to use when creating the sales order.</param>
		/// <returns>A <see cref="Alrato.Ff.Core.Entities.SalesOrder"/> with a copy of this offer.</returns>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual SalesOrder CreateSalesOrder(NumberSeries numberSeries )
		{
			SalesOrder so = ( SalesOrder )CreateEmptyCopy( numberSeries, typeof ( SalesOrder ) );
			// Whether messages are copied is decided by the sales order settings for this
			// customer, not by the quote settings.
			bool copyMessages = so.ResolveSalesOrderSetting<bool>(this.Customer,( o ) => o.CopyMessagesResolved );
			CopyContent( so, false, copyMessages);
			return so;
		}
		
		/// <summary>
		/// Creates an <see cref="Alrato.Ff.Core.Entities.Invoice"/>.
		/// </summary>
		/// <param name="numberSeries">The number series to use when creating the invoice.</param>
		/// <returns>The created invoice.</returns>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Invoice CreateInvoice(NumberSeries numberSeries )
		{
			Invoice inv = ( Invoice )CreateEmptyCopy( numberSeries, typeof ( Invoice ) );
			// Whether messages are copied is decided by the invoice settings for this customer.
			bool copyMessages = inv.ResolveInvoiceSetting<bool>(this.Customer,( o ) => o.CopyMessagesResolved );
			CopyContent( inv, false, copyMessages);
			// Invoicing counts as winning the quote, but only from Draft or Open. A quote already
			// Lost or Cancelled keeps its status.
			if (this.QuoteStatus == QuotesStatus.Draft || this.QuoteStatus == QuotesStatus.Open) {
				this.QuoteStatus = QuotesStatus.Won;
			}
			return inv;
		}
		
		/// <summary>
		/// Creates a new DeliveryNote object, which is a copy of this object.
		/// This object is added to the DeliveryNotes collection from CompanyProfile.
		/// </summary>
		/// <param name="numberSeries">The number series to use when creating the delivery note.</param>
		/// <returns>The created delivery note.</returns>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DeliveryNote CreateDeliveryNote(NumberSeries numberSeries )
		{
			DeliveryNote deliveryNote = ( DeliveryNote )CreateEmptyCopy( numberSeries, typeof ( DeliveryNote ) );
			// Whether messages are copied is decided by the delivery note settings for this
			// customer.
			bool copyMessages = deliveryNote.ResolveDeliveryNoteSetting<bool>(this.Customer,( o ) => o.CopyMessagesResolved );
			CopyContent( deliveryNote, false, copyMessages);
			// The addresses are rearranged only when a separate delivery address exists. The
			// delivery note then ships to it and bills the quote's address.
			if(this.Address != this.DeliveryAddress && this.DeliveryAddress != null) {
				deliveryNote.BillingAddress = this.Address;
				deliveryNote.Address = this.DeliveryAddress;
			}
			// Delivering counts as winning the quote, under the same Draft or Open rule as
			// invoicing.
			if (this.QuoteStatus == QuotesStatus.Draft || this.QuoteStatus == QuotesStatus.Open) {
				this.QuoteStatus = QuotesStatus.Won;
			}
			return deliveryNote;
		}
		
		/// <summary>
		/// Called from CreateItem() to create a new instance of a type which inherits from BaseItem.
		/// This must be overridden in derived types and return an instance of that specific type.
		/// </summary>
		/// <returns>An instace of a subtype of BaseItem.</returns>
		/// <include file="Include/Global.xml" path="//types/type[@name='Alrato.Ff.Core.Entities.Quote']/members/memberEx[@name='CreateItem.1']/*"/>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override Alrato.Ff.Core.Entities.Item CreateItem()
		{
			// Lines can only be added while the company profile holds a current license.
			if(this.CompanyProfile.CurrentLicense == null) throw new ValidLicenseNotFoundException(this.CompanyProfile);
			return this.Session.CreateObject<Alrato.Ff.Core.Entities.QuoteItem>(new object[] { this });
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override Alrato.Ff.Core.Entities.DocumentLayout GetDefaultDocumentLayout(Customer customer)
		{
			// The layout is resolved per customer from the quote settings.
			return ResolveQuoteSetting<DocumentLayout>(customer,( o ) => o.Layout ) as DocumentLayout;
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override Alrato.Ff.Core.Entities.EmailTemplate GetDefaultEmailTemplate(Customer customer)
		{
			return ResolveQuoteSetting<EmailTemplate>(customer,( o ) => o.EmailTemplate) as EmailTemplate;
		}
		
		/// <summary>
		/// Called when a property is changed.
		/// </summary>
		/// <param name="name">The logical name of the property.</param>
		/// <param name="culture">The culture of the string.</param>
		/// <param name="value">The new value.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, DataObjects.NET.Culture culture, object value)
		{
			// Maps the quote status onto the document status. Lost, Open and Won all map to Sent,
			// so the document status alone cannot tell them apart.
			if (name == "QuoteStatus") {
				if (this.QuoteStatus == QuotesStatus.Cancelled) {
					this.SetStatus(DocumentStatus.Cancelled);
				}
				if (this.QuoteStatus == QuotesStatus.Draft) {
					this.SetStatus(DocumentStatus.Draft);
				}
				if (this.QuoteStatus == QuotesStatus.Lost) {
					this.SetStatus(DocumentStatus.Sent);
				}
				if (this.QuoteStatus == QuotesStatus.Open) {
					this.SetStatus(DocumentStatus.Sent);
				}
				if (this.QuoteStatus == QuotesStatus.Won) {
					this.SetStatus(DocumentStatus.Sent);
				}
			}
			base.OnPropertyChanged (name, culture, value);
		}
		
		/// <summary>
		/// Called when status is changed.
		/// </summary>
		/// <param name="newStatus">The new status.</param>
		/// <param name="oldStatus">The old status.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
		{
			// Reverse mapping of the one in OnPropertyChanged.
			switch (newStatus) {
				case DocumentStatus.Cancelled: {
					this.QuoteStatus = QuotesStatus.Cancelled;
					break;
				}
				case DocumentStatus.Draft: {
					this.QuoteStatus = QuotesStatus.Draft;
					break;
				}
				case DocumentStatus.Sent: {
					// Moving to Sent only promotes Cancelled or Draft to Open. Won and Lost, which
					// also map to Sent, are left as they are.
					if (this.QuoteStatus == QuotesStatus.Cancelled || this.QuoteStatus == QuotesStatus.Draft) {
						this.QuoteStatus = QuotesStatus.Open;
					}
					break;
				}
			}
			base.OnStatusChanged(newStatus,oldStatus);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override bool IsFieldLocked(string name)
		{
			// QuoteStatus stays editable even when the base type locks the other fields, so a
			// finished quote can still be marked Won or Lost.
			return (
					base.IsFieldLocked(name) &&
					name != "QuoteStatus"
			       );
		}
		
		/// <summary>
		/// Default constructor. No initialization is done and this constructor should not be called by user code.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected Quote()
		{
		}
	}
}
