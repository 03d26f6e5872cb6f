/*
 * Enum with three members, Net, Vat and Gross, whose default values are 0, 1 and 2.
 */
namespace Alrato.Ff.Core
{
	public enum VatComponent
	{
		Net,
		Vat,
		Gross
	}
}
