/*
 * Keeps the VAT zones of the company's country: profile load lists that country's zones and
 * CreateNew adds a zone to it. Toolbar keys map to operations run through ExecTransactionally, and
 * Delete is the only key handled.
 */
using System.Collections.Generic;
using static DataObjects.NET.Session;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
    public class VatZonesController : ControlControllerBase
    {
        [System.Diagnostics.DebuggerStepThrough()]
        public VatZonesController(IVatZonesView view) : base(view)
        {
        }

        public IVatZonesView View
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return (IVatZonesView)base.View;
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public VatZone CreateNew(string name)
        {
            // The country comes from Context rather than from a parameter, so a new zone belongs
            // to the context's current country.
            return Create.VatZone(Context.CompanyProfile.Country, name);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            long countryId = companyProfile.Country.ID;
            // The country is compared by ID; the braces and {0} are passed to the view
            // unformatted.
            View.LoadVatZones("Select VatZone Where {{Country}} = " + countryId + " {0}");
            base.OnLoadCompanyProfile(companyProfile);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public void OnToolClick(string key)
        {
            TransactionalOperation op = null;
            switch (key)
            {
                case "Delete": op = new TransactionalOperation(OnRemove); break;
            }
            if (op != null) ExecTransactionally(op);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        void OnRemove()
        {
            // Acts on whatever zone the view reports as selected at the moment the operation runs.
            View.SelectedVatZone.Remove();
        }
    }
}
