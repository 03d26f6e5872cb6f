// Results of the asynchronous calls of the proxy Common.cs (its On...OperationCompleted methods),
// in the form wsdl.exe gives them; the other ones are in CommonService.cs.
namespace Alrato.Common.CommonService {

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSendProvidersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Holds the values of the finished call as the proxy passed them. Only index 0, the return
        /// value, is ever read, and the same array is kept without a copy.
        /// </summary>
        private object[] results;

        /// <summary>
        /// The constructor is internal, so it is not part of the public surface. exception,
        /// cancelled and userState go to AsyncCompletedEventArgs, which exposes them as Error,
        /// Cancelled and UserState.
        /// </summary>
        internal GetSendProvidersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public SendProviderInfo[] Result {
            get {
                // Throws a TargetInvocationException that wraps Error when the call failed, or an
                // InvalidOperationException when it was cancelled. A handler should therefore test
                // Error and Cancelled before it reads Result.
                this.RaiseExceptionIfNecessary();
                // A null element casts to a null array; an element of any other type throws
                // InvalidCastException.
                return ((SendProviderInfo[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSendProvidersForCompanyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// Has the same fields and the same SendProviderInfo[] result as
        /// GetSendProvidersCompletedEventArgs, but it is a distinct type, so neither can be passed
        /// where the other is expected.
        /// </summary>
        internal GetSendProvidersForCompanyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public SendProviderInfo[] Result {
            get {
                // Result repeats this check on every access, so the exception is thrown on each
                // read, not only the first.
                this.RaiseExceptionIfNecessary();
                return ((SendProviderInfo[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAttachmentDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// userState is the object the caller supplied when it started the call. The base class
        /// hands it back unchanged, which lets a handler tell concurrent calls apart.
        /// </summary>
        internal GetAttachmentDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The byte array is returned as stored in results, so any change a caller makes to
                // it is seen by every later reader of Result.
                return ((byte[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUserAccountDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// The array is kept private, so callers reach the account data only through Result and its
        /// error check.
        /// </summary>
        private object[] results;

        internal GetUserAccountDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public UserAccountData Result {
            // DebuggerStepThrough on the class makes a debugger step over this getter, so a
            // failure surfaces at the code that reads Result.
            get {
                this.RaiseExceptionIfNecessary();
                // A null first element gives a null UserAccountData; an element of another type
                // throws InvalidCastException.
                return ((UserAccountData)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCompanyProfileDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Only element 0 is read, so any further elements in the array are ignored.
        /// </summary>
        private object[] results;

        internal GetCompanyProfileDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public CompanyProfileData Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Uses the same cast as CreateCompanyProfileCompletedEventArgs and
                // CreateCompanyProfileExCompletedEventArgs, which return the same
                // CompanyProfileData type.
                return ((CompanyProfileData)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCompanyProfileEmailAccountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// Nothing here checks results. An empty array fails only when Result indexes it, and then
        /// with IndexOutOfRangeException.
        /// </summary>
        internal GetCompanyProfileEmailAccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null string, so a caller can tell a missing value from an
                // empty string.
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsActivationCodeValidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal IsActivationCodeValidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                // A failed or cancelled call throws here, so a false returned below only ever
                // comes from a completed call.
                this.RaiseExceptionIfNecessary();
                // Unboxes the element, which must hold a boxed bool: null throws
                // NullReferenceException, and any other type throws InvalidCastException.
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CreateCompanyProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Set once by the constructor; no member writes it again.
        /// </summary>
        private object[] results;

        internal CreateCompanyProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public CompanyProfileData Result {
            // Each read of Result re-runs the check and the cast and returns the same object every
            // time.
            get {
                this.RaiseExceptionIfNecessary();
                return ((CompanyProfileData)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CreateCompanyProfileExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// Passes the same three values to the base constructor as every class here; only the type
        /// of Result sets these classes apart.
        /// </summary>
        internal CreateCompanyProfileExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public CompanyProfileData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CompanyProfileData)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAdditionalCompanyProfileSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Holds the raw return values; Result is the only typed view of them.
        /// </summary>
        private object[] results;

        internal GetAdditionalCompanyProfileSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public AdditionalCompanyProfileData Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast accepts an AdditionalCompanyProfileData or an instance of a subclass of
                // it; null passes through as null.
                return ((AdditionalCompanyProfileData)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AdditionalCompanyProfileSettingsExistsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// The constructor is internal, so code outside the assembly receives these objects rather
        /// than building them.
        /// </summary>
        internal AdditionalCompanyProfileSettingsExistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A boxed bool is required here as well; a null element throws
                // NullReferenceException rather than reading as false.
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CompareAdditionalCompanyProfileSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal CompareAdditionalCompanyProfileSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            // On a cancelled call, reading Result throws InvalidOperationException even when
            // results holds a value.
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ChangeCompanyProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// When both exception and cancelled are given, Result throws for the exception, because
        /// Error is checked before Cancelled.
        /// </summary>
        internal ChangeCompanyProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAvailableLicenseTemplatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Kept private, so callers reach the templates only through Result and its error check.
        /// </summary>
        private object[] results;

        internal GetAvailableLicenseTemplatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public LicenseTemplateData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast passes both a null and an empty array through unchanged, so a caller
                // that loops over the result must allow for null.
                return ((LicenseTemplateData[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateVatNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal UpdateVatNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The bool is unboxed from element 0 with no conversion, so a boxed int or string
                // throws InvalidCastException.
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateBillingEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// The arguments are stored as given; a null exception together with cancelled set to false
        /// marks a successful call.
        /// </summary>
        internal UpdateBillingEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                // Each read repeats the check and the unboxing and creates no new state.
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RequestLicenseExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal RequestLicenseExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public LicenseData Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the same LicenseData type as RequestLicenseCompletedEventArgs. The
                // object is the one held in results, so repeated reads return the same instance.
                return ((LicenseData)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RequestLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// exception is the error of the call, or null when the call succeeded; it becomes Error on
        /// the base class.
        /// </summary>
        internal RequestLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public LicenseData Result {
            // The TargetInvocationException thrown by the check keeps the service error as its
            // InnerException, the same object as Error.
            get {
                this.RaiseExceptionIfNecessary();
                return ((LicenseData)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HasInvoicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// With cancelled set to true, Result throws even if results holds a bool.
        /// </summary>
        internal HasInvoicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The value is unboxed without a null check, so a null element throws
                // NullReferenceException.
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HasOrdersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// Holds no state beyond results and the base values, and nothing changes after
        /// construction.
        /// </summary>
        internal HasOrdersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInvoicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// results may already hold the invoices when an exception is given. Result still throws,
        /// because the check runs before the cast.
        /// </summary>
        internal GetInvoicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public InvoiceData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An array cast: an InvoiceData[] passes, and so does an array of a subclass of
                // InvoiceData, through array covariance.
                return ((InvoiceData[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CreateUserAccountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal CreateUserAccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public UserAccountData Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Applies the same checks and cast as GetUserAccountDataCompletedEventArgs and
                // returns UserAccountData.
                return ((UserAccountData)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAllCountryDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// Private and never null-checked. Indexing a null results throws NullReferenceException,
        /// but only after the error and cancellation checks pass.
        /// </summary>
        internal GetAllCountryDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public CountryData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null CountryData array, not an empty one.
                return ((CountryData[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetProductReleaseDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        /// <summary>
        /// Like every constructor here, it stores results without inspecting them, so bad contents
        /// show up only when Result is read.
        /// </summary>
        internal GetProductReleaseDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public ProductReleaseData Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null ProductReleaseData; any other type throws
                // InvalidCastException.
                return ((ProductReleaseData)(this.results[0]));
            }
        }
    }
}
