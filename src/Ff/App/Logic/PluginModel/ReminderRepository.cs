using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="Reminder"/>
	/// </summary>
	public class ReminderRepository : DocumentRepository<IReminder, Reminder>, IReminderRepository
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ReminderRepository"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReminderRepository(PluginBridge bridge)
			: base(bridge) { }

		#endregion
	}
}
