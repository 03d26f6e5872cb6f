using System.ComponentModel;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down listing the values of <see cref="Alrato.Ff.Core.Entities.BackupMode"/>. Unless
	/// <see cref="Nullable"/> is set there is no empty choice, so the index of an item is the
	/// value of its mode.
	/// </summary>
	public class BackupModeDropdown : EnumDropDownBase<Alrato.Ff.Core.Entities.BackupMode>
	{
		private bool nullable = true;
		private string noneSelectedText;

		/// <summary>
		/// Whether the empty choice (<see cref="NoneSelectedText"/>) is listed.
		/// </summary>
		[DefaultValue(true)]
		public bool Nullable
		{
			get { return nullable; }
			set
			{
				nullable = value;
				base.NoneSelectedText = nullable ? noneSelectedText : null;
			}
		}

		[DefaultValue(null)]
		public new string NoneSelectedText
		{
			get { return noneSelectedText; }
			set
			{
				noneSelectedText = value;
				base.NoneSelectedText = nullable ? noneSelectedText : null;
			}
		}
	}
}
