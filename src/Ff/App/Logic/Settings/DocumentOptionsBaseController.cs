/*
 * Base for document option controllers. At construction it registers the document template
 * functions for the company's country with the view, and on profile load it loads the company's
 * email templates. It forwards requests to open the email-template and layout settings views.
 * Derived controllers react to customer changes through OnCustomerSet, which the Customer setter
 * calls.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic.Settings
{
    /// <summary>
    /// Provides the implementation for the definition of the settings for documents.
    /// </summary>
	public class DocumentOptionsBaseController : ControlControllerBase
	{
        private Customer customer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DocumentOptionsBaseController(IDocumentOptionsBaseView view)
			: base (view)
		{
            
            // With no company profile loaded, the functions are requested for a null country.
            Country country = null;
			if(Context.CompanyProfile != null)
            {
                country = Context.CompanyProfile.Country;
            }
            foreach(string function in DocumentReportContext.GetDocumentFunctions(country))
            {
                // Each function name is registered as both of its arguments.
                view.RegisterTemplateFunction(function, function);
            }
		}

        public new IDocumentOptionsBaseView View
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (IDocumentOptionsBaseView)base.View; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);

            this.View.LoadEmailTemplates(companyProfile.EmailTemplates);
        }

        /// <summary>
        /// Call to activate the email-templates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeEmailTemplates()
        {
            this.ShellController.View.SettingsController.ActivateEmailTemplatesView();
        }

        /// <summary>
        /// Call to activate the layouts.
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ChangeLayouts()
        {
            this.ShellController.View.SettingsController.ActivateLayoutsView();
        }

        public Customer Customer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return customer; }
            // Every assignment calls the hook, including null or the value already set, so derived
            // controllers rebind each time.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { customer = value; OnCustomerSet(); }
        }

        /// <summary>
        /// Empty by default; CancellationNoteOptionsController overrides it to rebind its view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCustomerSet()
        {
        }
	}
}
