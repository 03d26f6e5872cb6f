/*
 * Persists per-user choices for dialogs that can be remembered, in
 * UserSettings.Default.RememberableMessages, as a flat list of pairs: a Keys name followed by the
 * chosen DialogResult name. RememberMessage appends a pair for a key not yet stored, IsRemembered
 * and GetRememberedDialogResult look a key up, and ResetRememberedMessages empties the list. Each
 * method first replaces a null list with an empty one.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic.Settings
{
    public class RememberableMessageHelper
    {
        /// <summary>
        /// Entries are stored by ToString name, so renaming a member orphans any entries already
        /// saved for it.
        /// </summary>
        public enum Keys
        {
            PaymentPrintPreview,
            PrintCancellationNotes
        }

        public static bool IsRemembered(Keys key)
        {
            if (UserSettings.Default.RememberableMessages == null)
            {
                UserSettings.Default.RememberableMessages = new StringCollection();
                return false;
            }

            return (UserSettings.Default.RememberableMessages.Contains(key.ToString()));
        }

        public static DialogResult GetRememberedDialogResult(Keys key)
        {
            if (UserSettings.Default.RememberableMessages == null)
            {
                UserSettings.Default.RememberableMessages = new StringCollection();
            }
            else
            {
                int index = UserSettings.Default.RememberableMessages.IndexOf(key.ToString());
                if (index >= 0)
                {
                    // The result sits right after its key: with "PaymentPrintPreview" at index 2
                    // and "Yes" at index 3, index 2 is found and the string at index 3 is parsed
                    // back to DialogResult.Yes.
                    string dialogResultString = UserSettings.Default.RememberableMessages[index + 1];
                    return (DialogResult)(Enum.Parse(typeof(DialogResult), dialogResultString));
                }
            }
            return DialogResult.None;
        }

        public static void RememberMessage(Keys key, DialogResult result)
        {
            if (UserSettings.Default.RememberableMessages == null)
            {
                UserSettings.Default.RememberableMessages = new StringCollection();
                return;
            }

            int index = UserSettings.Default.RememberableMessages.IndexOf(key.ToString());
            // An existing key keeps its first stored result; a second call for it neither
            // overwrites nor saves.
            if (index == -1)
            {
                UserSettings.Default.RememberableMessages.Add(key.ToString());
                UserSettings.Default.RememberableMessages.Add(result.ToString());
                UserSettings.Default.Save();
            }
        }

        public static void ResetRememberedMessages()
        {
            if (UserSettings.Default.RememberableMessages == null)
            {
                UserSettings.Default.RememberableMessages = new StringCollection();
            }
            else
            {
                UserSettings.Default.RememberableMessages.Clear();
            }
            UserSettings.Default.Save();
        }
    }
}
