/*
 * Represents a receipt document printed for a payment and sharing its number and number series.
 * Creation copies the company profile, number series and number from the payment, stamps the
 * creation time and fills the layout, language and messages from defaults looked up per customer
 * through ResolvePaymentSetting. Most remaining properties read through to the payment, several
 * with the sign reversed, so the receipt stores little of its own.
 */
namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;
	
	/// <summary>Doc comment for <see cref="PaymentReceipt"/></summary>
	public abstract class PaymentReceipt : Document {
		#region Type fields
		/// <summary>
		/// Reader delegates for the default lookups, built once on first use and reused by all
		/// receipts.
		/// </summary>
		private static GetTypeMemberValueHandler<string, PaymentOptions> sharedResolveCacheMessage1ResolveHandler;
		private static GetTypeMemberValueHandler<string, PaymentOptions> sharedResolveCacheMessage2ResolveHandler;
		private static GetTypeMemberValueHandler<string, PaymentOptions> sharedResolveCacheMessage3ResolveHandler;
		private static GetTypeMemberValueHandler<DocumentLayout, PaymentOptions> sharedResolveCacheLayoutResolveHandler;
		private static GetTypeMemberValueHandler<EmailTemplate, PaymentOptions> sharedResolveCacheEmailTemplateResolveHandler;
		#endregion
		#region Fields
		#endregion



		#region Constructors
		#endregion


		#region Events
		#endregion



		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage1(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			// A null result is accepted here; OnCreate turns it into an empty string.
			return ResolvePaymentSetting(customerCopy, sharedResolveCacheMessage1ResolveHandler ?? (sharedResolveCacheMessage1ResolveHandler = delegate(PaymentOptions o) { return o.Message1; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage2(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			return ResolvePaymentSetting(customerCopy, sharedResolveCacheMessage2ResolveHandler ?? (sharedResolveCacheMessage2ResolveHandler = delegate(PaymentOptions o) { return o.Message2; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage3(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			return ResolvePaymentSetting(customerCopy, sharedResolveCacheMessage3ResolveHandler ?? (sharedResolveCacheMessage3ResolveHandler = delegate(PaymentOptions o) { return o.Message3; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override DocumentLayout GetDefaultDocumentLayout(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			return ResolvePaymentSetting(customerCopy, sharedResolveCacheLayoutResolveHandler ?? (sharedResolveCacheLayoutResolveHandler = delegate(PaymentOptions o) { return o.Layout; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override EmailTemplate GetDefaultEmailTemplate(Customer customer) {
			// Required to support runtime query to static member
			Customer customerCopy = customer;
			return ResolvePaymentSetting(customerCopy, sharedResolveCacheEmailTemplateResolveHandler ?? (sharedResolveCacheEmailTemplateResolveHandler = delegate(PaymentOptions o) { return o.EmailTemplate; }));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(Payment payment) {
			// Set first: the default lookups below use Customer.
			Payment = payment;
			SetProtectedProperty("CompanyProfile", payment.CompanyProfile);
			// Uses local time at creation.
			SetProtectedProperty("DateCreated", DateTime.Now);
			SetProtectedProperty("NumberSeries", payment.NumberSeries);
			// The receipt reuses the payment's number and series instead of drawing a new number.
			SetProtectedProperty("Number", payment.Number);
			DocumentLayout = GetDefaultDocumentLayout(Customer);
			Language = GetDefaultLanguage(Customer);
			// Missing default messages become empty strings, so the three messages are never null
			// after creation.
			Message1 = GetDefaultMessage1(Customer) ?? string.Empty;
			Message2 = GetDefaultMessage2(Customer) ?? string.Empty;
			Message3 = GetDefaultMessage3(Customer) ?? string.Empty;
		}
		#endregion

		#region Object properties
		// Auto=Payment
		// Generator:IUseFieldGenerator
		public abstract Payment Payment {
			get; set;
		}

		/// <summary>
		/// A null payment, or a NullReferenceException thrown inside the read, gives null instead
		/// of an exception.
		/// </summary>
		public IAccountEntry ClosingEntry { [MethodImpl(MethodImplOptions.NoInlining)] get { try { return Payment.ClosingEntry; } catch (NullReferenceException) { return null; } } }
		/// <summary>
		/// Formatted with the current culture's default date and time pattern.
		/// </summary>
		public override string DateStr {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Date.ToString(); }
		}
		public virtual List<AccountEntryTransfer> AccountEntryTransfers {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Returns a new list built from the payment's transfers, or null when the payment
				// is missing.
				try { return Payment.AccountEntryTransfers.ToList(); } catch (NullReferenceException) { return null; }
			}
		}
		/// <summary>
		/// Equals Payment.Amount plus Payment.OutstandingAmount, because OutstandingAmount is
		/// negated: amount 100 and payment outstanding -30 give receipt outstanding 30 and a sum of
		/// 70.
		/// </summary>
		public virtual decimal SumOfAccountEntryTransfers {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Payment.Amount - OutstandingAmount; }
		}
		/// <summary>
		/// Unlike ClosingEntry, this and the properties below throw NullReferenceException when
		/// there is no payment.
		/// </summary>
		public override string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Payment.Name; }
		}
		public virtual AccountEntryStatus AccountStatus {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Payment.AccountStatus; }
		}
		/// <summary>
		/// Reverses the payment's sign, e.g. a payment account amount of -50 reads as 50 here.
		/// </summary>
		public virtual decimal AccountAmount {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return -Payment.AccountAmount; }
		}
		/// <summary>
		/// Also negated; SumOfAccountEntryTransfers depends on this sign.
		/// </summary>
		public virtual decimal OutstandingAmount {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return -Payment.OutstandingAmount; }
		}
		#endregion		
	}

}
