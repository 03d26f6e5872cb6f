/*
 * Keeps a document list, a customer chooser and an info bar on the view in step with the voucher
 * being edited. OnLoad builds the query navigator inside a transaction and wires its selection
 * changes back into SelectedObject. OnLoadObject then pushes the loaded voucher into the
 * navigator, the chooser, the data binding and the info bar. OnLoadCompanyProfile narrows the
 * navigator to the active company profile and chooses the starting document. The condition field
 * is created in OnLoad and filled in by OnLoadCompanyProfile, so OnLoad has to run first.
 */
using System;

using Alrato.Data.Query;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using SharedCustomer = Alrato.Ff.App.Logic.Shared.CustomerChooserController;

namespace Alrato.Ff.App.Logic.Documents
{
    public abstract class VoucherController : ObjectController
    {
        #region Fields

        private IQueryNavigator navigator;
        /// <summary>
        /// Kept between calls so OnLoadCompanyProfile can rewrite its OQL for each profile without
        /// adding another condition to the query.
        /// </summary>
        private IQueryOQLCondition companyProfileCondition;

        #endregion

        #region Construction & Destruction

        protected VoucherController(IVoucherView view) : base(view)
        {
        }

        #endregion

        #region Properties

        public new IVoucherView View
        {
            get
            {
                return (IVoucherView) base.View;
            }
        }

        public new Voucher SelectedObject
        {
            get
            {
                return (Voucher) base.SelectedObject;
            }
            set
            {
                base.SelectedObject = value;
            }
        }

        #endregion

        #region Methods

        protected virtual string GetInfoBarContent()
        {
            // Yields null when nothing is selected or the voucher is unlocked, so the info bar
            // text is only produced for a locked voucher.
            return SelectedObject != null && SelectedObject.IsLocked ? VoucherLockedInfoBarContent() : null;
        }

        protected virtual string VoucherLockedInfoBarContent()
        {
            return String.Format(Strings.InfoBarObjectIsLocked, SelectedObject);
        }

        #endregion

        #region Properties

        protected IQueryNavigator Navigator
        {
            get
            {
                return navigator;
            }
        }

        #endregion

        #region Methods

        protected override void OnLoadObject(DataObjects.NET.DataObject obj)
        {
            // The check skips the assignment when the navigator already points at this object, for
            // example when the load began in the navigator's own SelectedObjectChanged handler.
            if (Navigator.SelectedObject != obj)
                Navigator.SelectedObject = obj;

            // OnLoad disables the view, and this re-enables it only once a real object is loaded.
            View.SetEnabled(SelectedObject != null);

            if (SelectedObject != null)
            {
                // The chooser is only reset when it shows a different customer than the voucher's.
                if (SelectedObject.Customer != View.CustomerChooser.SelectedCustomer)
                {
                    View.CustomerChooser.SetCustomer(SelectedObject.Customer);
                }
            }
            else
            {
                View.CustomerChooser.SetCustomer(null);
            }

            View.SetDataBinding(SelectedObject);
            View.SetInfoBar(GetInfoBarContent());

            base.OnLoadObject(obj);
        }

        #region Event handlers

        private void Navigator_SelectedObjectChanged(object sender, QueryNavigatorEventArgs e)
        {
            TrackerbirdHelper.FeatureTrack("Navigator", "SelectedObjectChanged");
            SelectedObject = (Document) Navigator.SelectedObject;
        }

        #endregion

        #endregion

        #region Methods

        public override void OnLoad(EventArgs e)
        {
            Alrato.Data.Services.EventService.AfterChanges += new Alrato.Data.BatchEventsHandler(EventService_OnAfterChanges);
            // Registers the matching unsubscribe with Disposer so that the event no longer refers
            // to this controller once it is disposed.
            Disposer.Register(new DisposingHelper.DisposeHandler(() => { Alrato.Data.Services.EventService.AfterChanges -= new Alrato.Data.BatchEventsHandler(EventService_OnAfterChanges); }));

            View.SetEnabled(false);
            ExecTransactionally(() =>
            {
                navigator = CreateNavigator();
                // Starts as an empty OQL condition that OnLoadCompanyProfile later fills with the
                // company profile filter.
                companyProfileCondition = navigator.Query.AddCondition<IQueryOQLCondition>("");
                navigator.SortByColumns(new SortedColumn("DateCreated"));
                navigator.AutoRefresh = true;
                navigator.AutoRunQuery = true;
                navigator.SelectedObjectChanged += new EventHandler<QueryNavigatorEventArgs>(Navigator_SelectedObjectChanged);
                View.SetNavigator(navigator);
            });

            View.CustomerChooser.CustomerSet += new SharedCustomer.SetCustomerHandler(OnCustomerSet);
            base.OnLoad(e);
        }

        protected virtual QueryNavigator CreateNavigator()
        {
            // An Invoice or CancellationNote controller queries CancellableDocument, so the
            // navigator lists both kinds together, while any other type queries only itself.
            if (ObjectType == typeof(Invoice) || ObjectType == typeof(CancellationNote))
                return new QueryNavigator(Session, typeof(CancellableDocument));
            else
                return new QueryNavigator(Session, ObjectType);
        }

        protected virtual void OnCustomerSet(Customer customer)
        {
        }

        protected virtual Document GetDefaultDocument()
        {
            return null;
        }

        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);

            ExecTransactionally(() =>
            {
                // For a profile with ID 7 the filter reads "{CompanyProfile} = 7", which limits
                // the navigator to that profile's documents.
                companyProfileCondition .OQL = "{CompanyProfile} = " + companyProfile.ID;

                Navigator.SelectedObject = GetDefaultDocument();

                // With no default document, the navigator falls back to the last row in its
                // DateCreated order.
                if (Navigator.SelectedObject == null)
                    Navigator.SelectLastObject();
            });
        }
        #endregion
    }
}
