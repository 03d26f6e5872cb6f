/*
 * Maps payments and corrections to the same batch-payment DTO, with billing address and debtor
 * built by the address and customer mappers. The two overloads differ only in naming: a payment
 * prefers its note and falls back to its name when the note is null or empty, while a correction
 * always uses its name.
 */
using System.Web;
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;
using Alrato.Common;

namespace Alrato.Ff.Core.TOs
{
	public class PaymentTO
	{
        public static BatchPaymentInfo MapToDTO(Payment payment)
        {
            BatchPaymentInfo dto = new BatchPaymentInfo();

            // Customer must be non-null here, because BillingAddress is read before the customer
            // mapper's own null check.
            dto.Address = AddressTO.MapToDTO(payment.Customer.BillingAddress);
            dto.Amount = payment.AccountAmount;
            dto.Date = payment.Date;
            dto.Debtor = CustomerTO.MapToDTO(payment.Customer);
            dto.Name = payment.Note;
            if (string.IsNullOrEmpty(dto.Name))
                dto.Name = payment.Name;
            dto.Number = payment.Number;

            return dto;
        }

        public static BatchPaymentInfo MapToDTO(Correction correction)
        {
            BatchPaymentInfo dto = new BatchPaymentInfo();

            dto.Address = AddressTO.MapToDTO(correction.Customer.BillingAddress);
            dto.Amount = correction.AccountAmount;
            dto.Date = correction.Date;
            dto.Debtor = CustomerTO.MapToDTO(correction.Customer);
            dto.Name = correction.Name;
            dto.Number = correction.Number;

            return dto;
        }
    }
}
