using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="SalesOrder"/>
	/// </summary>
	public class SalesOrderRepository : DocumentRepository<ISalesOrder, SalesOrder>, ISalesOrderRepository
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="SalesOrderRepository"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SalesOrderRepository(PluginBridge bridge)
			: base(bridge) { }

		#endregion
	}
}
