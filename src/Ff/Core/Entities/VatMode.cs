/*
 * VAT handling modes: NoVat is -1, Net is 0 and Gross is 1.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum VatMode
		{
		NoVat = -1,
		Net = 0,
		Gross = 1
		}
	}
