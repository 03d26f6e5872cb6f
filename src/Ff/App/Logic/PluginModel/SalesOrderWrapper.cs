using System;
using System.Runtime.CompilerServices;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;
using DateTime = System.DateTime;

namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="SalesOrder"/>
	/// </summary>
	public class SalesOrderWrapper : SalesDocumentWrapper, ISalesOrder
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="SalesOrderWrapper"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SalesOrderWrapper(EntityWrapperContext context, EntityBase source)
			: base(context, source)
		{
		}

		#endregion
		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>The source.</value>
		protected new SalesOrder Source
		{
			// The cast fails if the base source is not a SalesOrder, so this wrapper must only be
			// built over SalesOrder entities.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (SalesOrder)base.Source; }
		}
		#region ISalesOrder Members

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
			// The address is handed out through the context so plugins get an IAddress wrapper,
			// not the entity.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Context.Get<IAddress>(Source.DeliveryAddress); }
		}
		#endregion
	}
}
