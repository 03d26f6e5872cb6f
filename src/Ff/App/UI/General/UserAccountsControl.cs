/*
 * Lists accounts by their email in a read-only grid bound to a data source whose rows come from
 * the account entity, with the ID column kept hidden. The view creates a UserAccountsController
 * and receives a QueryNavigator through SetQueryNavigator, which it passes on to the grid.
 */
using System.Diagnostics.CodeAnalysis;
using Alrato.Data.Query;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.General
{
    /// 
    ///Form provides a interface for viewing user account
    ///information.
    /// 
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class UserAccountsControl : ControlBase, IUserAccountsView
    {
        /// 
        ///Initialize a new instance of the 'UserAccountsControl'class.
        /// 
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public UserAccountsControl()
        {
            InitializeComponent();

            // This must come after InitializeComponent because the band and its Email column are
            // created there; it replaces the designer's caption with localized text.
            grid.DisplayLayout.Bands[0].Columns["Email"].Header.Caption = Dialogs.Email;
        }

        #region Overrides of ControlBase

        protected override ControlControllerBase CreateController()
        {
            return new UserAccountsController(this);
        }

        public UserAccountsController Controller
        {
            // The cast relies on base.Controller being the UserAccountsController returned by
            // CreateController.
            get { return (UserAccountsController)base.Controller; }
        }

        #endregion

        #region IUserAccountsView Members

        public void SetQueryNavigator(QueryNavigator queryNavigator)
        {
            grid.QueryNavigator = queryNavigator;
        }

        #endregion
    }
}
