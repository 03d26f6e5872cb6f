using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Company-wide settings for customers: the number series new customers are numbered from,
	/// and the company's own field of customers, its title and the values to choose from. The
	/// editors are bound to the company profile and saved when they are left.
	/// </summary>
	public partial class CustomerSettingsControl : ControlBase, ICustomerSettingsView
	{
		public CustomerSettingsControl()
		{
			InitializeComponent();
			EnableBindingManager = true;
		}

		protected override ControlControllerBase CreateController()
		{
			return new CustomerSettingsController(this);
		}

		public new CustomerSettingsController Controller
		{
			get { return (CustomerSettingsController) base.Controller; }
		}

		public void LoadCompanyProfile(CompanyProfile companyProfile)
		{
			numberSeriesDropDown.NumberSeries = companyProfile.NumberSeries;
			numberSeriesDropDown.Reload();
			customFieldList.Controller.LoadCustomFields(companyProfile.CustomField1Values);
			EditingObject = companyProfile;
		}

		/// <summary>
		/// The settings here belong to the company, so a customer only makes them read-only: they
		/// are not edited from a customer's page.
		/// </summary>
		public void SetDataBinding(Customer customer)
		{
			numberSeriesDropDown.Enabled = customer == null;
		}
	}
}
