// Data types of the "Common" web service (http://pridelin.com/Services/Common) that the proxy
// Common.cs uses but that were missing: written by hand in the form wsdl.exe gives them, so that
// XmlSerializer reads and writes them as the SOAP messages of the service.
namespace Alrato.Common.CommonService {

    /// <summary>
    /// Base of the data objects the service returns. The service sends an object graph as a tree:
    /// every object carries a LinkingId, and an object that occurs more than once is sent in full only
    /// once; its other occurrences are placeholders of the same type with IsLinked set and only the
    /// LinkingId filled in. OnlineService.LinkWrappers puts the full object in place of each placeholder.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdditionalCompanyProfileData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompanyProfileData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CountryData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CurrencyData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerMessageData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvoiceData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvoiceItemData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LanguageData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicenseData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicenseTemplateData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductMessageData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductReleaseData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductReleasePackageData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserAccountData))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class DataObjectWrapper {

        /// <summary>
        /// Written as an int element even when never set, so an object that is not linked still
        /// carries LinkingId 0 unless the sender assigned one. For example, an object referenced
        /// twice arrives once in full with LinkingId 7 and IsLinked false. It arrives once more as
        /// an object of the same type with LinkingId 7, IsLinked true and every other member at its
        /// default.
        /// </summary>
        private int linkingIdField;

        /// <summary>
        /// A plain bool with no Specified companion, so XmlSerializer always writes it, false
        /// included.
        /// </summary>
        private bool isLinkedField;

        /// <remarks/>
        public int LinkingId {
            // XmlSerializer writes base members first, so subclasses such as ProductMessageData
            // get LinkingId and IsLinked written before the members they declare themselves.
            get {
                return this.linkingIdField;
            }
            set {
                this.linkingIdField = value;
            }
        }

