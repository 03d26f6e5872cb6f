/*
 * Lets the user either locate an existing database file or pick where a new one will be created,
 * then raises DatabaseLocated with the chosen full path and closes the form. Paths held by the
 * view carry no ".ffnl" extension; OnOk appends it before checking the file. OnLoad derives a
 * default path under the user's Personal folder, ensures its folder exists and seeds both view
 * paths from it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic
{
    public class SelectDatabaseController : ControlControllerBase
    {
        public SelectDatabaseController(ISelectDatabaseView view)
            : base(view)
        {
        }

        public ISelectDatabaseView View
        {
            get { return (ISelectDatabaseView) base.View; }
        }

        public override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The locate path is set only when the default file already exists, while the create
            // path is always set to the default.
            defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Strings.DefaultDatabasePath);
            linkFolder = Path.GetDirectoryName(defaultPath);

            if (!Directory.Exists(linkFolder))
            {
                Directory.CreateDirectory(linkFolder);
            }

            if (File.Exists(defaultPath))
                View.LocatePath = defaultPath;
            View.CreatePath = defaultPath;
        }

        private string linkFolder;
        private string defaultPath;

        public void OnBrowseOpen()
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = string.Format("{0} (*{1})|*{1}", Strings.GalsarixFakturaDatabase, ".ffnl");
            dlg.DereferenceLinks = true;

            // Falls back to the default path when the view has none, so the dialog opens in a
            // sensible folder.
            var filePath = !string.IsNullOrEmpty(View.LocatePath) ? View.LocatePath : defaultPath;
            dlg.InitialDirectory = Path.GetDirectoryName(filePath);
            dlg.FileName = Path.GetFileName(filePath);

            if (dlg.ShowDialog(View) == DialogResult.OK)
            {
                View.LocatePath = GetPathWithoutExtension(dlg.FileName);
            }
        }

        /// <summary>
        /// Strips only the last extension while keeping the folder, so "C:\Data\shop.ffnl" becomes
        /// "C:\Data\shop".
        /// </summary>
        private static string GetPathWithoutExtension(string file)
        {
            return Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
        }

        public void OnBrowseCreate()
        {
            var dlg = new SaveFileDialog();
            dlg.Filter = string.Format("{0} (*{1})|*{1}", Strings.GalsarixFakturaDatabase, ".ffnl");

            string path = !string.IsNullOrEmpty(View.CreatePath) ? View.CreatePath : defaultPath;

            // Overwrite prompting is turned off because OnOk itself refuses an existing file in
            // create mode.
            dlg.OverwritePrompt = false;
            dlg.InitialDirectory = Path.GetDirectoryName(path);
            dlg.FileName = Path.GetFileNameWithoutExtension(path);

            if (dlg.ShowDialog(View) == DialogResult.OK)
            {
                View.CreatePath = GetPathWithoutExtension(dlg.FileName);
            }
        }

        public event EventHandler<DatabaseLocatedEventArgs> DatabaseLocated;

        /// <summary>
        /// The view's mode decides which path is used. An empty path gets a warning. Otherwise
        /// ".ffnl" is appended and the path is made absolute, so a relative "shop" becomes
        /// "shop.ffnl" under the current directory. Locate mode requires the file to exist, and
        /// create mode requires it not to exist. The event is raised only if it has subscribers,
        /// and the form closes afterwards.
        /// </summary>
        public void OnOk()
        {
            string path = !View.IsLocatingDatabase
                              ? View.CreatePath
                              : View.LocatePath;

            if (string.IsNullOrEmpty(path))
            {
                MessageBox.Show(View, Strings.PleaseSpecifyDatabasePath, FormController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            path = Path.GetFullPath(path + ".ffnl");

            if (View.IsLocatingDatabase)
            {
                if (!File.Exists(path))
                {
                    MessageBox.Show(View, Strings.SpecifiedDatabaseCannotBeFoundText, FormController.View.Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                if (File.Exists(path))
                {
                    MessageBox.Show(View, string.Format(Strings.SpecifiedDatabaseDoesAlreadyExistText, path), FormController.View.Text, MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                    return;
                }
            }

            if (DatabaseLocated != null)
            {
                DatabaseLocated(this, new DatabaseLocatedEventArgs(path));
            }

            CloseForm();
        }
    }
}
