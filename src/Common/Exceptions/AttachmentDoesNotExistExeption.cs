/*
 * FsException for an attachment that cannot be found. It adds no fields, so a handler gets only
 * the message and inner exception.
 */
using System;

namespace Alrato.Common.Exceptions
{
    [Serializable]
    public class AttachmentDoesNotExistExeption : FsException
    {
        public AttachmentDoesNotExistExeption()
        {
        }

        public AttachmentDoesNotExistExeption(string message) : base(message)
        {
        }

        public AttachmentDoesNotExistExeption(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
