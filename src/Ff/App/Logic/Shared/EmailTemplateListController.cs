/*
 * Lists a company profile's e-mail templates and lets the user add or remove them. The list loads
 * when the controller receives a company profile. OnActivate remembers the chosen template,
 * toggles deletion and raises EmailTemplateActivate, while OnDoubleClick raises
 * EmailTemplateDoubleClick. OnToolClick either creates a template with localized default name,
 * subject and body or removes the remembered one, each inside a transaction. Both actions then
 * reload the list from Context.CompanyProfile.
 */
using System.Collections.Generic;

using Alrato.Ff.Core.Entities;
using static DataObjects.NET.Session;

using DataObjects.NET;


namespace Alrato.Ff.App.Logic.Shared
{
    public class EmailTemplateListController : ControlControllerBase
    {
        /// <summary>
        /// Signature shared by both events; the argument is the template the user acted on.
        /// </summary>
        public delegate void SelectEmailTemplateHandler(
            EmailTemplate EmailTemplate);

        public EmailTemplateListController(IEmailTemplateListView view)
            : base(view)
        {
        }

        #region View

        public IEmailTemplateListView View
        {
            get { return (IEmailTemplateListView)base.View; }
        }

        #endregion

        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);
            View.LoadList(companyProfile.EmailTemplates);
        }

        public void OnDoubleClick(EmailTemplate EmailTemplate)
        {
            // No event is raised when no handler is attached.
            if (EmailTemplateDoubleClick != null)
                EmailTemplateDoubleClick(EmailTemplate);
        }

        public event SelectEmailTemplateHandler EmailTemplateDoubleClick;
        public event SelectEmailTemplateHandler EmailTemplateActivate;

        /// <summary>
        /// Last activated template; the Delete tool removes this one.
        /// </summary>
        private EmailTemplate current;

        public void OnActivate(EmailTemplate EmailTemplate)
        {
            current = EmailTemplate;
            // Deletion is allowed only while a template is activated; null disables it.
            View.SetAllowDelete(!(current == null));
            if (EmailTemplateActivate != null)
                EmailTemplateActivate(EmailTemplate);
        }

        public void OnToolClick(string key)
        {
            // Both operations are local, so each click builds its delegate anew.
            TransactionalOperation newEmailTemplate = null;
            TransactionalOperation deleteEmailTemplate = null;

            switch (key)
            {
                case "New":
                    if (newEmailTemplate == null)
                        newEmailTemplate =
                            delegate
                                {
                                    // The template goes straight into the profile's collection,
                                    // and is selected only after the reload so the selection
                                    // points at an item in the freshly loaded list.
                                    EmailTemplate entEmailTemplate =
                                        Create.EmailTemplate(
                                            Context.CompanyProfile.EmailTemplates,
                                            Localization.Strings.NewEmailTemplate,
                                            Localization.Strings.DefaultEmailTemplateSubject,
                                            Localization.Strings.DefaultEmailTemplateBody);
                                    View.LoadList(
                                        Context.CompanyProfile.EmailTemplates);
                                    View.SelectEmailTemplate(
                                        entEmailTemplate);
                                };
                    ExecTransactionally(
                        newEmailTemplate);
                    break;
                case "Delete":
                    if (deleteEmailTemplate == null)
                        deleteEmailTemplate =
                            delegate
                                {
                                    // Removes the template remembered by OnActivate, then reloads
                                    // so the view drops it.
                                    Context.CompanyProfile.EmailTemplates.Remove(current);
                                    View.LoadList(
                                        Context.CompanyProfile.EmailTemplates);
                                };
                    ExecTransactionally(
                        deleteEmailTemplate);
                    break;
            }
        }
    }
}
