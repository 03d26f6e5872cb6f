// Stand-in for the vendor's UrlLocator web service (http://services.vendor.example/v1/Services/UrlLocator.asmx),
// whose client proxy is Alrato.Common.UrlLocator.UrlLocator (src/Common/UrlLocator/Reference.cs).
// It answers the address of the stand-in Common service on this machine.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Alrato.Stubs.CommonService
{
    [WebService(Namespace = "http://vendor.example/Services/UrlLocator")]
    [WebServiceBinding(Name = "UrlLocatorSoap", Namespace = "http://vendor.example/Services/UrlLocator")]
    public class UrlLocator : WebService
    {
        private const string Ns = "http://vendor.example/Services/UrlLocator";

        /// <summary>The stand-in serves plain http only.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/IsSecured", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsSecured()
        {
            return false;
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetSecuredCommonUrl", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSecuredCommonUrl()
        {
            return CommonUrl;
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetUnsecuredCommonUrl", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetUnsecuredCommonUrl()
        {
            return CommonUrl;
        }

        private static string CommonUrl
        {
            get { return StandInSettings.BaseUrl + "v1/Services/Common.asmx"; }
        }
    }
}
