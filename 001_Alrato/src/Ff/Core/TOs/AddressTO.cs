/*
 * Copies an address entity into an AddressInfo transfer object and returns null for a null
 * address.
 */
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.TOs
{
    public class AddressTO
    {
        public static AddressInfo MapToDTO(Address address)
        {
            if (address == null) return null;
            var returnValue = new AddressInfo();
            returnValue.Address1 = address.Address1;
            returnValue.Address2 = address.Address2;
            // AddressInfo has no third line, so a non-empty Address3 is joined onto Address2 after
            // a newline; "Unit 4" plus "Floor 2" becomes "Unit 4", newline, "Floor 2".
            if (!string.IsNullOrEmpty(address.Address3))
                returnValue.Address2 += System.Environment.NewLine + address.Address3;
            returnValue.City = address.City;
            returnValue.Country = address.Country;
            returnValue.PostalCode = address.PostalCode;
            return returnValue;
        }
    }
}
