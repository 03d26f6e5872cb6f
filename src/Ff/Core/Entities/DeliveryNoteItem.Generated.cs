namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Collections.Generic;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;
	
	/// <summary>Doc comment for <see cref="DeliveryNoteItem"/></summary>
	public abstract class DeliveryNoteItem : Item {
		#region Type fields
		#endregion
		#region Fields
		private SalesOrderItem previousSource;
		#endregion



		#region Constructors
		#endregion



		#region Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSetProperty(string name, Culture culture, object value) {
			if (name=="Source") {
				previousSource = Source as SalesOrderItem;
			}
			base.OnSetProperty(name, culture, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, Culture culture, object value) {
			// When the item comes from a sales order item, a change of quantity or source makes
			// that order item recompute its outstanding amount; a changed source recounts the
			// order item it left as well. This happens before the base change handling.
			if (name=="Source" && previousSource != null) {
				if (previousSource != Source) {
					previousSource.UpdateOutstanding();
				}
				previousSource = null;
			}
			if (Source is SalesOrderItem) {
				if (name=="Quantity" || name=="Source") {
					((SalesOrderItem)Source).UpdateOutstanding();
				}
			}
			base.OnPropertyChanged(name, culture, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Item CopyTo(ItemsDocument targetParent, bool negatives) {
			var result = base.CopyTo(targetParent, negatives);
			// When the copy is a sales item and a product is set, its price is reloaded from the
			// product instead of keeping the copied price.
			if (result is SalesItem && Product != null) {
				((SalesItem)result).LoadPriceFromProduct(Product);
			}
			return result;
		}
		#endregion

		#region Object properties
		// Auto=Date
		// Generator:IUseFieldGenerator
		public abstract DateTime Date {
			get; set;
		}
		#endregion		
	}

}
