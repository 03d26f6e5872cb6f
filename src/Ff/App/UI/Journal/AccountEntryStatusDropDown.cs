/*
 * A drop-down over AccountEntryStatus values, built on the shared generic enum drop-down base,
 * that starts with Open selected.
 */
using System.Runtime.CompilerServices;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Journal {
	public class AccountEntryStatusDropDown : EnumDropDownBase<AccountEntryStatus>  {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AccountEntryStatusDropDown() {
			Value = AccountEntryStatus.Open;
		}
	}
}
