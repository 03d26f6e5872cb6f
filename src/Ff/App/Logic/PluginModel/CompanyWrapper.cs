/*
 * Presents a CompanyProfile entity as ICompany, with its name and an address wrapped through the
 * shared context so plugins never touch the entity itself.
 */
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel {
    public class CompanyWrapper : EntityWrapper, ICompany {
        public CompanyWrapper(EntityWrapperContext context, EntityBase source) : base(context, source) {
        }

        protected CompanyProfile Source {
            get { return (CompanyProfile) base.Source; }
        }

        public string Name {
            get { return Source.Name; }
        }

        public IAddress Address {
            get { return Context.Get<AddressWrapper>(Source.Address); }
        }
    }
}
