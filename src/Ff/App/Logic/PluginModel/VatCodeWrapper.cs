using System.Runtime.CompilerServices;
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="Alrato.Ff.Core.Entities.VatCode"/>
	/// </summary>
	public class VatCodeWrapper : EntityWrapper, Api.IVatCode
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="VatCodeWrapper"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VatCodeWrapper(EntityWrapperContext context, Alrato.Ff.Core.Entities.EntityBase source)
			: base(context, source)
		{
		}

		#endregion

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>The source.</value>
		protected new Alrato.Ff.Core.Entities.VatCode Source
		{
			// The full namespace is used because Api.IVatCode shares the VatCode name; the cast
			// requires a VatCode source.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (Alrato.Ff.Core.Entities.VatCode)base.Source; }
		}

		#region IVatCode Members

		/// <summary>
		/// Gets the vat code name.
		/// </summary>
		/// <value></value>
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.Name; }
		}

		/// <summary>
		/// Gets the vat rate; a percentage decimal.
		/// </summary>
		/// <value>The vat rate.</value>
		public decimal Rate
		{
			// A percentage decimal, read-only for plugins; changes to rates are not exposed
			// through this wrapper.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.Rate; }
		}

		#endregion
	}
}
