/*
 * Stores dismissed message keys as one comma-separated user setting, saving after every change.
 */
using System.Linq;

namespace Alrato.Ff.App.Logic.Settings {
  public class DismissableMessageHelper {
    public enum Keys {
      Rounding_Change,
      ExitApplication,
      PrintWarningMessage,
      EmailNotSent,
      PaymentReceiptDialog
    }


    public static bool IsDismissed(Keys key) {
      // Matches whole enum names only.
      return UserSettings.Default.DismissableMessages.Split(',').Contains(key.ToString());
    }
    public static void DismissMessage(Keys key) {
      if (string.IsNullOrEmpty(UserSettings.Default.DismissableMessages) || !UserSettings.Default.DismissableMessages.Split(',').Contains(key.ToString()))
      {
        // A first key gives ",EmailNotSent", which the trim turns into "EmailNotSent".
        UserSettings.Default.DismissableMessages += "," + key;
        UserSettings.Default.DismissableMessages = UserSettings.Default.DismissableMessages.TrimStart(',');
      }
      UserSettings.Default.Save();
    }
    public static void ResetDismissedMessages() {
      UserSettings.Default.DismissableMessages = string.Empty;
      UserSettings.Default.Save();
    }


  }
}
