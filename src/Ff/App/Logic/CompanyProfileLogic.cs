/*
 * Resolves which company profile the shell works with, makes sure that profile has a license, and
 * refreshes all licenses in the background. EnsureCompanyProfileExists takes a profile from the
 * online service, or opens the new-company wizard if there is none. It passes a found profile to
 * EnsureCompanyProfileHasLicense, which tries an online license update before it prompts the user.
 */
using System.Windows.Forms;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic
{
	public class CompanyProfileLogic
	{
		readonly ShellController shell;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CompanyProfileLogic(ShellController shell)
		{
			this.shell = shell;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnDoBackgroundOnlineChecks(Session session)
		{
			// The update runs inside a new transaction. TryUpdateAllLicenses opens its own
			// controller inside it, so a failed update is rolled back there.
			session.ExecTransactionally(TransactionMode.New, delegate()
			                            {
			                            	OnlineService os;
			                            	os = session.GetService<OnlineService>();
			                            	CompanyProfileLogic.TryUpdateAllLicenses(session, os);
			                            }
			                           );
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void TryUpdateAllLicenses(Session s, OnlineService rs)
		{
			TransactionController tc;
			tc = s.CreateTransactionController((TransactionMode)3);
			
			// Any exception from UpdateAllLicenses is swallowed after the rollback, so a failed
			// background check never reaches the caller.
			try
			{
				rs.UpdateAllLicenses();
				tc.Commit();
			}
			catch
			{
				tc.Rollback();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool EnsureCompanyProfileExists()
		{
			OnlineService os;
			os = shell.Session.GetService<OnlineService>();
			System.Collections.Generic.List<CompanyProfile> cps;
			cps = os.GetCompanyProfiles();
			if (cps.Count > 0)
			{
				ContextService context = shell.Context;
				// The user's selected profile wins; otherwise the first profile returned is used.
				CompanyProfile cp = shell.Context.User.SelectedCompanyProfile ?? cps[0];
				context.CompanyProfile = cp;
				EnsureCompanyProfileHasLicense(cp);
				return true;
			}
			shell.ShowNewCompanyWizard();
			// Returns true only if the wizard left a company profile in the context; if it set
			// none, returns false.
			return !(shell.Context.CompanyProfile == null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void EnsureCompanyProfileHasLicense(CompanyProfile cp)
		{
			if (cp.CurrentLicense == null)
			{
				this.shell.TryExecTransactionally(new Session.TransactionalOperation(delegate()
				                                       {
				                                       	this.shell.Session.GetService<OnlineService>().UpdateLicenses(cp);
				                                       }
				                         ), true);
				// Checked again because the online update may have attached a license to cp. Only
				// a still-missing license shows the prompt, and choosing OK opens the license
				// wizard.
				if (cp.CurrentLicense == null)
				{
					if (MessageBox.Show(this.shell.View, Strings.LicenseIsExpiredMessage, this.shell.View.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
					{
						this.shell.ShowNewLicenseWizard(false);
					}
				}
			}
		}
	}
}
