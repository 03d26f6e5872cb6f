/*
 * Contract for the customer details view. It binds a Customer and hosts controllers for billing
 * and delivery addresses, phone numbers and e-mail addresses.
 */
using System.Windows.Forms;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;


namespace Alrato.Ff.App.Logic.Customers
{
  public interface ICustomerDetailsView : IWin32Window, IView, IControlView
  {
    CustomerDetailsController Controller { get; }
    AddressChooserController BillingAddress { get; }
    AddressChooserController DeliveryAddress { get; }
    PhoneNumbersController PhoneNumbers { get; }
    EmailAddressesController EmailAddresses { get; }
    /// <summary>
    /// Binds the view's controls to the given customer, while ClearTextBoxes empties them.
    /// </summary>
    void SetDataBinding(Customer customer);
    void ClearTextBoxes();
  }
}
