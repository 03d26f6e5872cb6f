/*
 * Defines a serializable exception that signals a cancelled search; because it derives from
 * OperationCanceledException, any handler that catches that base type also catches it.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace Alrato.Data.Exceptions {
    [Serializable]
	public class SearchCancelledException : OperationCanceledException
    {
		[MethodImpl (MethodImplOptions.NoInlining)]
		public SearchCancelledException() {}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public SearchCancelledException(string message) : base(message) {}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public SearchCancelledException(string message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Deserialization constructor, used when a serialized instance of this exception is
		/// rebuilt.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public SearchCancelledException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
    
}
