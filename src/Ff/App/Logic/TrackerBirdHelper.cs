/*
 * Wraps a usage-tracking library behind static calls whose exceptions are all swallowed, so
 * tracking can never break the caller. Start runs first: it sets a local data folder and builds
 * the configuration from the application version, an optional activation code file, an edition
 * string and the domain's culture. It then sets a license kind from the company profile and starts
 * tracking. FeatureTrack records named events, with or without a number, and the registration and
 * market research helpers route through it. Stop shuts tracking down.
 */
using System;
using System.IO;
using System.Reflection;
using Trackerbird.Tracker;
using Alrato.Ff.Core;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic
{
    public static class TrackerbirdHelper
    {
        public static void Start(ShellController controller)
        {
            try
            {
                SetFilePath();
                InitConfig(controller);

                var clientLicense = controller.Context.CompanyProfile != null ? controller.Context.CompanyProfile.CurrentLicense : null;

                // With no profile the Prm key type is set here, and because the license is then
                // null the call below with true also runs.
                if (controller.Context.CompanyProfile == null)
                    TBApp.SetLicense(KeyType.Prm, null, null, null, null);
                else
                    clientLicense = controller.Context.CompanyProfile.CurrentLicense;

                // A null license uses the call with true, a trial license sets Prm and any other
                // license sets Prod.
                if (clientLicense == null)
                    TBApp.SetLicense(null, true, null, null, null);
                else if (clientLicense.Trial)
                    TBApp.SetLicense(KeyType.Prm, null, null, null, null);
                else
                    TBApp.SetLicense(KeyType.Prod, null, null, null, null);

                TBApp.Start(true, false);
            }
            catch
            { }
        }

        public static void Stop()
        {
            try
            {
                TBApp.Stop(5);
            }
            catch
            { }
        }
    
        public static void FeatureTrack(string category, string feature)
        {
            try
            {
                TBApp.EventTrack(category, feature, null);
            }
            catch
            { }
        }

        public static void FeatureTrack(string category, string eventName, double value)
        {
            try
            {
                TBApp.EventTrackNum(category, eventName, value, null);
            }
            catch
            { }
        }

        private static void InitConfig(ShellController controller)
        {
            Version CurrentVersion = Alrato.Ff.Core.DataConnectionBase.CurrentVersion;
            // The version string carries only major and minor numbers plus any activation code;
            // the build number is passed separately.
            TBConfig.CreateConfig("http://YOUR_ACCOUNT_ID.tbnet1.com/", "YOUR_PRODUCT_ID", GetProductVersion(CurrentVersion), CurrentVersion.Build.ToString(), false);
            TBConfig.SetProductEdition(GetEdition(controller));
            TBConfig.SetProductLanguage(ProductLanguage);
        }

        private static string GetProductVersion(Version version)
        {
            string activationCode = GetActivationCode();

            // The code gets a leading space here, and GetActivationCode has already prefixed one
            // of its own.
            if (activationCode != null)
                activationCode = " " + activationCode;

            return version.Major + "." + version.Minor + activationCode;
        }

        private static string GetActivationCode()
        {
            // The file is looked up relative to the current directory. Its whole content,
            // including any trailing newline, becomes the code.
            if (!System.IO.File.Exists("key.code"))
                return null;

            using (StreamReader sr = new StreamReader("key.code"))
                return " " + sr.ReadToEnd();
        }

        private static string GetEdition(ShellController controller)
        {
            // Hur vi ska skicka edition
            string e = "Normal;";

            // Gives "Normal;" followed by the profile's country code, or just "Normal;" when there
            // is no profile.
            if (controller.Context.CompanyProfile != null)
                e += controller.Context.CompanyProfile.Country.CountryCode;

            return e;
        }

        private static void SetFilePath()
        {
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), true);

            string companyPath = string.Empty;

            if (attributes.Length > 0 && attributes[0] is AssemblyCompanyAttribute)
            {
                companyPath = ((AssemblyCompanyAttribute)attributes[0]).Company;
                // Keeps at most 25 characters and turns spaces into underscores; a 30-character
                // company name keeps its first 25. With no company attribute this folder level is
                // empty.
                companyPath = companyPath.Substring(0, Math.Min(25, companyPath.Length)).Replace(' ', '_');
            }

            // The full path is LocalApplicationData, then the company folder, then the product
            // language; it is created if missing.
            companyPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), companyPath);
            companyPath = Path.Combine(companyPath, TrackerbirdHelper.ProductLanguage);

            if (!Directory.Exists(companyPath))
                Directory.CreateDirectory(companyPath);

            TBConfig.SetFilePath(companyPath);
        }

        private static string ProductLanguage
        {
            get
            {
                try
                {
                    // Any failure here, such as no available domain, yields "trunk".
                    return Domain.AvailableDomains[0].Cultures.DefaultCulture.Name;
                }
                catch
                {
                    return "trunk";
                }            
            }
        }

        public static void TrackRegistration(string step)
        {
            FeatureTrack("Registration", step);
        }

        public static void TrackMarketResearch(string step)
        {
            FeatureTrack("Market research", step);
        }
    }
}
