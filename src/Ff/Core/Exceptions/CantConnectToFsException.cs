using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
  /// <summary>
  /// The exception thrown any time when Galsarix tries to connect to database and server returns an error.
  /// </summary>
  /// <remarks>
  /// Complete.
  /// </remarks>
  [Serializable]
  public class CantConnectToFsException : UserMessageException
  {
    /// <summary>
    /// Default constructor.
    /// </summary>    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CantConnectToFsException() : base(Strings.CantConnectToFsException)
    {
    }

    /// <param name="innerException">Previously thrown, and caught exception.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CantConnectToFsException(System.Exception innerException)
      : base(innerException, Strings.CantConnectToFsException)
    {
    }

    /// <summary>
    /// Standard constructor for serializable exceptions.
    /// </summary>
    /// <param name="info">Serialization information.</param>
    /// <param name="context">Serialization context.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CantConnectToFsException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
