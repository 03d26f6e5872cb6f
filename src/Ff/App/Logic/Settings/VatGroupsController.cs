/*
 * Maintains VAT groups for the current company's country. Only that country's groups are loaded
 * into the view and new ones are created against it, while Delete removes the selected group
 * through ExecTransactionally.
 */
using System.Collections.Generic;
using static DataObjects.NET.Session;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class VatGroupsController : ControlControllerBase
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public VatGroupsController(IVatGroupsView view) : base(view)
		{
		}

		public IVatGroupsView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return (IVatGroupsView) base.View;
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public VatGroup CreateNew(string name)
		{
			// The group is tied to the country from Context, which is the value the loading filter
			// uses.
			return Create.VatGroup(Context.CompanyProfile.Country, name);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
            long countryId = companyProfile.Country.ID;
			// For country ID 12 the view receives "Select VatGroup Where {{Country}} = 12 {0}"
			// unformatted.
			View.LoadVatGroups("Select VatGroup Where {{Country}} = " + countryId + " {0}");
			base.OnLoadCompanyProfile (companyProfile);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public void OnToolClick(string key)
		{
			TransactionalOperation op = null;
			switch (key)
			{
				case "Delete": op = new TransactionalOperation(OnRemove); break;
			}
			// Any key other than Delete is ignored.
			if (op != null) ExecTransactionally(op);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		void OnRemove()
		{
			View.SelectedVatGroup.Remove();
		}		
	}
}
