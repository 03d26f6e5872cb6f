namespace Alrato.Ff.App.UI.Journal
{
	/// <summary>
	/// Drop-down listing the values of <see cref="Alrato.Ff.Core.Entities.DocumentType"/>.
	/// </summary>
	public class DocumentTypeDropDown : EnumDropDownBase<Alrato.Ff.Core.Entities.DocumentType>
	{
	}
}
