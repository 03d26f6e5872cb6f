using System;
using System.Runtime.CompilerServices;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;
using DateTime = System.DateTime;

namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="SalesItem"/>
	/// </summary>
	public class SalesItemWrapper : ItemWrapper, ISalesItem
	{

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="SalesItemWrapper"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SalesItemWrapper(EntityWrapperContext context, EntityBase source) : base(context, source)
		{
		}
		#endregion
		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>The source.</value>
		protected new SalesItem Source
		{
			// The cast fails if the base source is not a SalesItem, so this wrapper must only be
			// built over SalesItem entities.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (SalesItem)base.Source; }
		}
		#region ISalesItem Members

		/// <summary>
		/// Gets or sets the VAT group. Is <see langword="null"/> when the current item is a text item. 
		/// </summary>
		/// <value></value>
		public IVatGroup VatGroup
		{
			// Text items have no VAT group, so this passes through null from the source; the
			// context call receives that null.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Context.Get<VatGroupWrapper>(Source.VatGroup); }
			// The plugin-side wrapper is resolved back to the underlying VatGroup entity before it
			// is assigned.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { Source.VatGroup = Context.Resolve<VatGroup>(value); }
		}

		/// <summary>
		/// Gets the VAT code. Is <see langword="null"/> when the current item is a text item. 
		/// This code is calculated for the used <see cref="VatZone"/>.
		/// </summary>
		/// <value></value>
		public IVatCode VatCode
		{
			// Read-only here because the code depends on the VAT zone in use as well as the group.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Context.Get<VatCodeWrapper>(Source.VatCode); }
		}

		/// <summary>
		/// Gets or sets the discount. This value is a percentage decimal.
		/// </summary>
		/// <value>The discount.</value>
		public decimal Discount
		{
			// A percentage decimal, so callers must use the scale the source expects for every
			// discount they set.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.Discount; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { Source.Discount = value; }
		}

		/// <summary>
		/// Gets or sets the unit price net. This is always a net price; for both <see cref="VatMode.Net"/> 
		/// and <see cref="VatMode.Gross"/>.
		/// </summary>
		/// <value></value>
		public decimal UnitPriceNet
		{
			// Net and gross unit prices are separate settable values on the source; whether
			// setting one updates the other is left to SalesItem.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.UnitPriceNet; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { Source.UnitPriceNet = value; }
		}
		/// <summary>
		/// Gets or sets the unit price gross. This is always a gross price; for both <see cref="VatMode.Net"/> 
		/// and <see cref="VatMode.Gross"/>.
		/// </summary>
		/// <value></value>
		public decimal UnitPriceGross
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.UnitPriceGross; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { Source.UnitPriceGross = value; }
		}
		/// <summary>
		/// Gets the unit price vat.
		/// </summary>
		/// <value></value>
		public decimal UnitPriceVat
		{
			// Totals and VAT amounts are read-only because the source derives them rather than
			// taking them from plugins.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.UnitPriceVat; }
		}
		/// <summary>
		/// Gets the net total.
		/// </summary>
		/// <value></value>
		public decimal NetTotal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.NetTotal; }
		}
		/// <summary>
		/// Gets the gross total.
		/// </summary>
		/// <value></value>
		public decimal GrossTotal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.GrossTotal; }
		}
		/// <summary>
		/// Gets the vat total.
		/// </summary>
		/// <value></value>
		public decimal VatTotal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.VatTotal; }
		}
		/// <summary>
		/// Gets or sets the delivery / production date of this item.
		/// </summary>
		/// <value></value>
		public DateTime? ProductDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.ProductDate; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { Source.ProductDate = value; }
		}

		#endregion
	}
}
