/*
 * Reminder terms editor. It binds ReminderTerms, loads company profile data and the layouts of the
 * given types, registers template functions, and takes a currency format string with two edit
 * masks.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IEditReminderTermsView : IView
	{
		void SetDataBinding(ReminderTerms reminderTerms);
		void LoadCompanyProfileData(CompanyProfile companyProfile);
		void RegisterTemplateFunction(string functionName, string caption);
		void LoadDocumentLayouts(CompanyProfile companyProfile, DocumentLayoutTypes types);
		void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed);
	}
}
