/*
 * A drop-down over VoucherType values on the shared generic enum drop-down base; its constructor
 * sets no initial value.
 */
using System.Runtime.CompilerServices;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Journal {
	public class VoucherTypeDropDown : EnumDropDownBase<VoucherType>  {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VoucherTypeDropDown() {
		}
	}
}
