/*
 * Reports that an entity cannot be changed because it is locked, either by a named document or
 * because it was already sent. Each message is a localized template filled with the entity's
 * string form and, for the document case, the document name.
 */
using System;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class ObjectIsLockedException : UserMessageException
    {
        public ObjectIsLockedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ObjectIsLockedException(EntityBase obj, string documentName)
            : base(string.Format(Strings.ObjectIsLockedByDocument, obj, documentName))
        {
        }

        public ObjectIsLockedException(EntityBase obj, SendProviderAction lastSendProviderAction)
            : base(string.Format(Strings.ObjectWasAlreadySent, obj))
        {
        }
    }
}
