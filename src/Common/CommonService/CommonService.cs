using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrato.Common.CommonService
	{
	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void AdditionalCompanyProfileSettingsExistsCompletedEventHandler(object sender, AdditionalCompanyProfileSettingsExistsCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void AreCredentialsValidCompletedEventHandler(object sender, AreCredentialsValidCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void ChangeCompanyProfileCompletedEventHandler(object sender, ChangeCompanyProfileCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void CompareAdditionalCompanyProfileSettingsCompletedEventHandler(object sender, CompareAdditionalCompanyProfileSettingsCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void CreateCompanyProfileCompletedEventHandler(object sender, CreateCompanyProfileCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void CreateCompanyProfileExCompletedEventHandler(object sender, CreateCompanyProfileExCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void CreateUserAccountCompletedEventHandler(object sender, CreateUserAccountCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void DeleteDatabaseCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[Serializable]
	[XmlType(Namespace = "http://vendor.example/Services/Common")]
	[GeneratedCode("System.Xml", "4.7.3056.0")]
	[Flags]
	public enum DocumentState
		{
		Unknown = 1,
		Original = 2,
		Copy = 4,
		}

	[Serializable]
	[XmlType(Namespace = "http://vendor.example/Services/Common")]
	[Flags]
	[GeneratedCode("System.Xml", "4.7.3056.0")]
	public enum DocumentTypes
		{
		Invoice = 1,
		CreditNote = 2,
		ReminderWithHistory = 4,
		Reminder = 8,
		CancellationNote = 16,
		}

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void ExposeTypesMethodCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[Serializable]
	[XmlType(Namespace = "http://vendor.example/Services/Common")]
	[GeneratedCode("System.Xml", "4.7.3056.0")]
	public enum FsProduct
		{
		Undefined = 0,
		GalsarixFaktura_Norway = 1,
		GalsarixFaktura_Germany = 2,
		GalsarixFaktura_Spanish = 3,
		GalsarixInvoicing_English = 4,
		GalsarixFaktura_Swedish = 5,
		GalsarixFaktura_Dutch = 6,
		GalsarixFaktura_Trunk = 7,
		GalsarixFaktura_Denmark = 8,
		GalsarixFaktura_Finland = 9,
		GalsarixFaktura_Polish = 10,
		GalsarixFaktura_French = 11,
		GalsarixFaktura_Italian = 12,
		}

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetAdditionalCompanyProfileSettingsCompletedEventHandler(object sender, GetAdditionalCompanyProfileSettingsCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetAllCountryDataCompletedEventHandler(object sender, GetAllCountryDataCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetAttachmentDataCompletedEventHandler(object sender, GetAttachmentDataCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetAvailableLicenseTemplatesCompletedEventHandler(object sender, GetAvailableLicenseTemplatesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetCompanyProfileDataCompletedEventHandler(object sender, GetCompanyProfileDataCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetCompanyProfileEmailAccountCompletedEventHandler(object sender, GetCompanyProfileEmailAccountCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetCountryDataCompletedEventHandler(object sender, GetCountryDataCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetCustomerMessagesCompletedEventHandler(object sender, GetCustomerMessagesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetDatabaseDataCompletedEventHandler(object sender, GetDatabaseDataCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetInvoicesCompletedEventHandler(object sender, GetInvoicesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetProductMessagesCompletedEventHandler(object sender, GetProductMessagesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetProductReleaseDataCompletedEventHandler(object sender, GetProductReleaseDataCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetSendProvidersCompletedEventHandler(object sender, GetSendProvidersCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetSendProvidersForCompanyCompletedEventHandler(object sender, GetSendProvidersForCompanyCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetUserAccountDataCompletedEventHandler(object sender, GetUserAccountDataCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void HasInvoicesCompletedEventHandler(object sender, HasInvoicesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void HasOrdersCompletedEventHandler(object sender, HasOrdersCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void IsActivationCodeValidCompletedEventHandler(object sender, IsActivationCodeValidCompletedEventArgs e);

	[Serializable]
	[XmlType(Namespace = "http://vendor.example/Services/Common")]
	[GeneratedCode("System.Xml", "4.7.3056.0")]
	public enum LicenseStatus
		{
		Requested = 0,
		Active = 1,
		Inactive = 2,
		}

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void ListDatabasesCompletedEventHandler(object sender, ListDatabasesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void PasswordForgottenCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void RegisterAdditionalCompanyProfileSettingsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void RegisterAdditionalCompanyProfileSettingsGdprCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void RegisterErrorCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void RequestLicenseCompletedEventHandler(object sender, RequestLicenseCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void RequestLicenseExCompletedEventHandler(object sender, RequestLicenseExCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void SaveAttachmentCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void SaveDatabaseCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void SaveDatabasesCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void SendBatchCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void SendEmailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[Serializable]
	[XmlType(Namespace = "http://vendor.example/Services/Common")]
	[GeneratedCode("System.Xml", "4.7.3056.0")]
	public enum SendMode
		{
		Manual = 0,
		Prompt = 1,
		Silent = 2,
		}

	[Serializable]
	[XmlType(Namespace = "http://vendor.example/Services/Common")]
	[Flags]
	[GeneratedCode("System.Xml", "4.7.3056.0")]
	public enum SendProviderOptions
		{
		None = 1,
		RequiredValidation = 2,
		OptionalValidation = 4,
		RequireDebtorReference = 8,
		RequireDebtorOrganisationNumber = 16,
		}

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void UpdateAdditionalCompanyProfileSettingsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void UpdateAdditionalCompanyProfileSettingsGdprCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void UpdateBillingEmailCompletedEventHandler(object sender, UpdateBillingEmailCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void UpdateVatNumberCompletedEventHandler(object sender, UpdateVatNumberCompletedEventArgs e);
	}
