using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Common.Exceptions;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents a <see cref="VatCode"/> entity.
	/// </summary>
	[Serializable]
	public abstract class VatCode : EntityBase
	{
		#region Properties

		/// <summary>
		/// Gets the country where the vat code belongs to.
		/// </summary>
		/// <value>The country.</value>
		public abstract Country Country { get; }

		/// <summary>
		/// Gets the GUID that identifies the vat code.
		/// </summary>
		/// <value>The guid.</value>
		[SqlType(SqlType.Char, DriverTypes = "Firebird")]
		public abstract Guid Guid { get; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		[Translatable, Length(50), Nullable]
		public virtual string Name
		{
			[CoverMethod]
			get { return GetTranslatableProperty("Name"); }
			[CoverMethod]
			set { SetProperty("Name", value); }
		}

		/// <summary>
		/// Gets a value indicating whether this VAT code is custom.
		/// Custom VAT codes use a random <see cref="Guid"/>, have a name and can be deleted without restriction.
		/// Known codes (non-custom) like e.g. 'vat.de.full' use a predefined <see cref="Guid"/> and are protected from unallowed deletion.
		/// </summary>
		/// <value><c>true</c> if this VAT code is custom; otherwise, <c>false</c>.</value>
		public abstract bool IsCustom { get; }

		/// <summary>
		/// Gets or sets the VAT rate as a value between 0 (0%) and 1 (100%).
		/// </summary>
		/// <value>The VAT rate.</value>
		public abstract decimal Rate { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the VAT rate as a value 0-100 (%).
		/// </summary>
		/// <value>The VAT rate in percent.</value>
		[NotPersistent]
		public virtual decimal RatePercent
		{
			[CoverMethod]
			get { return Rate * 100m; }
			[CoverMethod]
			set { Rate = value / 100m; }
		}

		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		/// <value>The label.</value>
		[Length(200), Nullable]
		public abstract string Label { get; [CoverMethod] set; }

		/// <summary>
		/// Gets the references this code is used for.
		/// </summary>
		/// <value>The references.</value>
		[ItemType(typeof(VatCodeReference))]
		[PairTo(typeof(VatCodeReference), "Code")]
		public abstract DataObjectCollection<VatCodeReference> References { [CoverMethod] get; }

		/// <summary>
		/// Gets all VAT usages.
		/// </summary>
		/// <value>VAT usages.</value>
		public abstract DataObjects.NET.DataObjectCollection Usages { get; }

		#endregion

		#region DataObject methods

		/// <summary>
		/// Implements the logic that is executed when a new instance is created.
		/// </summary>
		/// <exception cref="UseOfInvalidConstructorException">If this overload is called.</exception>
		/// <seealso cref="DataObject.Create()"/>
		[CoverMethod]
		protected override void OnCreate()
		{
			// VatCode must be created with a country, name, guid and rate; the parameterless
			// creation path always throws.
			throw new UseOfInvalidConstructorException(Type.SourceType);
		}

		/// <summary>
		/// Called when creating a new <see cref="VatCode"/> within the specified <see cref="Country"/>.
		/// </summary>
		/// <param name="country">The country.</param>
		/// <param name="name">The name.</param>
		/// <param name="guid">The assured unique identifier in the specified <paramref name="country"/>.</param>
		/// <param name="rate">The VAT rate as a value from 0 (0%) to 1 (100%).</param>
		/// <param name="label">The label.</param>
		/// <param name="isCustom">Determines whether this VAT code is a custom code (see <see cref="IsCustom"/> for more information).</param>
		[CoverMethod]
		protected virtual void OnCreate(Country country, string name, Guid guid, decimal rate, string label, bool isCustom)
		{
			if (country == null)
			{
				throw new ArgumentNullException("country");
			}

			if (name == null)
			{
				throw new ArgumentNullException("name");
			}


			// Country, Guid and IsCustom have only getters, so they can be set only here through
			// protected properties.
			SetProtectedProperty("Country", country);
			SetProtectedProperty("Guid", guid);
			SetProtectedProperty("IsCustom", isCustom);

			Name = name;
			Rate = rate;
			Label = label;
		}

		/// <summary>
		/// Gets the security parent.
		/// </summary>
		/// <value>The security parent.</value>
		[CoverMethod]
		public override DataObject SecurityParent { get { return Session.GetService<SecurityService>().CountryContainer; } }

		#endregion

		#region Public methods

		/// <summary>
		/// Calculates the gross value from a net price.
		/// </summary>
		/// <param name="netPrice">The net price.</param>
		/// <returns>The gross price.</returns>
		[CoverMethod]
		public virtual decimal NetToGross(decimal netPrice)
		{
			// Example with Rate 0.19: 100.00 net gives 119.00 gross.
			return Calc.RoundMoney(netPrice * (1 + Rate));
		}

		/// <summary>
		/// Calculates the net value from a gross price.
		/// </summary>
		/// <param name="grossPrice">The gross price.</param>
		/// <returns>The net price.</returns>
		[CoverMethod]
		public virtual decimal GrossToNet(decimal grossPrice)
		{
			decimal netPrice = (grossPrice / (1 + Rate));

			// Results closer to zero than 0.01 are returned unrounded.
			if (Math.Abs(netPrice) < 0.01m)
			{
				return netPrice;
			}

			return Calc.RoundMoney(netPrice);
		}

		/// <summary>
		/// Calculates the VAT from the net value.
		/// </summary>
		/// <param name="netPrice">The net price.</param>
		/// <returns>The VAT value.</returns>
		[CoverMethod]
		public virtual decimal NetToVat(decimal netPrice)
		{
			return Calc.RoundMoney(netPrice * Rate);
		}

		/// <summary>
		/// Calculates the VAT from the gross value.</summary>
		/// <param name="grossPrice">The gross price.</param>
		/// <returns>The VAT value.</returns>
		[CoverMethod]
		public virtual decimal GrossToVat(decimal grossPrice)
		{
			// Example with Rate 0.19: 119.00 gross gives 19.00 VAT.
			return Calc.RoundMoney((grossPrice / (1 + Rate)) * Rate);
		}

		/// <summary>
		/// Calculates the net value from the VAT value.
		/// </summary>
		/// <param name="vat">The VAT.</param>
		/// <returns>The net price.</returns>
		[CoverMethod]
		public virtual decimal VatToNet(decimal vat)
		{
			// Zero VAT gives zero without dividing; any other VAT with a Rate of 0 throws
			// DivideByZeroException.
			return Calc.RoundMoney(vat == 0M ? 0M : vat / Rate);
		}

		/// <summary>
		/// Calculates the gross value from the VAT value.
		/// </summary>
		/// <param name="vat">The VAT value.</param>
		/// <returns>The gross price.</returns>
		[CoverMethod]
		public virtual decimal VatToGross(decimal vat)
		{
			// Example with Rate 0.19: 19.00 VAT gives 100.00 net plus 19.00, i.e. 119.00 gross.
			return Calc.RoundMoney(vat == 0M ? 0M : (vat / Rate) + vat);
		}

		#endregion

		#region Framework methods

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="VatCode"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="String"/> that represents the current <see cref="VatCode"/>.
		/// </returns>
		[CoverMethod]
		public override string ToString()
		{
			// The p format multiplies by 100, so a Rate of 0.19 prints as about 19 %.
			return string.Format("{0}: {1:p}", Name, Rate);
		}

		#endregion
	}
}
