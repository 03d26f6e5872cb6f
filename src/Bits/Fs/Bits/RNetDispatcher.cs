using System;
using System.Linq;
using Alrato.Bits;
using Alrato.Bits.Interop;
using Alrato.Common.CommonService;
using Alrato.Common;

namespace Alrato.Bits.Fs.Bits {
	/// <summary>
	/// Managed names whose numbers equal the native BITS constants, so values convert directly.
	/// With job enumeration, 0 lists the current user's jobs and 1 lists all users' jobs.
	/// </summary>
	public enum JobType {
		CurrentUser = 0x00000000,
		AllUsers = 0x00000001,
	}

	public enum JobPriority {
		Foreground = 0x00000000, // BG_JOB_PRIORITY_FOREGROUND=0 No other higher-priority jobs interfere with the job.
		High = 0x00000001, // BG_JOB_PRIORITY_HIGH =1 No other normal-priority and low-priority jobs interfere, and if possible, the job should be transferred simultaneously with other high-priority jobs.
		Normal = 0x00000002, // BG_JOB_PRIORITY_NORMAL=2 No other low-priority jobs interfere, and if possible, the job should be transferred simultaneously with other normal-priority and high-priority jobs.
		Low= 0x00000003, // BG_JOB_PRIORITY_LOW = 3 Any other higher-priority jobs can interfere, and if possible, the job should be transferred after all other higher-priority jobs.
	}
	/// <summary>
	/// NoProxy makes the job bypass any proxy.
	/// </summary>
	public enum ProxyUsage {
		Preconfig = 0x00000000, // BG_JOB_PROXY_USAGE_PRECONFIG = 0 Use internet explorer proxy settings, if the proxy list is empty, auto-detect.
		NoProxy = 0x00000001,	// BG_JOB_PROXY_USAGE_NO_PROXY = 1
		Override = 0x00000002, // BG_JOB_PROXY_USAGE_OVERRIDE = 2 Use the proxy list that is specified, if the proxy list is empty, auto-detect
	}
	/// <summary>
	/// Combine members with bitwise OR, e.g. JobTransferred | JobError = 3. No member uses 0x4.
	/// </summary>
	[Flags]
	public enum NotificationTypes {
		JobTransferred = 0x00000001,    // BG_NOTIFY_JOB_TRANSFERRED=0x00000001 The job has transferred successfully.
		JobError = 0x00000002,  // BG_NOTIFY_JOB_ERROR=0x00000002 The job has encountered an unrecoverable error.
		JobModification = 0x00000008,    // BG_NOTIFY_JOB_MODIFICATION=0x00000008 The job has been modified.
	}
	/// <summary>
	/// Same numbering as BG_JOB_STATE, so both enums must stay in step. Errors is final, while
	/// TransientError may still recover.
	/// </summary>
	public enum JobState {
		Queued = 0x00000000,  // BG_JOB_STATE_QUEUED=0 The job is queued but has not started.
		Connecting = 0x00000001,  // BG_JOB_STATE_CONNECTING =1 BITS is connecting to the server or proxy.
		Transferring = 0x00000002,  // BG_JOB_STATE_TRANSFERRING=2 BITS is transferring the data for the job.
		Suspended = 0x00000003,  // BG_JOB_STATE_SUSPENDED=3 The job has been started but has been paused from progressing by the client-side application.
		Errors = 0x00000004,  // BG_JOB_STATE_ERROR=4 A permanent error occurred while BITS was transferring data for the job or while getting or setting the notification interface or progress structure. BITS will not progress job status from this state.
		TransientError = 0x00000005,  // BG_JOB_STATE_TRANSIENT_ERROR=5 A temporary error occurred while BITS was transferring data for the job or while getting or setting the notification interface or progress structure.
		Transferred = 0x00000006,  // BG_JOB_STATE_TRANSFERRED=6 BITS transferred all the files in the job.
		Acknowledged = 0x00000007,  // BG_JOB_STATE_ACKNOWLEDGED=7 The client has acknowledged that the files have been transferred. The jobs callback is called if the callback flags are set to report job transferred.
		Cancelled = 0x00000008,  // BG_JOB_STATE_CANCELLED=8 The client has canceled the job.
	}
}
