/*
 * Hands out sequential numbers for documents and customers, skipping values already used in the
 * database. PeekNumber starts at the stored NextNumber and queries for objects of the given type
 * whose number field equals it, moving NextNumber forward until it finds a free value.
 * GetNextNumber then increments NextNumber once more to consume that value. Queries are limited to
 * the owning company profile when the owner is one. Usage holds flags telling which kinds of
 * entity a series may number, and the AllowUsage overloads check them.
 */
using System;
using System.Runtime.CompilerServices;
using Alrato.Data.Entities;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Helpers;
using DataObjects.NET.ObjectModel;
using Type = DataObjects.NET.ObjectModel.Type;

namespace Alrato.Ff.Core.Entities
{
    public abstract class NumberSeries : OwnedEntity 
    {
        #region Generated Properties
		[Length(60)]
		[Validator(typeof(DisallowLongerThan), 60)]
        public abstract string Name { get;  set; }
        public abstract int NextNumber { get; set;  }
        public abstract NumberSeriesType Usage { get; set; }
        #endregion
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int GetNextNumber(Type type, string numberField)
        {
            // Example: with NextNumber 5 and numbers 5 and 6 taken, PeekNumber advances NextNumber
            // to 7 and returns 7, and this line leaves it at 8.
            int next = PeekNumber(type, numberField);
            NextNumber = NextNumber + 1;
            return next;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int PeekNumber(Type type, string numberField)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (string.IsNullOrEmpty(numberField))
                throw new ArgumentNullException("numberField");

            int next = NextNumber;
            
            // The query text is built from the type's DbName and numberField in braces. When Owner
            // is a CompanyProfile, a filter on the CompanyProfile field with the owner's ID is
            // appended; otherwise the search covers every object of the type.
            Query query =
                Session.CreateQuery("Select " + type.DbName + " Where {" + numberField + "} = @nextNumber" +
                                    (Owner is CompanyProfile
                                         ? " and {CompanyProfile} = " + Owner.ID
                                         : string.Empty));
            query.Parameters.Add("@nextNumber", next);
            // Each hit advances the persisted NextNumber, so even a peek moves it past numbers
            // found in use; the loop stops at the first value with no match.
            while (query.ExecuteCount() > 0)
            {
                query.Parameters["@nextNumber"].Value = next = NextNumber = NextNumber + 1;
            }
            return next;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool NumberExists(Type type, string numberField, int number)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (string.IsNullOrEmpty(numberField))
                throw new ArgumentNullException("numberField");

            Query query =
                Session.CreateQuery("Select " + type.DbName + " Where {" + numberField + "} = @number" +
                                    (Owner is CompanyProfile
                                         ? " and {CompanyProfile} = " + Owner.ID
                                         : string.Empty));
            query.Parameters.Add("@number", number);
            // Counts matches instead of loading them; any count above zero means the number is in
            // use.
            return query.ExecuteCount() > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjectCollection<NumberSeries> collection, string name, NumberSeriesType usage, int nextNumber)
        {
            // The owner comes from the collection before the fields are set, and the series joins
            // the collection last.
            OnCreate((IDataObject) collection.Owner);
            Name = name;
            NextNumber = nextNumber;
            Usage = usage;
            collection.Add(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int GetNextCustomerNumber()
        {
            return GetNextNumber(Domain.Types[typeof(Customer)], "Number");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int PeekCustomerNumber()
        {
            return PeekNumber(Domain.Types[typeof(Customer)], "Number");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CustomerNumberExists(int number)
        {
            return NumberExists(Domain.Types[typeof(Customer)], "Number", number);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool AllowUsage(EntityBase entityBase)
        {
            // Maps the entity's runtime type to the flag it needs, and the first matching test
            // wins. A CancellationNote uses the Invoice flag, and any other entity, including
            // null, is refused.
            if (entityBase is Customer) return AllowUsage(NumberSeriesType.Customer);
            if (entityBase is Invoice) return AllowUsage(NumberSeriesType.Invoice);
            if (entityBase is CreditNote) return AllowUsage(NumberSeriesType.CreditNote);
            if (entityBase is SalesOrder) return AllowUsage(NumberSeriesType.SalesOrder);
            if (entityBase is Quote) return AllowUsage(NumberSeriesType.Quote);
            if (entityBase is Reminder) return AllowUsage(NumberSeriesType.Reminder);
            if (entityBase is DeliveryNote) return AllowUsage(NumberSeriesType.DeliveryNote);
            if (entityBase is Payment) return AllowUsage(NumberSeriesType.Payment);
            if (entityBase is Correction) return AllowUsage(NumberSeriesType.Correction);
            if (entityBase is CancellationNote) return AllowUsage(NumberSeriesType.Invoice);
            if (entityBase is CashDiscount) return AllowUsage(NumberSeriesType.CashDiscount);
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool AllowUsage(NumberSeriesType type)
        {
            // True only when every bit of type is set in Usage, so a combined type needs all of
            // its flags; e.g. a Usage holding Invoice and CreditNote allows either one.
            return (Usage & type) == type;
        }
    }
}
