// Stand-in for the error object of a Windows BITS job (IBackgroundCopyError): the failure of the
// last transfer attempt, turned into a BITS error context and HRESULT.
using System;
using System.IO;
using System.Net;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Service {
	public class BackgroundCopyError : IBackgroundCopyError {
		private readonly BG_ERROR_CONTEXT context;
		private readonly int code;
		private readonly string description;
		private readonly BackgroundCopyFile file;
		private readonly bool transient;

		internal BackgroundCopyError(Exception ex, BackgroundCopyFile file) {
			this.file = file;
			description = ex.Message;
			WebException web = ex as WebException;
			HttpWebResponse response = web == null ? null : web.Response as HttpWebResponse;
			if (response != null) {
				int status = (int)response.StatusCode;
				context = BG_ERROR_CONTEXT.BG_ERROR_CONTEXT_REMOTE_FILE;
				code = BackgroundCopyManager.BG_E_HTTP_ERROR_BASE | status;
				// A missing or refused file stays an error; a server in trouble may recover.
				transient = status >= 500 || status == 408;
				response.Close();
			}
			else if (web != null) {
				context = BG_ERROR_CONTEXT.BG_ERROR_CONTEXT_GENERAL_TRANSPORT;
				code = ex.HResult;
				transient = true;
			}
			else if (ex is NotSupportedException || ex is UriFormatException) {
				context = BG_ERROR_CONTEXT.BG_ERROR_CONTEXT_REMOTE_FILE;
				code = BackgroundCopyManager.BG_E_PROTOCOL_NOT_AVAILABLE;
			}
			else if (ex is IOException && !(ex is FileNotFoundException || ex is DirectoryNotFoundException)) {
				// A broken connection surfaces as IOException from the response stream.
				context = BG_ERROR_CONTEXT.BG_ERROR_CONTEXT_GENERAL_TRANSPORT;
				code = ex.HResult;
				transient = true;
			}
			else {
				context = BG_ERROR_CONTEXT.BG_ERROR_CONTEXT_LOCAL_FILE;
				code = ex.HResult;
			}
		}

		internal bool Transient { get { return transient; } }

		public void GetError(out BG_ERROR_CONTEXT pContext, out int pCode) {
			pContext = context;
			pCode = code;
		}

		public void GetFile(out IBackgroundCopyFile pVal) {
			if (file == null)
				throw BackgroundCopyManager.Error(BackgroundCopyManager.BG_E_ERROR_INFORMATION_UNAVAILABLE);
			pVal = file;
		}

		/// <summary>
		/// LanguageId is ignored and the exception's own message is returned, whereas BITS gives
		/// the description in the requested language.
		/// </summary>
		public void GetErrorDescription(uint LanguageId, out string pErrorDescription) {
			pErrorDescription = description;
		}

		/// <summary>
		/// These are fixed English texts whatever LanguageId asks for, unlike BITS, which localises
		/// them.
		/// </summary>
		public void GetErrorContextDescription(uint LanguageId, out string pContextDescription) {
			switch (context) {
				case BG_ERROR_CONTEXT.BG_ERROR_CONTEXT_REMOTE_FILE: pContextDescription = "The error occurred while the remote file was being processed."; break;
				case BG_ERROR_CONTEXT.BG_ERROR_CONTEXT_LOCAL_FILE: pContextDescription = "The error occurred while the local file was being processed."; break;
				default: pContextDescription = "The error occurred in the transport layer."; break;
			}
		}

		public void GetProtocol(out string pProtocol) {
			string remote = null;
			if (file != null)
				file.GetRemoteName(out remote);
			pProtocol = remote == null ? "" : new Uri(remote).Scheme;
		}
	}
}
