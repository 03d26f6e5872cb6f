/*
 * Lists and maintains the VAT codes of the company's country. The view loads only codes filtered
 * by that country, CreateNew adds codes to the same country, and the Delete tool removes the
 * selected code.
 */
using System.Collections.Generic;
using static DataObjects.NET.Session;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class VatCodesController : ControlControllerBase
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public VatCodesController(IVatCodesView view) : base(view)
		{
		}

		public IVatCodesView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return (IVatCodesView) base.View;
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public VatCode CreateNew(string name, decimal rate, string label)
		{
			// Uses Context.CompanyProfile.Country, so a new code lands in the country the list is
			// filtered by.
			return Create.VatCode(Context.CompanyProfile.Country, name, rate, label);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
            long countryId = companyProfile.Country.ID;
			View.LoadVatCodes("Select VatCode Where {{Country}} = " + countryId + " {0}");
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
			// Unknown keys leave op null and nothing runs; Delete is handed to
			// ExecTransactionally.
			if (op != null) ExecTransactionally(op);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		void OnRemove()
		{
			View.SelectedVatCode.Remove();
		}		
	}
}
