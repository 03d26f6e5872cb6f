using System.Runtime.CompilerServices;
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="Alrato.Ff.Core.Entities.VatZone"/>
	/// </summary>
	public class VatZoneWrapper : EntityWrapper, IVatZone
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="VatZoneWrapper"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VatZoneWrapper(EntityWrapperContext context, Alrato.Ff.Core.Entities.EntityBase source)
			: base(context, source)
		{
		}
		#endregion


		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>The source.</value>
		protected new Alrato.Ff.Core.Entities.VatZone Source
		{
			// The full namespace is used because the Api namespace also has VAT zone types; the
			// cast requires a VatZone source.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (Alrato.Ff.Core.Entities.VatZone)base.Source; }
		}

		#region IVatZone Members

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value></value>
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Source.Name; }
		}
		#endregion
	}
}