        /// <remarks/>
        public bool IsLinked {
            // Code that reads the data before the placeholders are replaced must check this flag,
            // because a placeholder's other members hold defaults, not real values.
            get {
                return this.isLinkedField;
            }
            set {
                // No check is made, so any int is stored, including 0 or a negative.
                this.isLinkedField = value;
            }
        }
    }

    /// <summary>
    /// Identifies the caller of a service method: the user account (e-mail and password, and the
    /// account id once known) and the product that calls.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class Credentials {

        /// <summary>
        /// Stays 0 until it is set, and 0 is still sent, because value-type properties are always
        /// serialized.
        /// </summary>
        private int userAccountIDField;

        /// <summary>
        /// A null Email omits its element from the message; an empty string sends an empty element.
        /// </summary>
        private string emailField;

        /// <summary>
        /// Serialized as element text exactly as stored; nothing here transforms or checks it.
        /// </summary>
        private string passwordField;

        private FsProduct productField;

        /// <remarks/>
        public int UserAccountID {
            // On the wire, an id of 0 cannot be told apart from an id that was never set.
            get {
                return this.userAccountIDField;
            }
            set {
                this.userAccountIDField = value;
            }
        }

        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        public FsProduct Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
    }

    /// <summary>
    /// Billing address sent with a license request (RequestLicenseEx).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class Address {

        /// <summary>
        /// Properties are written in declaration order: Name, Address1, Address2, PostalCode, City.
        /// Reordering them changes the element order in the message.
        /// </summary>
        private string nameField;

        private string address1Field;

        /// <summary>
        /// Address2 can stay null; its element is then left out.
        /// </summary>
        private string address2Field;

        /// <summary>
        /// Held as a string, so leading zeros and letters in a postal code are kept exactly as
        /// entered.
        /// </summary>
        private string postalCodeField;

        private string cityField;

        /// <remarks/>
        public string Name {
            // XmlSerializer needs a public getter and setter on each of these properties. A
            // property without a public setter would drop out of the XML.
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }

        /// <remarks/>
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }

        /// <remarks/>
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }

        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
    }

    /// <summary>
    /// Parameters of CreateCompanyProfileEx: the company data plus the activation code of an online
    /// purchase.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class CreateCompanyProfileParams {

        /// <summary>
        /// As the first member, ActivationCode is the first element written. A null code omits the
        /// element altogether rather than sending an empty one.
        /// </summary>
        private string activationCodeField;

        /// <summary>
        /// A string with no format check; whatever code is set is sent as it is.
        /// </summary>
        private string countryCodeField;

        /// <summary>
        /// Name through City repeat the members of Address, but this class does not use Address, so
        /// the two are filled and serialized separately.
        /// </summary>
        private string nameField;

        private string address1Field;

        private string address2Field;

        private string postalCodeField;

        private string cityField;

        /// <summary>
        /// Telephone is free text; no digits-only rule is applied here.
        /// </summary>
        private string telephoneField;

        /// <summary>
        /// Independent of Credentials.Email; nothing copies one into the other.
        /// </summary>
        private string emailField;

        /// <summary>
        /// Kept as a string, so separators and leading zeros in the number survive serialization.
        /// </summary>
        private string organisationNumberField;

        /// <remarks/>
        public string ActivationCode {
            // Each property is a plain accessor over its field with no validation, so the class
            // can hold any mix of nulls and values.
            get {
                return this.activationCodeField;
            }
            set {
                this.activationCodeField = value;
            }
        }

        /// <remarks/>
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }

        /// <remarks/>
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }

        /// <remarks/>
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }

        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }

        /// <remarks/>
        public string Telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }

        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        /// <remarks/>
        public string OrganisationNumber {
            get {
                return this.organisationNumberField;
            }
            set {
                this.organisationNumberField = value;
            }
        }
    }

    /// <summary>
    /// A message the program shows in a window: Subject is the window title, Body the formatted
    /// text, BodySize the size of the text area, ShowClose whether the window can be closed.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class ApplicationMessage {

        /// <summary>
        /// A null Subject is left out of the XML.
        /// </summary>
        private string subjectField;

        /// <summary>
        /// Stored as one string. XmlSerializer escapes markup characters in it, so formatted text
        /// survives the round trip as text.
        /// </summary>
        private string bodyField;

        /// <summary>
        /// System.Drawing.Size is serialized through its public read-write Width and Height, so
        /// BodySize appears as nested Width and Height elements. A default Size is 0 by 0.
        /// </summary>
        private System.Drawing.Size bodySizeField;

        /// <summary>
        /// Defaults to false, and false is always written, so a message built without setting it
        /// goes out with ShowClose false.
        /// </summary>
        private bool showCloseField;

        /// <remarks/>
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }

        /// <remarks/>
        public string Body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }

        /// <remarks/>
        public System.Drawing.Size BodySize {
            get {
                return this.bodySizeField;
            }
            set {
                this.bodySizeField = value;
            }
        }

        /// <remarks/>
        public bool ShowClose {
            get {
                return this.showCloseField;
            }
            set {
                this.showCloseField = value;
            }
        }
    }

    /// <summary>
    /// A message for all users of a product release.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class ProductMessageData : DataObjectWrapper {

        /// <summary>
        /// A nested object serialized inline under Message; the same ApplicationMessage type also
        /// serves the customer and package messages.
        /// </summary>
        private ApplicationMessage messageField;

        /// <summary>
        /// A non-nullable DateTime, so it is always written; if it is never set, it carries
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime messageDateField;

        /// <remarks/>
        public ApplicationMessage Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }

        /// <remarks/>
        public System.DateTime MessageDate {
            get {
                return this.messageDateField;
            }
            set {
                this.messageDateField = value;
            }
        }
    }

    /// <summary>
    /// A message for one user account.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class CustomerMessageData : DataObjectWrapper {

        /// <summary>
        /// Has the same members and order as ProductMessageData but is a distinct type, so it has
        /// its own XmlInclude entry. A value typed as DataObjectWrapper is told apart from a
        /// ProductMessageData by its xsi:type name.
        /// </summary>
        private ApplicationMessage messageField;

        /// <summary>
        /// Serialized as xs:dateTime; the Kind of the value decides whether a time-zone offset or Z
        /// is written.
        /// </summary>
        private System.DateTime messageDateField;

        /// <remarks/>
        public ApplicationMessage Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }

        /// <remarks/>
        public System.DateTime MessageDate {
            get {
                return this.messageDateField;
            }
            set {
                this.messageDateField = value;
            }
        }
    }

    /// <summary>
    /// A setup package of a product release: where to download it, the arguments to start it with,
    /// and the messages shown when it is available and before it is installed.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class ProductReleasePackageData : DataObjectWrapper {

        /// <summary>
        /// A reference to the release object; a null reference omits the element.
        /// </summary>
        private ProductReleaseData productReleaseField;

        /// <summary>
        /// Held as a plain string; nothing here checks that it is a well-formed address.
        /// </summary>
        private string setupUrlField;

        /// <summary>
        /// Held as a single string; a null one omits its element.
        /// </summary>
        private string executeArgumentsField;

        /// <summary>
        /// Either message may be null, and its element is then omitted from the XML.
        /// </summary>
        private ApplicationMessage availableMessageField;

        private ApplicationMessage startInstallMessageField;

        /// <remarks/>
        public ProductReleaseData ProductRelease {
            get {
                return this.productReleaseField;
            }
            set {
                this.productReleaseField = value;
            }
        }

        /// <remarks/>
        public string SetupUrl {
            get {
                return this.setupUrlField;
            }
            set {
                this.setupUrlField = value;
            }
        }

        /// <remarks/>
        public string ExecuteArguments {
            get {
                return this.executeArgumentsField;
            }
            set {
                this.executeArgumentsField = value;
            }
        }

        /// <remarks/>
        public ApplicationMessage AvailableMessage {
            get {
                return this.availableMessageField;
            }
            set {
                this.availableMessageField = value;
            }
        }

        /// <remarks/>
        public ApplicationMessage StartInstallMessage {
            get {
                return this.startInstallMessageField;
            }
            set {
                this.startInstallMessageField = value;
            }
        }
    }

    /// <summary>
    /// Describes a database backup stored online: whose it is, which company profile it holds,
    /// its id and the upload date (yyyy-MM-dd).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class DatabaseBackup {

        /// <summary>
        /// Unlike Credentials.UserAccountID, which is an int, this id is a string. It is sent as
        /// text, so a numeric id must be formatted by the caller.
        /// </summary>
        private string userAccountIDField;

        /// <summary>
        /// CompanyProfileId is a string too, unlike BatchInfo.CompanyProfileNumber, which is an
        /// int.
        /// </summary>
        private string companyProfileIdField;

        /// <summary>
        /// A string rather than a System.Guid, so any text is accepted and no GUID format is
        /// enforced.
        /// </summary>
        private string databaseGuidField;

        /// <summary>
        /// The yyyy-MM-dd form is not enforced here. The string is sent as set, so the code that
        /// fills it must produce that form.
        /// </summary>
        private string uploadDateField;

        /// <remarks/>
        public string UserAccountID {
            // Not derived from DataObjectWrapper and not in its XmlInclude list, so it carries no
            // LinkingId or IsLinked.
            get {
                return this.userAccountIDField;
            }
            set {
                this.userAccountIDField = value;
            }
        }

        /// <remarks/>
        public string CompanyProfileId {
            get {
                return this.companyProfileIdField;
            }
            set {
                this.companyProfileIdField = value;
            }
        }

        /// <remarks/>
        public string DatabaseGuid {
            get {
                return this.databaseGuidField;
            }
            set {
                this.databaseGuidField = value;
            }
        }

        /// <remarks/>
        public string UploadDate {
            get {
                return this.uploadDateField;
            }
            set {
                this.uploadDateField = value;
            }
        }
    }

    /// <summary>
    /// An e-mail that the service sends on behalf of the user (SendEmail).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class EmailMessage {

        /// <summary>
        /// Sender, like Recipients and BlindCopyTo, is a single string; a null one leaves its
        /// element out. Elements are qualified by the namespace in XmlTypeAttribute, and elements
        /// in any other namespace are ignored on reading, leaving members at their defaults.
        /// </summary>
        private string senderField;

        private string recipientsField;

        /// <summary>
        /// BlindCopyTo is a separate string from Recipients; a null value omits the element.
        /// </summary>
        private string blindCopyToField;

        private string subjectField;

        /// <summary>
        /// Body goes out as escaped element text, so HTML markup is carried as text and unescaped
        /// again by the reader.
        /// </summary>
        private string bodyField;

        /// <summary>
        /// Html, RequestReadReceipt and RequestDeliveryNotifications are value types, so all three
        /// are always written and go out as false unless set.
        /// </summary>
        private bool htmlField;

        private bool requestReadReceiptField;

        private bool requestDeliveryNotificationsField;

        /// <summary>
        /// A null array omits the Attachments element, while an empty array writes an empty one.
        /// Each item appears as an EmailAttachment element inside it.
        /// </summary>
        private EmailAttachment[] attachmentsField;

        /// <remarks/>
        public string Sender {
            get {
                return this.senderField;
            }
            set {
                this.senderField = value;
            }
        }

        /// <remarks/>
        public string Recipients {
            get {
                return this.recipientsField;
            }
            set {
                this.recipientsField = value;
            }
        }

        /// <remarks/>
        public string BlindCopyTo {
            get {
                return this.blindCopyToField;
            }
            set {
                this.blindCopyToField = value;
            }
        }

        /// <remarks/>
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }

        /// <remarks/>
        public string Body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }

        /// <remarks/>
        public bool Html {
            get {
                return this.htmlField;
            }
            set {
                this.htmlField = value;
            }
        }

        /// <remarks/>
        public bool RequestReadReceipt {
            get {
                return this.requestReadReceiptField;
            }
            set {
                this.requestReadReceiptField = value;
            }
        }

        /// <remarks/>
        public bool RequestDeliveryNotifications {
            get {
                return this.requestDeliveryNotificationsField;
            }
            set {
                this.requestDeliveryNotificationsField = value;
            }
        }

        /// <remarks/>
        public EmailAttachment[] Attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
    }

    /// <summary>
    /// A file attached to an EmailMessage.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class EmailAttachment {

        /// <summary>
        /// The file name travels separately from the bytes; nothing here checks that it agrees with
        /// ContentType.
        /// </summary>
        private string fileNameField;

        /// <summary>
        /// ContentType is free text; no MIME format is checked.
        /// </summary>
        private string contentTypeField;

        /// <summary>
        /// Sent inline as base64 text, so the message grows by about a third of the file size:
        /// every 3 bytes become 4 characters, so a 3000-byte file takes 4000 characters.
        /// </summary>
        private byte[] dataField;

        /// <remarks/>
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }

        /// <remarks/>
        public string ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Data {
            // Returns the stored array itself, so changes to it alter what is serialized later.
            get {
                return this.dataField;
            }
            // The setter keeps the reference it is given, not a copy.
            set {
                this.dataField = value;
            }
        }
    }

    /// <summary>
    /// Refers to a file already stored online (see SaveAttachment) by its id, instead of sending its
    /// content.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class OnlineFileReference {

        /// <summary>
        /// Id is what points at the stored file; Name, Description and ContentType travel with it
        /// as plain text fields.
        /// </summary>
        private string idField;

        private string nameField;

        private string descriptionField;

        /// <summary>
        /// ContentType is text with no MIME check, and it travels with the reference, not with any
        /// bytes.
        /// </summary>
        private string contentTypeField;

        /// <remarks/>
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public string ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
    }

    /// <summary>
    /// A send provider: a service that documents can be sent to in a batch (SendBatch).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class SendProviderInfo {

        /// <summary>
        /// Key, ActionName, Description and MustAcceptCheckboxText are strings with no check; null
        /// ones are left out of the XML.
        /// </summary>
        private string keyField;

        private string actionNameField;

        private string descriptionField;

        private string mustAcceptCheckboxTextField;

        /// <summary>
        /// A full ApplicationMessage, so it carries its own title, body, size and close flag.
        /// </summary>
        private ApplicationMessage providerInformationField;

        private DocumentState documentStateField;

        /// <summary>
        /// A string array is written as a DocumentTypeNames element with one string child per name;
        /// a null array omits it.
        /// </summary>
        private string[] documentTypeNamesField;

        private SendMode sendModeField;

        /// <summary>
        /// An array of SendProviderOptions, each item serialized as a child element named after
        /// that type.
        /// </summary>
        private SendProviderOptions[] optionsField;

        /// <summary>
        /// FileInfo here is not System.IO.FileInfo, since the file imports no namespaces; the name
        /// resolves within the enclosing namespaces.
        /// </summary>
        private FileInfo iconField;

        /// <remarks/>
        public string Key {
            // Each of the ten members is a plain accessor; a null array or object member is
            // omitted from the XML.
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }

        /// <remarks/>
        public string ActionName {
            get {
                return this.actionNameField;
            }
            set {
                this.actionNameField = value;
            }
        }

        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public string MustAcceptCheckboxText {
            get {
                return this.mustAcceptCheckboxTextField;
            }
            set {
                this.mustAcceptCheckboxTextField = value;
            }
        }

        /// <remarks/>
        public ApplicationMessage ProviderInformation {
            get {
                return this.providerInformationField;
            }
            set {
                this.providerInformationField = value;
            }
        }

        /// <remarks/>
        public DocumentState DocumentState {
            get {
                return this.documentStateField;
            }
            set {
                this.documentStateField = value;
            }
        }

        /// <remarks/>
        public string[] DocumentTypeNames {
            get {
                return this.documentTypeNamesField;
            }
            set {
                this.documentTypeNamesField = value;
            }
        }

        /// <remarks/>
        public SendMode SendMode {
            get {
                return this.sendModeField;
            }
            set {
                this.sendModeField = value;
            }
        }

        /// <remarks/>
        public SendProviderOptions[] Options {
            get {
                return this.optionsField;
            }
            set {
                this.optionsField = value;
            }
        }

        /// <remarks/>
        public FileInfo Icon {
            get {
                return this.iconField;
            }
            set {
                this.iconField = value;
            }
        }
    }

    /// <summary>
    /// A line of a sales document or reminder.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class SalesLineInfo {

        /// <summary>
        /// Nullable with IsNullable=true, so a null Date is written as an element with xsi:nil set
        /// instead of being left out.
        /// </summary>
        private System.Nullable<System.DateTime> dateField;

        private string productNumberField;

        private string textField;

        /// <summary>
        /// Decimal values are written through XmlConvert in invariant form, so 1.5 always goes out
        /// as 1.5, whatever the thread culture.
        /// </summary>
        private decimal quantityField;

        /// <summary>
        /// UnitCode is free text, with no list of allowed codes here.
        /// </summary>
        private string unitCodeField;

        /// <summary>
        /// Nothing here derives NetAmount, VatAmount or Amount from one another or from Quantity;
        /// each holds only what was assigned.
        /// </summary>
        private decimal netBeforeDiscountField;

        private decimal netAmountField;

        private decimal vatAmountField;

        /// <summary>
        /// For example, NetAmount 100 and VatAmount 25 do not make Amount 125 by themselves; Amount
        /// stays 0 until it is assigned, and 0 is then sent.
        /// </summary>
        private decimal amountField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string ProductNumber {
            get {
                return this.productNumberField;
            }
            set {
                this.productNumberField = value;
            }
        }

        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        /// <remarks/>
        public decimal Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }

        /// <remarks/>
        public string UnitCode {
            get {
                return this.unitCodeField;
            }
            set {
                this.unitCodeField = value;
            }
        }

        /// <remarks/>
        public decimal NetBeforeDiscount {
            get {
                return this.netBeforeDiscountField;
            }
            set {
                this.netBeforeDiscountField = value;
            }
        }

        /// <remarks/>
        public decimal NetAmount {
            get {
                return this.netAmountField;
            }
            set {
                this.netAmountField = value;
            }
        }

        /// <remarks/>
        public decimal VatAmount {
            get {
                return this.vatAmountField;
            }
            set {
                this.vatAmountField = value;
            }
        }

        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }

    /// <summary>
    /// A total of a sales document: the net and VAT amount of one sales account, or the rounding.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class TotalLineInfo {

        /// <summary>
        /// A null SalesAccount omits its element.
        /// </summary>
        private string salesAccountField;

        /// <summary>
        /// One TotalLineInfo per entry of SalesDocumentInfo.Totals; nothing here sums lines into
        /// it.
        /// </summary>
        private decimal netAmountField;

        private decimal vatAmountField;

        /// <summary>
        /// Rounding is always written, as 0 when unset, like the other decimals, so every total
        /// line carries all three amounts.
        /// </summary>
        private decimal roundingField;

        /// <remarks/>
        public string SalesAccount {
            get {
                return this.salesAccountField;
            }
            set {
                this.salesAccountField = value;
            }
        }

        /// <remarks/>
        public decimal NetAmount {
            get {
                return this.netAmountField;
            }
            set {
                this.netAmountField = value;
            }
        }

        /// <remarks/>
        public decimal VatAmount {
            get {
                return this.vatAmountField;
            }
            set {
                this.vatAmountField = value;
            }
        }

        /// <remarks/>
        public decimal Rounding {
            get {
                return this.roundingField;
            }
            set {
                this.roundingField = value;
            }
        }
    }

    /// <summary>
    /// The data shared by the sales documents sent in a batch.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancellationNoteInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreditNoteInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvoiceInfo))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class SalesDocumentInfo {

        /// <summary>
        /// Number is an int here, while CreditNoteInfo and CancellationNoteInfo hold the credited
        /// invoice number as a string. A value typed SalesDocumentInfo that holds an InvoiceInfo is
        /// written with xsi:type. A new subclass needs its own XmlInclude on this class, or
        /// serializing it throws.
        /// </summary>
        private int numberField;

        private string nameField;

        /// <summary>
        /// Non-nullable, so an unset Date is sent as DateTime.MinValue instead of being omitted.
        /// </summary>
        private System.DateTime dateField;

        /// <summary>
        /// Currency and LanguageCode are strings with no format check.
        /// </summary>
        private string currencyField;

        private string languageCodeField;

        /// <summary>
        /// Debtor and Address are separate objects; a null one is left out of the XML.
        /// </summary>
        private DebtorInfo debtorField;

        private string debtorReferenceField;

        private AddressInfo addressField;

        /// <summary>
        /// The four document amounts are stored as set; Amount, for example, is not recomputed when
        /// Lines change.
        /// </summary>
        private decimal netBeforeDiscountField;

        private decimal netAmountField;

        private decimal vatAmountField;

        private decimal amountField;

        /// <summary>
        /// Lines and Totals are arrays of plain types, not DataObjectWrapper, so their items carry
        /// no linking ids.
        /// </summary>
        private SalesLineInfo[] linesField;

        private TotalLineInfo[] totalsField;

        /// <summary>
        /// The printed document travels with the data; a null one omits the element.
        /// </summary>
        private FileInfo printedDocumentField;

        /// <remarks/>
        public int Number {
            // These members come first in the XML of InvoiceInfo, CreditNoteInfo and
            // CancellationNoteInfo, since XmlSerializer writes base members before derived ones.
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }

        /// <remarks/>
        public string LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }

        /// <remarks/>
        public DebtorInfo Debtor {
            get {
                return this.debtorField;
            }
            set {
                this.debtorField = value;
            }
        }

        /// <remarks/>
        public string DebtorReference {
            get {
                return this.debtorReferenceField;
            }
            set {
                this.debtorReferenceField = value;
            }
        }

        /// <remarks/>
        public AddressInfo Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }

        /// <remarks/>
        public decimal NetBeforeDiscount {
            get {
                return this.netBeforeDiscountField;
            }
            set {
                this.netBeforeDiscountField = value;
            }
        }

        /// <remarks/>
        public decimal NetAmount {
            get {
                return this.netAmountField;
            }
            set {
                this.netAmountField = value;
            }
        }

        /// <remarks/>
        public decimal VatAmount {
            get {
                return this.vatAmountField;
            }
            set {
                this.vatAmountField = value;
            }
        }

        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }

        /// <remarks/>
        public SalesLineInfo[] Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }

        /// <remarks/>
        public TotalLineInfo[] Totals {
            get {
                return this.totalsField;
            }
            set {
                this.totalsField = value;
            }
        }

        /// <remarks/>
        public FileInfo PrintedDocument {
            get {
                return this.printedDocumentField;
            }
            set {
                this.printedDocumentField = value;
            }
        }
    }

    /// <summary>
    /// An invoice sent in a batch.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class InvoiceInfo : SalesDocumentInfo {

        /// <summary>
        /// A plain DateTime that is always written, while DeliveryDate next to it is nullable and
        /// may be sent as nil.
        /// </summary>
        private System.DateTime dueDateField;

        private System.Nullable<System.DateTime> deliveryDateField;

        /// <summary>
        /// A separate AddressInfo from the inherited Address; a null one is omitted.
        /// </summary>
        private AddressInfo deliveryAddressField;

        /// <summary>
        /// Attachments carries file content, while OnlineAttachments carries only references to
        /// files stored online. Either array may be null and is then left out.
        /// </summary>
        private FileInfo[] attachmentsField;

        private OnlineFileReference[] onlineAttachmentsField;

        /// <remarks/>
        public System.DateTime DueDate {
            get {
                return this.dueDateField;
            }
            set {
                this.dueDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DeliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
            }
        }

        /// <remarks/>
        public AddressInfo DeliveryAddress {
            get {
                return this.deliveryAddressField;
            }
            set {
                this.deliveryAddressField = value;
            }
        }

        /// <remarks/>
        public FileInfo[] Attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }

        /// <remarks/>
        public OnlineFileReference[] OnlineAttachments {
            get {
                return this.onlineAttachmentsField;
            }
            set {
                this.onlineAttachmentsField = value;
            }
        }
    }

    /// <summary>
    /// A credit note sent in a batch.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class CreditNoteInfo : SalesDocumentInfo {

        /// <summary>
        /// A string, unlike the int Number inherited from SalesDocumentInfo, so it is sent exactly
        /// as set.
        /// </summary>
        private string creditedInvoiceNumberField;

        /// <remarks/>
        public string CreditedInvoiceNumber {
            get {
                return this.creditedInvoiceNumberField;
            }
            set {
                this.creditedInvoiceNumberField = value;
            }
        }
    }

    /// <summary>
    /// A cancellation note sent in a batch.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class CancellationNoteInfo : SalesDocumentInfo {

        /// <summary>
        /// Declares its own CreditedInvoiceNumber instead of deriving from CreditNoteInfo. The two
        /// are separate subclasses of SalesDocumentInfo, so a change to one does not reach the
        /// other.
        /// </summary>
        private string creditedInvoiceNumberField;

        /// <summary>
        /// Nullable with IsNullable=true, so a missing original date goes out as xsi:nil.
        /// </summary>
        private System.Nullable<System.DateTime> originalInvoiceDateField;

        private AddressInfo deliveryAddressField;

        /// <summary>
        /// These two arrays match those of InvoiceInfo but are declared again here, since the two
        /// types share only the SalesDocumentInfo base.
        /// </summary>
        private FileInfo[] attachmentsField;

        private OnlineFileReference[] onlineAttachmentsField;

        /// <remarks/>
        public string CreditedInvoiceNumber {
            get {
                return this.creditedInvoiceNumberField;
            }
            set {
                this.creditedInvoiceNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> OriginalInvoiceDate {
            get {
                return this.originalInvoiceDateField;
            }
            set {
                this.originalInvoiceDateField = value;
            }
        }

        /// <remarks/>
        public AddressInfo DeliveryAddress {
            get {
                return this.deliveryAddressField;
            }
            set {
                this.deliveryAddressField = value;
            }
        }

        /// <remarks/>
        public FileInfo[] Attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }

        /// <remarks/>
        public OnlineFileReference[] OnlineAttachments {
            get {
                return this.onlineAttachmentsField;
            }
            set {
                this.onlineAttachmentsField = value;
            }
        }
    }

    /// <summary>
    /// A reminder sent in a batch.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class ReminderInfo {

        /// <summary>
        /// Not derived from SalesDocumentInfo and not in its XmlInclude list. It repeats Number,
        /// Name, Date, Currency, LanguageCode, Debtor, Address, Amount, Lines and PrintedDocument
        /// as members of its own.
        /// </summary>
        private int numberField;

        private string nameField;

        private System.DateTime dateField;

        /// <summary>
        /// Unlike InvoiceInfo.DueDate, this DueDate is nullable and goes out as xsi:nil when null.
        /// </summary>
        private System.Nullable<System.DateTime> dueDateField;

        private string currencyField;

        private string languageCodeField;

        private DebtorInfo debtorField;

        private AddressInfo addressField;

        /// <summary>
        /// Fee and Amount are stored as set; nothing here adds the fee into Amount.
        /// </summary>
        private decimal feeField;

        private decimal amountField;

        private SalesLineInfo[] linesField;

        private FileInfo printedDocumentField;

        /// <remarks/>
        public int Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DueDate {
            get {
                return this.dueDateField;
            }
            set {
                this.dueDateField = value;
            }
        }

        /// <remarks/>
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }

        /// <remarks/>
        public string LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }

        /// <remarks/>
        public DebtorInfo Debtor {
            get {
                return this.debtorField;
            }
            set {
                this.debtorField = value;
            }
        }

        /// <remarks/>
        public AddressInfo Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }

        /// <remarks/>
        public decimal Fee {
            get {
                return this.feeField;
            }
            set {
                this.feeField = value;
            }
        }

        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }

        /// <remarks/>
        public SalesLineInfo[] Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }

        /// <remarks/>
        public FileInfo PrintedDocument {
            get {
                return this.printedDocumentField;
            }
            set {
                this.printedDocumentField = value;
            }
        }
    }

    /// <summary>
    /// A reminder together with the documents and payments of the account entries it is about.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class ReminderWithHistoryInfo {

        /// <summary>
        /// Four independent arrays, and no member here links an invoice to a payment or reminder.
        /// Any of them may be null and is then omitted.
        /// </summary>
        private InvoiceInfo[] invoicesField;

        private CreditNoteInfo[] creditNotesField;

        /// <summary>
        /// Each ReminderInfo in the array is written as a child element named ReminderInfo.
        /// </summary>
        private ReminderInfo[] remindersField;

        /// <summary>
        /// BatchPaymentInfo items are written as child elements named after that type.
        /// </summary>
        private BatchPaymentInfo[] paymentsField;

        /// <remarks/>
        public InvoiceInfo[] Invoices {
            get {
                return this.invoicesField;
            }
            set {
                this.invoicesField = value;
            }
        }

        /// <remarks/>
        public CreditNoteInfo[] CreditNotes {
            get {
                return this.creditNotesField;
            }
            set {
                this.creditNotesField = value;
            }
        }

        /// <remarks/>
        public ReminderInfo[] Reminders {
            get {
                return this.remindersField;
            }
            set {
                this.remindersField = value;
            }
        }

        /// <remarks/>
        public BatchPaymentInfo[] Payments {
            get {
                return this.paymentsField;
            }
            set {
                this.paymentsField = value;
            }
        }
    }

    /// <summary>
    /// The documents of one company profile that are sent to a send provider (SendBatch).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridelin.com/Services/Common")]
    public partial class BatchInfo {

        /// <summary>
        /// An int, so 0 is sent when it is unset; nothing here checks that a profile with that
        /// number exists.
        /// </summary>
        private int companyProfileNumberField;

        /// <summary>
        /// A string with no check; null omits the element.
        /// </summary>
        private string sendProviderKeyField;

        /// <summary>
        /// One Creditor for the whole batch, not one per document.
        /// </summary>
        private CreditorInfo creditorField;

        /// <summary>
        /// Each document kind has its own array, so the XML holds one wrapper element per kind in
        /// declaration order: Invoices, CreditNotes, CancellationNotes, Reminders,
        /// RemindersWithHistory.
        /// </summary>
        private InvoiceInfo[] invoicesField;

        private CreditNoteInfo[] creditNotesField;

        /// <summary>
        /// These are typed arrays rather than one SalesDocumentInfo array, so items of exactly the
        /// declared type are written without xsi:type.
        /// </summary>
        private CancellationNoteInfo[] cancellationNotesField;

        private ReminderInfo[] remindersField;

        /// <summary>
        /// May be null like the others. A batch with every array null still serializes, with
        /// CompanyProfileNumber and whichever of SendProviderKey and Creditor are set.
        /// </summary>
        private ReminderWithHistoryInfo[] remindersWithHistoryField;

        /// <remarks/>
        public int CompanyProfileNumber {
            // With no validation, a BatchInfo can be built with a zero or negative
            // CompanyProfileNumber, and it is serialized as such.
            get {
                return this.companyProfileNumberField;
            }
            set {
                this.companyProfileNumberField = value;
            }
        }

        /// <remarks/>
        public string SendProviderKey {
            get {
                return this.sendProviderKeyField;
            }
            set {
                this.sendProviderKeyField = value;
            }
        }

        /// <remarks/>
        public CreditorInfo Creditor {
            get {
                return this.creditorField;
            }
            set {
                this.creditorField = value;
            }
        }

        /// <remarks/>
        public InvoiceInfo[] Invoices {
            get {
                return this.invoicesField;
            }
            set {
                this.invoicesField = value;
            }
        }

        /// <remarks/>
        public CreditNoteInfo[] CreditNotes {
            get {
                return this.creditNotesField;
            }
            set {
                this.creditNotesField = value;
            }
        }

        /// <remarks/>
        public CancellationNoteInfo[] CancellationNotes {
            get {
                return this.cancellationNotesField;
            }
            set {
                this.cancellationNotesField = value;
            }
        }

        /// <remarks/>
        public ReminderInfo[] Reminders {
            get {
                return this.remindersField;
            }
            set {
                this.remindersField = value;
            }
        }

        /// <remarks/>
        public ReminderWithHistoryInfo[] RemindersWithHistory {
            get {
                return this.remindersWithHistoryField;
            }
            set {
                this.remindersWithHistoryField = value;
            }
        }
    }
}
