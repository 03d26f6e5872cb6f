namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down listing the values of <see cref="Alrato.Ff.Core.Entities.QuotesStatus"/>.
	/// </summary>
	public class QuoteStatusDropDown : EnumDropDownBase<Alrato.Ff.Core.Entities.QuotesStatus>
	{
	}
}
