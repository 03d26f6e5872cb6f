/*
 * General options page. It exposes its controller, loads lists tied to a country and binds
 * document options. It also holds the language, the preferred send method and a customer-change
 * flag.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IGeneralOptionsView : IView
	{
		GeneralOptionsController Controller { get; }
		void LoadCountryRelatedLists(Country country);
		void SetDataBinding(DocumentOptions salesDocumentOptions);
		Language Language { get; set; }
		string PreferredSendMethod { get; set; }
        bool IsChangingCustomer { get; set; }
	}
}
