/*
 * Models a postal address stored as a persistent entity that supports snapshots, and renders it as
 * multi-line text. The stored fields are abstract properties whose length and null rules come from
 * attributes. Two OnCreate overloads fill them, and one of them also adds the new address to a
 * collection whose owner becomes its owner. ToString builds the text one line at a time through
 * AppendAddressLine, choosing a UK or postcode-first layout from Country, and the three label
 * properties reuse that text. GetSnapshot and CreatePrivateSnapshot narrow the base snapshot
 * results to Address.
 */
using System;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
    public abstract class Address : SnapshotBase
    {
        #region Generated Properties
		[Length(60)]
		[Nullable]
		public abstract string Address1 { get; set; }
		[Length(60)]
		[Nullable]
		public abstract string Address2 { get; set; }
		[Nullable]
		[Length(60)]
		public abstract string Address3 { get; set; }
		[Length(60)]
		[Nullable]
		public abstract string City { get; set; }
		/// <summary>
		/// PostalCode is the only indexed field here and is limited to 10 characters, shorter than
		/// the 60 allowed for the street and city lines.
		/// </summary>
		[Indexed]
		[Nullable]
		[Length(10)]
		public abstract string PostalCode { get; set; }
		[Length(30)]
		[Nullable]
		public abstract string Country { get; set; }
		[BlockDeletion]
		[Nullable]
		public abstract VatZone VatZone { get; set; }
		[Length(60)]
		[Nullable]
		public abstract string Attn { get; set; }
        #endregion

        #region OnCreate

        /// <summary>
        /// Creates a new instance of <see cref="Alrato.Ff.Core.Entities.Address" />.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(IDataObject owner, string address1, string address2, string address3,
                                         string city, string postalCode, string country, VatZone vatZone, string attn)
        {
            // Base initialisation with the owner runs first; the fields are then assigned with no
            // checks, so null or empty values are stored as given.
            OnCreate(owner);

            Address1 = address1;
            Address2 = address2;
            Address3 = address3;
            City = city;
            PostalCode = postalCode;
            Country = country;
            VatZone = vatZone;
            Attn = attn;
        }

        /// <summary>
        /// Creates a new instance of <see cref="Alrato.Ff.Core.Entities.Address" />.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjectCollection<Address> collection, string address1, string address2, string address3,
                                         string city, string postalCode, string country, VatZone vatZone, string attn)
        {
            // Only collection is checked for null. The owner is taken from it, the fields are set
            // through the other overload, and the address is added to the collection last, once it
            // is filled.
            if (collection == null)
                throw new ArgumentNullException("collection");
            OnCreate((IDataObject) collection.Owner, address1, address2, address3, city, postalCode, country, vatZone, attn);
            collection.Add(this);
        }
        #endregion

        #region Not Persistent Properties
        [NotPersistent]
        public virtual string AsString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToString();
            }
        }

        [NotPersistent]
        public virtual string AsLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToString();
            }
        }

        [NotPersistent]
        public virtual string AsOneLineLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same text as ToString with each line break turned into a space, e.g. "Street 1"
                // and "Town" on two lines become "Street 1 Town".
                return ToString().Replace(Environment.NewLine, " ");
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // AppendAddressLine returns only the piece to add, so the first non-blank part never
            // starts with a line break and blank parts add nothing. Example: Street 1, Town, 1234,
            // UK gives the lines Street 1 / Town / 1234 / UK; with another country the lines are
            // Street 1 / 1234 Town / country.
            string address = string.Empty;
            address = AppendAddressLine(Address1, address);
            address += AppendAddressLine(Address2, address);
            address += AppendAddressLine(Address3, address);
            if (UseUKFormat())
            {
                address += AppendAddressLine(City, address);
                address += AppendAddressLine(PostalCode, address);
            }
            else
                address += AppendAddressLine(PostalCode + " " + City, address);
            address += AppendAddressLine(Country, address);
            return address;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UseUKFormat()
        {
            // Country is matched against three spellings with a current-culture, case-insensitive
            // comparison; a null, empty or any other country selects the postcode-first layout.
            if (string.IsNullOrEmpty(Country)) return false;
            if (Country.Equals("united kingdom", StringComparison.CurrentCultureIgnoreCase)) return true;
            if (Country.Equals("U.K.", StringComparison.CurrentCultureIgnoreCase)) return true;
            return Country.Equals("uk", StringComparison.CurrentCultureIgnoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AppendAddressLine(string s, string address)
        {
            // Null, empty or whitespace-only parts yield an empty string and so add no line;
            // otherwise a line break goes before s only when address already holds text.
            if (string.IsNullOrEmpty(s) || s.Trim() == string.Empty) return string.Empty;
            if (address.Length > 0)
                return Environment.NewLine + s;
            return s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public Address GetSnapshot()
        {
            // Narrows the base snapshot to Address; the cast throws if the base returns an object
            // of another type.
            return (Address)base.GetSnapshot();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public Address CreatePrivateSnapshot()
        {
            return (Address)base.CreatePrivateSnapshot();
        }
    }
}
