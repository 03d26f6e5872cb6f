using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace Alrato.Common.CommonService {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
	public delegate void AreCredentialsValidCompletedEventHandler(object sender, AreCredentialsValidCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
	public delegate void ChangeCompanyProfileCompletedEventHandler(object sender, ChangeCompanyProfileCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
	public delegate void CompareAdditionalCompanyProfileSettingsCompletedEventHandler(object sender, CompareAdditionalCompanyProfileSettingsCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
	public delegate void AdditionalCompanyProfileSettingsExistsCompletedEventHandler(object sender, AdditionalCompanyProfileSettingsExistsCompletedEventArgs e);
}
