using System;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Event args describing creation of a new object.
	/// </summary>
	/// <typeparam name="T">Type of the created object.</typeparam>
	public class ObjectCreatedEventArgs <T> : EventArgs
	{

		/// <summary>
		/// The created object.
		/// </summary>
		public T Object
		{
			get;
			private set;
		}

		/// <summary>
		/// Object is only set here, so the created object stays fixed for the lifetime of the event
		/// args.
		/// </summary>
		public ObjectCreatedEventArgs (T @object)
		{
			Object = @object;
		}
	}
}
