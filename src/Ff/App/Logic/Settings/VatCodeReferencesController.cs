/*
 * Manages VAT code references, each tying a zone, group and code to an optional validity period.
 * Profile load lists the references whose zone belongs to the company's country. CreateNew asks
 * VatService for a matching reference, then either creates a new one, offers to end an open-ended
 * custom one, or reports a conflict. The Delete tool removes the selected reference through
 * ExecTransactionally.
 */
using System;
using static DataObjects.NET.Session;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic.Settings
{

	public class VatCodeReferencesController : ControlControllerBase
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public VatCodeReferencesController(IVatCodeReferencesView view) : base(view)
		{
		}

		public IVatCodeReferencesView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return (IVatCodeReferencesView) base.View;
			}
		}

        /// <summary>
        /// Create a new VatCodeReference.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public VatCodeReference CreateNew(VatZone vatZone, VatGroup vatGroup, VatCode vatCode, DateTime? activeFrom, DateTime? activeUntil)
        {
            // Check if values are already provided in another VatCodeReference
            VatService service = Session.GetService<VatService>();
            VatCodeReference reference = service.DoesCodeReferenceExist(vatZone, vatGroup, vatCode, activeFrom, activeUntil);
            if (reference == null)
            {
                return Create.VatCodeReference(vatZone, vatGroup, vatCode, activeFrom, activeUntil, true);
            }
            else
            {
                bool referenceIsCustom = reference.IsCustom;
                // Only an open-ended reference that starts before the new start date can be cut
                // off, and a missing ActiveFrom counts as DateTime.MinValue. Example: a custom
                // reference from day 1 with no end, and a new start on day 10. The user is asked,
                // and Yes ends the old reference at day 10 and creates the new one.
                bool changePreviousReferenceValidityDate = reference.ActiveUntil.HasValue == false &&
                                                            activeFrom.HasValue && reference.ActiveFrom.GetValueOrDefault() < activeFrom;
                if (referenceIsCustom && changePreviousReferenceValidityDate)
                {
                    // The message is formatted with the new start date and the day before it.
                    DialogResult result = MessageBox.Show(
                        string.Format(
                            Strings.ChangeVatMappingActiveUntilMessage,
                            activeFrom.Value.Date.ToShortDateString(),
                            activeFrom.Value.AddDays(-1).ToShortDateString()
                            ),
                        Strings.Warning,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk);

                    if (result == DialogResult.Yes)
                    {
                        reference.ActiveUntil = activeFrom;
                        return Create.VatCodeReference(vatZone, vatGroup, vatCode, activeFrom, activeUntil, true);
                    }
                    else
                    {
                        // Declining creates nothing, and the caller gets null.
                        return null; 
                    }
                }

                // Reached for a non-custom match, or for one whose period cannot be cut off;
                // nothing is created.
                MessageBox.Show(
                    Strings.VatCodeReferenceAlreadyExistsMessage,
                    Strings.VatCodeReferenceAlreadyExistsHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return null;
            }
        }

		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
            long countryId = companyProfile.Country.ID;
			// With country ID 7 the view gets "Select VatCodeReference Where {{Zone.Country}} = 7
			// {0}". Doubled braces are the string.Format escape for a literal brace, so the text
			// stays valid if it is later formatted to fill {0}.
			View.LoadVatCodeReferences("Select VatCodeReference Where {{Zone.Country}} = " + countryId + " {0}");
			View.LoadCountrySettings(companyProfile.Country);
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
			// Only the Delete key maps to an operation; other keys do nothing.
			if (op != null) ExecTransactionally(op);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		void OnRemove()
		{
			View.SelectedVatCodeReference.Remove();
		}		
	}
}
