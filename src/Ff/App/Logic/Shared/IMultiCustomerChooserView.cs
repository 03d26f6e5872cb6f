/*
 * Chooser whose read-only ChosenCustomers returns a list of customers.
 */
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IMultiCustomerChooserView : IView
	{
		List<Customer> ChosenCustomers { get; }
	}
}
