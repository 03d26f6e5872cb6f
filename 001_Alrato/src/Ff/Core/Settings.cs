/*
 * Fixes the current product as a compile-time constant and looks up localized strings by key in
 * the culture currently set on the Strings resource class.
 */
using Alrato.Common;
using Alrato.Common.CommonService;
using Alrato.Ff.Localization;
using Alrato.Ff.Shared;

namespace Alrato.Ff.Core
{
    public static class Settings
    {
        public const FsProduct CurrentProduct = FsProduct.GalsarixFaktura_Dutch;
        public static string GetResourceString(string key)
        {
            return Strings.ResourceManager.GetString(key, Strings.Culture);
        }

    }
}
