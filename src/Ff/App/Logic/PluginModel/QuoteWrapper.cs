using System;
using System.Runtime.CompilerServices;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;
using DateTime = System.DateTime;


namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="Quote"/>
	/// </summary>
	public class QuoteWrapper : SalesDocumentWrapper, IQuote
	{

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="QuoteWrapper"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuoteWrapper(EntityWrapperContext context, EntityBase source) : base(context, source)
		{
		}
		#endregion

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>The source.</value>
		protected new Quote Source
		{
			// The cast fails with InvalidCastException if the base source is not a Quote, so this
			// wrapper must only be built over Quote entities.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (Quote)base.Source; }
		}
		#region IQuote Members

		/// <summary>
		/// Gets the delivery date.
		/// </summary>
		/// <value></value>
		public DateTime? DeliveryDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.DeliveryDate; }
		}
		/// <summary>
		/// Gets the delivery address.
		/// </summary>
		/// <value></value>
		public IAddress DeliveryAddress
		{
			// The entity's address goes through the context so plugins get an IAddress wrapper
			// rather than the entity itself.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Context.Get<IAddress>(Source.DeliveryAddress); }
		}
		#endregion
	}
}
