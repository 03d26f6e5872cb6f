/*
 * Lists the e-mail templates of the collection the caller sets, ordered by Name through the query
 * run on that collection, and shows each one by its Name.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down of the e-mail templates in <see cref="EmailTemplates"/>, sorted by name.
	/// </summary>
	public class EmailTemplateDropDown : EntityDropDownBase<EmailTemplate>
	{
		private DataObjectCollection<EmailTemplate> emailTemplates;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataObjectCollection<EmailTemplate> EmailTemplates
		{
			get { return emailTemplates; }
			set { emailTemplates = value; }
		}

		protected override IEnumerable<EmailTemplate> EnumerateItems()
		{
			// A null collection gives an empty list. The query runs again on each enumeration.
			if (emailTemplates != null)
			{
				foreach (EmailTemplate item in emailTemplates.CreateQuery("Select EmailTemplate Order By {Name}").Execute())
					yield return item;
			}
		}

		protected override string ResolveItemCaption(EmailTemplate item)
		{
			return item.Name;
		}
	}
}
