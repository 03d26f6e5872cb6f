namespace Alrato.Ff.App.UI.Journal
{
	/// <summary>
	/// Drop-down listing the values of <see cref="Alrato.Ff.Core.Entities.AccountEntryType"/>.
	/// </summary>
	public class AccountEntryTypeDropDown : EnumDropDownBase<Alrato.Ff.Core.Entities.AccountEntryType>
	{
	}
}
