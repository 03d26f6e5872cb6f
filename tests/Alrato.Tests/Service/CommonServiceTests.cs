using System;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Alrato.Common.CommonService;
using Xunit;
using CommonServer = Alrato.Common.CommonService.Common;

namespace Alrato.Tests.Service
{
    /// <summary>
    /// The program's own proxies (Alrato.Common.UrlLocator.UrlLocator, Alrato.Common.CommonService.Common)
    /// against the stand-in for the vendor's web services, used the way OnlineService uses them.
    /// </summary>
    public class CommonServiceTests : IClassFixture<CommonServiceFixture>
    {
        private readonly CommonServiceFixture fixture;

        public CommonServiceTests(CommonServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        private static Credentials SharedCredentials
        {
            get { return new Credentials { Product = FsProduct.GalsarixFaktura_Dutch }; }
        }

        private static string NewEmail()
        {
            return "user" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@example.org";
        }

        private static Credentials SignedIn(UserAccountData account)
        {
            return new Credentials { Email = account.Email, Password = account.Password, Product = FsProduct.GalsarixFaktura_Dutch };
        }

        [Fact]
        public void UrlLocatorAnswersTheStandInCommonService()
        {
            string url = fixture.CreateLocator().GetSecuredCommonUrl();

            Assert.Equal("http://127.0.0.1:" + fixture.Port + "/v1/Services/Common.asmx", url);
        }

        [Fact]
        public void CreatedAccountIsFoundByAreCredentialsValid()
        {
            CommonServer server = fixture.CreateServer();
            string email = NewEmail();

            UserAccountData account = server.CreateUserAccount(SharedCredentials, email);

            Assert.Equal(email, account.Email);
            Assert.False(string.IsNullOrEmpty(account.Password));
            Assert.True(server.AreCredentialsValid(SignedIn(account)));
            Assert.False(server.AreCredentialsValid(new Credentials { Email = email, Password = account.Password + "x", Product = FsProduct.GalsarixFaktura_Dutch }));
            Assert.Equal(account.UserAccountID, server.GetUserAccountData(SignedIn(account)).UserAccountID);
        }

        [Fact]
        public void SecondAccountWithTheSameEmailIsRefused()
        {
            CommonServer server = fixture.CreateServer();
            string email = NewEmail();
            server.CreateUserAccount(SharedCredentials, email);

            SoapException fault = Assert.Throws<SoapException>(() => server.CreateUserAccount(SharedCredentials, email));

            Assert.Equal("EmailIsAlreadyRegistered", fault.Detail.FirstChild.Name);
            Assert.Equal(email, fault.Detail.FirstChild.Attributes["Email"].Value);
        }

        [Fact]
        public void CompanyProfileIsCreatedForTheAccount()
        {
            CommonServer server = fixture.CreateServer();
            UserAccountData account = server.CreateUserAccount(SharedCredentials, NewEmail());

            CompanyProfileData profile = server.CreateCompanyProfile(SignedIn(account), "NL", "Bakkerij De Test", "Dorpsstraat 1", null, "1234 AB", "Utrecht", "030-1234567", "info@example.org", null);

            Assert.Equal(account.UserAccountID, profile.UserAccount.UserAccountID);
            Assert.Equal("NL", profile.Country.CountryCode);
            Assert.Empty(profile.Licenses);
            CompanyProfileData read = server.GetCompanyProfileData(SignedIn(account), profile.Number);
            Assert.Equal("Bakkerij De Test", read.Name);
            Assert.Equal(profile.UniqueId, read.UniqueId);
            Assert.Single(server.GetUserAccountData(SignedIn(account)).CompanyProfiles);
        }

        [Fact]
        public void LicenceRequestIsRefused()
        {
            CommonServer server = fixture.CreateServer();
            UserAccountData account = server.CreateUserAccount(SharedCredentials, NewEmail());
            Credentials credentials = SignedIn(account);
            CompanyProfileData profile = server.CreateCompanyProfile(credentials, "NL", "Test BV", "Weg 2", null, "9999 ZZ", "Zwolle", null, null, null);

            Assert.Empty(server.GetAvailableLicenseTemplates(credentials, profile.Number, FsProduct.GalsarixFaktura_Dutch));
            Assert.False(server.IsActivationCodeValid(credentials, "ANY-CODE"));
            SoapException fault = Assert.Throws<SoapException>(() => server.RequestLicenseEx(credentials, profile.Number, 1, null, null));
            Assert.Equal("LicenseIsDenied", fault.Detail.FirstChild.Name);
            Assert.Equal("false", fault.Detail.FirstChild.Attributes["Trial"].Value);
            Assert.Throws<SoapException>(() => server.RequestLicense(credentials, profile.Number, 1, null));
            Assert.Empty(server.GetCompanyProfileData(credentials, profile.Number).Licenses);
        }

        [Fact]
        public void SavedAttachmentIsReadBack()
        {
            CommonServer server = fixture.CreateServer();
            UserAccountData account = server.CreateUserAccount(SharedCredentials, NewEmail());
            Credentials credentials = SignedIn(account);
            CompanyProfileData profile = server.CreateCompanyProfile(credentials, "NL", "Attach BV", "Laan 3", null, "1000 AA", "Amsterdam", null, null, null);
            byte[] data = new byte[70000];
            new Random(7).NextBytes(data);
            string id = Guid.NewGuid().ToString();

            server.SaveAttachment(credentials, profile.Number, new Alrato.Common.CommonService.FileInfo { Name = "bon.pdf", ContentType = "application/pdf", Data = data }, id);

            Assert.Equal(data, server.GetAttachmentData(credentials, profile.Number, id));
        }

        [Fact]
        public void SentEmailLandsInTheOutbox()
        {
            CommonServer server = fixture.CreateServer();
            UserAccountData account = server.CreateUserAccount(SharedCredentials, NewEmail());
            string subject = "Factuur " + Guid.NewGuid().ToString("N");

            server.SendEmail(SignedIn(account), new EmailMessage { Recipients = "klant@example.org", Subject = subject, Body = "Zie bijlage." });

            bool found = false;
            foreach (string file in Directory.GetFiles(Path.Combine(fixture.DataDirectory, "outbox"), "*-email.xml"))
                found |= File.ReadAllText(file).Contains(subject);
            Assert.True(found);
        }

        [Fact]
        public void ReleaseFileIsOfferedAsUpgradeAndItsSetupIsServed()
        {
            CommonServer server = fixture.CreateServer();
            string releases = Path.Combine(fixture.DataDirectory, "releases");
            Directory.CreateDirectory(releases);
            byte[] setup = new byte[] { 77, 90, 1, 2, 3 };
            File.WriteAllBytes(Path.Combine(releases, "setup-9.1.0.0.exe"), setup);
            ProductReleasePackageData package = new ProductReleasePackageData
            {
                SetupUrl = "setup-9.1.0.0.exe",
                ProductRelease = new ProductReleaseData { Product = FsProduct.GalsarixFaktura_Dutch, MajorVersion = 9, MinorVersion = 1 }
            };
            using (FileStream file = File.Create(Path.Combine(releases, "9.1.0.0.xml")))
                new XmlSerializer(typeof(ProductReleasePackageData)).Serialize(file, package);

            ProductReleaseData older = server.GetProductReleaseData(SharedCredentials, 9, 0, 0, 0);
            ProductReleaseData same = server.GetProductReleaseData(SharedCredentials, 9, 1, 0, 0);

            Assert.NotNull(older.AutoUpgradeTo);
            Assert.Equal(9, older.AutoUpgradeTo.ProductRelease.MajorVersion);
            Assert.Equal(1, older.AutoUpgradeTo.ProductRelease.MinorVersion);
            Assert.Equal("http://127.0.0.1:" + fixture.Port + "/releases/setup-9.1.0.0.exe", older.AutoUpgradeTo.SetupUrl);
            Assert.Null(same.AutoUpgradeTo);
            using (WebClient client = new WebClient { Proxy = null })
                Assert.Equal(setup, client.DownloadData(older.AutoUpgradeTo.SetupUrl));
        }
    }
}
