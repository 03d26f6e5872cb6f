/*
 * Confirmation step with a settable Confirmed flag, its change event and a decimal invoice price.
 */
using System;

namespace Alrato.Ff.App.Logic.Registration
{
    public interface IRegisterNewLicenseConfirmView : IView
	{
        bool Confirmed { get; set; }
        void SetInvoicePrice(decimal price);

        event EventHandler ConfirmedChanged;
	}
}
