/*
 * Registration step that lists available company profiles. AddNewCompanyProfile is settable and
 * comes with its own change event.
 */
using System;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Registration
{
	public interface IRegisterCompanyProfileSelectCompanyProfileView : IView
	{
		AvailableCompanyProfilesController List { get; }

		bool AddNewCompanyProfile { get; set; }
		event EventHandler AddNewCompanyProfileChanged;
	}
}
