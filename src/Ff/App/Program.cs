/*
 * Starts the WinForms application by creating a BootStrapper over the executing assembly, hooking
 * its Initialize and ShellShown events, checking single-instance execution, loading the default
 * style from the embedded resources and then running the bootstrapper. The Initialize handler
 * reads the Dutch localization XML and makes it the current language. Any exception that escapes
 * start-up is logged through BootStrapper.LogError and shown in a message box.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.IO.IsolatedStorage;
using Infragistics.Win.AppStyling;
using System.Reflection;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Properties;
using PerpetuumSoft.Framework.Localization;
using Alrato.Data.Exceptions;
using MessageBox = System.Windows.Forms.MessageBox;
using Alrato.WinForms.Common;

namespace Alrato.Ff.App {
    class Program{

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            try{

                // The bootstrapper is created before the single-instance check because that
                // check's catch block calls bootStrapper.HandleException.
                bootStrapper = new BootStrapper(args, new[] { Assembly.GetExecutingAssembly() });
                bootStrapper.ShellShown += bootStrapper_OnShellShown;
                bootStrapper.Initialize += bootStrapper_Initialize;

                EnsureSingleApplicationExecution();

                using (MemoryStream defaultStyle = new MemoryStream(Resources.DefaultStyle)){
                    StyleManager.Load(defaultStyle);
                }

                bootStrapper.Run();
            }
            catch(Exception exception){
                BootStrapper.LogError(exception, false);
                MessageBox.Show(exception.Message);
            }
        }

        static BootStrapper bootStrapper;

        private static void EnsureSingleApplicationExecution() {
            try
            {
                // Environment.Exit(0) ends the process here, so neither the style load nor Run is
                // reached.
                if (!SingleApplication.Run()) Environment.Exit(0);
            }
            catch (Exception exception)
            {
                // A failure of the check is passed on with a null sender and does not stop
                // start-up, so Main goes on to load the style and run.
                bootStrapper.HandleException(null, new ExceptionEventArgs(exception));
            }
        }

        static void bootStrapper_OnShellShown(object sender, EventArgs e){
            
        }

        static void bootStrapper_Initialize(object sender, EventArgs e){
            var localizationFile = new LocalizationFile();
            // Resources.Dutch is XML text, so it is read through a StringReader rather than from a
            // file.
            using (var reader = XmlReader.Create(new StringReader(Resources.Dutch))) {
                localizationFile.Read(reader);
            }
            var language = new Language();
            language.AddLocalizationFile(localizationFile);

            // Assigning the static CurrentLanguage makes the loaded file the language for the
            // whole process.
            Language.CurrentLanguage = language;
        }

        /// <summary>
        /// This stays null until Main assigns the field.
        /// </summary>
        public static BootStrapper BootStrapper {
            get { return bootStrapper; }
        }
    }
}
