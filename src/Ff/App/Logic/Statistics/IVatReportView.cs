/*
 * VAT report page. The presenter reads a date range and an exclude-open-documents flag from it. It
 * writes back VAT rate amounts and per-group amounts through write-only properties.
 */
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;
using System;
using System.Collections.Generic;
using Alrato.Ff.Core;

namespace Alrato.Ff.App.Logic.Statistics
{
	public interface IVatReportView : IView
	{
		VatReportController Controller { get; }

		DateTime FromDate { get; }
		DateTime ToDate { get; }
		bool ExcludeOpenDocs { get; }
		IEnumerable<VatSpecifiedAmount> VatRates { set; }
		/// <summary>
		/// Keyed by VatGroup, one specified amount for each group.
		/// </summary>
		Dictionary<VatGroup,VatSpecifiedAmount> VatGroups { set; }
	}
}
