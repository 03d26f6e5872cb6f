/*
 * Voucher flags; None is zero and one named option exists.
 */
using System;

namespace Alrato.Ff.Core.Entities
	{
	[Flags]
	public enum VoucherOptions
		{
		None = 0,

		RoundVatOnEachSalesItem = 1
		}
	}
