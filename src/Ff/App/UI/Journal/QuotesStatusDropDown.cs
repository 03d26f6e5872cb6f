namespace Alrato.Ff.App.UI.Journal
{
	/// <summary>
	/// Drop-down listing the values of <see cref="Alrato.Ff.Core.Entities.QuotesStatus"/>.
	/// </summary>
	public class QuotesStatusDropDown : EnumDropDownBase<Alrato.Ff.Core.Entities.QuotesStatus>
	{
	}
}
