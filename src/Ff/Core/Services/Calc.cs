using System;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.Services
{
	/// <summary>
	/// Money arithmetic shared by the entities: rounding of amounts to cents or to the rounding
	/// mode of a document, and conversion of an amount between net, VAT and gross.
	/// </summary>
	public static class Calc
	{
		/// <summary>
		/// Rounds an amount to whole cents; halves round away from zero, so 0.125 gives 0.13 and
		/// -0.125 gives -0.13.
		/// </summary>
		public static decimal RoundMoney(decimal amount)
		{
			return Math.Round(amount, 2, MidpointRounding.AwayFromZero);
		}

		public static decimal? RoundMoney(decimal? amount)
		{
			return amount.HasValue ? RoundMoney(amount.Value) : (decimal?)null;
		}

		/// <summary>
		/// Rounds a total the way the rounding mode of a document asks: None rounds to cents, Half
		/// and Full to the nearest half or whole unit, the Floor and Ceiling modes down or up to a
		/// half unit, a whole unit or five cents.
		/// </summary>
		public static decimal RoundMoney(decimal amount, RoundingMode mode)
		{
			switch (mode)
			{
				case RoundingMode.Half:
					return RoundToStep(amount, 0.5M);
				case RoundingMode.Full:
					return RoundToStep(amount, 1M);
				case RoundingMode.FloorHalf:
					return Math.Floor(amount / 0.5M) * 0.5M;
				case RoundingMode.FloorFull:
					return Math.Floor(amount);
				case RoundingMode.CeilingHalf:
					return Math.Ceiling(amount / 0.5M) * 0.5M;
				case RoundingMode.CeilingFull:
					return Math.Ceiling(amount);
				case RoundingMode.Floor5Cent:
					return Math.Floor(amount / 0.05M) * 0.05M;
				case RoundingMode.Ceiling5Cent:
					return Math.Ceiling(amount / 0.05M) * 0.05M;
				default:
					return RoundMoney(amount);
			}
		}

		public static decimal RoundMoney(decimal amount, RoundingMode? mode)
		{
			return RoundMoney(amount, mode.GetValueOrDefault());
		}

		/// <summary>
		/// The amount the rounding of a total adds to it: the rounded total minus the total in
		/// cents, e.g. 10.27 with Full gives -0.27.
		/// </summary>
		public static decimal GetRoundingAmount(decimal amount, RoundingMode mode)
		{
			return RoundMoney(amount, mode) - RoundMoney(amount);
		}

		public static decimal GetRoundingAmount(decimal amount, RoundingMode? mode)
		{
			return GetRoundingAmount(amount, mode.GetValueOrDefault());
		}

		/// <summary>
		/// Converts an amount that is stored net or gross (isGross) into the requested component,
		/// using the VAT code. Without VAT (VatMode.NoVat or no code) net and gross are the amount
		/// itself and the VAT part is zero. A null amount gives null.
		/// </summary>
		public static decimal? DoVatConversion(decimal? value, bool isGross, VatComponent component, VatCode vatCode, VatMode? vatMode)
		{
			if (!value.HasValue)
				return null;
			decimal amount = value.Value;
			if (vatCode == null || vatMode == VatMode.NoVat)
				return component == VatComponent.Vat ? 0M : amount;
			switch (component)
			{
				case VatComponent.Net:
					return isGross ? vatCode.GrossToNet(amount) : amount;
				case VatComponent.Vat:
					return isGross ? vatCode.GrossToVat(amount) : vatCode.NetToVat(amount);
				case VatComponent.Gross:
					return isGross ? amount : vatCode.NetToGross(amount);
				default:
					throw new ArgumentOutOfRangeException("component");
			}
		}

		private static decimal RoundToStep(decimal amount, decimal step)
		{
			return Math.Round(amount / step, 0, MidpointRounding.AwayFromZero) * step;
		}
	}
}
