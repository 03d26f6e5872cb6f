using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Edits one set of reminder terms: name, title, number series, fee, interest, days of
	/// credit, the three texts, layout and e-mail template. The editors are bound to the terms
	/// and saved when they are left.
	/// </summary>
	public partial class EditReminderTermsControl : ControlBase, IEditReminderTermsView
	{
		public EditReminderTermsControl()
		{
			InitializeComponent();
			EnableBindingManager = true;
		}

		protected override ControlControllerBase CreateController()
		{
			return new EditReminderTermsController(this);
		}

		public new EditReminderTermsController Controller
		{
			get { return (EditReminderTermsController) base.Controller; }
		}

		public void SetDataBinding(ReminderTerms reminderTerms)
		{
			EditingObject = reminderTerms;
		}

		public void LoadCompanyProfileData(CompanyProfile companyProfile)
		{
			numberSeriesDropDown.NumberSeries = companyProfile.NumberSeries;
			numberSeriesDropDown.Reload();
			emailTemplateDropDown.EmailTemplates = companyProfile.EmailTemplates;
			emailTemplateDropDown.Reload();
		}

		public void RegisterTemplateFunction(string functionName, string caption)
		{
			message1Editor.AddFunction(functionName, caption);
			message2Editor.AddFunction(functionName, caption);
			message3Editor.AddFunction(functionName, caption);
		}

		public void LoadDocumentLayouts(CompanyProfile companyProfile, DocumentLayoutTypes types)
		{
			layoutDropDown.CompanyProfile = companyProfile;
			layoutDropDown.IncludeTypes = types;
			layoutDropDown.Reload();
		}

		public void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed)
		{
			feeEditor.MaskInput = editMask;
			feeEditor.FormatString = formatString;
		}
	}
}
