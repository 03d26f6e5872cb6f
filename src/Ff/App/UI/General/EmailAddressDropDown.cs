/*
 * Lists the email addresses of an assignable collection in a drop-down, captioning each by name
 * and address; the two overrides supply the items and captions to the generic entity drop-down
 * base.
 */
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;
using System.ComponentModel;
using Alrato.Data.Entities;
using Alrato.Data;
using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.UI.General
{
    public class EmailAddressDropDown : EntityDropDownBase<EmailAddress>
    {
        DataObjectCollection<EmailAddress> _eas;
        /// <summary>
        /// Hidden from designer serialization, so the collection is assigned in code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataObjectCollection<EmailAddress> EmailAddresses
        {
            get { return _eas; }
            set { _eas = value; }
        }
        protected override string ResolveItemCaption(EmailAddress item)
        {
            // A Name of N and Address of A gives "N (A)".
            return string.Format("{0} ({1})", item.Name, item.Address);
        }
        protected override IEnumerable<EmailAddress> EnumerateItems()
        {
            // A null collection yields no items instead of throwing.
            if (EmailAddresses != null)
                foreach (EmailAddress ea in EmailAddresses)
                    yield return ea;
        }
    }
}
