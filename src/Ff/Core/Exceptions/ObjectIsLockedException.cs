/*
 * User-facing exception for an entity that cannot be changed, with each constructor choosing a
 * different localized message about locking or sending.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class ObjectIsLockedException : UserMessageException
    {
        public ObjectIsLockedException(EntityBase obj)
            : base(Strings.ObjectIsLocked, obj)
        {
        }

        public ObjectIsLockedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The overload is chosen by signature alone: this one always uses the date-mismatch
        /// message, whatever isDateDifferent holds.
        /// </summary>
        public ObjectIsLockedException(EntityBase obj, bool isDateDifferent)
            : base(Strings.ErrorDateDifferentThanWhenLocked, obj) { }

        /// <summary>
        /// The entity and the locking document's name are formatted into
        /// Strings.ObjectIsLockedByDocument here, before reaching the base.
        /// </summary>
        public ObjectIsLockedException(EntityBase obj, string documentName)
            : base(string.Format(Strings.ObjectIsLockedByDocument, obj, documentName)) { }

        /// <summary>
        /// The already-sent message is formatted with the entity only.
        /// </summary>
        public ObjectIsLockedException(EntityBase obj, SendProviderAction lastSendProviderAction)
            : base(string.Format(Strings.ObjectWasAlreadySent, obj)) { }
    }
}
