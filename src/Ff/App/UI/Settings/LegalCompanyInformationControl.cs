using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Edits the legal data of the company profile (owner, director, trade register, tax and VAT
	/// numbers); the editors are bound to the profile and saved when they are left.
	/// </summary>
	public partial class LegalCompanyInformationControl : ControlBase, ILegalCompanyInformationView
	{
		public LegalCompanyInformationControl()
		{
			InitializeComponent();
			EnableBindingManager = true;
		}

		protected override ControlControllerBase CreateController()
		{
			return new LegalCompanyInformationController(this);
		}

		public new LegalCompanyInformationController Controller
		{
			get { return (LegalCompanyInformationController) base.Controller; }
		}

		public void SetDataBinding(CompanyProfile companyProfile)
		{
			EditingObject = companyProfile;
		}
	}
}
