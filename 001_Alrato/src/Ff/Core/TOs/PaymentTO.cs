/*
 * Converts payment and correction entities into BatchPaymentInfo. Amount, date and number are
 * copied directly, and the work for the customer and its billing address is handed to CustomerTO
 * and AddressTO.
 */
namespace Alrato.Ff.Core.TOs
{
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Core.TOs;
	using Alrato.Common.CommonService;
	using System.Security.Cryptography;
	using System.Runtime.CompilerServices;

	public class PaymentTO
	{
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static BatchPaymentInfo MapToDTO( Alrato.Ff.Core.Entities.Payment payment )
		{
			BatchPaymentInfo ret = new BatchPaymentInfo();

			// Customer must be set, because a null Customer throws NullReferenceException here.
			ret.Address = AddressTO.MapToDTO(payment.Customer.BillingAddress);
			ret.Amount = payment.AccountAmount;
			ret.Date = payment.Date;
			ret.Debtor = CustomerTO.MapToDTO(payment.Customer);
			// The payment note is used as the name first. The entity's own Name is used only when
			// the note is null or empty.
			ret.Name = payment.Note ;

			if( string.IsNullOrEmpty( ret.Name ) )
				ret.Name = payment.Name;
			
			ret.Number = payment.Number;

			return ret;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static BatchPaymentInfo MapToDTO( Alrato.Ff.Core.Entities.Correction correction )
		{

			// Unlike the payment mapping, a correction's Name is copied as it is, with no
			// fallback.
			BatchPaymentInfo ret = new BatchPaymentInfo()
			{
				Address = AddressTO.MapToDTO(correction.Customer.BillingAddress),
				Amount = correction.AccountAmount,
				Date = correction.Date,
				Debtor =  CustomerTO.MapToDTO(correction.Customer),
				Name = correction.Name,
				Number = correction.Number
			};

			return ret;
		}
	
	}
}
