using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace Alrato.Data.Exceptions {
	/// <summary>
	/// An exception that is best shown to the user due to its informational character.
	/// </summary>
    [Serializable]
	public class InformationalException : Exception {
		[MethodImpl (MethodImplOptions.NoInlining)]
		public InformationalException() {}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public InformationalException(string message) : base(message) {}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public InformationalException(string message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// The serialization constructor lets the exception cross remoting or serialization
		/// boundaries.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public InformationalException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
