/*
 * Manages a list of custom fields. LoadCustomFields stores the collection and shows it, the
 * toolbar handler adds or removes entries, and list activation tracks the selected field and
 * toggles the delete button. Because the collection and selection live in fields, LoadCustomFields
 * must run before New or Delete.
 */
using System;
using System.Collections.Generic;

using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;

using DataObjects.NET;

namespace Alrato.Ff.App.Logic.Shared
{
    public class CustomFieldListController : ControlControllerBase
    {
        public CustomFieldListController(ICustomFieldListView view)
            : base(view)
        {
            // Delete stays disabled until OnListActivated receives a non-null field.
            View.DeleteEnabled = false;
        }

        #region View

        public ICustomFieldListView View
        {
            get { return (ICustomFieldListView)base.View; }
        }

        #endregion

        private DataObjectCollection<CustomField> currentList;
        /// <summary>
        /// Selected item, set by list activation and by New, cleared after Delete.
        /// </summary>
        private DataObject current;

        public void LoadCustomFields(DataObjectCollection<CustomField> collection)
        {
            currentList = collection;
            View.LoadCustomFieldList(currentList);
        }

        public CustomField CreateNew()
        {
            // The new field is created in the stored collection with an empty name.
            return Create.CustomField(currentList, String.Empty);
        }

        public bool DeleteSelectedCustomField()
        {
            // With nothing selected nothing is removed, yet success is still reported.
            if (current == null)
                return true;
            ExecTransactionally(delegate { currentList.Remove(current); });
            return true;
        }

        public void OnToolClick(string key)
        {
            switch (key)
            {
                case "New":
                    CustomField entCustomField = CreateNew();
                    // The list is reloaded first so the new field exists in the view when it is
                    // selected.
                    LoadCustomFields(currentList);
                    View.SelectCustomField(entCustomField);
                    current = entCustomField;
                    break;
                case "Delete":
                    if (DeleteSelectedCustomField())
                    {
                        // After removal the list is reloaded and the selection cleared in both the
                        // view and current.
                        LoadCustomFields(currentList);
                        View.SelectCustomField(null);
                        current = null;
                    }
                    break;
            }
        }

        public void OnListActivated(CustomField field)
        {
            current = field;
            View.DeleteEnabled = !(current == null);
        }
    }
}
