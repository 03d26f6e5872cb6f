/*
 * Shows the settings view for a company profile and keeps the view's data binding on the current
 * Customer.
 */
namespace Alrato.Ff.App.Logic.Settings {
  public class CustomerSettingsController : ControlControllerBase {
    public CustomerSettingsController(ICustomerSettingsView view) : base (view) {}

    public new ICustomerSettingsView View {
      get { return (ICustomerSettingsView) base.View; }
    }

    protected override void OnLoadCompanyProfile(Alrato.Ff.Core.Entities.CompanyProfile companyProfile) {
      this.View.LoadCompanyProfile(companyProfile);
      base.OnLoadCompanyProfile (companyProfile);

      // The binding is set again after the base load, using whatever Customer holds at that
      // moment, which may be null.
      this.View.SetDataBinding(Customer);
    }

    Core.Entities.Customer customer = null;
    public Core.Entities.Customer Customer {
      get { return customer; }
      // Every assignment rebinds the view at once.
      set {
        customer = value;
        this.View.SetDataBinding(value);
      }
    }
  }
}
