/*
 * Maps an Address entity to an AddressInfo, returning null for a null address and copying fields
 * one by one.
 */
using System;
using Alrato.Ff.Core.Entities;
using System.Xml.Serialization;
using Alrato.Ff.Core.TOs;

namespace Alrato.Ff.Core.TOs {
  public class AddressTO {

    public static Alrato.Common.CommonService.AddressInfo MapToDTO(Address address) {
      if (address == null)
        return null;
      Alrato.Common.CommonService.AddressInfo info = new Alrato.Common.CommonService.AddressInfo();

      info.Address1 = address.Address1;
      info.Address2 = address.Address2;
      // A non-empty Address3 is folded into Address2 after a line break, so two lines end up in
      // Address2.
      if (!String.IsNullOrEmpty(address.Address3)) {
        info.Address2 = info.Address2 + Environment.NewLine + address.Address3;
      }
      info.City = address.City;
      info.Country = address.Country;
      info.PostalCode = address.PostalCode;

      return info;
    }
  }
}
