/*
 * Calls OnlineService account and licence methods in transactions on the session from
 * CoreTestBase, against the web service that CommonServiceFixture starts and routes all HTTP to.
 * Every registration uses a new random e-mail, so repeated runs do not clash with e-mails the
 * service stored before. The fixture argument is only taken; creating the fixture already starts
 * the service.
 */
using System;
using Alrato.Common.Exceptions;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Tests.Core;
using DataObjects.NET;
using Xunit;

namespace Alrato.Tests.Service
{
    /// <summary>
    /// OnlineService, called as the registration wizards call it, against
    /// the stand-in for the vendor's web services started by the test run.
    /// </summary>
    public class CommonServiceTests : CoreTestBase, IClassFixture<CommonServiceFixture>
    {
        public CommonServiceTests(CommonServiceFixture fixture)
        {
        }

        private OnlineService Online
        {
            get { return Session.GetService<OnlineService>(); }
        }

        private static string NewEmail()
        {
            return "user" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@example.org";
        }

        /// <summary>As RegisterCompanyProfileController: the account from the e-mail alone.</summary>
        private FsAccount CreateEmailAccount(string email)
        {
            FsAccount account = null;
            Session.ExecTransactionally(TransactionMode.Default, delegate { account = Online.CreateEmailAccount(email); });
            return account;
        }

        /// <summary>As RegisterCompanyProfileController.FinishRegisterOnline, without an activation code.</summary>
        private CompanyProfile RegisterCompanyProfile(string name)
        {
            FsAccount account = CreateEmailAccount(NewEmail());
            CompanyProfile profile = null;
            Session.ExecTransactionally(TransactionMode.Default, delegate {
                profile = Online.RegisterCompanyProfile(account, Session.GetService<LocalizationService>().Netherlands, name, "Dorpsstraat 1", null, "1234 AB", "Utrecht", "030-1234567", "info@example.org", null, null);
            });
            return profile;
        }

        [Fact]
        public void SameEmailGivesTheLocalAccountElseIsRefused()
        {
            string email = NewEmail();
            FsAccount account = CreateEmailAccount(email);

            // Asking again with the same e-mail returns the same local account object rather than
            // a new one.
            Assert.Same(account, CreateEmailAccount(email));

            // Another installation: the server already knows the e-mail.
            Session.ExecTransactionally(TransactionMode.Default, delegate { account.Remove(); });
            // With the local account removed, the service still holds the e-mail, so the request
            // is refused and the exception carries that e-mail.
            EmailIsAlreadyRegisteredException refused = Assert.Throws<EmailIsAlreadyRegisteredException>(() => CreateEmailAccount(email));
            Assert.Equal(email, refused.Email);
        }

        [Fact]
        public void LicenceRequestIsRefused()
        {
            CompanyProfile profile = RegisterCompanyProfile("Test BV");

            // No trial licence is returned, and the licence request that follows is refused as a
            // non-trial denial.
            Assert.Null(Online.TryGetTestLicense(profile));
            LicenseIsDeniedException refused = Assert.Throws<LicenseIsDeniedException>(() =>
                Session.ExecTransactionally(TransactionMode.Default, delegate {
                    Online.RequestLicense(profile, 1, new Alrato.Common.CommonService.Address { Name = "Test BV", PostalCode = "1234 AB" }, null);
                }));
            Assert.False(refused.Trial);
            // The refusal leaves no licence stored on the profile.
            Assert.Empty(profile.Licenses);
        }
    }
}
