using System.Runtime.CompilerServices;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="VatGroup"/>
	/// </summary>
	public class VatGroupWrapper : EntityWrapper, IVatGroup
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="VatGroupWrapper"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VatGroupWrapper(EntityWrapperContext context, EntityBase source)
			: base(context, source)
		{
		}

		#endregion

		#region IVatGroup Members

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value></value>
		public string Name
		{
			// Casts on each read because this class has no typed Source property; a non-VatGroup
			// source throws here.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return ((VatGroup)Source).Name; }
		}
		#endregion
	}
}
