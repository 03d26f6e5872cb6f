namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down listing the values of <see cref="Alrato.Ff.Core.Entities.VatMode"/>.
	/// </summary>
	public class VatModeDropDown : EnumDropDownBase<Alrato.Ff.Core.Entities.VatMode>
	{
	}
}
