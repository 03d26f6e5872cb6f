using System;
using Alrato.Data;

namespace Alrato.Ff.Core.Entities {
	/// <summary>
	/// Quote line. A line marked PossiblyRequired is shown on the quote but not counted in its
	/// total.
	/// </summary>
	[Serializable]
	[DataObjects.NET.Attributes.DisplayName("", "HL_Core_Entities2_QuoteItem")]
	[DataObjects.NET.Attributes.DisplayNamePlural("", "HL_Core_Entities2_QuoteItem")]
	[DataObjects.NET.Attributes.Namespace()]
	[DataObjects.NET.Attributes.Documentation(@"An item contains information about a product or service on a SalesDocument. This includes Text, Amount, AmountCredited, Price, Discount, Margin, VAT and more.
---
En Artikel innehåller information om en produkt eller tjänst på ett försäljningsdokument. Detta inkluderar text, antal, krediterat antal, pris, rabatt, marginal, moms med mera.")]
	[DataObjects.NET.Attributes.HierarchyRoot(typeof(DataObjects.NET.Multiple), InheritanceSchema = DataObjects.NET.InheritanceSchema.ClassTable)]
	[DataObjects.NET.Attributes.Index(@")
", ExcludeProperties = new string[] {
        "Document"})]
	public abstract class QuoteItem : SalesItem {
		
		/// <summary>
		/// Indicates whether an item is possibly required to be ordered by the customer (thus not included in the SalesOrders's total amount)
		/// </summary>
		[Caption("PossiblyRequired", "HL_Core_Entities12_QuoteItem_PossiblyRequired")]
		[Documentation("Indicates whether an item is possibly required to be ordered by the customer (thus not included in the SalesOrders's total amount)\r\n---\r" +
			"\nGer information om en artikel möjligen kommer att efterfrågas av kunden (och därmed inte inkluderas i den totala summan på ett SalesOrder)")]
		[DataObjects.NET.Attributes.Field(false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract bool PossiblyRequired {
			get;
			set;
		}
		
		/// <summary>
		/// See base class for documentation
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override decimal CalculateTotal (VatComponent conversionMode)
		{
			// An optional line adds nothing to the document total, whatever its price and
			// quantity.
			if(PossiblyRequired) {
				return 0M;
			}
			return base.CalculateTotal(conversionMode);
		}
		
		/// <summary>
		/// Default constructor. No initialization is done and this constructor should not be called by user code.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected QuoteItem()
		{
		}
	}
}
