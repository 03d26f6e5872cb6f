// Stand-in for the vendor's Common web service: product release data (GetProductReleaseData), used by
// the program's upgrade check and the AutoUpgrade program.
// A release is made known by putting a file releases/<name>.xml in this folder (or in the data
// folder): an XmlSerializer file of Alrato.Common.CommonService.ProductReleasePackageData whose
// ProductRelease gives product and version, whose SetupUrl names the setup to download, and whose
// AvailableMessage and StartInstallMessage are the messages the program shows when the release is
// found and when its setup is downloaded (an empty Body: the program asks its own questions; a
// release file without them is served with empty ones, so that each release carries both). A
// relative SetupUrl (e.g. "setup-2.1.0.0.exe", put beside the .xml) is answered as
// http://127.0.0.1:<port>/releases/<SetupUrl>, which this stand-in serves.
using System;
using System.Collections.Generic;
using Alrato.Common.CommonService;

namespace Alrato.Stubs.CommonService
{
    internal static class Releases
    {
        private static Version VersionOf(ProductReleaseData release)
        {
            return new Version(Math.Max(release.MajorVersion, 0), Math.Max(release.MinorVersion, 0), Math.Max(release.BuildNumber, 0), Math.Max(release.Revision, 0));
        }

        /// <summary>
        /// The release <paramref name="current"/> of the product, with the newest newer non-beta
        /// release as AutoUpgradeTo (null when there is none) and every newer release, newest
        /// first, as OptionalUpgradeTo.
        /// </summary>
        public static ProductReleaseData For(FsProduct product, Version current)
        {
            ProductReleaseData answer = new ProductReleaseData
            {
                Product = product,
                MajorVersion = current.Major,
                MinorVersion = current.Minor,
                BuildNumber = current.Build,
                Revision = current.Revision,
                ReleaseDate = DateTime.Today
            };

            List<ProductReleasePackageData> newer = new List<ProductReleasePackageData>();
            foreach (ProductReleasePackageData package in FileStore.ReadAll<ProductReleasePackageData>("releases"))
            {
                ProductReleaseData release = package.ProductRelease;
                if (release == null || release.Product != product) continue;
                Version version = VersionOf(release);
                if (version == current)
                {
                    answer.ReleaseDate = release.ReleaseDate;
                    answer.Beta = release.Beta;
                }
                if (version <= current) continue;
                if (!string.IsNullOrEmpty(package.SetupUrl) && !Uri.IsWellFormedUriString(package.SetupUrl, UriKind.Absolute))
                    package.SetupUrl = StandInSettings.BaseUrl + "releases/" + package.SetupUrl.TrimStart('/');
                package.AvailableMessage = package.AvailableMessage ?? new ApplicationMessage();
                package.StartInstallMessage = package.StartInstallMessage ?? new ApplicationMessage();
                newer.Add(package);
            }
            newer.Sort((a, b) => VersionOf(b.ProductRelease).CompareTo(VersionOf(a.ProductRelease)));

            int linkingId = 1;
            answer.LinkingId = linkingId++;
            foreach (ProductReleasePackageData package in newer)
            {
                package.ProductRelease.LinkingId = linkingId++;
                if (answer.AutoUpgradeTo == null && !package.ProductRelease.Beta)
                    answer.AutoUpgradeTo = package;
            }
            answer.OptionalUpgradeTo = newer.ToArray();
            return answer;
        }
    }
}
