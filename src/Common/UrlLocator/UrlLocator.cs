using System.CodeDom.Compiler;

namespace Alrato.Common.UrlLocator
	{
	[GeneratedCode("System.Web.Services", "4.6.79.0")]
	public delegate void GetSecuredCommonUrlCompletedEventHandler(object sender, GetSecuredCommonUrlCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.6.79.0")]
	public delegate void GetUnsecuredCommonUrlCompletedEventHandler(object sender, GetUnsecuredCommonUrlCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.6.79.0")]
	public delegate void IsSecuredCompletedEventHandler(object sender, IsSecuredCompletedEventArgs e);
	}
