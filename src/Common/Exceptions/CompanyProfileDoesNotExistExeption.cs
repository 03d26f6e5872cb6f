/*
 * FsException for a company profile that cannot be found. It adds no fields, so a handler gets
 * only the message and inner exception.
 */
using System;

namespace Alrato.Common.Exceptions
{
    [Serializable]
    public class CompanyProfileDoesNotExistExeption : FsException
    {
        public CompanyProfileDoesNotExistExeption()
        {
        }
        public CompanyProfileDoesNotExistExeption(string message) : base(message)
        {
        }
        public CompanyProfileDoesNotExistExeption(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
