/*
 * User-facing exception whose only constructor passes the localized backup-tool-not-found text
 * from the Errors resources to UserMessageException.
 */
using System;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class BackupToolNotFoundException : UserMessageException
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BackupToolNotFoundException() : base(Errors.BackupToolNotFound)
        {
        }
    }
}
