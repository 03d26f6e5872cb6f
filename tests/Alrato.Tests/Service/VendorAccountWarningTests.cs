/*
 * Runs the shell's warning check three times for one newly registered company and reads the
 * shell's flags after each run. Between runs it publishes XML files into the fixture's data
 * folder: first nothing, so no licence can be ordered; then a licence template, so ordering is
 * possible; then an unpaid invoice, which sets HasUnpaidInvoices and stops ordering again.
 * ShellView lets each run wait for the moment the check hands its result to the view. The finally
 * block detaches the shell's handler from the static EventService.AfterChanges event.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Xml.Serialization;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Tests.Core;
using DataObjects.NET;
using Xunit;

namespace Alrato.Tests.Service
{
    /// <summary>
    /// The warning bar's online check (ApplicationMessageLogic.UpdateWarnings for the chosen
    /// company, as the shell runs it) against the vendor's licence offers and invoices published in
    /// the data folder of the web service stand-in.
    /// </summary>
    public class VendorAccountWarningTests : CoreTestBase, IClassFixture<CommonServiceFixture>
    {
        private readonly CommonServiceFixture fixture;

        public VendorAccountWarningTests(CommonServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Stands in for the main window: notes when the check hands its result to the UI thread.</summary>
        private sealed class ShellView : RealProxy
        {
            /// <summary>
            /// An AutoResetEvent is reset by each successful wait, so every check waits for its own
            /// hand-off and not an earlier one.
            /// </summary>
            public readonly AutoResetEvent Invoked = new AutoResetEvent(false);

            public ShellView() : base(typeof(IShellView))
            {
            }

            /// <summary>
            /// Every IShellView call arrives here; only calls named "Invoke" are signalled, and
            /// each call returns the default of its return type, for example false for bool and
            /// null for void or reference types.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                if (call.MethodName == "Invoke")
                    Invoked.Set();
                Type returns = ((MethodInfo)call.MethodBase).ReturnType;
                object value = returns.IsValueType && returns != typeof(void) ? Activator.CreateInstance(returns) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Each item gets its own file under a new Guid name, so published items accumulate rather
        /// than replace one another.
        /// </summary>
        private void Publish<T>(string folder, T item)
        {
            string path = Path.Combine(fixture.DataDirectory, folder);
            Directory.CreateDirectory(path);
            using (FileStream file = File.Create(Path.Combine(path, Guid.NewGuid().ToString("N") + ".xml")))
                new XmlSerializer(typeof(T)).Serialize(file, item);
        }

        [Fact]
        public void UnpaidVendorInvoiceStopsLicenceOrdering()
        {
            OnlineService online = Session.GetService<OnlineService>();
            CompanyProfile profile = null;
            Session.ExecTransactionally(TransactionMode.Default, delegate {
                FsAccount account = online.CreateEmailAccount("vendor" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@example.org");
                profile = online.RegisterCompanyProfile(account, Session.GetService<LocalizationService>().Netherlands, "Vendor BV", "Dorpsstraat 1", null, "1234 AB", "Utrecht", "030-1234567", "info@example.org", null, null);
            });
            ShellView view = new ShellView();
            ShellController shell = new ShellController((IShellView)view.GetTransparentProxy(), null);
            // messageLogic is a private field of ShellController, so it and its
            // UpdateWarnings(CompanyProfile) overload are reached by reflection.
            object logic = typeof(ShellController).GetField("messageLogic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shell);
            Action check = delegate {
                logic.GetType().GetMethod("UpdateWarnings", new[] { typeof(CompanyProfile) }).Invoke(logic, new object[] { profile });
                // Waits up to 30 seconds for the hand-off; reading the shell's flags before it
                // would see the previous run's values.
                Assert.True(view.Invoked.WaitOne(30000), "the check did not finish");
            };
            try
            {
                check();
                Assert.False(shell.CanOrderLicense);

                Publish("license-templates", new LicenseTemplateData { Id = 7, Product = FsProduct.GalsarixFaktura_Dutch, Name = "Jaarlicentie", Price = 99m });
                check();
                Assert.True(shell.CanOrderLicense);

                // Invoices are published under a folder named by the company's number, so only
                // this company's check sees the invoice.
                Publish("invoices/" + profile.Number, new InvoiceData { Report = "<Document Name=\"Factuur\" />", Total = 121m, IsPaid = false });
                check();
                Assert.True(shell.HasUnpaidInvoices);
                Assert.False(shell.CanOrderLicense);
            }
            finally
            {
                // A delegate over the same target and method compares equal to the one the shell
                // added, so this removes the shell's handler from the static event and later tests
                // do not call into this shell.
                Alrato.Data.Services.EventService.AfterChanges -= (Alrato.Data.BatchEventsHandler)Delegate.CreateDelegate(typeof(Alrato.Data.BatchEventsHandler), shell, "EventService_OnAfterChanges");
            }
        }
    }
}
