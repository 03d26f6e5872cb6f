/*
 * Exception type for a view that cannot be found. The Type constructor inserts the view type into
 * the localized ViewNotFoundException text. The other constructors pass their arguments straight
 * to the shared base exception.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Exceptions
{
    [Serializable]
    public class ViewNotFoundException : GalsarixFakturaException
    {
        public ViewNotFoundException(Type viewType) : this(string.Format(Strings.ViewNotFoundException, viewType)){}
        public ViewNotFoundException(string message) : base(message) { }
        public ViewNotFoundException(string message, Exception innerException) : base(message, innerException) { }
        public ViewNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
