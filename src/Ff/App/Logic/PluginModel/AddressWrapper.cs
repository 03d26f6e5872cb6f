/*
 * Presents an Address entity to plugins as a read-only IAddress; each string property reads
 * straight from the entity.
 */
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel {
    public class AddressWrapper : EntityWrapper, IAddress {
        public AddressWrapper(EntityWrapperContext context, EntityBase source) : base(context, source) {
        }

        protected Address Source {
            get { return (Address) base.Source; }
        }

        public string Address1 {
            get { return Source.Address1; }
        }

        public string Address2 {
            get { return Source.Address2; }
        }

        public string Address3 {
            get { return Source.Address3; }
        }

        public string City {
            get { return Source.City; }
        }

        public string PostalCode {
            get { return Source.PostalCode; }
        }

        public string Country {
            get { return Source.Country; }
        }

        public IVatZone VatZone {
            // The VAT zone is wrapped through the same context that created this wrapper rather
            // than handed out as an entity.
            get { return Context.Get<VatZoneWrapper>(Source.VatZone); }
        }
    }
}
