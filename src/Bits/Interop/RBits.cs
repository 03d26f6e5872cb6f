using System;
using System.Linq;
using System.Runtime.InteropServices;

using Alrato.Bits;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Interop {
    #region BITS
    /// <summary>
    /// The methods are bound by vtable slot, so their order must match the native interface
    /// exactly. Reordering, inserting or removing a method calls the wrong native function. Failed
    /// HRESULTs surface as COMException.
    /// </summary>
    [ComImport]
    [Guid("5CE34C0D-0DC9-4C1F-897C-DAA1B78CEE7C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBackgroundCopyManager {
        /// <summary>
        /// DisplayName is passed as a wide string. The new job's id and interface come back through
        /// the out parameters.
        /// </summary>
        void CreateJob([MarshalAs(UnmanagedType.LPWStr)] string DisplayName, BG_JOB_TYPE Type, out Guid pJobId, [MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyJob ppJob);
        void GetJob(ref Guid jobID, [MarshalAs(UnmanagedType.Interface)]out IBackgroundCopyJob ppJob);
        void EnumJobs(UInt32 dwFlags, [MarshalAs(UnmanagedType.Interface)] out IEnumBackgroundCopyJobs ppenum);
        /// <summary>
        /// hResult is marshaled as an HRESULT. LanguageId selects the language of the returned
        /// description.
        /// </summary>
        void GetErrorDescription([MarshalAs(UnmanagedType.Error)] Int32 hResult, UInt32 LanguageId, [MarshalAs(UnmanagedType.LPWStr)] out String pErrorDescription);
    }
    [ComImport]
    [Guid("97EA99C7-0186-4AD4-8DF9-C5B4E0ED6B22")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBackgroundCopyCallback {
        /// <summary>
        /// BITS calls into this interface, so an implementation must keep these three methods in
        /// this order.
        /// </summary>
        void JobTransferred([MarshalAs(UnmanagedType.Interface)] IBackgroundCopyJob pJob);
        void JobError([MarshalAs(UnmanagedType.Interface)] IBackgroundCopyJob pJob, [MarshalAs(UnmanagedType.Interface)] IBackgroundCopyError pError);
        void JobModification([MarshalAs(UnmanagedType.Interface)] IBackgroundCopyJob pJob, UInt32 dwReserved);
    }
    [ComImport]
    [Guid("01B7BD23-FB88-4A77-8490-5891D3E4653A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBackgroundCopyFile {
        void GetRemoteName([MarshalAs(UnmanagedType.LPWStr)] out string pVal);
        void GetLocalName([MarshalAs(UnmanagedType.LPWStr)] out string pVal);
        /// <summary>
        /// The struct layout must match the native progress structure, or the fields read garbage.
        /// </summary>
        void GetProgress(out _BG_FILE_PROGRESS pVal);
    }
    [ComImport]
    [Guid("19C613A0-FCB8-4F28-81AE-897C3D078F81")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBackgroundCopyError {
        /// <summary>
        /// pCode is marshaled as an HRESULT, and pContext tells which part of the transfer failed.
        /// </summary>
        void GetError(out BG_ERROR_CONTEXT pContext, [MarshalAs(UnmanagedType.Error)]out int pCode);
        void GetFile([MarshalAs(UnmanagedType.Interface)]out IBackgroundCopyFile pVal);
        void GetErrorDescription(UInt32 LanguageId, [MarshalAs(UnmanagedType.LPWStr)] out string pErrorDescription);
        void GetErrorContextDescription(UInt32 LanguageId, [MarshalAs(UnmanagedType.LPWStr)] out string pContextDescription);
        void GetProtocol([MarshalAs(UnmanagedType.LPWStr)] out string pProtocol);
    }
    [ComImport]
    [Guid("CA51E165-C365-424C-8D41-24AAA4FF3C40")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumBackgroundCopyFiles {
        /// <summary>
        /// Only one out element is declared, so celt must be 1 per call. pceltFetched of 0 marks
        /// the end of the list.
        /// </summary>
        void Next(UInt32 celt, [MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyFile rgelt, out UInt32 pceltFetched);
        void Skip(UInt32 celt);
        void Reset();
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumBackgroundCopyFiles ppenum);
        void GetCount(out UInt32 puCount);
    }
    [ComImport]
    [Guid("1AF4F612-3B71-466F-8F58-7B6F73AC57AD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumBackgroundCopyJobs {
        /// <summary>
        /// Same single-element rule as the file enumerator: call with celt 1 and stop when
        /// pceltFetched is 0.
        /// </summary>
        void Next(UInt32 celt, [MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyJob rgelt, out UInt32 pceltFetched);
        void Skip(UInt32 celt);
        void Reset();
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumBackgroundCopyJobs ppenum);
        void GetCount(out UInt32 puCount);
    }
    /// <summary>
    /// Two 32-bit halves of a 64-bit count of 100-nanosecond intervals since 1601. Combine them as
    /// ((ulong)dwHighDateTime &lt;&lt; 32) | dwLowDateTime, e.g. high 1 and low 0 give 4294967296.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _FILETIME {
        public UInt32 dwLowDateTime;
        public UInt32 dwHighDateTime;
    }
    public enum BG_ERROR_CONTEXT {
        BG_ERROR_CONTEXT_NONE = 0x00000000, // BG_ERROR_CONTEXT_NONE = 0x00000000 No context is available.
        BG_ERROR_CONTEXT_UNKNOWN = 0x00000001,  // BG_ERROR_CONTEXT_UNKNOWN The context is unknown.
        BG_ERROR_CONTEXT_GENERAL_QUEUE_MANAGER = 0x00000002,  // BG_ERROR_CONTEXT_GENERAL_QUEUE_MANAGER The error is a general queue manager error.
        BG_ERROR_CONTEXT_QUEUE_MANAGER_NOTIFICATION = 0x00000003,  // BG_ERROR_CONTEXT_QUEUE_MANAGER_NOTIFICATION The error occurred while processing a queue manager notification.
        BG_ERROR_CONTEXT_LOCAL_FILE = 0x00000004,  // BG_ERROR_CONTEXT_LOCAL_FILE The error is with the physical file.
        BG_ERROR_CONTEXT_REMOTE_FILE = 0x00000005,  // BG_ERROR_CONTEXT_REMOTE_FILE The error is with the URL of the file.
        BG_ERROR_CONTEXT_GENERAL_TRANSPORT = 0x00000006,  // BG_ERROR_CONTEXT_GENERAL_TRANSPORT The error is a general transport error.
    };
    /// <summary>
    /// Only the download job type is declared.
    /// </summary>
    public enum BG_JOB_TYPE {
        BG_JOB_TYPE_DOWNLOAD = 0x00000000,   // BG_JOB_TYPE_DOWNLOAD=0 The client-side application uses this job type to download files from a server to the local computer.
    };
    public enum BG_JOB_PRIORITY {
        BG_JOB_PRIORITY_FOREGROUND = 0x00000000, // BG_JOB_PRIORITY_FOREGROUND=0 No other higher-priority jobs interfere with the job.
        BG_JOB_PRIORITY_HIGH = 0x00000001, // BG_JOB_PRIORITY_HIGH =1 No other normal-priority and low-priority jobs interfere, and if possible, the job should be transferred simultaneously with other high-priority jobs.
        BG_JOB_PRIORITY_NORMAL = 0x00000002, // BG_JOB_PRIORITY_NORMAL=2 No other low-priority jobs interfere, and if possible, the job should be transferred simultaneously with other normal-priority and high-priority jobs.
        BG_JOB_PRIORITY_LOW = 0x00000003, // BG_JOB_PRIORITY_LOW = 3 Any other higher-priority jobs can interfere, and if possible, the job should be transferred after all other higher-priority jobs.
    }
    public enum BG_JOB_PROXY_USAGE {
        BG_JOB_PROXY_USAGE_PRECONFIG = 0x00000000, // BG_JOB_PROXY_USAGE_PRECONFIG = 0 Use IE settings and never override them. This is the default if you do not set any proxy settings.
        BG_JOB_PROXY_USAGE_NO_PROXY = 0x00000001,
        BG_JOB_PROXY_USAGE_OVERRIDE = 0x00000002, // BG_JOB_PROXY_USAGE_OVERRIDE = 2 Use the proxy list that is specified.
    }
    /// <summary>
    /// Both names are marshaled as pointers to wide strings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _BG_FILE_INFO {
        [MarshalAs(UnmanagedType.LPWStr)] public string RemoteName;
        [MarshalAs(UnmanagedType.LPWStr)] public string LocalName;
    }
    /// <summary>
    /// Pack 8 keeps the 64-bit counters aligned. 8 + 8 + 4 bytes are padded to 24. Completed is a
    /// Win32 BOOL, where nonzero means the file is done.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _BG_FILE_PROGRESS {
        public UInt64 BytesTotal;
        public UInt64 BytesTransferred;
        public Int32 Completed;
    }

    /// <summary>
    /// Three FILETIMEs of 8 bytes each, 24 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _BG_JOB_TIMES {
        public _FILETIME CreationTime;
        public _FILETIME ModificationTime;
        public _FILETIME TransferCompletionTime;
    }
    /// <summary>
    /// 8 + 8 + 4 + 4 bytes give 24 with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _BG_JOB_PROGRESS {
        public UInt64 BytesTotal;
        public UInt64 BytesTransferred;
        public UInt32 FilesTotal;
        public UInt32 FilesTransferred;
    }

    /// <summary>
    /// Mirrors JobState, so a change to one must be repeated in the other.
    /// </summary>
    public enum BG_JOB_STATE {
        BG_JOB_STATE_QUEUED = 0x00000000,  // BG_JOB_STATE_QUEUED=0 The job is queued but has not started.
        BG_JOB_STATE_CONNECTING = 0x00000001,  // BG_JOB_STATE_CONNECTING =1 BITS is connecting to the server or proxy.
        BG_JOB_STATE_TRANSFERRING = 0x00000002,  // BG_JOB_STATE_TRANSFERRING=2 BITS is transferring the data for the job.
        BG_JOB_STATE_SUSPENDED = 0x00000003,  // BG_JOB_STATE_SUSPENDED=3 The job has been started but has been paused from progressing by the client-side application.
        BG_JOB_STATE_ERROR = 0x00000004,  // BG_JOB_STATE_ERROR=4 A permanent error occurred while BITS was transferring data for the job or while getting or setting the notification interface or progress structure. BITS will not progress job status from this state.
        BG_JOB_STATE_TRANSIENT_ERROR = 0x00000005,  // BG_JOB_STATE_TRANSIENT_ERROR=5 A temporary error occurred while BITS was transferring data for the job or while getting or setting the notification interface or progress structure.
        BG_JOB_STATE_TRANSFERRED = 0x00000006,  // BG_JOB_STATE_TRANSFERRED=6 BITS transferred all the files in the job.
        BG_JOB_STATE_ACKNOWLEDGED = 0x00000007,  // BG_JOB_STATE_ACKNOWLEDGED=7 The client has acknowledged that the files have been transferred. The jobs callback is called if the callback flags are set to report job transferred.
        BG_JOB_STATE_CANCELLED = 0x00000008,  // BG_JOB_STATE_CANCELLED=8 The client has canceled the job.
    }
    #endregion
}
