/*
 * Phone number list loaded from a collection, with one number selectable.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IPhoneNumbersView : IView
	{
		void LoadPhoneNumbers(DataObjectCollection<PhoneNumber> collection);
		void SelectPhoneNumber(PhoneNumber phone);
	}
}
