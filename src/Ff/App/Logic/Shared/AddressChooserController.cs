/*
 * Backs an address picker that chooses, edits or creates an address within a collection. Load
 * stores the collection, the current address and a callback, and makes the view read-only when no
 * collection is given. CreateNew and ChangeTo both go through innerUseAddress, which reuses an
 * existing address with identical fields, or otherwise creates one or rewrites the current
 * address; Use then shows the choice and reports it through the callback.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic.Shared {
    public class AddressChooserController : ControlControllerBase {

        public delegate void UseAddressHandler(Address address);
        /// <summary>
        /// Callback run by Use on each chosen address; it may be null, in which case Use skips it.
        /// </summary>
        private UseAddressHandler useAddress;
        public Address address;
        DataObjectCollection<Address> collection;

        public AddressChooserController(IAddressChooserView view) : base(view) {}

        public new IAddressChooserView View {
            get { return (IAddressChooserView)base.View; }
        }

        public void ShowEdit() {
            View.ShowEdit(address);
        }

        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);
            // The VAT zones offered in the editor come from the loaded company profile's country.
            View.LoadVatZones(companyProfile.Country);
        }

        public void Load(DataObjectCollection<Address> addresses, Address selected, UseAddressHandler useAddressHandler) {
            collection = addresses;
            useAddress = useAddressHandler;
            address = selected;
            // Without a collection the view is read-only and shows no address list.
            View.ReadOnly = (addresses == null);
            View.SetAddressList(addresses != null ? Context.Session.CreateQueryResult(addresses.GetIDs()) : null);
            View.LoadAddress(selected);
            if (selected != null) {
                View.LoadFromAddress(selected);
            } else {
                View.ClearEditor();
            }
        }

        public void SetCustomer(Customer customer) {
            View.SetCustomer(customer);
        }

        public void CreateNew(string address1, string address2, string address3, string postalCode, string city, string country, VatZone vatZone, string attn) {
            innerUseAddress(true, address1, address2, address3, postalCode, city, country, vatZone, attn);
        }

        public void ChangeTo(string address1, string address2, string address3, string postalCode, string city, string country, VatZone vatZone, string attn) {
            innerUseAddress(false, address1, address2, address3, postalCode, city, country, vatZone, attn);
        }

        /// <summary>
        /// All eight fields must match for reuse; for example, entering exactly the values of an
        /// address already in the collection selects that address and writes nothing new.
        /// </summary>
        private void innerUseAddress(bool createNew, string address1, string address2, string address3, string postalCode, string city, string country, VatZone vatZone, string attn) {
            void UseAddress() {
                foreach (Address adr in collection) {
                    if (adr.Address1 == address1 && adr.Address2 == address2 && adr.Address3 == address3 && adr.PostalCode == postalCode && adr.City == city && adr.Country == country && adr.VatZone == vatZone && adr.Attn == attn) {
                        Use(adr);
                        return;
                    }
                }
                Address newAddress;
                if (createNew) {
                    newAddress = Create.Address(collection, address1, address2, address3, city, postalCode, country, vatZone, attn);
                } else {
                    // Takes the object GetOriginal returns for the current address and overwrites
                    // its fields in place, so the change lands on that address rather than a new
                    // one.
                    newAddress = (Address)address.GetOriginal();
                    newAddress.Address1 = address1;
                    newAddress.Address2 = address2;
                    newAddress.Address3 = address3;
                    newAddress.PostalCode = postalCode;
                    newAddress.City = city;
                    newAddress.Country = country;
                    newAddress.VatZone = vatZone;
                    newAddress.Attn = attn;
                }
                Use(newAddress);
            }

            // Nothing happens without a collection, and ChangeTo additionally needs a current
            // address.
            if (collection != null) {
                if (address != null || createNew) {
                    ExecTransactionally(UseAddress);
                }
            }
        }

        /// <summary>
        /// Stores the address, shows it, runs the callback, and only then hides the editor.
        /// </summary>
        public void Use(Address adr) {
            address = adr;
            View.LoadAddress(adr);
            if (useAddress != null) useAddress(adr);
            View.HideEdit();
        }
    }
}
