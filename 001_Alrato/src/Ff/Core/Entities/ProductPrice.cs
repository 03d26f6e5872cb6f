using System;
using DataObjects.NET.Attributes;
using DataObjects.NET.Modelling;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// A <see cref="Product"/> unit price in some <see cref="PriceList"/>.
	/// </summary>
	[Index("PriceList,Product")]
	public abstract class ProductPrice : EntityBase
	{
		/// <summary>
		/// Gets a product of the price.
		/// </summary>
		public abstract Product Product
		{
			get;
		}

		/// <summary>
		/// Gets a price list of the price.
		/// </summary>
		public abstract PriceList PriceList
		{
			get;
		}

		/// <summary>
		/// Gets or sets whether the <see cref="UnitPrice"/> is gross price (otherwise it's a net price).
		/// </summary>
		public abstract bool UnitPriceIsGross
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a unit price for the <see cref="Product"/>.
		/// </summary>
		public abstract decimal UnitPrice
		{
			get;
			set;
		}

		#region Callbacks

		/// <summary>
		/// The parameterless creation path is blocked so every price has a list and a product.
		/// </summary>
		protected override void OnCreate()
		{
			throw new Common.Exceptions.UseOfInvalidConstructorException(Type.SourceType);
		}

		/// <summary>
		/// Product and PriceList are protected and set only here, so a price never moves between
		/// lists or products.
		/// </summary>
		protected virtual void OnCreate(PriceList priceList, Product product)
		{
			base.OnCreate ();
			SetProtectedProperty ("PriceList", priceList);
			SetProtectedProperty ("Product", product);
		}
		
		#endregion

		#region Convertion

		/// <summary>
		/// Converts the <see cref="UnitPrice"/> from net price into gross price.
		/// </summary>
		/// <param name="zone">A <see cref="VatZone"/> to consider during conversion.</param>
		public virtual void ConvertToGrossPrice(VatZone zone)
		{
			ConvertToGrossPrice(zone, DateTime.Today);
		}

		/// <summary>
		/// Converts the <see cref="UnitPrice"/> from gross price into net price.
		/// </summary>
		/// <param name="zone">A <see cref="VatZone"/> to consider during conversion.</param>
		public virtual void ConvertToNetPrice(VatZone zone)
		{
			ConvertToNetPrice(zone, DateTime.Today);
		}

		/// <summary>
		/// Converts the <see cref="UnitPrice"/> from net price into gross price.
		/// </summary>
		/// <param name="zone">A <see cref="VatZone"/> to consider during conversion.</param>
		/// <param name="dateTime">A moment to take <see cref="VatCode"/> from.</param>
		public virtual void ConvertToGrossPrice(VatZone zone, DateTime dateTime)
		{
			// Price is replaced first, then the flag; the flag is protected and changes only
			// through these conversions. Converting an already gross price leaves the amount
			// unchanged.
			UnitPrice = GetGrossPrice(zone, dateTime);
			SetProtectedProperty("UnitPriceIsGross", true);
		}

		/// <summary>
		/// Converts the <see cref="UnitPrice"/> from gross price into net price.
		/// </summary>
		/// <param name="zone">A <see cref="VatZone"/> to consider during conversion.</param>
		/// <param name="dateTime">A moment to take <see cref="VatCode"/> from.</param>
		public virtual void ConvertToNetPrice(VatZone zone, DateTime dateTime)
		{
			UnitPrice = GetNetPrice(zone, dateTime);
			SetProtectedProperty("UnitPriceIsGross", false);
		}

		/// <summary>
		/// Converts the <see cref="UnitPrice"/> from net price into gross price without modification.
		/// </summary>
		/// <param name="zone">A <see cref="VatZone"/> to consider during conversion.</param>
		/// <returns>Converted price.</returns>
		public virtual decimal GetGrossPrice(VatZone zone)
		{
			return GetGrossPrice(zone, DateTime.Today);
		}

		/// <summary>
		/// Converts the <see cref="UnitPrice"/> from gross price into net price without modification.
		/// </summary>
		/// <param name="zone">A <see cref="VatZone"/> to consider during conversion.</param>
		/// <returns>Converted price.</returns>
		public virtual decimal GetNetPrice(VatZone zone)
		{
			return GetNetPrice(zone, DateTime.Today);
		}

		/// <summary>
		/// Converts the <see cref="UnitPrice"/> from net price into gross price without modification.
		/// </summary>
		/// <param name="zone">A <see cref="VatZone"/> to consider during conversion.</param>
		/// <param name="dateTime">A moment to take <see cref="VatCode"/> from.</param>
		/// <returns>Converted price.</returns>
		public virtual decimal GetGrossPrice(VatZone zone, DateTime dateTime)
		{
			if (zone == null) {
				throw new ArgumentNullException("zone");
			}
			// A product without a VAT group throws even when no conversion would be needed.
			if (Product.VatGroup == null) {
				throw new NoVatGroupDefinedException(this);
			}
			// Already gross: returned as is, no VAT lookup.
			if (UnitPriceIsGross) {
				return UnitPrice;
			}
			// The rate is the one valid on dateTime, so the same net price may convert differently
			// on different dates.
			VatCode code = VatService.GetCode(zone, Product.VatGroup, dateTime, false);
			return code.NetToGross(UnitPrice);
		}

		/// <summary>
		/// Converts the <see cref="UnitPrice"/> from gross price into net price without modification.
		/// </summary>
		/// <param name="zone">A <see cref="VatZone"/> to consider during conversion.</param>
		/// <param name="dateTime">A moment to take <see cref="VatCode"/> from.</param>
		/// <returns>Converted price.</returns>
		public virtual decimal GetNetPrice(VatZone zone, DateTime dateTime)
		{
			if (zone == null) {
				throw new ArgumentNullException("zone");
			}
			if (Product.VatGroup == null) {
				throw new NoVatGroupDefinedException(this);
			}
			// Already net: returned unchanged.
			if (!UnitPriceIsGross) {
				return UnitPrice;
			}
			var code = VatService.GetCode(zone, Product.VatGroup, dateTime, false);
			return code.GrossToNet(UnitPrice);
		}

		#endregion
	}
}
