/*
 * Lists the payment terms of the collection the caller sets, ordered by Name in the query, and
 * shows each one by its Name. A null collection gives an empty list.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down of the payment terms in <see cref="PaymentTerms"/>, sorted by name.
	/// </summary>
	public class PaymentTermsDropDown : EntityDropDownBase<Alrato.Ff.Core.Entities.PaymentTerms>
	{
		/// <summary>
		/// The entity type is written out in full because, inside this class, the simple name
		/// PaymentTerms refers to the property of that name.
		/// </summary>
		private DataObjectCollection<Alrato.Ff.Core.Entities.PaymentTerms> paymentTerms;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataObjectCollection<Alrato.Ff.Core.Entities.PaymentTerms> PaymentTerms
		{
			get { return paymentTerms; }
			set { paymentTerms = value; }
		}

		protected override IEnumerable<Alrato.Ff.Core.Entities.PaymentTerms> EnumerateItems()
		{
			if (paymentTerms != null)
			{
				foreach (Alrato.Ff.Core.Entities.PaymentTerms item in paymentTerms.CreateQuery("Select PaymentTerms Order By {Name}").Execute())
					yield return item;
			}
		}

		protected override string ResolveItemCaption(Alrato.Ff.Core.Entities.PaymentTerms item)
		{
			return item.Name;
		}
	}
}
