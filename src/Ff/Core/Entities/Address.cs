/*
 * Defines the persisted postal address shared by entity types that derive from it, and formats it
 * as multi-line or single-line text. Each creation overload sets every address field, and the
 * collection overload also adds the new address to its owner's collection. ToString builds the
 * text from the non-blank parts and places city and postal code in an order that depends on the
 * country. The AsString, AsLabel and AsOneLineLabel properties all derive from ToString. Typed
 * snapshot wrappers return the base snapshots as Address.
 */
using System;
using DataObjects.NET;
using Alrato.Data.Entities;
using DataObjects.NET.Attributes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Abstract class containing an address structure and functionality.	
    /// Typically used for for example Customers (inheriting from CustomerAddress).
    /// </summary>
    public abstract class Address 
        : SnapshotBase
    {

        [Nullable, Length(60)]
        public abstract string Address1 { get; set; }

        [Nullable, Length(60)]
        public abstract string Address2 { get; set; }

        [Nullable, Length(60)]
        public abstract string Address3 { get; set; }

        [Nullable, Length(60)]
        public abstract string City { get; set; }

        /// <summary>
        /// PostalCode is the only indexed address field and is capped at 10 characters.
        /// </summary>
        [Nullable, Indexed, Length(10)]
        public abstract string PostalCode { get; set; }

        [Nullable, Length(30)]
        public abstract string Country { get; set; }

        [Nullable, BlockDeletion]
        public abstract VatZone VatZone { get; set; }

        [Nullable, Length(60)]
        public abstract string Attn { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(IDataObject owner, string address1, string address2, string address3, string city, 
            string postalCode, string country, VatZone vatZone, string attn)
        {
            // Base initialisation with the owner runs before any field is assigned.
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
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjectCollection<Address> collection, string address1, string address2, string address3, string city,
            string postalCode, string country, VatZone vatZone, string attn)
        {
            // A null collection is rejected before any state is set, so no half-initialised
            // address is created.
            if(collection == null)
                throw new ArgumentNullException("collection");

            OnCreate(collection.Owner, address1, address2, address3, city,
                postalCode, country, vatZone, attn);
            // The address joins the collection only after all its fields are filled.
            collection.Add(this);
        }

        [NotPersistent]
        public virtual string AsString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ToString(); }
        }

        [NotPersistent]
        public virtual string AsLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ToString(); }
        }

        [NotPersistent]
        public virtual string AsOneLineLabel
        {
            // Gives the ToString text on one line, for example "Main St 1" + NewLine + "0150 Oslo"
            // becomes "Main St 1 0150 Oslo".
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ToString().Replace(Environment.NewLine, " "); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            var result = string.Empty;
            // Blank parts are skipped, and a newline is placed only when text already exists.
            // Example: Address1 "Main St 1", Address2 empty, postal code "0150", City "Oslo",
            // Country "Norway" gives three lines: "Main St 1", "0150 Oslo", "Norway".
            result = AppendAddressLine(this.Address1, result);
            result += AppendAddressLine(this.Address2, result);
            result += AppendAddressLine(this.Address3, result);

            // UK addresses put city and postal code on separate lines. Other addresses join them
            // as "postal code city" on one line.
            if (UseUKFormat())
            {
                result += AppendAddressLine(this.City, result);
                result += AppendAddressLine(this.PostalCode, result);
            }
            else
            {
                // If both parts are empty this is a single space, which AppendAddressLine treats
                // as blank and drops.
                result += AppendAddressLine(this.PostalCode + " " + this.City, result);
            }
            result += AppendAddressLine(this.Country, result);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UseUKFormat()
        {
            // Only the three spellings below count as UK. The match ignores case under the current
            // culture, so "Uk" or "united KINGDOM" also match.
            if (string.IsNullOrEmpty(this.Country))
                return false;
            if (this.Country.Equals("united kingdom", StringComparison.CurrentCultureIgnoreCase))
                return true;
            if (this.Country.Equals("U.K.", StringComparison.CurrentCultureIgnoreCase))
                return true;
            if (this.Country.Equals("uk", StringComparison.CurrentCultureIgnoreCase))
                return true;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AppendAddressLine(string s, string address)
        {
            // A null, empty or whitespace-only part adds nothing. The second argument is only
            // tested for length to decide on a leading newline; it is not concatenated. Callers
            // must append the return value themselves.
            if (String.IsNullOrEmpty(s) || s.Trim() == String.Empty)
                return String.Empty;
            if (address.Length > 0)
                return Environment.NewLine + s;
            return s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [TransactionalAttribute(TransactionMode.NoTransaction)]
        public new Address GetSnapshot()
        {
            // The base snapshot is cast, so a snapshot of a different type would throw
            // InvalidCastException here.
            return (Address)base.GetSnapshot();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [TransactionalAttribute(TransactionMode.NoTransaction)]
        public new Address CreatePrivateSnapshot()
        {
            return (Address)base.CreatePrivateSnapshot();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Address() { }
    }
}
