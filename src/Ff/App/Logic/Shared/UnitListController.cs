using System;
using System.Collections.Generic;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Services;
using Alrato.Data;
using DataObjects.NET;
using Session=DataObjects.NET.Session;

namespace Alrato.Ff.App.Logic.Shared
{
    /// <summary>
    /// Controller that handles the activities related to the logic for the unit list view.
    /// </summary>
    public class UnitListController : ControlControllerBase
    {
        #region Fields
        private DataObject current;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitListController"/> class with the specified view.
        /// </summary>
        /// <param name="view">
        /// View for this controller.
        /// </param>
        public UnitListController(IUnitListView view) : base(view)
        {
            View.DeleteEnabled = false;

            // The event is static, so every instance unsubscribes through Disposer to avoid being
            // kept alive and reloading a closed view.
            UnitChanged += OnUnitChanged;

            Disposer.Register(delegate
            {
                UnitChanged -= OnUnitChanged;
            });
        }

        private void OnUnitChanged(object sender, EventArgs e)
        {
            View.LoadUnitList(Context.CompanyProfile.Units);
        }
        #endregion

        #region UnitChanged eventhandler for Unit DataObjects
        /// <summary>
        /// One static event shared by all open unit lists, fed by a single subscription to
        /// EventService.
        /// </summary>
        private static event EventHandler UnitChanged;

        static UnitListController()
        {
            // Hook multiple events here to handle because multiple changes can occur at a time
            EventService.AfterChanges += EventService_OnAfterChanges;
        }

        /// <summary>
        /// A batch that holds several Unit changes raises UnitChanged only once, which means a
        /// single reload per batch.
        /// </summary>
        private static void EventService_OnAfterChanges(BatchEventsArgs e)
        {
            // Handle multiple events here to have a single reload of the unit list
            if (UnitChanged == null)
            {
                // With no subscribers there is nothing to reload, so the batch is not scanned.
                return;
            }

            foreach (ChangeEventArgs args in e.Events)
            {
                if (args.DataObjectType.SourceType == typeof(Unit))
                {
                    UnitChanged(null, EventArgs.Empty);
                    return;
                }
            }
        }
        #endregion

        #region View
        /// <summary>
        /// The specific unit list view that is connected to this controller.
        /// </summary>
        /// <value>
        /// Typed reference of <see cref="ControlControllerBase.View"/>.
        /// </value>
        public IUnitListView View
        {
            get
            {
                return (IUnitListView) base.View;
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Loads the specified company profile.
        /// </summary>
        /// <param name="companyProfile">The company profile to load.</param>
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);
            View.LoadUnitList(companyProfile.Units);
        }
        #endregion

        #region CreateNew
        /// <summary>
        /// Creates a new unit.
        /// </summary>
        /// <returns>
        /// A new unit, with the default title.
        /// </returns>
        public Unit CreateNew()
        {
            // The new unit is created with an empty title.
            return Create.Unit(Context.CompanyProfile.Units, string.Empty);
        }
        #endregion

        #region OnToolClick
        /// <summary>
        /// Called when a toolstrip item has been clicked.
        /// </summary>
        /// <param name="key">The key to identify the tool.</param>
        public void OnToolClick(string key)
        {
            Session.TransactionalOperation remove = null;

            switch (key)
            {
                case "Delete":
                {
                    // Nothing is removed when no unit is selected or when the user declines the
                    // confirmation.
                    if (current == null || !ObjectController.ConfirmRemoveObject(current, View))
                    {
                        return;
                    }

                    #region Transaction
                    if (remove == null)
                    {
                        remove = delegate
                        {
                            // The unit is removed from the company's collection inside the
                            // transaction; the change event then reloads the list.
                            Context.CompanyProfile.Units.Remove((Unit) current);
                        };
                    }
                    ExecTransactionally(remove);
                    #endregion

                    // The removed unit can no longer be selected, so the selection and the delete
                    // button are reset.
                    current = null;
                    View.DeleteEnabled = false;
                    break;
                }
            }
        }
        #endregion

        #region OnListActivated
        /// <summary>
        /// Called when the activated item in the list is being changed.
        /// </summary>
        /// <param name="list">The selected list. May be <c>null</c> when no list is selected.</param>
        public void OnListActivated(Unit list)
        {
            current = list;
            // Delete is enabled only while a unit is selected.
            View.DeleteEnabled = (current != null);
        }
        #endregion
    }
}
