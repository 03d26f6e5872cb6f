/*
 * Holds the data session, the signed-in user account and the currently selected company profile,
 * which controllers read through their Context property. The constructor picks the first profile
 * from the database, and each later profile change is copied into PdfArchivingHelper's static
 * CompanyProfile as well, so the two stay in step. Subscribers learn of later changes through
 * CompanyProfileChanged.
 */
using System;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.App.Api;
using DataObjects.NET;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic
{
	public class ContextService
	{
		private CompanyProfile companyProfile;
		private DataObjects.NET.Session session;
		private OnlineService onlineService;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContextService()
		{
			// With no data connection the profile stays null and PdfArchivingHelper is left
			// untouched.
			if (DataContext.DataConnection != null)
			{
				QueryResult results = DataContext.Session.CreateQuery("Select CompanyProfile").Execute();
				if (results.Count > 0)
				{
					companyProfile = (CompanyProfile)results[0];

					// The first profile returned is the fallback; a stored default ID overrides it
					// only when several profiles exist, and if no profile has that ID the first
					// one is kept.
					if (results.Count > 1 && UserSettings.Default.DefaultCompanyProfile != 0)
					{
						foreach (CompanyProfile cp in results)
						{
							if (cp.ID == UserSettings.Default.DefaultCompanyProfile)
							{
								companyProfile = cp;

								// User goes through the Session property, which caches the data
								// context session.
								User.SelectedCompanyProfile = cp;
								break;
							}
						}
					}

					Alrato.Ff.App.Logic.Documents.Helpers.PdfArchivingHelper.CompanyProfile = companyProfile;
				}
			}

		}

		#region Properties

		public Session Session
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (session == null ? (session = DataContext.DataConnection != null ? DataContext.Session : null) : session); }
		}

		public UserAccount User
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (UserAccount)Session.User; }
		}

		public OnlineService OnlineService
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return onlineService == null ? onlineService = Session.GetService<OnlineService>() : onlineService; }
		}

		public CompanyProfile CompanyProfile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return companyProfile;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning the same profile again raises no event and does not touch
				// PdfArchivingHelper.
				if (companyProfile == value)
					return;

				companyProfile = value;
				Alrato.Ff.App.Logic.Documents.Helpers.PdfArchivingHelper.CompanyProfile = companyProfile;
				// Handlers receive a null sender.
				if (CompanyProfileChanged != null) CompanyProfileChanged(null, EventArgs.Empty);
			}
		}

		#endregion

		#region Events

		public event EventHandler<EventArgs> CompanyProfileChanged;

		#endregion
	}
}
