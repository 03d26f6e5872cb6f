/*
 * Lists FsAccount records in a query navigator sorted by Email and hands that navigator to the
 * view. The navigator is only created in OnLoad, and only when a Session exists. Until then, qn is
 * null, and SelectedFsAccount can't be used. Any change of selection in the navigator is passed on
 * as SelectedUserAccountChanged. The constructor registers InnerDispose with Disposer so that the
 * navigator is disposed with the controller.
 */
using System;
using System.Windows.Forms;

using Alrato.Data.Query;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
    public class UserAccountsController : ControlControllerBase
    {
        #region Fields

        QueryNavigator qn;

        #endregion

        #region Construction & Destruction

        public UserAccountsController(IUserAccountsView view) : base(view)
        {
            Disposer.Register(new DisposingHelper.DisposeHandler(InnerDispose));
        }
        #endregion

        #region Properties

        public new IUserAccountsView View
        {
            get
            {
                return (IUserAccountsView)base.View;
            }
        }

        public FsAccount SelectedFsAccount
        {
            get
            {
                // Returns null when the selected row is not an FsAccount.
                return qn.SelectedObject as FsAccount;
            }
            set
            {
                qn.SelectedObject = value;
            }
        }

        #endregion

        #region Methods

        private void InnerDispose()
        {
            // qn is still null if OnLoad never ran or ran without a Session.
            if (qn != null)
            {
                qn.Dispose();
            }
        }

        public override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Session != null)
            {
                qn = new QueryNavigator(Session, typeof(Alrato.Ff.Core.Entities.FsAccount));
                qn.SortByColumns(new Alrato.Data.Query.SortedColumn("Email", Alrato.Data.Query.SortDirection.Ascending));
                qn.AutoRunQuery = true;
                qn.AutoRefresh = true;

                qn.SelectedObjectChanged += new EventHandler<QueryNavigatorEventArgs>(qn_SelectedObjectChanged);

                View.SetQueryNavigator(qn);
            }
        }

        #endregion

        #region Events

        public event EventHandler SelectedUserAccountChanged;

        #endregion

        #region Event handlers

        private void qn_SelectedObjectChanged(object sender, QueryNavigatorEventArgs e)
        {
            // The null check covers the case with no subscribers, since raising an event without
            // handlers would throw.
            if (SelectedUserAccountChanged != null)
                SelectedUserAccountChanged(this, new EventArgs());
        }
        #endregion
    }
}
