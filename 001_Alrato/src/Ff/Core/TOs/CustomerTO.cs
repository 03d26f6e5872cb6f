/*
 * Maps a customer entity to a DebtorInfo, returning null for a null customer and carrying the VAT
 * number into OrganisationNumber.
 */
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;
namespace Alrato.Ff.Core.TOs
{
    public class CustomerTO
    {
        public static DebtorInfo MapToDTO(Customer customer)
        {
            if (customer == null) return null;
            var returnValue = new DebtorInfo();
            returnValue.Salutation = customer.Salutation;
            returnValue.Name = customer.Name;
            returnValue.Number = customer.Number.ToString();
            returnValue.OrganisationNumber = customer.VatNumber;

            // Only the first email address and the first phone number are copied; a null or empty
            // list leaves Email or Phone unset.
            if (customer.EmailAddresses != null && customer.EmailAddresses.Count > 0)
                returnValue.Email = customer.EmailAddresses[0].Address;
            if (customer.PhoneNumbers != null && customer.PhoneNumbers.Count > 0)
                returnValue.Phone = customer.PhoneNumbers[0].Number;

            return returnValue;
        }

    }
}
