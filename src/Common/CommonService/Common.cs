namespace Alrato.Common.CommonService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CommonSoap", Namespace="http://pridelin.com/Services/Common")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataObjectWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SalesDocumentInfo))]
    public class Common : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetSendProvidersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSendProvidersForCompanyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendBatchOperationCompleted;

        private System.Threading.SendOrPostCallback GetAttachmentDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExposeTypesMethodOperationCompleted;

        private System.Threading.SendOrPostCallback GetUserAccountDataOperationCompleted;

        private System.Threading.SendOrPostCallback GetCompanyProfileDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyProfileEmailAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsActivationCodeValidOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateCompanyProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateCompanyProfileExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterAdditionalCompanyProfileSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAdditionalCompanyProfileSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterAdditionalCompanyProfileSettingsGdprOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAdditionalCompanyProfileSettingsGdprOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAdditionalCompanyProfileSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AdditionalCompanyProfileSettingsExistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompareAdditionalCompanyProfileSettingsOperationCompleted;

        private System.Threading.SendOrPostCallback ChangeCompanyProfileOperationCompleted;

        private System.Threading.SendOrPostCallback GetAvailableLicenseTemplatesOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateVatNumberOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateBillingEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestLicenseExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasInvoicesOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInvoicesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PasswordForgottenOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateUserAccountOperationCompleted;

        private System.Threading.SendOrPostCallback GetAllCountryDataOperationCompleted;

        private System.Threading.SendOrPostCallback GetProductReleaseDataOperationCompleted;

        private System.Threading.SendOrPostCallback GetProductMessagesOperationCompleted;

        private System.Threading.SendOrPostCallback GetCustomerMessagesOperationCompleted;

        private System.Threading.SendOrPostCallback GetCountryDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendEmailOperationCompleted;

        private System.Threading.SendOrPostCallback AreCredentialsValidOperationCompleted;

        private System.Threading.SendOrPostCallback RegisterErrorOperationCompleted;

        private System.Threading.SendOrPostCallback GetDatabaseDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListDatabasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDatabaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDatabasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDatabaseOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public Common() {
            this.Url = "https://services.pridelin.example/v1/Services/Common.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        #region Properties
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        #endregion


        #region events

        #region GetSendProviders
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetSendProviders", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SendProviderInfo [] GetSendProviders(Credentials credentials) {
            object[] results = this.Invoke("GetSendProviders", new object[] {
                        credentials});
            return ((SendProviderInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSendProvidersAsync(Credentials credentials) {
            this.GetSendProvidersAsync(credentials, null);
        }
        
        /// <remarks/>
        public void GetSendProvidersAsync(Credentials credentials, object userState) {
            if ((this.GetSendProvidersOperationCompleted == null)) {
                this.GetSendProvidersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSendProvidersOperationCompleted);
            }
            this.InvokeAsync("GetSendProviders", new object[] {
                        credentials}, this.GetSendProvidersOperationCompleted, userState);
        }
        
        private void OnGetSendProvidersOperationCompleted(object arg) {
            if ((this.GetSendProvidersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSendProvidersCompleted(this, new GetSendProvidersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetSendProvidersCompletedEventHandler GetSendProvidersCompleted;
        #endregion

        #region GetSendProvidersForCompany
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetSendProvidersForCompany", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SendProviderInfo [] GetSendProvidersForCompany(Credentials credentials, int companyProfileNumber) {
            object[] results = this.Invoke("GetSendProvidersForCompany", new object[] {
                        credentials,
                        companyProfileNumber});
            return ((SendProviderInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSendProvidersForCompanyAsync(Credentials credentials, int companyProfileNumber) {
            this.GetSendProvidersForCompanyAsync(credentials, companyProfileNumber, null);
        }
        
        /// <remarks/>
        public void GetSendProvidersForCompanyAsync(Credentials credentials, int companyProfileNumber, object userState) {
            if ((this.GetSendProvidersForCompanyOperationCompleted == null)) {
                this.GetSendProvidersForCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSendProvidersForCompanyOperationCompleted);
            }
            this.InvokeAsync("GetSendProvidersForCompany", new object[] {
                        credentials,
                        companyProfileNumber}, this.GetSendProvidersForCompanyOperationCompleted, userState);
        }
        
        private void OnGetSendProvidersForCompanyOperationCompleted(object arg) {
            if ((this.GetSendProvidersForCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSendProvidersForCompanyCompleted(this, new GetSendProvidersForCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetSendProvidersForCompanyCompletedEventHandler GetSendProvidersForCompanyCompleted;
        #endregion

        #region SendBatch
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/SendBatch", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendBatch(Credentials credentials, BatchInfo batch) {
            this.Invoke("SendBatch", new object[] {
                        credentials,
                        batch});
        }
        
        /// <remarks/>
        public void SendBatchAsync(Credentials credentials, BatchInfo batch) {
            this.SendBatchAsync(credentials, batch, null);
        }
        
        /// <remarks/>
        public void SendBatchAsync(Credentials credentials, BatchInfo batch, object userState) {
            if ((this.SendBatchOperationCompleted == null)) {
                this.SendBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendBatchOperationCompleted);
            }
            this.InvokeAsync("SendBatch", new object[] {
                        credentials,
                        batch}, this.SendBatchOperationCompleted, userState);
        }
        
        private void OnSendBatchOperationCompleted(object arg) {
            if ((this.SendBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendBatchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SendBatchCompletedEventHandler SendBatchCompleted;
        #endregion

        #region GetAttachmentData
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetAttachmentData", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetAttachmentData(Credentials credentials, int companyProfileNumber, string id) {
            object[] results = this.Invoke("GetAttachmentData", new object[] {
                        credentials,
                        companyProfileNumber,
                        id});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAttachmentDataAsync(Credentials credentials, int companyProfileNumber, string id) {
            this.GetAttachmentDataAsync(credentials, companyProfileNumber, id, null);
        }
        
        /// <remarks/>
        public void GetAttachmentDataAsync(Credentials credentials, int companyProfileNumber, string id, object userState) {
            if ((this.GetAttachmentDataOperationCompleted == null)) {
                this.GetAttachmentDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAttachmentDataOperationCompleted);
            }
            this.InvokeAsync("GetAttachmentData", new object[] {
                        credentials,
                        companyProfileNumber,
                        id}, this.GetAttachmentDataOperationCompleted, userState);
        }
        
        private void OnGetAttachmentDataOperationCompleted(object arg) {
            if ((this.GetAttachmentDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAttachmentDataCompleted(this, new GetAttachmentDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetAttachmentDataCompletedEventHandler GetAttachmentDataCompleted;
        #endregion

        #region SaveAttachment
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/SaveAttachment", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveAttachment(Credentials credentials, int companyProfileNumber, FileInfo attachment, string id) {
            this.Invoke("SaveAttachment", new object[] {
                        credentials,
                        companyProfileNumber,
                        attachment,
                        id});
        }
        
        /// <remarks/>
        public void SaveAttachmentAsync(Credentials credentials, int companyProfileNumber, FileInfo attachment, string id) {
            this.SaveAttachmentAsync(credentials, companyProfileNumber, attachment, id, null);
        }
        
        /// <remarks/>
        public void SaveAttachmentAsync(Credentials credentials, int companyProfileNumber, FileInfo attachment, string id, object userState) {
            if ((this.SaveAttachmentOperationCompleted == null)) {
                this.SaveAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveAttachmentOperationCompleted);
            }
            this.InvokeAsync("SaveAttachment", new object[] {
                        credentials,
                        companyProfileNumber,
                        attachment,
                        id}, this.SaveAttachmentOperationCompleted, userState);
        }
        
        private void OnSaveAttachmentOperationCompleted(object arg) {
            if ((this.SaveAttachmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveAttachmentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SaveAttachmentCompletedEventHandler SaveAttachmentCompleted;
        #endregion

        #region ExposeTypesMethod
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/ExposeTypesMethod", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExposeTypesMethod(DirectDebitPayment ddp, CurrencyData currency) {
            this.Invoke("ExposeTypesMethod", new object[] {
                        ddp,
                        currency});
        }
        
        /// <remarks/>
        public void ExposeTypesMethodAsync(DirectDebitPayment ddp, CurrencyData currency) {
            this.ExposeTypesMethodAsync(ddp, currency, null);
        }
        
        /// <remarks/>
        public void ExposeTypesMethodAsync(DirectDebitPayment ddp, CurrencyData currency, object userState) {
            if ((this.ExposeTypesMethodOperationCompleted == null)) {
                this.ExposeTypesMethodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExposeTypesMethodOperationCompleted);
            }
            this.InvokeAsync("ExposeTypesMethod", new object[] {
                        ddp,
                        currency}, this.ExposeTypesMethodOperationCompleted, userState);
        }
        
        private void OnExposeTypesMethodOperationCompleted(object arg) {
            if ((this.ExposeTypesMethodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExposeTypesMethodCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event ExposeTypesMethodCompletedEventHandler ExposeTypesMethodCompleted;
        #endregion
        
        #region GetUserAccountData
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetUserAccountData", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserAccountData GetUserAccountData(Credentials credentials) {
            object[] results = this.Invoke("GetUserAccountData", new object[] {
                        credentials});
            return ((UserAccountData)(results[0]));
        }
        
        /// <remarks/>
        public void GetUserAccountDataAsync(Credentials credentials) {
            this.GetUserAccountDataAsync(credentials, null);
        }
        
        /// <remarks/>
        public void GetUserAccountDataAsync(Credentials credentials, object userState) {
            if ((this.GetUserAccountDataOperationCompleted == null)) {
                this.GetUserAccountDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserAccountDataOperationCompleted);
            }
            this.InvokeAsync("GetUserAccountData", new object[] {
                        credentials}, this.GetUserAccountDataOperationCompleted, userState);
        }
        
        private void OnGetUserAccountDataOperationCompleted(object arg) {
            if ((this.GetUserAccountDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserAccountDataCompleted(this, new GetUserAccountDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetUserAccountDataCompletedEventHandler GetUserAccountDataCompleted;
        #endregion

        #region GetCompanyProfileData
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetCompanyProfileData", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CompanyProfileData GetCompanyProfileData(Credentials credentials, int companyProfileNumber) {
            object[] results = this.Invoke("GetCompanyProfileData", new object[] {
                        credentials,
                        companyProfileNumber});
            return ((CompanyProfileData)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompanyProfileDataAsync(Credentials credentials, int companyProfileNumber) {
            this.GetCompanyProfileDataAsync(credentials, companyProfileNumber, null);
        }
        
        /// <remarks/>
        public void GetCompanyProfileDataAsync(Credentials credentials, int companyProfileNumber, object userState) {
            if ((this.GetCompanyProfileDataOperationCompleted == null)) {
                this.GetCompanyProfileDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyProfileDataOperationCompleted);
            }
            this.InvokeAsync("GetCompanyProfileData", new object[] {
                        credentials,
                        companyProfileNumber}, this.GetCompanyProfileDataOperationCompleted, userState);
        }
        
        private void OnGetCompanyProfileDataOperationCompleted(object arg) {
            if ((this.GetCompanyProfileDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompanyProfileDataCompleted(this, new GetCompanyProfileDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetCompanyProfileDataCompletedEventHandler GetCompanyProfileDataCompleted;
        #endregion

        #region GetCompanyProfileEmailAccount
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetCompanyProfileEmailAccount", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCompanyProfileEmailAccount(Credentials credentials, int companyProfileNumber) {
            object[] results = this.Invoke("GetCompanyProfileEmailAccount", new object[] {
                        credentials,
                        companyProfileNumber});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompanyProfileEmailAccountAsync(Credentials credentials, int companyProfileNumber) {
            this.GetCompanyProfileEmailAccountAsync(credentials, companyProfileNumber, null);
        }
        
        /// <remarks/>
        public void GetCompanyProfileEmailAccountAsync(Credentials credentials, int companyProfileNumber, object userState) {
            if ((this.GetCompanyProfileEmailAccountOperationCompleted == null)) {
                this.GetCompanyProfileEmailAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyProfileEmailAccountOperationCompleted);
            }
            this.InvokeAsync("GetCompanyProfileEmailAccount", new object[] {
                        credentials,
                        companyProfileNumber}, this.GetCompanyProfileEmailAccountOperationCompleted, userState);
        }
        
        private void OnGetCompanyProfileEmailAccountOperationCompleted(object arg) {
            if ((this.GetCompanyProfileEmailAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompanyProfileEmailAccountCompleted(this, new GetCompanyProfileEmailAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetCompanyProfileEmailAccountCompletedEventHandler GetCompanyProfileEmailAccountCompleted;
        #endregion

        #region IsActivationCodeValid
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/IsActivationCodeValid", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsActivationCodeValid(Credentials credentials, string activationCode) {
            object[] results = this.Invoke("IsActivationCodeValid", new object[] {
                        credentials,
                        activationCode});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsActivationCodeValidAsync(Credentials credentials, string activationCode) {
            this.IsActivationCodeValidAsync(credentials, activationCode, null);
        }
        
        /// <remarks/>
        public void IsActivationCodeValidAsync(Credentials credentials, string activationCode, object userState) {
            if ((this.IsActivationCodeValidOperationCompleted == null)) {
                this.IsActivationCodeValidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsActivationCodeValidOperationCompleted);
            }
            this.InvokeAsync("IsActivationCodeValid", new object[] {
                        credentials,
                        activationCode}, this.IsActivationCodeValidOperationCompleted, userState);
        }
        
        private void OnIsActivationCodeValidOperationCompleted(object arg) {
            if ((this.IsActivationCodeValidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsActivationCodeValidCompleted(this, new IsActivationCodeValidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event IsActivationCodeValidCompletedEventHandler IsActivationCodeValidCompleted;
        #endregion

        #region CreateCompanyProfile
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/CreateCompanyProfile", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CompanyProfileData CreateCompanyProfile(Credentials credentials, string countryCode, string name, string address1, string address2, string postalCode, string city, string telephone, string email, string organisationNumber) {
            object[] results = this.Invoke("CreateCompanyProfile", new object[] {
                        credentials,
                        countryCode,
                        name,
                        address1,
                        address2,
                        postalCode,
                        city,
                        telephone,
                        email,
                        organisationNumber});
            return ((CompanyProfileData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateCompanyProfileAsync(Credentials credentials, string countryCode, string name, string address1, string address2, string postalCode, string city, string telephone, string email, string organisationNumber) {
            this.CreateCompanyProfileAsync(credentials, countryCode, name, address1, address2, postalCode, city, telephone, email, organisationNumber, null);
        }
        
        /// <remarks/>
        public void CreateCompanyProfileAsync(Credentials credentials, string countryCode, string name, string address1, string address2, string postalCode, string city, string telephone, string email, string organisationNumber, object userState) {
            if ((this.CreateCompanyProfileOperationCompleted == null)) {
                this.CreateCompanyProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCompanyProfileOperationCompleted);
            }
            this.InvokeAsync("CreateCompanyProfile", new object[] {
                        credentials,
                        countryCode,
                        name,
                        address1,
                        address2,
                        postalCode,
                        city,
                        telephone,
                        email,
                        organisationNumber}, this.CreateCompanyProfileOperationCompleted, userState);
        }
        
        private void OnCreateCompanyProfileOperationCompleted(object arg) {
            if ((this.CreateCompanyProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateCompanyProfileCompleted(this, new CreateCompanyProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event CreateCompanyProfileCompletedEventHandler CreateCompanyProfileCompleted;
        #endregion

        #region CreateCompanyProfileEx
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/CreateCompanyProfileEx", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CompanyProfileData CreateCompanyProfileEx(Credentials credentials, CreateCompanyProfileParams p) {
            object[] results = this.Invoke("CreateCompanyProfileEx", new object[] {
                        credentials,
                        p});
            return ((CompanyProfileData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateCompanyProfileExAsync(Credentials credentials, CreateCompanyProfileParams p) {
            this.CreateCompanyProfileExAsync(credentials, p, null);
        }
        
        /// <remarks/>
        public void CreateCompanyProfileExAsync(Credentials credentials, CreateCompanyProfileParams p, object userState) {
            if ((this.CreateCompanyProfileExOperationCompleted == null)) {
                this.CreateCompanyProfileExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCompanyProfileExOperationCompleted);
            }
            this.InvokeAsync("CreateCompanyProfileEx", new object[] {
                        credentials,
                        p}, this.CreateCompanyProfileExOperationCompleted, userState);
        }
        
        private void OnCreateCompanyProfileExOperationCompleted(object arg) {
            if ((this.CreateCompanyProfileExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateCompanyProfileExCompleted(this, new CreateCompanyProfileExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event CreateCompanyProfileExCompletedEventHandler CreateCompanyProfileExCompleted;
        #endregion

        #region RegisterAdditionalCompanyProfileSettings
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/RegisterAdditionalCompanyProfileSettings", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RegisterAdditionalCompanyProfileSettings(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices) {
            this.Invoke("RegisterAdditionalCompanyProfileSettings", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices});
        }
        
        /// <remarks/>
        public void RegisterAdditionalCompanyProfileSettingsAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices) {
            this.RegisterAdditionalCompanyProfileSettingsAsync(credentials, companyProfileNumber, industry, employees, expectedInvoices, null);
        }
        
        /// <remarks/>
        public void RegisterAdditionalCompanyProfileSettingsAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, object userState) {
            if ((this.RegisterAdditionalCompanyProfileSettingsOperationCompleted == null)) {
                this.RegisterAdditionalCompanyProfileSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterAdditionalCompanyProfileSettingsOperationCompleted);
            }
            this.InvokeAsync("RegisterAdditionalCompanyProfileSettings", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices}, this.RegisterAdditionalCompanyProfileSettingsOperationCompleted, userState);
        }
        
        private void OnRegisterAdditionalCompanyProfileSettingsOperationCompleted(object arg) {
            if ((this.RegisterAdditionalCompanyProfileSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterAdditionalCompanyProfileSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event RegisterAdditionalCompanyProfileSettingsCompletedEventHandler RegisterAdditionalCompanyProfileSettingsCompleted;
        #endregion

        #region UpdateAdditionalCompanyProfileSettings
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/UpdateAdditionalCompanyProfileSettings", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAdditionalCompanyProfileSettings(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices) {
            this.Invoke("UpdateAdditionalCompanyProfileSettings", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices});
        }
        
        /// <remarks/>
        public void UpdateAdditionalCompanyProfileSettingsAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices) {
            this.UpdateAdditionalCompanyProfileSettingsAsync(credentials, companyProfileNumber, industry, employees, expectedInvoices, null);
        }
        
        /// <remarks/>
        public void UpdateAdditionalCompanyProfileSettingsAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, object userState) {
            if ((this.UpdateAdditionalCompanyProfileSettingsOperationCompleted == null)) {
                this.UpdateAdditionalCompanyProfileSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAdditionalCompanyProfileSettingsOperationCompleted);
            }
            this.InvokeAsync("UpdateAdditionalCompanyProfileSettings", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices}, this.UpdateAdditionalCompanyProfileSettingsOperationCompleted, userState);
        }
        
        private void OnUpdateAdditionalCompanyProfileSettingsOperationCompleted(object arg) {
            if ((this.UpdateAdditionalCompanyProfileSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAdditionalCompanyProfileSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event UpdateAdditionalCompanyProfileSettingsCompletedEventHandler UpdateAdditionalCompanyProfileSettingsCompleted;
        #endregion

        #region RegisterAdditionalCompanyProfileSettingsGdpr
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/RegisterAdditionalCompanyProfileSettingsGdpr", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RegisterAdditionalCompanyProfileSettingsGdpr(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate) {
            this.Invoke("RegisterAdditionalCompanyProfileSettingsGdpr", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices,
                        consentGiven,
                        consentDate});
        }
        
        /// <remarks/>
        public void RegisterAdditionalCompanyProfileSettingsGdprAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate) {
            this.RegisterAdditionalCompanyProfileSettingsGdprAsync(credentials, companyProfileNumber, industry, employees, expectedInvoices, consentGiven, consentDate, null);
        }
        
        /// <remarks/>
        public void RegisterAdditionalCompanyProfileSettingsGdprAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate, object userState) {
            if ((this.RegisterAdditionalCompanyProfileSettingsGdprOperationCompleted == null)) {
                this.RegisterAdditionalCompanyProfileSettingsGdprOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterAdditionalCompanyProfileSettingsGdprOperationCompleted);
            }
            this.InvokeAsync("RegisterAdditionalCompanyProfileSettingsGdpr", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices,
                        consentGiven,
                        consentDate}, this.RegisterAdditionalCompanyProfileSettingsGdprOperationCompleted, userState);
        }
        
        private void OnRegisterAdditionalCompanyProfileSettingsGdprOperationCompleted(object arg) {
            if ((this.RegisterAdditionalCompanyProfileSettingsGdprCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterAdditionalCompanyProfileSettingsGdprCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event RegisterAdditionalCompanyProfileSettingsGdprCompletedEventHandler RegisterAdditionalCompanyProfileSettingsGdprCompleted;
        #endregion

        #region UpdateAdditionalCompanyProfileSettingsGdpr
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/UpdateAdditionalCompanyProfileSettingsGdpr", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAdditionalCompanyProfileSettingsGdpr(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate) {
            this.Invoke("UpdateAdditionalCompanyProfileSettingsGdpr", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices,
                        consentGiven,
                        consentDate});
        }
        
        /// <remarks/>
        public void UpdateAdditionalCompanyProfileSettingsGdprAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate) {
            this.UpdateAdditionalCompanyProfileSettingsGdprAsync(credentials, companyProfileNumber, industry, employees, expectedInvoices, consentGiven, consentDate, null);
        }
        
        /// <remarks/>
        public void UpdateAdditionalCompanyProfileSettingsGdprAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate, object userState) {
            if ((this.UpdateAdditionalCompanyProfileSettingsGdprOperationCompleted == null)) {
                this.UpdateAdditionalCompanyProfileSettingsGdprOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAdditionalCompanyProfileSettingsGdprOperationCompleted);
            }
            this.InvokeAsync("UpdateAdditionalCompanyProfileSettingsGdpr", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices,
                        consentGiven,
                        consentDate}, this.UpdateAdditionalCompanyProfileSettingsGdprOperationCompleted, userState);
        }
        
        private void OnUpdateAdditionalCompanyProfileSettingsGdprOperationCompleted(object arg) {
            if ((this.UpdateAdditionalCompanyProfileSettingsGdprCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAdditionalCompanyProfileSettingsGdprCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event UpdateAdditionalCompanyProfileSettingsGdprCompletedEventHandler UpdateAdditionalCompanyProfileSettingsGdprCompleted;
        #endregion

        #region GetAdditionalCompanyProfileSettings
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetAdditionalCompanyProfileSettings", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AdditionalCompanyProfileData GetAdditionalCompanyProfileSettings(Credentials credentials, int companyProfileNumber) {
            object[] results = this.Invoke("GetAdditionalCompanyProfileSettings", new object[] {
                        credentials,
                        companyProfileNumber});
            return ((AdditionalCompanyProfileData)(results[0]));
        }
        
        /// <remarks/>
        public void GetAdditionalCompanyProfileSettingsAsync(Credentials credentials, int companyProfileNumber) {
            this.GetAdditionalCompanyProfileSettingsAsync(credentials, companyProfileNumber, null);
        }
        
        /// <remarks/>
        public void GetAdditionalCompanyProfileSettingsAsync(Credentials credentials, int companyProfileNumber, object userState) {
            if ((this.GetAdditionalCompanyProfileSettingsOperationCompleted == null)) {
                this.GetAdditionalCompanyProfileSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAdditionalCompanyProfileSettingsOperationCompleted);
            }
            this.InvokeAsync("GetAdditionalCompanyProfileSettings", new object[] {
                        credentials,
                        companyProfileNumber}, this.GetAdditionalCompanyProfileSettingsOperationCompleted, userState);
        }
        
        private void OnGetAdditionalCompanyProfileSettingsOperationCompleted(object arg) {
            if ((this.GetAdditionalCompanyProfileSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAdditionalCompanyProfileSettingsCompleted(this, new GetAdditionalCompanyProfileSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetAdditionalCompanyProfileSettingsCompletedEventHandler GetAdditionalCompanyProfileSettingsCompleted;
        #endregion

        #region AdditionalCompanyProfileSettingsExists
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/AdditionalCompanyProfileSettingsExists", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AdditionalCompanyProfileSettingsExists(Credentials credentials, int companyProfileNumber) {
            object[] results = this.Invoke("AdditionalCompanyProfileSettingsExists", new object[] {
                        credentials,
                        companyProfileNumber});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AdditionalCompanyProfileSettingsExistsAsync(Credentials credentials, int companyProfileNumber) {
            this.AdditionalCompanyProfileSettingsExistsAsync(credentials, companyProfileNumber, null);
        }
        
        /// <remarks/>
        public void AdditionalCompanyProfileSettingsExistsAsync(Credentials credentials, int companyProfileNumber, object userState) {
            if ((this.AdditionalCompanyProfileSettingsExistsOperationCompleted == null)) {
                this.AdditionalCompanyProfileSettingsExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAdditionalCompanyProfileSettingsExistsOperationCompleted);
            }
            this.InvokeAsync("AdditionalCompanyProfileSettingsExists", new object[] {
                        credentials,
                        companyProfileNumber}, this.AdditionalCompanyProfileSettingsExistsOperationCompleted, userState);
        }
        
        private void OnAdditionalCompanyProfileSettingsExistsOperationCompleted(object arg) {
            if ((this.AdditionalCompanyProfileSettingsExistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AdditionalCompanyProfileSettingsExistsCompleted(this, new AdditionalCompanyProfileSettingsExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event AdditionalCompanyProfileSettingsExistsCompletedEventHandler AdditionalCompanyProfileSettingsExistsCompleted;
        #endregion

        #region CompareAdditionalCompanyProfileSettings
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/CompareAdditionalCompanyProfileSettings", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CompareAdditionalCompanyProfileSettings(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate) {
            object[] results = this.Invoke("CompareAdditionalCompanyProfileSettings", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices,
                        consentGiven,
                        consentDate});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CompareAdditionalCompanyProfileSettingsAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate) {
            this.CompareAdditionalCompanyProfileSettingsAsync(credentials, companyProfileNumber, industry, employees, expectedInvoices, consentGiven, consentDate, null);
        }
        
        /// <remarks/>
        public void CompareAdditionalCompanyProfileSettingsAsync(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, System.DateTime consentDate, object userState) {
            if ((this.CompareAdditionalCompanyProfileSettingsOperationCompleted == null)) {
                this.CompareAdditionalCompanyProfileSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompareAdditionalCompanyProfileSettingsOperationCompleted);
            }
            this.InvokeAsync("CompareAdditionalCompanyProfileSettings", new object[] {
                        credentials,
                        companyProfileNumber,
                        industry,
                        employees,
                        expectedInvoices,
                        consentGiven,
                        consentDate}, this.CompareAdditionalCompanyProfileSettingsOperationCompleted, userState);
        }
        
        private void OnCompareAdditionalCompanyProfileSettingsOperationCompleted(object arg) {
            if ((this.CompareAdditionalCompanyProfileSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompareAdditionalCompanyProfileSettingsCompleted(this, new CompareAdditionalCompanyProfileSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event CompareAdditionalCompanyProfileSettingsCompletedEventHandler CompareAdditionalCompanyProfileSettingsCompleted;
        #endregion

        #region ChangeCompanyProfile
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/ChangeCompanyProfile", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangeCompanyProfile(Credentials credentials, int customerNumber, string companyName, string address1, string address2, string postalCode, string city) {
            object[] results = this.Invoke("ChangeCompanyProfile", new object[] {
                        credentials,
                        customerNumber,
                        companyName,
                        address1,
                        address2,
                        postalCode,
                        city});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeCompanyProfileAsync(Credentials credentials, int customerNumber, string companyName, string address1, string address2, string postalCode, string city) {
            this.ChangeCompanyProfileAsync(credentials, customerNumber, companyName, address1, address2, postalCode, city, null);
        }
        
        /// <remarks/>
        public void ChangeCompanyProfileAsync(Credentials credentials, int customerNumber, string companyName, string address1, string address2, string postalCode, string city, object userState) {
            if ((this.ChangeCompanyProfileOperationCompleted == null)) {
                this.ChangeCompanyProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeCompanyProfileOperationCompleted);
            }
            this.InvokeAsync("ChangeCompanyProfile", new object[] {
                        credentials,
                        customerNumber,
                        companyName,
                        address1,
                        address2,
                        postalCode,
                        city}, this.ChangeCompanyProfileOperationCompleted, userState);
        }
        
        private void OnChangeCompanyProfileOperationCompleted(object arg) {
            if ((this.ChangeCompanyProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangeCompanyProfileCompleted(this, new ChangeCompanyProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event ChangeCompanyProfileCompletedEventHandler ChangeCompanyProfileCompleted;
        #endregion

        #region GetAvailableLicenseTemplates
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetAvailableLicenseTemplates", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicenseTemplateData [] GetAvailableLicenseTemplates(Credentials credentials, int customerNumber, FsProduct product) {
            object[] results = this.Invoke("GetAvailableLicenseTemplates", new object[] {
                        credentials,
                        customerNumber,
                        product});
            return ((LicenseTemplateData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAvailableLicenseTemplatesAsync(Credentials credentials, int customerNumber, FsProduct product) {
            this.GetAvailableLicenseTemplatesAsync(credentials, customerNumber, product, null);
        }
        
        /// <remarks/>
        public void GetAvailableLicenseTemplatesAsync(Credentials credentials, int customerNumber, FsProduct product, object userState) {
            if ((this.GetAvailableLicenseTemplatesOperationCompleted == null)) {
                this.GetAvailableLicenseTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableLicenseTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetAvailableLicenseTemplates", new object[] {
                        credentials,
                        customerNumber,
                        product}, this.GetAvailableLicenseTemplatesOperationCompleted, userState);
        }
        
        private void OnGetAvailableLicenseTemplatesOperationCompleted(object arg) {
            if ((this.GetAvailableLicenseTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailableLicenseTemplatesCompleted(this, new GetAvailableLicenseTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetAvailableLicenseTemplatesCompletedEventHandler GetAvailableLicenseTemplatesCompleted;
        #endregion

        #region UpdateVatNumber
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/UpdateVatNumber", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateVatNumber(Credentials credentials, int customerNumber, string vatNumber) {
            object[] results = this.Invoke("UpdateVatNumber", new object[] {
                        credentials,
                        customerNumber,
                        vatNumber});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateVatNumberAsync(Credentials credentials, int customerNumber, string vatNumber) {
            this.UpdateVatNumberAsync(credentials, customerNumber, vatNumber, null);
        }
        
        /// <remarks/>
        public void UpdateVatNumberAsync(Credentials credentials, int customerNumber, string vatNumber, object userState) {
            if ((this.UpdateVatNumberOperationCompleted == null)) {
                this.UpdateVatNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVatNumberOperationCompleted);
            }
            this.InvokeAsync("UpdateVatNumber", new object[] {
                        credentials,
                        customerNumber,
                        vatNumber}, this.UpdateVatNumberOperationCompleted, userState);
        }
        
        private void OnUpdateVatNumberOperationCompleted(object arg) {
            if ((this.UpdateVatNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVatNumberCompleted(this, new UpdateVatNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event UpdateVatNumberCompletedEventHandler UpdateVatNumberCompleted;
        #endregion

        #region UpdateBillingEmail
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/UpdateBillingEmail", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateBillingEmail(Credentials credentials, int customerNumber, string billingEmail) {
            object[] results = this.Invoke("UpdateBillingEmail", new object[] {
                        credentials,
                        customerNumber,
                        billingEmail});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateBillingEmailAsync(Credentials credentials, int customerNumber, string billingEmail) {
            this.UpdateBillingEmailAsync(credentials, customerNumber, billingEmail, null);
        }
        
        /// <remarks/>
        public void UpdateBillingEmailAsync(Credentials credentials, int customerNumber, string billingEmail, object userState) {
            if ((this.UpdateBillingEmailOperationCompleted == null)) {
                this.UpdateBillingEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateBillingEmailOperationCompleted);
            }
            this.InvokeAsync("UpdateBillingEmail", new object[] {
                        credentials,
                        customerNumber,
                        billingEmail}, this.UpdateBillingEmailOperationCompleted, userState);
        }
        
        private void OnUpdateBillingEmailOperationCompleted(object arg) {
            if ((this.UpdateBillingEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateBillingEmailCompleted(this, new UpdateBillingEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event UpdateBillingEmailCompletedEventHandler UpdateBillingEmailCompleted;
        #endregion

        #region RequestLicenseEx
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/RequestLicenseEx", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicenseData RequestLicenseEx(Credentials credentials, int customerNumber, long licenseTemplateId, Address address, PaymentInfo paymentInfo) {
            object[] results = this.Invoke("RequestLicenseEx", new object[] {
                        credentials,
                        customerNumber,
                        licenseTemplateId,
                        address,
                        paymentInfo});
            return ((LicenseData)(results[0]));
        }
        
        /// <remarks/>
        public void RequestLicenseExAsync(Credentials credentials, int customerNumber, long licenseTemplateId, Address address, PaymentInfo paymentInfo) {
            this.RequestLicenseExAsync(credentials, customerNumber, licenseTemplateId, address, paymentInfo, null);
        }
        
        /// <remarks/>
        public void RequestLicenseExAsync(Credentials credentials, int customerNumber, long licenseTemplateId, Address address, PaymentInfo paymentInfo, object userState) {
            if ((this.RequestLicenseExOperationCompleted == null)) {
                this.RequestLicenseExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestLicenseExOperationCompleted);
            }
            this.InvokeAsync("RequestLicenseEx", new object[] {
                        credentials,
                        customerNumber,
                        licenseTemplateId,
                        address,
                        paymentInfo}, this.RequestLicenseExOperationCompleted, userState);
        }
        
        private void OnRequestLicenseExOperationCompleted(object arg) {
            if ((this.RequestLicenseExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestLicenseExCompleted(this, new RequestLicenseExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event RequestLicenseExCompletedEventHandler RequestLicenseExCompleted;
        #endregion

        #region RequestLicense
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/RequestLicense", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicenseData RequestLicense(Credentials credentials, int customerNumber, long licenseTemplateId, string comments) {
            object[] results = this.Invoke("RequestLicense", new object[] {
                        credentials,
                        customerNumber,
                        licenseTemplateId,
                        comments});
            return ((LicenseData)(results[0]));
        }
        
        /// <remarks/>
        public void RequestLicenseAsync(Credentials credentials, int customerNumber, long licenseTemplateId, string comments) {
            this.RequestLicenseAsync(credentials, customerNumber, licenseTemplateId, comments, null);
        }
        
        /// <remarks/>
        public void RequestLicenseAsync(Credentials credentials, int customerNumber, long licenseTemplateId, string comments, object userState) {
            if ((this.RequestLicenseOperationCompleted == null)) {
                this.RequestLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestLicenseOperationCompleted);
            }
            this.InvokeAsync("RequestLicense", new object[] {
                        credentials,
                        customerNumber,
                        licenseTemplateId,
                        comments}, this.RequestLicenseOperationCompleted, userState);
        }
        
        private void OnRequestLicenseOperationCompleted(object arg) {
            if ((this.RequestLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestLicenseCompleted(this, new RequestLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event RequestLicenseCompletedEventHandler RequestLicenseCompleted;
        #endregion

        #region HasInvoices
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/HasInvoices", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool HasInvoices(Credentials credentials, int customerNumber, bool unpaidOnly) {
            object[] results = this.Invoke("HasInvoices", new object[] {
                        credentials,
                        customerNumber,
                        unpaidOnly});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void HasInvoicesAsync(Credentials credentials, int customerNumber, bool unpaidOnly) {
            this.HasInvoicesAsync(credentials, customerNumber, unpaidOnly, null);
        }
        
        /// <remarks/>
        public void HasInvoicesAsync(Credentials credentials, int customerNumber, bool unpaidOnly, object userState) {
            if ((this.HasInvoicesOperationCompleted == null)) {
                this.HasInvoicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasInvoicesOperationCompleted);
            }
            this.InvokeAsync("HasInvoices", new object[] {
                        credentials,
                        customerNumber,
                        unpaidOnly}, this.HasInvoicesOperationCompleted, userState);
        }
        
        private void OnHasInvoicesOperationCompleted(object arg) {
            if ((this.HasInvoicesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HasInvoicesCompleted(this, new HasInvoicesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event HasInvoicesCompletedEventHandler HasInvoicesCompleted;
        #endregion

        #region HasOrders
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/HasOrders", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool HasOrders(Credentials credentials, int customerNumber, bool unhandledOnly) {
            object[] results = this.Invoke("HasOrders", new object[] {
                        credentials,
                        customerNumber,
                        unhandledOnly});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void HasOrdersAsync(Credentials credentials, int customerNumber, bool unhandledOnly) {
            this.HasOrdersAsync(credentials, customerNumber, unhandledOnly, null);
        }
        
        /// <remarks/>
        public void HasOrdersAsync(Credentials credentials, int customerNumber, bool unhandledOnly, object userState) {
            if ((this.HasOrdersOperationCompleted == null)) {
                this.HasOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasOrdersOperationCompleted);
            }
            this.InvokeAsync("HasOrders", new object[] {
                        credentials,
                        customerNumber,
                        unhandledOnly}, this.HasOrdersOperationCompleted, userState);
        }
        
        private void OnHasOrdersOperationCompleted(object arg) {
            if ((this.HasOrdersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HasOrdersCompleted(this, new HasOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event HasOrdersCompletedEventHandler HasOrdersCompleted;
        #endregion

        #region GetInvoices
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetInvoices", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InvoiceData [] GetInvoices(Credentials credentials, int customerNumber, bool unpaidOnly) {
            object[] results = this.Invoke("GetInvoices", new object[] {
                        credentials,
                        customerNumber,
                        unpaidOnly});
            return ((InvoiceData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetInvoicesAsync(Credentials credentials, int customerNumber, bool unpaidOnly) {
            this.GetInvoicesAsync(credentials, customerNumber, unpaidOnly, null);
        }
        
        /// <remarks/>
        public void GetInvoicesAsync(Credentials credentials, int customerNumber, bool unpaidOnly, object userState) {
            if ((this.GetInvoicesOperationCompleted == null)) {
                this.GetInvoicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInvoicesOperationCompleted);
            }
            this.InvokeAsync("GetInvoices", new object[] {
                        credentials,
                        customerNumber,
                        unpaidOnly}, this.GetInvoicesOperationCompleted, userState);
        }
        
        private void OnGetInvoicesOperationCompleted(object arg) {
            if ((this.GetInvoicesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInvoicesCompleted(this, new GetInvoicesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetInvoicesCompletedEventHandler GetInvoicesCompleted;
        #endregion

        #region PasswordForgotten
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/PasswordForgotten", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PasswordForgotten(Credentials credentials) {
            this.Invoke("PasswordForgotten", new object[] {
                        credentials});
        }
        
        /// <remarks/>
        public void PasswordForgottenAsync(Credentials credentials) {
            this.PasswordForgottenAsync(credentials, null);
        }
        
        /// <remarks/>
        public void PasswordForgottenAsync(Credentials credentials, object userState) {
            if ((this.PasswordForgottenOperationCompleted == null)) {
                this.PasswordForgottenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPasswordForgottenOperationCompleted);
            }
            this.InvokeAsync("PasswordForgotten", new object[] {
                        credentials}, this.PasswordForgottenOperationCompleted, userState);
        }
        
        private void OnPasswordForgottenOperationCompleted(object arg) {
            if ((this.PasswordForgottenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PasswordForgottenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event PasswordForgottenCompletedEventHandler PasswordForgottenCompleted;
        #endregion

        #region CreateUserAccount
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/CreateUserAccount", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserAccountData CreateUserAccount(Credentials credentials, string email) {
            object[] results = this.Invoke("CreateUserAccount", new object[] {
                        credentials,
                        email});
            return ((UserAccountData)(results[0]));
        }
        
        /// <remarks/>
        public void CreateUserAccountAsync(Credentials credentials, string email) {
            this.CreateUserAccountAsync(credentials, email, null);
        }
        
        /// <remarks/>
        public void CreateUserAccountAsync(Credentials credentials, string email, object userState) {
            if ((this.CreateUserAccountOperationCompleted == null)) {
                this.CreateUserAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateUserAccountOperationCompleted);
            }
            this.InvokeAsync("CreateUserAccount", new object[] {
                        credentials,
                        email}, this.CreateUserAccountOperationCompleted, userState);
        }
        
        private void OnCreateUserAccountOperationCompleted(object arg) {
            if ((this.CreateUserAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateUserAccountCompleted(this, new CreateUserAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event CreateUserAccountCompletedEventHandler CreateUserAccountCompleted;
        #endregion

        #region GetAllCountryData
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetAllCountryData", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CountryData [] GetAllCountryData(Credentials credentials) {
            object[] results = this.Invoke("GetAllCountryData", new object[] {
                        credentials});
            return ((CountryData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllCountryDataAsync(Credentials credentials) {
            this.GetAllCountryDataAsync(credentials, null);
        }
        
        /// <remarks/>
        public void GetAllCountryDataAsync(Credentials credentials, object userState) {
            if ((this.GetAllCountryDataOperationCompleted == null)) {
                this.GetAllCountryDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllCountryDataOperationCompleted);
            }
            this.InvokeAsync("GetAllCountryData", new object[] {
                        credentials}, this.GetAllCountryDataOperationCompleted, userState);
        }
        
        private void OnGetAllCountryDataOperationCompleted(object arg) {
            if ((this.GetAllCountryDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllCountryDataCompleted(this, new GetAllCountryDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetAllCountryDataCompletedEventHandler GetAllCountryDataCompleted;
        #endregion

        #region GetProductReleaseData
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetProductReleaseData", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProductReleaseData GetProductReleaseData(Credentials credentials, int majorVersion, int minorVersion, int buildNumber, int revision) {
            object[] results = this.Invoke("GetProductReleaseData", new object[] {
                        credentials,
                        majorVersion,
                        minorVersion,
                        buildNumber,
                        revision});
            return ((ProductReleaseData)(results[0]));
        }
        
        /// <remarks/>
        public void GetProductReleaseDataAsync(Credentials credentials, int majorVersion, int minorVersion, int buildNumber, int revision) {
            this.GetProductReleaseDataAsync(credentials, majorVersion, minorVersion, buildNumber, revision, null);
        }
        
        /// <remarks/>
        public void GetProductReleaseDataAsync(Credentials credentials, int majorVersion, int minorVersion, int buildNumber, int revision, object userState) {
            if ((this.GetProductReleaseDataOperationCompleted == null)) {
                this.GetProductReleaseDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductReleaseDataOperationCompleted);
            }
            this.InvokeAsync("GetProductReleaseData", new object[] {
                        credentials,
                        majorVersion,
                        minorVersion,
                        buildNumber,
                        revision}, this.GetProductReleaseDataOperationCompleted, userState);
        }
        
        private void OnGetProductReleaseDataOperationCompleted(object arg) {
            if ((this.GetProductReleaseDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductReleaseDataCompleted(this, new GetProductReleaseDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetProductReleaseDataCompletedEventHandler GetProductReleaseDataCompleted;
        #endregion

        #region GetProductMessages
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetProductMessages", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProductMessageData [] GetProductMessages(Credentials credentials, int majorVersion, int minorVersion, int buildNumber, int revision, System.DateTime cutDate) {
            object[] results = this.Invoke("GetProductMessages", new object[] {
                        credentials,
                        majorVersion,
                        minorVersion,
                        buildNumber,
                        revision,
                        cutDate});
            return ((ProductMessageData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetProductMessagesAsync(Credentials credentials, int majorVersion, int minorVersion, int buildNumber, int revision, System.DateTime cutDate) {
            this.GetProductMessagesAsync(credentials, majorVersion, minorVersion, buildNumber, revision, cutDate, null);
        }
        
        /// <remarks/>
        public void GetProductMessagesAsync(Credentials credentials, int majorVersion, int minorVersion, int buildNumber, int revision, System.DateTime cutDate, object userState) {
            if ((this.GetProductMessagesOperationCompleted == null)) {
                this.GetProductMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductMessagesOperationCompleted);
            }
            this.InvokeAsync("GetProductMessages", new object[] {
                        credentials,
                        majorVersion,
                        minorVersion,
                        buildNumber,
                        revision,
                        cutDate}, this.GetProductMessagesOperationCompleted, userState);
        }
        
        private void OnGetProductMessagesOperationCompleted(object arg) {
            if ((this.GetProductMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductMessagesCompleted(this, new GetProductMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetProductMessagesCompletedEventHandler GetProductMessagesCompleted;
        #endregion

        #region GetCustomerMessages
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetCustomerMessages", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CustomerMessageData [] GetCustomerMessages(Credentials credentials, System.DateTime cutDate) {
            object[] results = this.Invoke("GetCustomerMessages", new object[] {
                        credentials,
                        cutDate});
            return ((CustomerMessageData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCustomerMessagesAsync(Credentials credentials, System.DateTime cutDate) {
            this.GetCustomerMessagesAsync(credentials, cutDate, null);
        }
        
        /// <remarks/>
        public void GetCustomerMessagesAsync(Credentials credentials, System.DateTime cutDate, object userState) {
            if ((this.GetCustomerMessagesOperationCompleted == null)) {
                this.GetCustomerMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomerMessagesOperationCompleted);
            }
            this.InvokeAsync("GetCustomerMessages", new object[] {
                        credentials,
                        cutDate}, this.GetCustomerMessagesOperationCompleted, userState);
        }
        
        private void OnGetCustomerMessagesOperationCompleted(object arg) {
            if ((this.GetCustomerMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomerMessagesCompleted(this, new GetCustomerMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetCustomerMessagesCompletedEventHandler GetCustomerMessagesCompleted;
        #endregion

        #region GetCountryData
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetCountryData", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CountryData GetCountryData(Credentials credentials, string countryCode) {
            object[] results = this.Invoke("GetCountryData", new object[] {
                        credentials,
                        countryCode});
            return ((CountryData)(results[0]));
        }
        
        /// <remarks/>
        public void GetCountryDataAsync(Credentials credentials, string countryCode) {
            this.GetCountryDataAsync(credentials, countryCode, null);
        }
        
        /// <remarks/>
        public void GetCountryDataAsync(Credentials credentials, string countryCode, object userState) {
            if ((this.GetCountryDataOperationCompleted == null)) {
                this.GetCountryDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCountryDataOperationCompleted);
            }
            this.InvokeAsync("GetCountryData", new object[] {
                        credentials,
                        countryCode}, this.GetCountryDataOperationCompleted, userState);
        }
        
        private void OnGetCountryDataOperationCompleted(object arg) {
            if ((this.GetCountryDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCountryDataCompleted(this, new GetCountryDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetCountryDataCompletedEventHandler GetCountryDataCompleted;
        #endregion

        #region SendEmail
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/SendEmail", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendEmail(Credentials credentials, EmailMessage message) {
            this.Invoke("SendEmail", new object[] {
                        credentials,
                        message});
        }
        
        /// <remarks/>
        public void SendEmailAsync(Credentials credentials, EmailMessage message) {
            this.SendEmailAsync(credentials, message, null);
        }
        
        /// <remarks/>
        public void SendEmailAsync(Credentials credentials, EmailMessage message, object userState) {
            if ((this.SendEmailOperationCompleted == null)) {
                this.SendEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEmailOperationCompleted);
            }
            this.InvokeAsync("SendEmail", new object[] {
                        credentials,
                        message}, this.SendEmailOperationCompleted, userState);
        }
        
        private void OnSendEmailOperationCompleted(object arg) {
            if ((this.SendEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SendEmailCompletedEventHandler SendEmailCompleted;
        #endregion

        #region AreCredentialsValid
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/AreCredentialsValid", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AreCredentialsValid(Credentials credentials) {
            object[] results = this.Invoke("AreCredentialsValid", new object[] {
                        credentials});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AreCredentialsValidAsync(Credentials credentials) {
            this.AreCredentialsValidAsync(credentials, null);
        }
        
        /// <remarks/>
        public void AreCredentialsValidAsync(Credentials credentials, object userState) {
            if ((this.AreCredentialsValidOperationCompleted == null)) {
                this.AreCredentialsValidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAreCredentialsValidOperationCompleted);
            }
            this.InvokeAsync("AreCredentialsValid", new object[] {
                        credentials}, this.AreCredentialsValidOperationCompleted, userState);
        }
        
        private void OnAreCredentialsValidOperationCompleted(object arg) {
            if ((this.AreCredentialsValidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AreCredentialsValidCompleted(this, new AreCredentialsValidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event AreCredentialsValidCompletedEventHandler AreCredentialsValidCompleted;
        #endregion

        #region RegisterError
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/RegisterError", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RegisterError(FsProduct product, int majorVersion, int minorVersion, int buildNumber, int revision, string error) {
            this.Invoke("RegisterError", new object[] {
                        product,
                        majorVersion,
                        minorVersion,
                        buildNumber,
                        revision,
                        error});
        }
        
        /// <remarks/>
        public void RegisterErrorAsync(FsProduct product, int majorVersion, int minorVersion, int buildNumber, int revision, string error) {
            this.RegisterErrorAsync(product, majorVersion, minorVersion, buildNumber, revision, error, null);
        }
        
        /// <remarks/>
        public void RegisterErrorAsync(FsProduct product, int majorVersion, int minorVersion, int buildNumber, int revision, string error, object userState) {
            if ((this.RegisterErrorOperationCompleted == null)) {
                this.RegisterErrorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterErrorOperationCompleted);
            }
            this.InvokeAsync("RegisterError", new object[] {
                        product,
                        majorVersion,
                        minorVersion,
                        buildNumber,
                        revision,
                        error}, this.RegisterErrorOperationCompleted, userState);
        }
        
        private void OnRegisterErrorOperationCompleted(object arg) {
            if ((this.RegisterErrorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterErrorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event RegisterErrorCompletedEventHandler RegisterErrorCompleted;
        #endregion

        #region GetDatabaseData
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/GetDatabaseData", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDatabaseData(Credentials credentials, DatabaseBackup backupDetails) {
            object[] results = this.Invoke("GetDatabaseData", new object[] {
                        credentials,
                        backupDetails});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDatabaseDataAsync(Credentials credentials, DatabaseBackup backupDetails) {
            this.GetDatabaseDataAsync(credentials, backupDetails, null);
        }
        
        /// <remarks/>
        public void GetDatabaseDataAsync(Credentials credentials, DatabaseBackup backupDetails, object userState) {
            if ((this.GetDatabaseDataOperationCompleted == null)) {
                this.GetDatabaseDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatabaseDataOperationCompleted);
            }
            this.InvokeAsync("GetDatabaseData", new object[] {
                        credentials,
                        backupDetails}, this.GetDatabaseDataOperationCompleted, userState);
        }
        
        private void OnGetDatabaseDataOperationCompleted(object arg) {
            if ((this.GetDatabaseDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDatabaseDataCompleted(this, new GetDatabaseDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetDatabaseDataCompletedEventHandler GetDatabaseDataCompleted;
        #endregion

        #region ListDatabases
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/ListDatabases", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string [] ListDatabases(Credentials credentials) {
            object[] results = this.Invoke("ListDatabases", new object[] {
                        credentials});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void ListDatabasesAsync(Credentials credentials) {
            this.ListDatabasesAsync(credentials, null);
        }
        
        /// <remarks/>
        public void ListDatabasesAsync(Credentials credentials, object userState) {
            if ((this.ListDatabasesOperationCompleted == null)) {
                this.ListDatabasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListDatabasesOperationCompleted);
            }
            this.InvokeAsync("ListDatabases", new object[] {
                        credentials}, this.ListDatabasesOperationCompleted, userState);
        }
        
        private void OnListDatabasesOperationCompleted(object arg) {
            if ((this.ListDatabasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListDatabasesCompleted(this, new ListDatabasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event ListDatabasesCompletedEventHandler ListDatabasesCompleted;
        #endregion

        #region SaveDatabase
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/SaveDatabase", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveDatabase(Credentials credentials, DatabaseBackup backupDetails, FileInfo database) {
            this.Invoke("SaveDatabase", new object[] {
                        credentials,
                        backupDetails,
                        database});
        }
        
        /// <remarks/>
        public void SaveDatabaseAsync(Credentials credentials, DatabaseBackup backupDetails, FileInfo database) {
            this.SaveDatabaseAsync(credentials, backupDetails, database, null);
        }
        
        /// <remarks/>
        public void SaveDatabaseAsync(Credentials credentials, DatabaseBackup backupDetails, FileInfo database, object userState) {
            if ((this.SaveDatabaseOperationCompleted == null)) {
                this.SaveDatabaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveDatabaseOperationCompleted);
            }
            this.InvokeAsync("SaveDatabase", new object[] {
                        credentials,
                        backupDetails,
                        database}, this.SaveDatabaseOperationCompleted, userState);
        }
        
        private void OnSaveDatabaseOperationCompleted(object arg) {
            if ((this.SaveDatabaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveDatabaseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SaveDatabaseCompletedEventHandler SaveDatabaseCompleted;
        #endregion

        #region SaveDatabases
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/SaveDatabases", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveDatabases(Credentials credentials, DatabaseBackup[] backupDetails, FileInfo database) {
            this.Invoke("SaveDatabases", new object[] {
                        credentials,
                        backupDetails,
                        database});
        }
        
        /// <remarks/>
        public void SaveDatabasesAsync(Credentials credentials, DatabaseBackup[] backupDetails, FileInfo database) {
            this.SaveDatabasesAsync(credentials, backupDetails, database, null);
        }
        
        /// <remarks/>
        public void SaveDatabasesAsync(Credentials credentials, DatabaseBackup[] backupDetails, FileInfo database, object userState) {
            if ((this.SaveDatabasesOperationCompleted == null)) {
                this.SaveDatabasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveDatabasesOperationCompleted);
            }
            this.InvokeAsync("SaveDatabases", new object[] {
                        credentials,
                        backupDetails,
                        database}, this.SaveDatabasesOperationCompleted, userState);
        }
        
        private void OnSaveDatabasesOperationCompleted(object arg) {
            if ((this.SaveDatabasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveDatabasesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SaveDatabasesCompletedEventHandler SaveDatabasesCompleted;
        #endregion

        #region DeleteDatabase
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pridelin.com/Services/Common/DeleteDatabase", RequestNamespace="http://pridelin.com/Services/Common", ResponseNamespace="http://pridelin.com/Services/Common", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDatabase(Credentials credentials, DatabaseBackup backupDetails) {
            this.Invoke("DeleteDatabase", new object[] {
                        credentials,
                        backupDetails});
        }
        
        /// <remarks/>
        public void DeleteDatabaseAsync(Credentials credentials, DatabaseBackup backupDetails) {
            this.DeleteDatabaseAsync(credentials, backupDetails, null);
        }
        
        /// <remarks/>
        public void DeleteDatabaseAsync(Credentials credentials, DatabaseBackup backupDetails, object userState) {
            if ((this.DeleteDatabaseOperationCompleted == null)) {
                this.DeleteDatabaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDatabaseOperationCompleted);
            }
            this.InvokeAsync("DeleteDatabase", new object[] {
                        credentials,
                        backupDetails}, this.DeleteDatabaseOperationCompleted, userState);
        }
        
        private void OnDeleteDatabaseOperationCompleted(object arg) {
            if ((this.DeleteDatabaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDatabaseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event DeleteDatabaseCompletedEventHandler DeleteDatabaseCompleted;
        #endregion
        #endregion

        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
