/*
 * Defines an exception whose user-facing message is always the localised CantConnectToFsException
 * text from Strings. A failure's cause can be attached as the inner exception, and the exception
 * can be rebuilt from serialized data.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
	/// <summary>
	/// The Serializable attribute and the (SerializationInfo, StreamingContext) constructor work
	/// together, so serialization round-trips restore the base state.
	/// </summary>
	[Serializable]
	public class CantConnectToFsException : UserMessageException
    {
        #region Конструкторы
		/// <summary>
		/// Конструктор исключения.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CantConnectToFsException() : base(Strings.CantConnectToFsException) {}

		/// <summary>
		/// Конструктор исключения.
		/// </summary>
		/// <param name="innerException">InnerException.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CantConnectToFsException(Exception innerException) : base(innerException, Strings.CantConnectToFsException) {}

		/// <summary>
		/// Такой конструктор необходим для десериализации объекта. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CantConnectToFsException(SerializationInfo info, StreamingContext context) : base(info, context) {}
        #endregion

    }
}
