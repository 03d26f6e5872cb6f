using System.Runtime.CompilerServices;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel
{
	/// <summary>
	/// Represents <see cref="Reminder"/>
	/// </summary>
	public class ReminderWrapper : DocumentWrapper, IReminder
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ReminderWrapper"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReminderWrapper(EntityWrapperContext context, EntityBase source)
			: base(context, source)
		{
		}
		#endregion
	}
}
