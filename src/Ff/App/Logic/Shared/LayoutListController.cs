/*
 * Shows a company profile's document layouts in a list and reports the user's choice to listeners.
 * GetLayouts gathers the IDs of several layout collections into one query result, choosing
 * collections by DocumentLayoutTypes flags. ReloadList requests All from Context.CompanyProfile
 * and runs whenever a company profile is loaded. OnActivate records the layout in Selected and
 * raises DocumentLayoutActivate, and OnDoubleClick raises DocumentLayoutDoubleClick.
 */
using System.Collections.Generic;

using Alrato.Ff.Core.Entities;

using DataObjects.NET;


namespace Alrato.Ff.App.Logic.Shared
{
    public class LayoutListController : ControlControllerBase
    {
        public delegate void SelectDocumentLayoutHandler(
            DocumentLayout documentLayout);

        public LayoutListController(ILayoutListView view)
            : base(view)
        {
        }

        #region View

        public ILayoutListView View
        {
            get { return (ILayoutListView)base.View; }
        }

        #endregion

        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);
            ReloadList();
        }

        public void ReloadList()
        {
            View.LoadList(
                GetLayouts(Context.CompanyProfile, DocumentLayoutTypes.All));
        }

        /// <summary>
        /// Uses no controller state; it reads only the given profile, its session and
        /// UserSettings.Default.
        /// </summary>
        public static QueryResult GetLayouts(CompanyProfile companyProfile, DocumentLayoutTypes includeTypes)
        {
            QueryResult queryResult =
                companyProfile.Session.CreateQueryResult();
            // Each flag is tested with a bitwise AND. For example, InvoiceLayouts | QuoteLayouts
            // adds only those two collections' IDs, in the order of these checks.
            if ((includeTypes & DocumentLayoutTypes.DocumentLayouts) != 0)
                queryResult.AddRange(companyProfile.DocumentLayouts.GetIDs());
            if ((includeTypes & DocumentLayoutTypes.InvoiceLayouts) != 0)
                queryResult.AddRange(companyProfile.InvoiceLayouts.GetIDs());
            // Cancellation note layouts need both the flag and the user setting; with the setting
            // off they are left out even when the flag is set.
            if ((includeTypes & DocumentLayoutTypes.CancellationNoteLayouts) != 0)
                if (UserSettings.Default.EnableCancellationNotes)
                    queryResult.AddRange(
                        companyProfile.CancellationNoteLayouts.GetIDs());
            if ((includeTypes & DocumentLayoutTypes.PaymentLayouts) != 0)
                queryResult.AddRange(companyProfile.PaymentLayouts.GetIDs());
            if ((includeTypes & DocumentLayoutTypes.CreditNoteLayouts) != 0)
                queryResult.AddRange(companyProfile.CreditNoteLayouts.GetIDs());
            if ((includeTypes & DocumentLayoutTypes.QuoteLayouts) != 0)
                queryResult.AddRange(companyProfile.QuoteLayouts.GetIDs());
            if ((includeTypes & DocumentLayoutTypes.SalesOrderLayouts) != 0)
                queryResult.AddRange(companyProfile.SalesOrderLayouts.GetIDs());
            if ((includeTypes & DocumentLayoutTypes.DeliveryNoteLayouts) != 0)
                queryResult.AddRange(
                    companyProfile.DeliveryNoteLayouts.GetIDs());
            if ((includeTypes & DocumentLayoutTypes.ReminderLayouts) != 0)
                queryResult.AddRange(companyProfile.ReminderLayouts.GetIDs());
            
            // If no flag matches, an empty result is returned.
            return queryResult;
        }

        public void OnDoubleClick(DocumentLayout documentLayout)
        {
            // No event is raised when no handler is attached.
            if (DocumentLayoutDoubleClick != null)
                DocumentLayoutDoubleClick(documentLayout);
        }

        public event SelectDocumentLayoutHandler DocumentLayoutDoubleClick;
        public event SelectDocumentLayoutHandler DocumentLayoutActivate;

        public void OnActivate(DocumentLayout documentLayout)
        {
            // Selected is stored before the event fires, so handlers that read it see the new
            // layout.
            Selected = documentLayout;
            if (DocumentLayoutActivate != null)
                DocumentLayoutActivate(documentLayout);
        }

        private DocumentLayout selected;

        /// <summary>
        /// Only OnActivate sets this; other code can only read it.
        /// </summary>
        public DocumentLayout Selected
        {
            get { return selected; }
            private set { selected = value; }
        }
    }
}
