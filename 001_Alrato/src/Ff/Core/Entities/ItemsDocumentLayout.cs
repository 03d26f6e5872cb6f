/*
 * Adds nullable print and handling flags for item-based documents. Each flag has a read-only
 * Resolved property that looks the flag up through FallbackHelper.Get and turns a null result into
 * a fixed default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Web.Core;
using Alrato.Data;
using Alrato.Util;
using Alrato.Ff.Core.Services.Jobs;

namespace Alrato.Ff.Core.Entities
{
	public abstract class ItemsDocumentLayout: DocumentLayout
	{
		/// <summary>
		/// A null flag means no value is stored on this layout, and the matching Resolved property
		/// decides what it becomes.
		/// </summary>
		[Nullable]
		public abstract bool? PrintProductCode { get; set; }

		[Nullable]
		public abstract bool? PrintProductPosition { get; set; }

		[Nullable]
		public abstract bool? PrintProductQuantity { get; set; }

		[Nullable]
		public abstract bool? PrintProductUnit { get; set; }

		[Nullable]
		public abstract bool? PrintTotal { get; set; }

		[Nullable]
		public abstract bool? HandleVat{ get; set; }

		[Nullable]
		public abstract bool? PrintVat { get; set; }

		[Nullable]
		public abstract bool? HandleDiscount { get; set; }

		[Nullable]
		public abstract bool? PrintDiscount { get; set; }

		[Nullable]
		public abstract bool? HandleUnit { get; set; }

		[Nullable]
		public abstract bool? HandleDate { get; set; }

		[Nullable]
		public abstract bool? PrintDate { get; set; }

		[NotPersistent]
		public virtual bool PrintProductCodeResolved { get { return Resolve( l => l.PrintProductCode).GetValueOrDefault(false); } }

		[NotPersistent]
		public virtual bool PrintProductPositionResolved { get { return Resolve(l => l.PrintProductPosition).GetValueOrDefault(false); } }

		/// <summary>
		/// Quantity and total printing default to true when nothing resolves, while code, position
		/// and unit printing default to false.
		/// </summary>
		[NotPersistent]
		public virtual bool PrintProductQuantityResolved { get { return Resolve(l => l.PrintProductQuantity).GetValueOrDefault(true); } }

		[NotPersistent]
		public virtual bool PrintProductUnitResolved { get { return Resolve(l => l.PrintProductUnit).GetValueOrDefault(false); } }

		[NotPersistent]
		public virtual bool PrintTotalResolved { get { return Resolve(l => l.PrintTotal).GetValueOrDefault(true); } }

		/// <summary>
		/// The Handle flags (VAT, discount, date, unit) default to true and the Print flags to
		/// false. For example, an unset HandleVat resolves to true and an unset PrintVat to false.
		/// </summary>
		[NotPersistent]
		public virtual bool HandleVatResolved { get { return Resolve(l => l.HandleVat).GetValueOrDefault(true); } }

		[NotPersistent]
		public virtual bool PrintVatResolved { get { return Resolve(l => l.PrintVat).GetValueOrDefault(false); } }

		[NotPersistent]
		public virtual bool HandleDiscountResolved { get { return Resolve(l => l.HandleDiscount).GetValueOrDefault(true); } }

		[NotPersistent]
		public virtual bool PrintDiscountResolved { get { return Resolve(l => l.PrintDiscount).GetValueOrDefault(false); } }

		[NotPersistent]
		public virtual bool HandleDateResolved { get { return Resolve(l => l.HandleDate).GetValueOrDefault(true); } }

		/// <summary>
		/// PrintDatetResolved and PrintDateResolved both read PrintDate with default false, so they
		/// always return the same value.
		/// </summary>
		[NotPersistent]
		public virtual bool PrintDatetResolved { get { return Resolve(l => l.PrintDate).GetValueOrDefault(false); } }

		[NotPersistent]
		public virtual bool HandleUnitResolved { get { return Resolve(l => l.HandleUnit).GetValueOrDefault(true); } }

		[NotPersistent]
		public virtual bool PrintDateResolved { get { return Resolve(l => l.PrintDate).GetValueOrDefault(false); } }
		
		/// <summary>
		/// The Resolved properties use this instance helper. Its delegate is typed to this class so
		/// that selectors can reach the flags declared here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private T Resolve<T>(GetTypeMemberValueHandler<T, ItemsDocumentLayout> propertyHandler)
		{
			return FallbackHelper.Get<T, ItemsDocumentLayout>(this, propertyHandler);
		}

		/// <summary>
		/// A static form for callers that hold a layout reference. It passes the given object and
		/// selector to the same helper, with the type arguments inferred.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T Resolve<T>(ItemsDocumentLayout obj, GetTypeMemberValueHandler<T, ItemsDocumentLayout> propertyHandler)
		{
			return FallbackHelper.Get(obj, propertyHandler);
		}
	}
}
