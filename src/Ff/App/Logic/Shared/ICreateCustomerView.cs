/*
 * New-customer form that presets the number and name, clears, focuses the name field and loads VAT
 * zones for a country.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface ICreateCustomerView : IView
	{
		CreateCustomerController Controller { get; }
		void SetCustomerNumber(int number);
		void Clear();
		void SetCustomerName(string name);
		void FocusName();
		void LoadVatZones(Country country);
	}
}
