/*
 * Exception that carries the object that could not be deleted, held readonly and exposed as
 * Object. Callers may pass their own message, or let one be built from the object itself.
 */
using System;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class ObjectCannotBeDeletedException : FsException
	{
		private readonly object _object;

		public ObjectCannotBeDeletedException(object obj)
		{
			_object = obj;
		}

		public ObjectCannotBeDeletedException(object obj, string message) : base(message)
		{
			_object = obj;
		}

		public ObjectCannotBeDeletedException(object obj, string message, Exception innerException)
			: base(message, innerException)
		{
			_object = obj;
		}

		/// <summary>
		/// The message is the object's string form followed by " cannot be deleted". A null object
		/// concatenates as empty text, so the message then starts with a space.
		/// </summary>
		public ObjectCannotBeDeletedException(object obj, Exception innerException)
			: base(obj+" cannot be deleted", innerException)
		{
			_object = obj;
		}

		public object Object
		{
			get { return _object; }
		}
	}
}
