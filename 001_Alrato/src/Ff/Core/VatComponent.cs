/*
 * Names the net, VAT and gross parts of an amount.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core
	{
	public enum VatComponent
		{
		Net,
		Vat,
		Gross,
		}
	}
