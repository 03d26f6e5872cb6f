using System;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using System.Collections.Generic;
using PerpetuumSoft.Reporting.DOM;
using System.Runtime.CompilerServices;
namespace Alrato.Ff.Core.Reporting
{
	///<summary>
	/// Report context for journal template 
	///</summary>
	public class JournalReportContext : ReportContext
	{
		/// <summary>
		/// Kept separately so the profile stays reachable after construction for report scripts.
		/// </summary>
		private readonly CompanyProfile companyProfile;

		///<summary>
		/// Creates report context for a journal report.
		///</summary>
		///<param name="template">Document Template</param>
		///<param name="companyProfile">CompanyProfile</param>
		///<param name="vouchers">List of Vouchers for journal report</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JournalReportContext(PerpetuumSoft.Reporting.DOM.Document template, CompanyProfile companyProfile, List<Voucher> vouchers)
            : base(companyProfile.Session, template, companyProfile.BaseCurrency, RenderTarget.Unknown, companyProfile.Country.TaxName)
		{
			// This check runs after the base constructor, which already dereferences
			// companyProfile, so a null profile fails earlier with a different exception.
			if (vouchers == null)
				throw new ArgumentNullException("vouchers");
			Vouchers = vouchers;
			this.companyProfile = companyProfile;
			// Registered under the key "vouchers", which journal templates use to bind the list;
			// the list itself is registered, so later changes to it show up in the report.
			ReportManager.DataSources.Add("vouchers", Vouchers);
		}

		///<summary>
		/// Accessor for CompanyProfile
		///</summary>
		public CompanyProfile CompanyProfile { [MethodImpl(MethodImplOptions.NoInlining)] get { return companyProfile; } }

		///<summary>
		/// Static accessor for current report context.
		///</summary>
		public static new JournalReportContext Current
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null when the current context is not a journal context, rather than
				// throwing.
				return ReportContext.Current as JournalReportContext;
			}
		}

		/// <summary>
		/// Gets or sets Vouchers that will be available in report context. 
		/// </summary>
		public List<Voucher> Vouchers { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		/// <summary>
		/// Get or set portrait or landscape for the report (for journals)
		/// </summary>
		public PageOrientation Orientation {[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}
}
