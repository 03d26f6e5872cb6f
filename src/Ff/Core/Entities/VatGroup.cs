using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Common.Exceptions;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents a <see cref="VatGroup"/> entity.
	/// </summary>
	[Serializable]
	public abstract class VatGroup : EntityBase
	{
		#region Properties

		/// <summary>
		/// Gets the country.
		/// </summary>
		/// <value>The country.</value>
		public abstract Country Country { get; }

		/// <summary>
		/// Gets the GUID that identifies the vat group.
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
		/// Gets a value indicating whether this VAT group is custom.
		/// Custom VAT groups use a random <see cref="Guid"/>, have a name and can be deleted without restriction.
		/// Known groups (non-custom) like e.g. 'vat.group.standard' use a predefined <see cref="Guid"/> and are protected from unallowed deletion.
		/// </summary>
		/// <value><c>true</c> if this VAT group is custom; otherwise, <c>false</c>.</value>
		public abstract bool IsCustom { get; }

		/// <summary>
		/// Gets the codes.
		/// </summary>
		/// <value>The codes.</value>
		[ItemType(typeof(VatCodeReference)), Contained(true)]
		[PairTo(typeof(VatCodeReference), "Group")]
		public abstract VatCodeReferenceCollection Codes { get; }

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
			// VatGroup must be created with a country, name and guid; the parameterless creation
			// path always throws.
			throw new UseOfInvalidConstructorException(Type.SourceType);
		}

		/// <summary>
		/// Called when creating a new <see cref="VatGroup"/> within the specified <see cref="Country"/>.
		/// This method uses the <paramref name="guid"/> unchecked! It must never fail!
		/// </summary>
		/// <param name="country">The country.</param>
		/// <param name="name">The name.</param>
		/// <param name="guid">The assured unique identifier in the specified <paramref name="country"/>.</param>
		/// <param name="isCustom">Determines whether this VAT group is a custom group (see <see cref="IsCustom"/> for more information).</param>
		[CoverMethod]
		protected virtual void OnCreate(Country country, string name, Guid guid, bool isCustom)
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

			// The base creation logic runs last, after the required properties are set.
			base.OnCreate();
		}

		/// <summary>
		/// Gets the security parent.
		/// </summary>
		/// <value>The security parent.</value>
		[CoverMethod]
		public override DataObject SecurityParent
		{
			get
			{
				// Security checks are disabled while reading Country, so resolving the security
				// parent does not itself need read access.
				using (CreateSecurityDisabler())
				{
					// A group without a country falls back to the shared country container.
					return (DataObject)Country ?? Session.GetService<SecurityService>().CountryContainer;
				}
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Gets the <see cref="VatCode"/> from a given <see cref="VatZone"/>.
		/// </summary>
		/// <param name="zone">The region.</param>
		/// <returns>The <see cref="VatCode"/>.</returns>
		[CoverMethod(Inline = true)]
		public virtual VatCode GetCode(VatZone zone)
		{
			// Uses today's date, so the returned code can change when a reference's validity
			// period starts or ends.
			return GetCode(zone, DateTime.Today);
		}

		/// <summary>
		/// Gets the <see cref="VatCode"/> from a given <see cref="VatZone"/> and a given date.
		/// </summary>
		/// <param name="zone">The region.</param>
		/// <param name="date">The date.</param>
		/// <returns>The <see cref="VatCode"/>.</returns>
		[CoverMethod(Inline = true)]
		public virtual VatCode GetCode(VatZone zone, DateTime date)
		{
			return VatService.GetCode(zone, this, date, false);
		}

		#endregion

		#region Framework methods

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		[CoverMethod]
		public override string ToString()
		{
			return Name;
		}

		#endregion
	}
}
