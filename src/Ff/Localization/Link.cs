using System;

namespace Alrato.Ff.Localization {
    /// <summary>
    ///   Turns an entry of <see cref="Links"/> into the web address that is opened in the browser.
    ///   An entry is either a full address or a path on the product web site; a path is put
    ///   behind the site address. Format placeholders such as {0} in the entry are kept, so
    ///   callers can still fill them in with string.Format. An empty entry stays empty.
    /// </summary>
    public static class Link {
        
        private const string SiteAddress = "http://vendor.example/";
        
        public static string Get(string link) {
            if (string.IsNullOrEmpty(link)) {
                return link;
            }
            if (link.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || link.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) {
                return link;
            }
            return SiteAddress + link.TrimStart('/');
        }
    }
}
