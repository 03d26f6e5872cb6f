/*
 * Fills a drop-down with number series filtered by the current Usage, captioning each entry with
 * its name and next number from a localized format string. EnumerateItems walks the assigned
 * collection lazily, yielding only series whose AllowUsage accepts Usage, and yields nothing while
 * no collection is set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.UI.General
{
	public class NumberSeriesDropDown : EntityDropDownBase<NumberSeries>
	{
		private DataObjectCollection<NumberSeries> numberSeries;

		private NumberSeriesType usage;

		/// <summary>
		/// Hidden from designer serialization, so the collection is assigned at runtime and never
		/// written into designer code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataObjectCollection<NumberSeries> NumberSeries
		{
			get { return numberSeries; }
			set { numberSeries = value; }
		}

		public NumberSeriesType Usage
		{
			get { return usage; }
			set { usage = value; }
		}

		#region EntityDropDownBase Members

		protected override string ResolveItemCaption(NumberSeries item)
		{
			return string.Format(Strings.NumberSeriesDropDownFormat, item.Name, item.NextNumber);
		}

		#endregion

		#region EntityDropDownBase Members

		/// <summary>
		/// Being an iterator, this reads numberSeries and usage only when enumerated, so values set
		/// before enumeration take effect.
		/// </summary>
		protected override IEnumerable<NumberSeries> EnumerateItems()
		{
			if (numberSeries != null)
			{
				foreach (NumberSeries item in numberSeries)
				{
					if (item.AllowUsage(usage))
					{
						yield return item;
					}
				}
			}
		}

		#endregion
	}
}
