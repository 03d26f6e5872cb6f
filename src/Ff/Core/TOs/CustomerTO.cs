/*
 * Maps a customer entity to a debtor DTO by copying salutation, name, number and VAT number, and
 * keeps only the first e-mail address and first phone number when those lists are non-empty. A
 * null customer yields null.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Common.CommonService;

namespace Alrato.Ff.Core.TOs
{
    public class CustomerTO
    {
        public static DebtorInfo MapToDTO(Customer customer)
        {
            if (customer == null)
            {
                return null;
            }
            DebtorInfo dto = new DebtorInfo
                {
                    Salutation = customer.Salutation,
                    Name = customer.Name,
                    Number = customer.Number.ToString(),
                    OrganisationNumber = customer.VatNumber
                };

            if (customer.EmailAddresses != null && customer.EmailAddresses.Count > 0)
            {
                // Any further addresses are dropped.
                dto.Email = customer.EmailAddresses[0].Address;
            }

            if (customer.PhoneNumbers != null && customer.PhoneNumbers.Count > 0)
            {
                dto.Phone = customer.PhoneNumbers[0].Number;
            }

            return dto;
        }
    }
}
