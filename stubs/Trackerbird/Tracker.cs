// Stand-in for the Trackerbird usage-analytics client (namespace Trackerbird.Tracker).
// Every call is accepted and remembered in memory only; nothing is ever sent anywhere.
using System;
using System.Collections.Generic;

namespace Trackerbird.Tracker
{
    /// <summary>Kind of licence reported to the analytics service.</summary>
    public enum KeyType
    {
        Prod,
        Prm
    }

    /// <summary>Configuration of the analytics client (kept in memory only).</summary>
    public static class TBConfig
    {
        public static string Url { get; private set; }
        public static string ProductId { get; private set; }
        public static string ProductVersion { get; private set; }
        public static string ProductBuild { get; private set; }
        public static bool MultiSessionEnabled { get; private set; }
        public static string ProductEdition { get; private set; }
        public static string ProductLanguage { get; private set; }
        public static string FilePath { get; private set; }

        public static bool CreateConfig(string url, string productId, string productVersion, string productBuildNumber, bool multiSessionEnabled)
        {
            Url = url;
            ProductId = productId;
            ProductVersion = productVersion;
            ProductBuild = productBuildNumber;
            MultiSessionEnabled = multiSessionEnabled;
            return true;
        }

        public static bool SetProductEdition(string edition)
        {
            ProductEdition = edition;
            return true;
        }

        public static bool SetProductLanguage(string language)
        {
            ProductLanguage = language;
            return true;
        }

        public static bool SetFilePath(string path)
        {
            FilePath = path;
            return true;
        }
    }

    /// <summary>Session and event calls of the analytics client: accepted, counted, never sent.</summary>
    public static class TBApp
    {
        private static readonly object sync = new object();
        private static readonly List<string> events = new List<string>();

        public static bool Started { get; private set; }
        public static KeyType? LicenseKeyType { get; private set; }

        /// <summary>Events recorded in this process (in memory only).</summary>
        public static IList<string> RecordedEvents
        {
            get { lock (sync) return events.ToArray(); }
        }

        public static bool SetLicense(KeyType? keyType, bool? keyExpired, string licenseKey, string keyActivated, string keyBlacklisted)
        {
            LicenseKeyType = keyType;
            return true;
        }

        public static bool Start(bool launchUpdater, bool launchSync)
        {
            Started = true;
            return true;
        }

        public static bool Stop(int waitSeconds)
        {
            Started = false;
            return true;
        }

        public static bool EventTrack(string category, string eventName, string sessionId)
        {
            lock (sync) events.Add(category + "/" + eventName);
            return true;
        }

        public static bool EventTrackNum(string category, string eventName, double value, string sessionId)
        {
            lock (sync) events.Add(category + "/" + eventName + "=" + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return true;
        }
    }

    /// <summary>Marks a method whose use is tracked; the stand-in only carries the mark.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TrackedAttribute : Attribute
    {
    }
}
