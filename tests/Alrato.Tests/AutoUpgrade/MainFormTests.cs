/*
 * Runs the AutoUpgrade MainForm through a full upgrade. The test writes a generated setup program
 * and an XML release description into the fixture's releases folder, then sends every web request
 * through a proxy on the fixture's port. With no message loop running, it calls the form's private
 * CheckForUpgrade and then timer_Tick by reflection. The ticks repeat until the setup has written
 * its marker file and the form has asked for application exit, with a limit of 60 seconds. The
 * finally block restores the proxy, clears the OnlineService flag again, disposes the form and
 * deletes the downloaded file.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Alrato.Common.CommonService;
using Alrato.Ff.AutoUpgrade;
using Alrato.Ff.Core.Services;
using Alrato.Tests.Service;
using Xunit;

namespace Alrato.Tests.AutoUpgrade
{
    /// <summary>
    /// The AutoUpgrade program's MainForm against the web service stand-in (release data) and the
    /// BITS stand-in (download): what it does after Shown (CheckForUpgrade) and on its timer ticks.
    /// </summary>
    public class MainFormTests : IClassFixture<CommonServiceFixture>
    {
        /// <summary>
        /// Binding flags for the form's private instance members that the test reaches by
        /// reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly CommonServiceFixture fixture;

        public MainFormTests(CommonServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void PublishedReleaseIsDownloadedToTheLocalFileAndStarted()
        {
            string work = Path.Combine(fixture.DataDirectory, "autoupgrade-test");
            Directory.CreateDirectory(work);
            string marker = Path.Combine(work, "setup-started.txt");
            // Masking with 0x7FFF keeps the revision between 0 and 32767, even when TickCount has
            // wrapped negative, and makes it vary from run to run.
            int revision = Environment.TickCount & 0x7FFF;
            string releases = Path.Combine(fixture.DataDirectory, "releases");
            Directory.CreateDirectory(releases);
            byte[] setup = SampleSetup(work);
            // The file name matches SetupUrl in the release description below.
            File.WriteAllBytes(Path.Combine(releases, "setup-90.exe"), setup);
            ProductReleasePackageData published = new ProductReleasePackageData
            {
                SetupUrl = "setup-90.exe",
                ExecuteArguments = "\"" + marker + "\"",
                ProductRelease = new ProductReleaseData { Product = FsProduct.GalsarixFaktura_Dutch, MajorVersion = 90, MinorVersion = 1, BuildNumber = 2, Revision = revision }
            };
            using (FileStream file = File.Create(Path.Combine(releases, "90.xml")))
                new XmlSerializer(typeof(ProductReleasePackageData)).Serialize(file, published);
            // The download is expected in the temp folder, named after the product enum value and
            // the four version parts, so revision 1234 gives "... v90.1.2.1234.exe".
            string expected = Path.Combine(Path.GetTempPath(), "GalsarixFaktura_Dutch v90.1.2." + revision + ".exe");

            // As AutoUpgrade.exe.config does: every request goes through the stand-in.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Loopback proxy on the fixture's port, so the form's requests reach the fixture.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + fixture.Port);
            // The private static "initialized" field of OnlineService is set to false before the
            // form is created.
            typeof(OnlineService).GetField("initialized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            MainForm form = new MainForm();
            bool exitAsked = false;
            form.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                // Application.Exit after the setup started: noted, and kept from ending the test run.
                exitAsked |= e.CloseReason == CloseReason.ApplicationExitCall;
                // Cancelling every close keeps the form alive for further ticks, while exitAsked
                // records an Application.Exit request.
                e.Cancel = true;
            };
            // Shown as the program shows it (no message loop here: Shown's own check is not run, it is called below).
            form.Show();
            try
            {
                typeof(MainForm).GetMethod("CheckForUpgrade", Private).Invoke(form, null);
                // After the check the private hasUpgrade field must be true, or the ticks would
                // have no release to fetch.
                Assert.True((bool)typeof(MainForm).GetField("hasUpgrade", Private).GetValue(form));

                MethodInfo tick = typeof(MainForm).GetMethod("timer_Tick", Private);
                DateTime until = DateTime.UtcNow.AddSeconds(60);
                while (!(File.Exists(marker) && exitAsked))
                {
                    Assert.True(DateTime.UtcNow < until, "the release was not downloaded and started in time (downloaded: " + File.Exists(expected) + ", started: " + File.Exists(marker) + ", exit asked: " + exitAsked + ")");
                    // Each tick is invoked with the form as sender, as its timer would.
                    tick.Invoke(form, new object[] { form, EventArgs.Empty });
                    // At 300 ms per pass, the 60-second limit allows roughly 200 ticks.
                    Thread.Sleep(300);
                }

                // The downloaded file must hold exactly the bytes of the generated setup.
                Assert.Equal(setup, File.ReadAllBytes(expected));
                Assert.Equal("started", File.ReadAllText(marker));
            }
            finally
            {
                // Restored in finally so a failing assertion leaves no proxy or flag behind for
                // other tests.
                WebRequest.DefaultWebProxy = proxy;
                typeof(OnlineService).GetField("initialized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
                form.Dispose();
                File.Delete(expected);
            }
        }

        /// <summary>
        /// A setup program (managed, so Mono starts it without an exec bit) that writes "started"
        /// to the file named by its first argument.
        /// </summary>
        private static byte[] SampleSetup(string folder)
        {
            // Save access with the folder as directory lets assembly.Save write the exe to disk
            // there.
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("SampleSetup"), AssemblyBuilderAccess.Save, folder);
            ModuleBuilder module = assembly.DefineDynamicModule("SampleSetup", "SampleSetup.exe");
            // Abstract plus sealed is how a static class looks in metadata.
            TypeBuilder type = module.DefineType("SampleSetup", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            // IL for File.WriteAllText(args[0], "started"): load the argument array, index 0, take
            // that element, push the text, then call.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldc_I4_0);
            il.Emit(OpCodes.Ldelem_Ref);
            il.Emit(OpCodes.Ldstr, "started");
            il.Emit(OpCodes.Call, typeof(File).GetMethod("WriteAllText", new[] { typeof(string), typeof(string) }));
            il.Emit(OpCodes.Ret);
            type.CreateType();
            // The entry point makes the saved exe run Main as a console program.
            assembly.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
            assembly.Save("SampleSetup.exe");
            // The bytes are read back from the same folder so the test can write and later compare
            // them.
            return File.ReadAllBytes(Path.Combine(folder, "SampleSetup.exe"));
        }
    }
}
