/*
 * Name and address editor with string fields, Country among them as text, and SetEditing to switch
 * editing on or off.
 */
namespace Alrato.Ff.App.Logic.Settings
{
	public interface INameAndAddressView : IView
	{
		string Company { get; set; }
		string Address1 { get; set; }
		string Address2 { get; set; }
		string PostalCode { get; set; }
		string City { get; set; }
		string Country { get; set; }

		void SetEditing(bool isEditing);
	}
}
