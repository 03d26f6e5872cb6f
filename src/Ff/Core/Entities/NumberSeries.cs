using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.ObjectModel;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Number series for invoices, orders, quotes etc
    /// </summary>
    public abstract class NumberSeries 
        : OwnedEntity
    {
        [Validator(typeof(DataObjects.NET.Helpers.DisallowLongerThan), 60)]
        [Length(60)]
        public abstract string Name { get; set; }

        public abstract int NextNumber { get; set; }

        public abstract NumberSeriesType Usage { get; set; }

        #region Next(Peek)Number
        /// <summary>
        /// Gets next number to use and increases <see cref="NumberSeries.NextNumber"/>
        /// </summary>
        /// <param name="type">The type of object that is asking for the next number.</param>
        /// <returns>The next number to use.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int GetNextNumber(DataObjects.NET.ObjectModel.Type type, string numberField)
        {
            // Peeking may skip numbers that are already taken; the series moves one past the
            // number returned.
            int number = PeekNumber(type, numberField);
            NextNumber = NextNumber + 1;
            return number;
        }

        /// <summary>
        /// Represents a NumberSeries in use and counts all entities of same type as this number serie has the 'next number' stored.
        /// This to comply with Taxmen regulations of having unbreakable number series.
        /// </summary>
        /// <param name="type">Class type you want to preview next number of</param>
        /// <returns>The next number possible, not guaranteed for this type, but free to use</returns>
        /// <exception cref="ArgumentNullException"></exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int PeekNumber(DataObjects.NET.ObjectModel.Type type, string numberField)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (string.IsNullOrEmpty(numberField))
                throw new ArgumentNullException("numberField");

            // Unlike GetNextNumber, a peek can still raise NextNumber past numbers that are in
            // use.
            int number = this.NextNumber;

            // As a number series can be used accross company profiles 
            // check to see that number is indeed unique for this entity
            var query = Session.CreateQuery(
                String.Concat("Select ", type.DbName,
                " Where {", numberField, "} = " + "@nextNumber",
                ((Owner is CompanyProfile) ? (" and {CompanyProfile} = " + Owner.ID) : string.Empty)));
            query.Parameters.Add("@nextNumber", number);

            // Moves NextNumber forward while the number is taken. Example: with NextNumber 5 and 5
            // and 6 used, it returns 7 and NextNumber stays 7.
            while (query.ExecuteCount() > 0)
            {
                // Add number
                query.Parameters["@nextNumber"].Value = number = ++this.NextNumber;
            }
            return number;
        }

        /// <summary>
        /// Tells if certain number is in use already
        /// </summary>
        /// <param name="type">The type you wanna check in. F.eks. Invoice</param>
        /// <param name="number">Number you want to check for</param>
        /// <returns>true if used, false if free</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool NumberExists(DataObjects.NET.ObjectModel.Type type, string numberField, int number)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (string.IsNullOrEmpty(numberField))
                throw new ArgumentNullException("numberField");
                
            var query = Session.CreateQuery(
                String.Concat("Select ", type.DbName,
                " Where {", numberField, "} = " + "@number",
                ((Owner is CompanyProfile) ? (" and {CompanyProfile} = " + Owner.ID) : string.Empty)));
            query.Parameters.Add("@number", number);
            
            return query.ExecuteCount() > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjectCollection<NumberSeries> collection, string name,
            NumberSeriesType usage, int nextNumber)
        {
            OnCreate(collection.Owner);
            Name = name;
            NextNumber = nextNumber;
            Usage = usage;

            collection.Add(this);
        }

        /// <summary>
        /// Gets next number customer number to use and increases <see cref="Entities.NumberSeries.NextNumber"/>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int GetNextCustomerNumber()
        {
            return GetNextNumber(Domain.Types[typeof(Customer)], "Number");
        }

        /// <summary>
        /// Represents a NumberSeries in use and counts all entities of same type as this number serie has the 'next number' stored.
        /// This to comply with Taxmen regulations of having unbreakable number series.
        /// </summary>
        /// <returns>The next number possible, not guaranteed for this type, but free to use</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int PeekCustomerNumber()
        {
            return PeekNumber(Domain.Types[typeof(Customer)], "Number");
        }

        /// <summary>
        /// Tells if certain number is in use already
        /// </summary>
        /// <param name="number">Number you want to check for</param>
        /// <returns>true if used, false if free</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CustomerNumberExists(int number)
        {
            return NumberExists(Domain.Types[typeof(Customer)], "Number", number);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool AllowUsage(EntityBase entityBase)
        {
            if(entityBase is Customer)
                return AllowUsage(NumberSeriesType.Customer);
            if(entityBase is Invoice)
                return AllowUsage(NumberSeriesType.Invoice);
            if(entityBase is CreditNote)
                return AllowUsage(NumberSeriesType.CreditNote);
            if(entityBase is SalesOrder)
                return AllowUsage(NumberSeriesType.SalesOrder);
            if (entityBase is Quote)
                return AllowUsage(NumberSeriesType.Quote);
            if(entityBase is Reminder)
                return AllowUsage(NumberSeriesType.Reminder);
            if(entityBase is DeliveryNote)
                return AllowUsage(NumberSeriesType.DeliveryNote);
            if(entityBase is Payment)
                return AllowUsage(NumberSeriesType.Payment);
            if (entityBase is Correction)
                return AllowUsage(NumberSeriesType.Correction);
            // Cancellation notes use the invoice series, so they share its numbering.
            if (entityBase is CancellationNote)
                return AllowUsage(NumberSeriesType.Invoice);
            if (entityBase is Entities.CashDiscount)
                return AllowUsage(NumberSeriesType.CashDiscount);

            // Types not listed here may never use any number series.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool AllowUsage(NumberSeriesType type)
        {
            // Usage is treated as a set of flags; every flag in the requested type must be
            // present.
            return (this.Usage & type) == type;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected NumberSeries() { }
    }
}
