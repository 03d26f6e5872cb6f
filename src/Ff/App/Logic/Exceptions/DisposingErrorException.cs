using System;
using Alrato.Ff.Core.Exceptions;
using System.Runtime.Serialization;

namespace Alrato.Ff.App.Logic.Exceptions
{
    /// <summary>
    /// Represents errors caused by disposing of instances that hold resources (<see cref="IDisposable"/> implementators).
    /// </summary>
    [Serializable]
    public partial class DisposingErrorException : GalsarixFakturaException
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so callers of Exceptions must
        /// allow for null.
        /// </summary>
        private readonly Exception[] exceptions;
        /// <summary>
        /// Also null after the parameterless constructor; set only through the other constructors
        /// or deserialization.
        /// </summary>
        private readonly Type type;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisposingErrorException"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DisposingErrorException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisposingErrorException"/> class.
        /// </summary>
        /// <param name="exceptions">Exceptions caused by disposing.</param>
        /// <param name="type">Type of the object disposing of which caused error.</param>
        /// <param name="format">A composite format string.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DisposingErrorException(Exception[] exceptions, Type type, string format)
            : this(exceptions, type, format, (Exception)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisposingErrorException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected DisposingErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Keys must match those written in GetObjectData, or deserialization throws because
            // the entry is missing.
            exceptions = (Exception[])info.GetValue("exceptions", typeof(Exception[]));
            // The Type is restored from the serialized entry, so the receiving side must be able
            // to load that type.
            type = (Type)info.GetValue("type", typeof(Type));
        }

        /// <summary>
        /// Gets exceptions caused by disposing.
        /// </summary>
        public Exception[] Exceptions
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return exceptions; }
        }

        /// <summary>
        /// Gets type of the objects, disposing of instances of which caused error.
        /// </summary>
        public Type Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return type; }
        }

        /// <summary>
        /// Sets the <see cref="SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes in first so message, inner exception and stack survive alongside the
            // extra fields.
            base.GetObjectData(info, context);
            // The element type is given explicitly so a null array still round-trips as
            // Exception[].
            info.AddValue("exceptions", exceptions, typeof(Exception[]));
            info.AddValue("type", type, typeof(Type));
        }
    }
}
