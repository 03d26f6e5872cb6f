using System;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Lets an enum value of the entities give its display text, e.g. status.GetEnumAlias(): the
	/// alias set with Alrato.Data.Settings.SetEnumAlias, else the value's name.
	/// </summary>
	public static class EnumAliasExtensions
	{
		public static string GetEnumAlias(this Enum value)
		{
			return Alrato.Data.Settings.GetEnumAlias(value);
		}
	}
}
