using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Common.Exceptions;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents <see cref="VatCodeReference"/> entity.
	/// </summary>
	[Serializable]
	public abstract class VatCodeReference : EntityBase
	{
		#region Properties

		/// <summary>
		/// Gets the zone that contains the <see cref="Code"/>.
		/// </summary>
		/// <value>The zone.</value>
		[BlockDeletion]
		public abstract VatZone Zone { get; }

		/// <summary>
		/// Gets the group for which the <see cref="Code"/> is used.
		/// </summary>
		/// <value>The group.</value>
		[BlockDeletion]
		public abstract VatGroup Group { get; }

		/// <summary>
		/// Gets the code that is super ordinated to <see cref="VatGroup"/>.
		/// </summary>
		/// <value>The VAT code.</value>
		[BlockDeletion]
		public abstract VatCode Code { get; }

		/// <summary>
		/// Gets a value indicating whether this reference is custom.
		/// </summary>
		/// <value><c>true</c> if this reference is custom; otherwise, <c>false</c>.</value>
		public abstract bool IsCustom { get; }

		/// <summary>
		/// Gets or sets the date from which the reference is valid (inclusive).
		/// </summary>
		/// <value>The date from which the reference is valid (inclusive).</value>
		public abstract DateTime? ActiveFrom { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the date until the reference is valid (exclusive).
		/// </summary>
		/// <value>The date until the reference is valid (exclusive).</value>
		public abstract DateTime? ActiveUntil { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the <see cref="ActiveUntil"/> display value.
		/// This is <see cref="ActiveUntil"/> minus one day, i.e. the reference is valid until the end of the value's date.
		/// </summary>
		/// <value>The <see cref="ActiveUntil"/> display value.</value>
		[NotPersistent]
		public virtual DateTime? ActiveUntilDisplayValue
		{
			[CoverMethod]
			get { return ActiveUntil == null ? (DateTime?)null : ActiveUntil.Value.AddDays(-1); }

			[CoverMethod]
			set { ActiveUntil = value == null ? (DateTime?)null : value.Value.AddDays(1); }
		}

		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		/// <value>The comment.</value>
		[Length(1024)]
		public abstract string Comment { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the sales account.
		/// </summary>
		/// <value>The sales account.</value>
		[Nullable]
		public abstract string SalesAccount { get; [CoverMethod] set; }

		#endregion

		#region DataObject methods

		/// <summary>
		/// Determines whether the reference is active at the specified date.
		/// </summary>
		/// <param name="dateTime">The date flag.</param>
		/// <returns><c>true</c> if the reference is active at the specified date; otherwise, <c>false</c>.</returns>
		[CoverMethod]
		public virtual bool IsActiveAt(DateTime dateTime)
		{
			DateTime? from = ActiveFrom;
			DateTime? until = ActiveUntil;

			// From is inclusive and until exclusive; a missing bound is open, so with neither set
			// the reference is always active.
			return ((!from.HasValue) || (dateTime >= from.GetValueOrDefault())) && ((!until.HasValue) || (dateTime < until.GetValueOrDefault()));
		}

		/// <summary>
		/// Called when creating a new <see cref="VatCodeReference"/> within the specified arguments.
		/// </summary>
		/// <param name="zone">The zone.</param>
		/// <param name="group">The group.</param>
		/// <param name="code">The code.</param>
		/// <param name="isCustom">Determines whether this reference is a custom reference.</param>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="zone"/>, <paramref name="group"/> or <paramref name="code"/> is <see langword="null"/>.</exception>
		[CoverMethod]
		protected virtual void OnCreate(VatZone zone, VatGroup group, VatCode code, bool isCustom)
		{
			if (zone == null)
			{
				throw new ArgumentNullException("zone");
			}

			if (group == null)
			{
				throw new ArgumentNullException("group");
			}

			if (code == null)
			{
				throw new ArgumentNullException("code");
			}

			// Zone, Group, Code and IsCustom have only getters, so they can be set only here; both
			// dates stay unset, meaning always active.
			SetProtectedProperty("Zone", zone);
			SetProtectedProperty("Group", group);
			SetProtectedProperty("Code", code);
			SetProtectedProperty("IsCustom", isCustom);
		}

		/// <summary>
		/// Called when creating a new <see cref="VatCodeReference"/> within the specified arguments.
		/// </summary>
		/// <param name="zone">The zone.</param>
		/// <param name="group">The group.</param>
		/// <param name="code">The code.</param>
		/// <param name="activeFrom">The date from which the reference is active (inclusive).</param>
		/// <param name="activeUntil">The last date on which the reference is active (inclusive).</param>
		/// <param name="isCustom">Determines whether this reference is a custom reference.</param>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="zone"/>, <paramref name="group"/> or <paramref name="code"/> is <see langword="null"/>.</exception>
		[CoverMethod]
		protected virtual void OnCreate(VatZone zone, VatGroup group, VatCode code, DateTime? activeFrom, DateTime? activeUntil, bool isCustom)
		{
			if (zone == null)
			{
				throw new ArgumentNullException("zone");
			}

			if (group == null)
			{
				throw new ArgumentNullException("group");
			}

			if (code == null)
			{
				throw new ArgumentNullException("code");
			}


			SetProtectedProperty("Zone", zone);
			SetProtectedProperty("Group", group);
			SetProtectedProperty("Code", code);
			SetProperty("ActiveFrom", activeFrom);

			// The caller passes the last valid day inclusive; one day is added to store the
			// exclusive bound IsActiveAt expects.
			if (activeUntil != null)
			{
				activeUntil += TimeSpan.FromDays(1);
			}

			SetProperty("ActiveUntil", activeUntil);
			SetProtectedProperty("IsCustom", isCustom);
		}

		#endregion

		#region Framework methods

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="VatCodeReference"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="String"/> that represents the current <see cref="VatCodeReference"/>.
		/// </returns>
		[CoverMethod]
		public override string ToString()
		{
			// Null parts appear as empty text in the concatenation.
			return Zone + " / " + Group + ": " + Code;
		}

		#endregion
	}
}
