/*
 * A drop-down of ReminderTerms entities drawn from a collection assigned in code, captioned and
 * ordered by name.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.WinForms;

namespace Alrato.Ff.App.UI.General {
    public class ReminderTermsDropDown : EntityDropDownBase<ReminderTerms> {

        DataObjectCollection<ReminderTerms> reminderTerms;

        /// <summary>
        /// Hidden from designer serialization, so the collection can only be set at runtime.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataObjectCollection<ReminderTerms> ReminderTerms {
            get { return reminderTerms; }
            set { reminderTerms = value; }
        }

        #region EntityDropDownBase
        /// <summary>
        /// Yields nothing while no collection is set. Otherwise it queries the collection ordered
        /// by Name on every enumeration and yields each result.
        /// </summary>
        protected override IEnumerable<ReminderTerms> EnumerateItems() {
            if (reminderTerms != null) {
                DataObjects.NET.QueryResult result = reminderTerms.CreateQuery("Select ReminderTerms Order By {Name}").Execute();
                foreach (ReminderTerms f in result) {
                    yield return f;
                }
            }
        }

        protected override string ResolveItemCaption(ReminderTerms item) {
            return item.Name;
        }
        #endregion

    }
}
