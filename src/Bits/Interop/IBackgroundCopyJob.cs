/*
 * Declares the COM interface through which Job drives one BITS job. The runtime calls each method
 * through the vtable slot after IUnknown that matches its position here. Adding, removing or
 * reordering a declaration therefore sends every later call to the wrong native method. None is
 * marked PreserveSig, so a failing HRESULT reaches the caller as an exception rather than as a
 * return value.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using Alrato.Bits;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Interop {
    #region BITS
    /// <summary>
    /// A BITS transfer job. Bound by vtable slot like the other interfaces in RBits.cs, so the
    /// methods stay in the native order of IBackgroundCopyJob. A job starts suspended; Resume
    /// starts the transfer and Complete hands the transferred files over under their local names.
    /// </summary>
    [ComImport]
    [Guid("37668D37-507E-4160-9316-26306D150B12")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBackgroundCopyJob {
        /// <summary>
        /// SizeParamIndex = 0 makes the marshaller take the array length from cFileCount, so the
        /// count must match the array.
        /// </summary>
        void AddFileSet(UInt32 cFileCount, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] _BG_FILE_INFO[] pFileSet);
        /// <summary>
        /// The remote URL comes first here; Job.AddFile takes its arguments the other way round and
        /// swaps them when it calls this.
        /// </summary>
        void AddFile([MarshalAs(UnmanagedType.LPWStr)] string RemoteUrl, [MarshalAs(UnmanagedType.LPWStr)] string LocalName);
        /// <summary>
        /// Job.Files reads this enumerator one file at a time until Next fetches none.
        /// </summary>
        void EnumFiles([MarshalAs(UnmanagedType.Interface)] out IEnumBackgroundCopyFiles pEnum);
        void Suspend();
        void Resume();
        void Cancel();
        void Complete();
        void GetId(out Guid pVal);
        void GetType(out BG_JOB_TYPE pVal);
        void GetProgress(out _BG_JOB_PROGRESS pVal);
        void GetTimes(out _BG_JOB_TIMES pVal);
        void GetState(out BG_JOB_STATE pVal);
        void GetError([MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyError ppError);
        void GetOwner([MarshalAs(UnmanagedType.LPWStr)] out string pVal);
        void SetDisplayName([MarshalAs(UnmanagedType.LPWStr)] string Val);
        void GetDisplayName([MarshalAs(UnmanagedType.LPWStr)] out string pVal);
        /// <summary>
        /// Manager.CreateJob calls this right after the job is created.
        /// </summary>
        void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string Val);
        void GetDescription([MarshalAs(UnmanagedType.LPWStr)] out string pVal);
        void SetPriority(BG_JOB_PRIORITY Val);
        void GetPriority(out BG_JOB_PRIORITY pVal);
        void SetNotifyFlags(UInt32 Val);
        void GetNotifyFlags(out UInt32 pVal);
        void SetNotifyInterface([MarshalAs(UnmanagedType.IUnknown)] object Val);
        void GetNotifyInterface([MarshalAs(UnmanagedType.IUnknown)] out object pVal);
        /// <summary>
        /// The retry delay and the timeout below are both counted in seconds.
        /// </summary>
        void SetMinimumRetryDelay(UInt32 Seconds);
        void GetMinimumRetryDelay(out UInt32 Seconds);
        void SetNoProgressTimeout(UInt32 Seconds);
        void GetNoProgressTimeout(out UInt32 Seconds);
        void GetErrorCount(out UInt32 Errors);
        void SetProxySettings(BG_JOB_PROXY_USAGE ProxyUsage, [MarshalAs(UnmanagedType.LPWStr)] string ProxyList, [MarshalAs(UnmanagedType.LPWStr)] string ProxyBypassList);
        void GetProxySettings(out BG_JOB_PROXY_USAGE pProxyUsage, [MarshalAs(UnmanagedType.LPWStr)] out string pProxyList, [MarshalAs(UnmanagedType.LPWStr)] out string pProxyBypassList);
        void TakeOwnership();
    }
    #endregion
}
