// Stand-in for the DataObjects.NET ORM: enums and small declarations the project's callers use.
using System;

namespace DataObjects.NET
{
    public enum TransactionMode
    {
        Default, Auto, None, No, NotAllowed, Disabled, Never, Ignored, Inherits,
        Required, TransactionRequired, Mandatory, ReuseExisting, ParticipantOrOwn,
        New, NewTransactionRequired, RequiresNew, CreateNested, Atomic, NoTransaction,
        ReadCommitted, ReadCommittedRetryRepeatableRead, MultiStepSave, MultiStepQuery, FailIfExists
    }

    public enum SqlType { Default, NVarChar, VarChar, VarCharMax, Text, NText, Html, Char, Guid, LongText, LongVarChar, Image }
    public enum InheritanceSchema { Default, ClassTable, SingleTable }
    public enum OnRemoveAction { Default, Deny, Clear, Cascade }
    public enum DataObjectState { New, Persistent, Modified, Removed }
    public enum DomainUpdateMode { None, UpdateSchema, UpdateSchemaWithHints, Recreate, Block }
    public enum DomainStatus { Created, Building, Ready, Failed }

    /// <summary>Which related objects a query loads with its results (all objects are in memory here).</summary>
    public enum MatchingPrefetchPathsBehavior { None, Cascade }

    [Flags]
    public enum QueryOptions
    {
        Default = 0, LoadOnDemand = 1, KeepLocked = 2, EnableQueryCachingGlobally = 4, FetchCollectionsAndRefsImmediatly = 8
    }

    /// <summary>Marker type for [HierarchyRoot(typeof(Multiple))]: several key columns.</summary>
    public sealed class Multiple { private Multiple() { } }


    public class SessionEventArgs : EventArgs
    {
        public SessionEventArgs(Session session) { Session = session; }
        public Session Session { get; private set; }
        public Domain Domain { get { return Session.Domain; } }
    }
    public delegate void SessionEventHandler(object sender, SessionEventArgs e);

    /// <summary>Quoting helper reached by Session.Utils / Domain.Utils.</summary>
    public class Utils
    {
        internal Utils() { }
        public string QuoteString(string value)
        {
            if (value == null) return "NULL";
            return "'" + value.Replace("'", "''") + "'";
        }
    }

    public class ObjectIntegrityException : Exception
    {
        public ObjectIntegrityException(string message) : base(message) { }
        public ObjectIntegrityException(string message, Exception inner) : base(message, inner) { }
    }
    public class ReferentialIntegrityViolationException : ObjectIntegrityException
    {
        public ReferentialIntegrityViolationException(string message) : base(message) { }
    }
}

namespace DataObjects.NET.Exceptions
{
    public class TransactionAbortedException : Exception
    {
        public TransactionAbortedException() : base("Transaction was aborted.") { }
        public TransactionAbortedException(string message) : base(message) { }
        public TransactionAbortedException(string message, Exception inner) : base(message, inner) { }
    }
    /// <summary>A reference property was set to its own object without [SelfReferenceAllowed].</summary>
    public class SelfReferenceException : Exception
    {
        public SelfReferenceException(string message) : base(message) { }
    }

    /// <summary>A transaction that is already committed or rolled back was used again.</summary>
    public class TransactionIsFinishedException : Exception
    {
        public TransactionIsFinishedException(string message) : base(message) { }
    }

    public class SecurityException : Exception
    {
        public SecurityException(string message) : base(message) { }
    }
}

namespace DataObjects.Net.Firebird
{
    /// <summary>Stand-in for the ORM's Firebird driver: the stand-in Domain speaks Firebird itself.</summary>
    public static class FirebirdDriver
    {
        public static void JustMakeSureThisTypeIsInitialized() { DataObjects.NET.Storage.FirebirdStore.EnsureDriverLoaded(); }
    }
}
