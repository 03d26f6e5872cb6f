namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down listing the values of <see cref="Alrato.Ff.Core.Entities.DocumentStatus"/>.
	/// </summary>
	public class DocumentStatusDropDown : EnumDropDownBase<Alrato.Ff.Core.Entities.DocumentStatus>
	{
	}
}
