/*
 * Defines two exceptions for problems when opening the database that carry the user and machine
 * involved. Both derive from UserMessageException and pass their text to it. Each has a
 * convenience constructor, a pass-through constructor for an inner exception with a message and
 * format parameters, and the serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class DatabaseAlreadyOpenException : UserMessageException
    {
        /// <summary>
        /// Formats the localized template here with string.Format, with the user as argument 0 and
        /// the machine as argument 1, and hands the finished text to the base. A null user or
        /// machine becomes an empty text in its place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatabaseAlreadyOpenException(string user, string machine)
            : base(string.Format(Strings.DatabaseAlreadyOpenExceptionText, user, machine))
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatabaseAlreadyOpenException(Exception innerException, string message, params object[] parameters) : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatabaseAlreadyOpenException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class DatabaseWasNotClosedProperlyException : UserMessageException
    {
        /// <summary>
        /// Formats the same way as DatabaseAlreadyOpenException, but with its own localized
        /// template.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatabaseWasNotClosedProperlyException(string user, string machine)
            : base(string.Format(Strings.DatabaseWasNotClosedProperlyExceptionText, user, machine))
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatabaseWasNotClosedProperlyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatabaseWasNotClosedProperlyException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }
    }
}
