/*
 * Holds the fixed current-product constant and reads a localized resource string by key using the
 * resource culture.
 */
using System.Text;
using Alrato.Ff.Localization;
using Alrato.Common;

namespace Alrato.Ff.Core
{
  public static class Settings
  {
    public const Alrato.Common.CommonService.FsProduct CurrentProduct = Alrato.Common.CommonService.FsProduct.GalsarixFaktura_Dutch;

    public static string GetResourceString(string key) {
      return Strings.ResourceManager.GetString(key, Strings.Culture);
    }
  }
}
