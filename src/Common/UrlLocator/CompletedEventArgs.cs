// Results of the asynchronous calls of the proxy UrlLocator (Reference.cs), in the form wsdl.exe
// gives them; IsSecuredCompletedEventArgs is in Reference.cs.
namespace Alrato.Common.UrlLocator {

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSecuredCommonUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Return values of the call. Result reads only element 0, as a string.
        /// </summary>
        private object[] results;

        internal GetSecuredCommonUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public string Result {
            get {
                // Throws if the call failed (the error wrapped in a TargetInvocationException) or
                // was cancelled (InvalidOperationException), so results is read only after a
                // successful call.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUnsecuredCommonUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetUnsecuredCommonUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Read only after the same failure and cancellation check as the secured variant,
                // and cast to string in the same way.
                return ((string)(this.results[0]));
            }
        }
    }
}
