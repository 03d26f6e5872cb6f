/*
 * Email address list loaded from a collection, with one address selectable.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IEmailAddressesView : IView
	{
		void LoadEmailAddresses(DataObjectCollection<EmailAddress> collection);
		void SelectEmailAddress(EmailAddress email);
	}
}
