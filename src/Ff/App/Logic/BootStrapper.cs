/*
 * Starts the desktop application and acts as its view factory and central error handler. Run first
 * handles command-line switches that register, restore, decrypt or back up a database and then
 * stop. Otherwise it locates the database file and initialises the data layer on a background
 * worker behind a splash view, polling the shared initFailed flag until the worker completes. It
 * then loads plugins and runs the shell form until it closes, optionally backing the database up
 * afterwards. Views are built by reflection from the implementation assemblies, and exceptions
 * from the unhandled-exception events, the report renderer and the WinForms library all go through
 * HandleException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataObjects.NET;
using DataObjects.NET.Exceptions;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using Alrato.Common.CommonService;
using Alrato.Data;
using Alrato.Data.Exceptions;
using Alrato.Data.Query;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.Logic.MarketResearch;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Firebird;
using Alrato.Ff.Localization;
using Alrato.Ff.Reports;
using Alrato.WinForms;
using System.ComponentModel;
using System.Threading;
using FbException = FirebirdSql.Data.FirebirdClient.FbException;
using Form = System.Windows.Forms.Form;
using Application = System.Windows.Forms.Application;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.App.Logic.PluginModel;
using Alrato.Ff.App.Logic.Exceptions;
using Alrato.Common.Exceptions;
using System.Drawing.Printing;

namespace Alrato.Ff.App.Logic
{
    /// <summary>
    /// Each view is found by reflection over the implementation assemblies passed in, so adding a
    /// view needs no registration here. The same instance is passed as IBootStrapper into view
    /// constructors that ask for it.
    /// </summary>
    public class BootStrapper : IBootStrapper
    {
        private readonly string[] arguments;
        /// <summary>
        /// Runs the data-layer initialisation off the UI thread. Its progress is routed to the
        /// splash view in Run, and its completion sets initFailed.
        /// </summary>
        private readonly BackgroundWorker bwInitialization = new BackgroundWorker();
        private readonly Assembly[] implementationAssemblies;
        /// <summary>
        /// Tri-state: null while initialisation is still running, then true or false once
        /// RunWorkerCompleted has fired. Run busy-waits on HasValue, so this field must leave null
        /// for startup to continue.
        /// </summary>
        private bool? initFailed;
        /// <summary>
        /// Assigned in Run only after initialisation succeeds, so it is null during command
        /// handling, database selection and the splash phase. HandleException checks this before
        /// using it.
        /// </summary>
        private IShellView shell;
        private readonly PluginBridge pluginBridge;

        public BootStrapper(string[] arguments, Assembly[] implementationAssemblies)
        {
            // Set before anything else is built, so later code reads it as false from the start.
            UserSettings.Default.AllowReopeningOfClosedDocuments = false;
            // The bridge holds this bootstrapper, so plugins registered through it can reach the
            // shell and the view factory.
            pluginBridge = new PluginBridge(this);
            this.arguments = arguments;
            this.implementationAssemblies = implementationAssemblies;
            bwInitialization.WorkerReportsProgress = true;
            bwInitialization.DoWork += bwInitialization_DoWork;
            bwInitialization.RunWorkerCompleted += bwInitialization_RunWorkerCompleted;

            // A static event, so report compile errors raised anywhere in the process are shown
            // through this instance's HandleException.
            ReportRenderSite.ReportCompileError += HandleException;
        }

        ~BootStrapper()
        {
            if (bwInitialization != null)
                bwInitialization.Dispose();
        }

        public IShellView Shell
        {
            get { return shell; }
        }

        public PluginBridge PluginBridge
        {
            get { return pluginBridge; }
        }

        /// <summary>
        /// Read in Run after the shell's message loop ends to decide whether to back the database
        /// up on exit.
        /// </summary>
        public bool BackupDatabase { get; set; }

        /// <summary>
        /// Chooses the online backup branch in Run, which may prompt for an encryption password,
        /// instead of a plain local backup.
        /// </summary>
        public bool OnlineDatabaseBackup { get; set; }

        /// <summary>
        /// Set once the main loop has ended or thrown. HandleException then shows the
        /// unexpected-error view modally rather than against the shell.
        /// </summary>
        public bool ApplicationExited { get; set; }

        public string[] Arguments
        {
            get { return arguments; }
        }

        /// <summary>
        /// The returned view is never null. A type that cannot be resolved or constructed raises
        /// ViewNotFoundException instead.
        /// </summary>
        public IView CreateView(Type viewType, params object[] parameters)
        {
            var view = ResolveView(viewType, this, parameters);
            if (view == null)
                throw new ViewNotFoundException(viewType);

            return view;
        }

        public TView CreateView<TView>(params object[] parameters) where TView : class, IView
        {
            return (TView)CreateView(typeof(TView), parameters);
        }

        /// <summary>
        /// The window view is created from the content view's type, and TView is taken back out of
        /// form.Control. For example, CreateViewInWindow&lt;ISelectDatabaseView&gt;(out v) asks for
        /// IControlFormView with the arguments {typeof(ISelectDatabaseView), empty object[]}.
        /// </summary>
        public IControlFormView CreateViewInWindow<TView>(out TView view, params object[] parameters)
            where TView : class, IControlView
        {
            var form = CreateView<IControlFormView>(typeof(TView), parameters);
            if (Shell != null)
            {
                // Gives the new window the shell's caption. Before the shell exists, the window
                // keeps whatever caption its constructor set.
                form.Text = Shell.Text;
            }
            view = (TView) form.Control;
            return form;
        }

        /// <summary>
        /// The controller type travels as a constructor argument to the wizard window. The
        /// controller is read back with a soft cast, so wizardController is null if the window's
        /// controller is of another type.
        /// </summary>
        public IControlFormView CreateWizardWindow<TController>(out IWizardView wizardView,
            out TController wizardController, params object[] parameters)
            where TController : WizardController
        {
            var baseSelectDialog = CreateViewInWindow(out wizardView, typeof(TController), parameters);
            wizardController = baseSelectDialog.Controller as TController;
            return baseSelectDialog;
        }

        /// <summary>
        /// Lazily lists every type of every implementation assembly in array order. The first match
        /// found in ResolveType therefore depends on assembly order and on the order GetTypes
        /// returns.
        /// </summary>
        private IEnumerable<Type> ImplementationTypes
        {
            get
            {
                foreach (var a in implementationAssemblies)
                    foreach (var t in a.GetTypes())
                        yield return t;
            }
        }

        /// <summary>
        /// Among constructors whose parameter count equals the argument count, the last one seen is
        /// kept. A constructor taking IBootStrapper first plus one extra parameter wins at once and
        /// stops the search, and this bootstrapper is then put in front of the arguments.
        /// </summary>
        private IView ResolveView(Type viewType, IBootStrapper bs, object[] parameters)
        {
            ConstructorInfo concreteConstructor = null;
            var type = ResolveType(viewType);
            if (type != null)
            {
                foreach (var c in type.GetConstructors())
                {
                    var par = c.GetParameters();
                    if (par.Length == parameters.Length)
                        concreteConstructor = c;
                    else if (par.Length == 1 + parameters.Length && par[0].ParameterType == typeof(IBootStrapper))
                    {
                        concreteConstructor = c;
                        break;
                    }
                }
                if (concreteConstructor != null)
                {
                    object[] np;
                    if (concreteConstructor.GetParameters().Length == parameters.Length)
                        np = parameters;
                    else
                    {
                        np = new object[parameters.Length + 1];
                        np[0] = bs;
                        Array.Copy(parameters, 0, np, 1, parameters.Length);
                    }
                    return (IView) concreteConstructor.Invoke(np);
                }

                // Nested params calls can leave an empty object[] as the last argument. If no
                // constructor fits, that empty array is dropped and resolution is retried. For
                // example, {typeof(IFoo), empty array} with no three-parameter constructor is
                // retried as {typeof(IFoo)}.
                if (parameters.Length > 0)
                {
                    var lastParam = parameters[parameters.Length - 1];
                    if (lastParam is object[] && ((object[])lastParam).Length == 0)
                    {
                        var newParams = new object[parameters.Length - 1];
                        Array.Copy(parameters, 0, newParams, 0, parameters.Length - 1);
                        return ResolveView(viewType, bs, newParams);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Concrete classes are used as they are. Interfaces and abstract types are mapped to an
        /// implementation, and null means no mapping was found.
        /// </summary>
        private Type ResolveType(Type type)
        {
            if (!type.IsInterface && !type.IsAbstract)
                return type;

            if (type.IsGenericType)
            {
                // An open generic definition is matched only by its number of type parameters. The
                // first generic definition in the implementation assemblies with the same count is
                // returned.
                if (type.IsGenericTypeDefinition)
                {
                    foreach (var t in ImplementationTypes)
                        if (t.IsGenericTypeDefinition && GenericArgumentsAreEqual(type, t))
                            return t;
                    return null;
                }
                // For a closed generic, each type argument and the definition are resolved
                // separately and then recombined. If any part fails, the whole result is null. For
                // example, IList<IFoo> becomes the resolved list definition closed over IFoo's
                // implementation.
                var parameters = ResolveGenericArguments(type.GetGenericArguments());
                var definition = ResolveType(type.GetGenericTypeDefinition());
                if (definition == null || parameters == null)
                    return null;
                return definition.MakeGenericType(parameters);
            }

            // A non-generic interface or abstract type maps to the first implementation type
            // assignable to it.
            foreach (var t in ImplementationTypes)
                if (type.IsAssignableFrom(t))
                    return t;
            return null;
        }

        /// <summary>
        /// Compares only how many generic arguments the two types have, not the types themselves.
        /// </summary>
        private static bool GenericArgumentsAreEqual(Type type, Type t)
        {
            var atp = t.GetGenericArguments();
            var ptp = type.GetGenericArguments();

            return atp.Length == ptp.Length;
        }

        /// <summary>
        /// Returns null as soon as one argument cannot be resolved, so callers never see a partly
        /// filled array.
        /// </summary>
        private Type[] ResolveGenericArguments(Type[] abstractTypes)
        {
            var result = new Type[abstractTypes.Length];
            for (var i = 0; i < abstractTypes.Length; i++)
            {
                var t = ResolveType(abstractTypes[i]);
                if (t == null)
                    return null;
                result[i] = t;
            }
            return result;
        }

        /// <summary>
        /// Runs on the thread that started the worker and ends Run's polling loop by setting
        /// initFailed on either path.
        /// </summary>
        private void bwInitialization_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // A database written by a newer version gets a Yes/No offer to launch the upgrader
                // from the application folder. Nothing is shown through HandleException in that
                // case.
                if (e.Error is DatabaseIsNewerThanApplicationException)
                {
                    if (MessageBox.Show(Strings.DatabaseIsOpenedInNewerVersion, Strings.UpgradeQuestion,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpgrade.exe"));
                    }
                }
                else
                    HandleException(null, new ExceptionEventArgs(e.Error));

                initFailed = true;
            }
            else
                initFailed = false;
        }

        /// <summary>
        /// Runs on the worker thread, so Initialize subscribers and the domain callback run off the
        /// UI thread. They may only report progress, which the worker marshals back to the splash
        /// view.
        /// </summary>
        private void bwInitialization_DoWork(object sender, DoWorkEventArgs e)
        {
            bwInitialization.ReportProgress(0, Strings.InitializeApplication);

            QueryNavigatorManager.AllowAutoRefresh = true;

            // Enum display aliases are registered before Initializer.Run and the domain build,
            // which run next.
            SetEnumAliases();
            Initializer.Run();

            if (Initialize != null)
                Initialize(this, EventArgs.Empty);

            // The first call builds the domain and feeds status text to the splash view through
            // UpdateInitializationStatus. The second call below only reads the domain's resulting
            // status.
            DataContext.GetDomain(UpdateInitializationStatus);

            // A domain that is not Ready skips the login step that follows.
            if (DataContext.GetDomain(null).Status != DomainStatus.Ready)
            {
                initFailed = true;
                return;
            }
            bwInitialization.ReportProgress(0, Strings.InitOpenApplication);
            DataContext.LogIn("Administrator", "password");
        }

        public event EventHandler Initialize;

        /// <summary>
        /// Returns false when the user closes the database selector without choosing a file, which
        /// makes Run stop. Otherwise it always ends by initialising DataContext with an absolute
        /// path.
        /// </summary>
        private bool ResolveDatabasePath()
        {
            string dbPath;
            ShellShortcut link = null;
            // A first command-line argument takes priority. Without one, the default shortcut in
            // the user's documents folder is read, and its target is used only if the shortcut
            // file exists.
            if (arguments.Length >= 1)
                dbPath = arguments[0];
            else
            {
                var path = DatabaseLinkPath;
                // The shortcut object is created even when the file does not exist, so a database
                // chosen in the selector below can be saved as the new default.
                link = new ShellShortcut(path);
                dbPath = File.Exists(path) ? link.Path : null;
            }

            // The path is made absolute inside the condition, and only when it is non-empty
            // because of short-circuiting. The warning below therefore shows the absolute path of
            // a file that was named but not found.
            if (string.IsNullOrEmpty(dbPath) || !File.Exists(dbPath = Path.GetFullPath(dbPath)))
            {
                if (!string.IsNullOrEmpty(dbPath))
                {
                    MessageBox.Show(
                        string.Format(Strings.DatabaseWasNotFoundWhenRunningApplication, Path.GetFullPath(dbPath)),
                        Strings.DatabaseWasNotFoundWhennRunningApplicationTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }

                // Reset so that a dialog closed without a DatabaseLocated event is seen as
                // cancellation.
                dbPath = null;
                ISelectDatabaseView selectorView;
                var form = this.CreateViewInWindow<ISelectDatabaseView>(out selectorView);
                ((Form) form).ShowInTaskbar = true;
                form.StartPosition = FormStartPosition.CenterScreen;

                // The selector window is captioned with the application name and the data layer's
                // major, minor and build numbers, since no shell exists yet to lend its caption.
                Version version = DataConnectionBase.CurrentVersion;
                form.Text = string.Format(Strings.ApplicationTitlePattern,
                                          Strings.ApplicationName,
                                          version.Major,
                                          version.Minor,
                                          version.Build);

                // The chosen path is also written to the default shortcut, but only on the
                // shortcut route, when no path argument was given.
                selectorView.Controller.DatabaseLocated += (s, e) =>
                                                               {
                                                                   dbPath = e.DatabasePath;
                                                                   if (link != null)
                                                                   {
                                                                       link.Path = dbPath;
                                                                       link.Save();
                                                                   }
                                                               };

                form.ShowDialog();
                if (dbPath == null)
                    return false;
            }

            // The database folder is created if missing before the data layer is pointed at the
            // file.
            var dir = Path.GetDirectoryName(dbPath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            DataContext.Initialize(dbPath);
            return true;
        }

        /// <summary>
        /// Points to a shortcut file in the user's documents folder. Its target is the default
        /// database, shared by startup and the -register switch.
        /// </summary>
        public static string DatabaseLinkPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                    Strings.DefaultDatabasePath + ".lnk");
            }
        }

        /// <summary>
        /// Maps enum values to localised display text in the data library's settings. DocumentType
        /// and AccountEntryType reuse the same strings for the members they have in common.
        /// </summary>
        private static void SetEnumAliases()
        {
            Alrato.Data.Settings.SetEnumAlias(DocumentStatus.Draft, Strings.DocumentStatus_NotSent);
            Alrato.Data.Settings.SetEnumAlias(DocumentStatus.Sent, Strings.DocumentStatus_Sent);
            Alrato.Data.Settings.SetEnumAlias(DocumentStatus.Cancelled, Strings.DocumentStatus_Cancelled);

            Alrato.Data.Settings.SetEnumAlias(AccountEntryStatus.Open, Strings.AccountEntryStatus_Open);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryStatus.Closed, Strings.AccountEntryStatus_Closed);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryStatus.Draft, Strings.AccountEntryStatus_Draft);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryStatus.Cancelled, Strings.AccountEntryStatus_Cancelled);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryStatus.OpenOrClosed, Strings.AccountEntryStatus_OpenOrClosed);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryStatus.Overdue, Strings.AccountEntryStatus_Overdue);

            Alrato.Data.Settings.SetEnumAlias(VatMode.Gross, Strings.VatMode_Gross);
            Alrato.Data.Settings.SetEnumAlias(VatMode.Net, Strings.VatMode_Net);
            Alrato.Data.Settings.SetEnumAlias(VatMode.NoVat, Strings.VatMode_NoVat);

            Alrato.Data.Settings.SetEnumAlias(RoundingMode.None, Strings.RoundingModeNone);
            Alrato.Data.Settings.SetEnumAlias(RoundingMode.Full, Strings.RoundingModeFull);
            Alrato.Data.Settings.SetEnumAlias(RoundingMode.Half, Strings.RoundingModeHalf);
            Alrato.Data.Settings.SetEnumAlias(RoundingMode.FloorFull, Strings.RoundingModeFloorFull);
            Alrato.Data.Settings.SetEnumAlias(RoundingMode.FloorHalf, Strings.RoundingModeFloorHalf);
            Alrato.Data.Settings.SetEnumAlias(RoundingMode.CeilingFull, Strings.RoundingModeCeilingFull);
            Alrato.Data.Settings.SetEnumAlias(RoundingMode.CeilingHalf, Strings.RoundingModeCeilingHalf);
            Alrato.Data.Settings.SetEnumAlias(RoundingMode.Floor5Cent, Strings.RoundingModeFloor5Cent);
            Alrato.Data.Settings.SetEnumAlias(RoundingMode.Ceiling5Cent, Strings.RoundingModeCeiling5Cent);

            Alrato.Data.Settings.SetEnumAlias(LogoAlignment.Hide, Strings.LogoAlignment_Hidden);
            Alrato.Data.Settings.SetEnumAlias(LogoAlignment.Left, Strings.LogoAlignment_Left);
            Alrato.Data.Settings.SetEnumAlias(LogoAlignment.Center, Strings.LogoAlignment_Center);
            Alrato.Data.Settings.SetEnumAlias(LogoAlignment.Right, Strings.LogoAlignment_Right);

            Alrato.Data.Settings.SetEnumAlias(QuotesStatus.Cancelled, Strings.QuoteStatusCancelled);
            Alrato.Data.Settings.SetEnumAlias(QuotesStatus.Draft, Strings.QuoteStatusDraft);
            Alrato.Data.Settings.SetEnumAlias(QuotesStatus.Lost, Strings.QuoteStatusLost);
            Alrato.Data.Settings.SetEnumAlias(QuotesStatus.Open, Strings.QuoteStatusOpen);
            Alrato.Data.Settings.SetEnumAlias(QuotesStatus.Won, Strings.QuoteStatusWon);

            Alrato.Data.Settings.SetEnumAlias(BackupMode.Always, Strings.BackupAlways);
            Alrato.Data.Settings.SetEnumAlias(BackupMode.AlwaysAsk, Strings.BackupAlwaysAsk);
            Alrato.Data.Settings.SetEnumAlias(BackupMode.None, Strings.BackupNever);

            Alrato.Data.Settings.SetEnumAlias(CustomerStatus.Active, Strings.CustomerStatus_Active);
            Alrato.Data.Settings.SetEnumAlias(CustomerStatus.Inactive, Strings.CustomerStatus_Inactive);

            Alrato.Data.Settings.SetEnumAlias(DocumentType.Invoice, Strings.Invoice);
            Alrato.Data.Settings.SetEnumAlias(DocumentType.CreditNote, Strings.CreditNote);
            Alrato.Data.Settings.SetEnumAlias(DocumentType.SalesOrder, Strings.SalesOrder);
            Alrato.Data.Settings.SetEnumAlias(DocumentType.Quote, Strings.Quote);
            Alrato.Data.Settings.SetEnumAlias(DocumentType.DeliveryNote, Strings.DeliveryNote);
            Alrato.Data.Settings.SetEnumAlias(DocumentType.Reminder, Strings.Reminder);
            Alrato.Data.Settings.SetEnumAlias(DocumentType.CancellationNote, Strings.cancellationNoteTitle1);

            Alrato.Data.Settings.SetEnumAlias(AccountEntryType.Invoice, Strings.Invoice);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryType.CreditNote, Strings.CreditNote);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryType.Reminder, Strings.Reminder);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryType.Payment, Strings.Payment);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryType.CashDiscount, Strings.CashDiscount);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryType.Correction, Strings.Correction);
            Alrato.Data.Settings.SetEnumAlias(AccountEntryType.CancellationNote, Strings.cancellationNoteTitle1);
        }

        /// <summary>
        /// Signature used with Control.Invoke to run ShowErrorMessage on the shell's thread.
        /// </summary>
        private delegate void HandleExceptionHandler(string msg, MessageBoxIcon icon);

        /// <summary>
        /// The order matters: exception hooks first, then command switches, which end the run if
        /// handled, then library setup, database path, background initialisation, culture, plugins
        /// and shell. Database backup and connection shutdown follow once the shell closes.
        /// </summary>
        public void Run()
        {
            ControllerBase.IsActive = true;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.ThreadException += Application_ThreadException;
            if (HandleCommandArguments()) return;

            // Relative paths are resolved against the application folder from here on.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            InitializeLibraries();
            if (!ResolveDatabasePath())
                return;

            // The splash view is created before RunWorkerAsync, so the worker has a window thread
            // to post progress and completion to.
            var splashForm = CreateView<ISplashFormView>();
            bwInitialization.ProgressChanged += (f, g) => splashForm.ReportState((string) g.UserState);
            bwInitialization.RunWorkerAsync(this);
            splashForm.Show();
            // DoEvents keeps the splash view painting and lets the worker's queued progress and
            // completion events run. The loop checks every 50 ms until RunWorkerCompleted sets
            // initFailed.
            while (!initFailed.HasValue)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            if (initFailed.Value)
                return;

            // The logged-in session's culture is applied to the UI thread before plugins and the
            // shell are created, so they format and localise with it.
            Thread.CurrentThread.CurrentCulture = DataContext.Session.Culture.Info;
            Thread.CurrentThread.CurrentUICulture = DataContext.Session.Culture.Info;

            InitializePlugins(splashForm.ReportState);

            shell = this.CreateView<IShellView>();
            // Runs once the shell first appears inside Application.Run. Plugins are notified, the
            // splash view closes, and only then is ShellShown raised.
            shell.Shown += (f, g) =>
                               {
                                   pluginBridge.OnInitialized(splashForm.ReportState);
                                   splashForm.CloseForm();
                                   if (ShellShown != null)
                                       ShellShown(this, EventArgs.Empty);
                               };

            TrackerbirdHelper.Start(shell.Controller);

            // Asked only once per user: the shown flag is saved whatever the answer, and the
            // default button is No. Yes turns online backup off. Either way, the encryption
            // password dialog is forced on for the next online backup.
            if (UserSettings.Default.OnlineBackup && !UserSettings.Default.CloudBackupPromptShown)
            {
                var result = MessageBox.Show(Dialogs.DisableCloudBackupPrompt,
                    caption: Dialogs.CloudBackupActivatedCaption,
                    buttons: MessageBoxButtons.YesNo,
                    icon: MessageBoxIcon.Asterisk,
                    defaultButton: MessageBoxDefaultButton.Button2);

                UserSettings.Default.CloudBackupPromptShown = true;

                if (result == DialogResult.Yes)
                    UserSettings.Default.OnlineBackup = false;

                UserSettings.Default.ShowEncPasswordDialog = true;
                UserSettings.Default.Save();
            }

            try
            {
                Application.Run((Form) shell);
            }
            catch (Exception e)
            {
                // Set before HandleException so the error view opens modally instead of against a
                // shell whose loop has ended.
                ApplicationExited = true;
                HandleException(null, new ExceptionEventArgs(e, Strings.ApplicationErrorAndTermination));
            }

            TrackerbirdHelper.Stop();
            ApplicationExited = true;

            try
            {
                // Runs after the shell closes, and only when the connection supports backups and
                // BackupDatabase was set during the session. Any failure here, including
                // OnExitApplication, goes through HandleException.
                if (DataContext.DataConnection.SupportsBackup && BackupDatabase)
                {
                    var backup = this.CreateView<ISplashFormView>();
                    backup.Show();
                    backup.ReportState(Dialogs.BackingUpDatabase);

                    if (OnlineDatabaseBackup)
                    {
                        // The user is prompted when the setting asks for it or when no stored
                        // password exists. Only the first credential set is used, and more than
                        // one set is counted in tracking.
                        var password = DataContext.DataConnection.GetDatabaseBackupPassword();
                        if (UserSettings.Default.ShowEncPasswordDialog || string.IsNullOrEmpty(password))
                        {
                            var creds = DataContext.DataConnection.GetCredentials();

                            if (creds.Length > 1)
                            {
                               TrackerbirdHelper.FeatureTrack("Account", "MultipleAccounts");
                            }

                            var userCredentials = creds[0];

                            if (string.IsNullOrEmpty(password))
                                password = ShowPasswordMessage(userCredentials, "");
                            else
                                password = ShowPasswordMessage(userCredentials, password);
                        }

                        DataContext.DataConnection.BackupDatabase(UserSettings.Default.BackupDirectory,
                                                                  UserSettings.Default.BackupVersionsToKeep,
                                                                  OnlineDatabaseBackup, password);
                    }
                    else
                    {
                        // An offline backup passes an empty password.
                        DataContext.DataConnection.BackupDatabase(UserSettings.Default.BackupDirectory,
                                                                  UserSettings.Default.BackupVersionsToKeep,
                                                                  OnlineDatabaseBackup, "");
                    }
                    backup.CloseForm();
                }
                DataContext.DataConnection.OnExitApplication();
            }
            catch (Exception ex)
            {
                HandleException(null, new ExceptionEventArgs(ex));
            }

        }

        /// <summary>
        /// Discover and initialize plugins
        /// </summary>
        private void InitializePlugins(Action<string> reportState)
        {
            // Init action containers
            var act = pluginBridge.Actions.RegisterNew(WellknownActionIds.ExportMenu);
            act.Caption = "Export";
            act.ActionType = ActionType.Menu;
            act.SupportedContext = Api.ApplicationContext.Mask;

            act = pluginBridge.Actions.RegisterNew(WellknownActionIds.ImportMenu);
            act.Caption = "Import";
            act.ActionType = ActionType.Menu;
            act.SupportedContext = Api.ApplicationContext.Mask;
            
            act = pluginBridge.Actions.RegisterNew(WellknownActionIds.ActionsMenu);
            act.Caption = "Actions";
            act.ActionType = ActionType.Menu;
            act.SupportedContext = Api.ApplicationContext.Mask;

            // Only DLLs directly inside the Plugins folder under the application directory are
            // scanned.
            var pluginDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
            if(!Directory.Exists(pluginDirectory))
            {
                return;//Skip the any phisical plugins, if the directory does not exist
            }
            // Setup plugin assembly resolution
            AppDomain.CurrentDomain.AssemblyResolve += OnResolvePlugins;

            // Discover plugins
            var fileList = Directory.GetFiles(pluginDirectory, "*.dll");
            foreach (var file in fileList)
            {
                try
                {
                    var assembly = Assembly.LoadFrom(file);
                    var nameInfos = assembly.GetCustomAttributes(typeof(RegisterPluginAttribute), false);
                    foreach (RegisterPluginAttribute nameInfo in nameInfos)
                    {
                        // A plugin type is created only if it has a public parameterless
                        // constructor and implements IPlugin. Other declared types are skipped
                        // without a message.
                        var constructor = (nameInfo.PluginType).GetConstructor(new Type[] { });
                        if ((constructor != null) &&
                            (typeof(IPlugin).IsAssignableFrom(nameInfo.PluginType)))
                        {
                            // Init plugin instance
                            var plugin = (IPlugin)constructor.Invoke(new Object[] { });

                        pluginBridge.RegisterPlugin(plugin, reportState);
                    }
                }
                }
                catch (Exception e)
                {
                // Each failing file is reported with its path, and loading continues with the next
                // file.
                HandleException(this, new ExceptionEventArgs(e, string.Format(Strings.FailedToLoadPluginException, file)));
                }
            }

            AppDomain.CurrentDomain.AssemblyResolve -= OnResolvePlugins;
        }

        /// <summary>
        /// Matches on simple assembly name only, ignoring version and key. The first loaded
        /// assembly with that name is returned, and null lets normal resolution fail.
        /// </summary>
        private static Assembly OnResolvePlugins(object sender, ResolveEventArgs args)
        {
            var requestedName = new AssemblyNameInfo(args.Name);
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var assemblyName = new AssemblyNameInfo(assembly.FullName);
                if (assemblyName.Name == requestedName.Name)
                    return assembly;
            }
            return null;
        }

        public event EventHandler ShellShown;

        /// <summary>
        /// Switches are matched case-insensitively after trimming. The first switch followed by
        /// enough arguments is handled, and its result decides whether Run stops. -backup needs two
        /// following arguments and the others need one.
        /// </summary>
        private bool HandleCommandArguments()
        {
            for (int i = 0; i < this.arguments.Length; i++)
            {
                var arg = arguments[i].ToLower().Trim();
                if (arg == "-register" && i + 1 < this.arguments.Length)
                    return HandleRegisterCommand(arguments[i + 1]);
                if (arg == "-restore" && i + 1 < this.arguments.Length)
                    return FirebirdHandleRestoreCommand(arguments[i + 1]);
                if(arg == "-decrypt" && i + 1 < this.arguments.Length){
                    var splashForm = CreateView<ISplashFormView>();
                    splashForm.Show();
                    var res = FirebirdHandleDecryptCommand(arguments[i + 1],splashForm);
                    splashForm.CloseForm();
                    return res;
                }
                if (arg == "-backup" && i + 2 < this.arguments.Length)
                    return FirebirdHandleBackupCommand(arguments[i + 1],arguments[i + 2]);
            }
            return false;
        }

        /// <summary>
        /// Returns false when the file does not exist, and Run then continues its normal startup
        /// with the same arguments.
        /// </summary>
        private static bool HandleRegisterCommand(string fileName)
        {
            if (File.Exists(fileName))
            {
                ShellShortcut link = new ShellShortcut(DatabaseLinkPath);
                link.Path = fileName;
                link.Save();
                MessageBox.Show(string.Format(Strings.DatabaseRegisteredAsDefaultDb, fileName),
                                Strings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Always returns true, so Run stops after a restore whether it was done, cancelled or
        /// failed. Failures are reported with the backup file's name.
        /// </summary>
        private bool FirebirdHandleRestoreCommand(string backupFile)
        {
            try
            {
                var dialog = new SaveFileDialog();
                dialog.Title = Strings.RestoreSaveChooserHeader;
                dialog.Filter = string.Format(Strings.RestoreSaveChooserFilter, ".ffnl", ".ffnl");

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var file = dialog.FileName;
                    FirebirdDataConnection.RestoreDatabase(backupFile, file);
                    var r = MessageBox.Show(Strings.RestoreAskToSetDefaultDatabaseMessage,
                                            Strings.RestoreAskToSetDefaultDatabaseHeader, MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);
                    if (r.Equals(DialogResult.Yes))
                    {
                        HandleRegisterCommand(file);
                    }
                }
            }
            catch (Exception e)
            {
                HandleException(null, new ExceptionEventArgs(e, string.Format(Strings.CouldNotRestoreBackup, backupFile)));
            }
            return true;
        }

        private bool FirebirdHandleBackupCommand(string databaseFile, string backupLocation)
        {
            try
            {
                // Opens the given file directly, without DataContext, and backs it up using the
                // saved backup version count and online setting.
                var connection = new FirebirdDataConnection(databaseFile, null, false);
                connection.BackupDatabase(backupLocation,UserSettings.Default.BackupVersionsToKeep,UserSettings.Default.OnlineBackup,null);
            }
            catch (Exception e)
            {
                HandleException(null, new ExceptionEventArgs(e, string.Format(Strings.BackupToolError, databaseFile)));
            }
            return true;
        }

        /// <summary>
        /// The splash view stays up during the restore and owns the password prompt. Like the
        /// restore command, this always returns true so Run stops.
        /// </summary>
        private bool FirebirdHandleDecryptCommand(string backupFile, ISplashFormView splashForm) {
            try {
                var dialog = new SaveFileDialog();
                dialog.Title = Strings.RestoreSaveChooserHeader;
                dialog.Filter = string.Format(Strings.RestoreSaveChooserFilter, ".ffnl", ".ffnl");

                if (dialog.ShowDialog() == DialogResult.OK) {
                    var file = dialog.FileName;
                    var password = ShowQuestionMessage(splashForm);
                    try {
                        FirebirdDataConnection.RestoreEncryptedDatabase(backupFile, file, password);
                    }catch(IndexOutOfRangeException) {
                        MessageBox.Show(Dialogs.PasswordIncorrectException, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return true;
                    }
                    catch( System.Security.Cryptography.CryptographicException) {
                        MessageBox.Show(Dialogs.PasswordIncorrectException, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return true;
                    }
                    
                    var r = MessageBox.Show(Strings.RestoreAskToSetDefaultDatabaseMessage,
                                            Strings.RestoreAskToSetDefaultDatabaseHeader, MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);
                    if (r.Equals(DialogResult.Yes)) {
                        HandleRegisterCommand(file);
                    }
                }
            }catch (Exception e) {
                HandleException(null, new ExceptionEventArgs(e, string.Format(Strings.CouldNotRestoreBackup, backupFile)));
            }
            return true;
        }


        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException(null, new ExceptionEventArgs((Exception)e.ExceptionObject));
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(null, new ExceptionEventArgs(e.Exception));
        }

        private void InitializeLibraries()
        {
            WinForms.Settings.GeneralError += HandleException;
            WinForms.Settings.UIThread = Thread.CurrentThread;
        }

        /// <summary>
        /// Unwraps reflection wrappers first, then picks a message and icon by exception type.
        /// Types not matched here are offered to the data connection, which may supply the message
        /// and ask for the application to close. The rest fall through to the fixed list below or
        /// the unexpected-error view.
        /// </summary>
        public void HandleException(object sender, ExceptionEventArgs e)
        {
            var closeApp = false;

            var ex = e.Exception;
            // Follows nested TargetInvocationException chains to the first real cause, so
            // exceptions thrown inside reflected constructors are matched by their own type.
            while (ex is TargetInvocationException)
                ex = ex.InnerException;

            MessageBoxIcon icon = MessageBoxIcon.Error;

            string msg;
            if (ex is CantConnectToFsException)
                msg = Strings.CannotConnectToGalsarixSoftware;
            else if (ex is InvalidCredentialsException)
            {
                msg = Strings.InvalidCredentials;
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is EmailAddressNotValidException)
            {
                EmailAddressNotValidException e1 = (EmailAddressNotValidException)ex;
                msg = string.Format(Strings.InvalidEmailAddress, e1.Email);
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is OrganisationNumberAlreadyExistsException)
            {
                OrganisationNumberAlreadyExistsException e1 = (OrganisationNumberAlreadyExistsException)ex;
                msg = string.Format(Strings.OrganisationNumberAlreadyExistsException, e1.OrganisationNumber, e1.CompanyName,
                                    e1.Email);
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is LicenseIsDeniedException)
            {
                LicenseIsDeniedException e1 = (LicenseIsDeniedException)ex;
                msg = e1.Trial ? Strings.TrialIsOnlyAvailableOnce :
                    e1.AlreadyRequested ? Strings.LicenseAlreadyRequested :
                    Strings.LicenseAccessDenied;

                icon = MessageBoxIcon.Warning;
            }
            else if (ex is LicenseTemplateNotFoundException)
            {
                msg = Strings.LicenseTemplateNotAvailable;
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is EmailIsAlreadyRegisteredException)
            {
                EmailIsAlreadyRegisteredException e1 = (EmailIsAlreadyRegisteredException)ex;
                msg = string.Format(Strings.EmailAlreadyRegistered, e1.Email);
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is EmailIsNotRegisteredException)
            {
                EmailIsNotRegisteredException e1 = (EmailIsNotRegisteredException)ex;
                msg = string.Format(Strings.EmailNotRegistered, e1.Email);
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is Core.Exceptions.UserMessageException || ex is Common.Exceptions.UserMessageException)
            {
                msg = ex.Message;
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is AlreadyCheckingForUpgradesException)
            {
                msg = Strings.AlreadyCheckingForUpgrades;
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is InvalidPrinterException)
            {
                msg = Strings.InvalidPrinterExceptionMessage;
                icon = MessageBoxIcon.Warning;
            }
            else if (ex is SelfReferenceException)
            {
                msg = Strings.CircularBasedOnException;
                icon = MessageBoxIcon.Warning;
            }
            else if (DataContext.DataConnection == null || !DataContext.DataConnection.HandleException(e.Exception, out closeApp, out msg))
            {
                // Informational exceptions are only logged as warnings, and no message is shown.
                if (ex is InformationalException)
                {
                    LogError(ex, true);
                    return;
                }
                // An IOException carrying this single HRESULT shows its own message as a warning.
                if (ex is IOException && Marshal.GetHRForException(ex) == -2147024864)
                {
                   msg = ex.Message;
                    icon = MessageBoxIcon.Warning;
                }
                else if (ex is TransactionAbortedException)
                {
                    msg = Errors.TransactionAborted;
                    icon = MessageBoxIcon.Warning;
                }
                else if (ex is OutOfMemoryException ||
                    (ex is TransactionIsFinishedException && ex.InnerException is OutOfMemoryException))
                {
                    msg = Errors.OutOfMemory;
                    icon = MessageBoxIcon.Warning;
                }
                else if (ex is Win32Exception && ex.Message.Contains("System.Windows.Forms.NativeWindow.CreateHandle(CreateParams cp)"))
                {
                    msg = Errors.Win32Exception;
                    icon = MessageBoxIcon.Warning;
                }
                else if (ex is FailedToUpdateDatabaseException && ex.InnerException.GetType().FullName == typeof(FbException).FullName && ex.InnerException.Message.Contains("I/O error during \"CreateFile (open)\""))
                {
                    msg = ex.Message + "\n\n" + Errors.GenericErrorContactSupportMessage;
                    icon = MessageBoxIcon.Warning;
                }
                else if (ex is FailedToUpdateDatabaseException && ex.InnerException.GetType().FullName == typeof(FbException).FullName)
                {
                    msg = ex.InnerException.Message + "\n\n" + Errors.GenericErrorContactSupportMessage;
                    icon = MessageBoxIcon.Warning;
                }
                else if ( ex is FailedToUpdateDatabaseException && ex.InnerException is UnauthorizedAccessException)
                {
                    msg = ex.Message;
                    icon = MessageBoxIcon.Warning;
                }
                else if (ex is InvalidOperationException)
                {
                    msg = ex.Message + "\n\n" + Errors.GenericErrorContactSupportMessage;
                    icon = MessageBoxIcon.Warning;
                }
                else if (ex != null && ex.InnerException is PerpetuumSoft.Reporting.Rendering.ScriptException) {
                    msg = Errors.ReportingScript;
                    icon = MessageBoxIcon.Warning;
                }
                else
                {
                    // Anything not recognised is logged as an error and opened in the
                    // unexpected-error view. It is modal when there is no shell or the app has
                    // exited. From another thread, only the exception's message is marshalled to
                    // the shell. Otherwise the view is shown modeless over the shell.
                    LogError(e.Exception, false);
                    IUnhandledExceptionView v;
                    var form = CreateViewInWindow<IUnhandledExceptionView>(out v, this);

                    v.Controller.LoadException(e);
                    form.StartPosition = FormStartPosition.CenterScreen;
                    if (Shell == null || ApplicationExited.Equals(true))
                        form.ShowDialog();
                    else if (Shell.InvokeRequired)
                        Shell.Invoke(new HandleExceptionHandler(ShowErrorMessage), ex.Message, MessageBoxIcon.Error);
                    else
                        form.Show(Shell);

                    return;
                }
            }

            LogError(ex, true);

            // With a visible shell, the message box is owned by it and shown on its thread. Before
            // the shell exists or after it hides, a plain message box captioned with the
            // application name is used.
            if (shell != null && shell.Visible)
            {
                if (shell.InvokeRequired)
                    shell.Invoke(new HandleExceptionHandler(ShowErrorMessage), msg, icon);
                else
                    ShowErrorMessage(msg, icon);
            }
            else
                MessageBox.Show(msg, string.Format(Strings.AnErrorOccured, Strings.ApplicationName), MessageBoxButtons.OK, icon);


            // AskForExit is cleared first so the shell closes without its exit prompt.
            if (closeApp)
            {
                if (shell != null) shell.Controller.AskForExit = false;
                Application.Exit();
            }
        }


        /// <summary>
        /// Requires a non-null shell, which is both the owner and the source of the caption text.
        /// </summary>
        public void ShowErrorMessage(string msg, MessageBoxIcon icon)
        {
            MessageBox.Show(shell, msg, string.Format(Strings.AnErrorOccured, shell.Text), MessageBoxButtons.OK, icon);
        }

        public delegate void ShowErrorHandler(ExceptionEventArgs e);

        /// <summary>
        /// The shell opens the target with its default handler. Every failure is swallowed, so
        /// callers get no signal.
        /// </summary>
        public static void TryOpenWeb(string url)
        {
            try
            {
                var myProcess = new Process();
                myProcess.StartInfo.FileName = url;
                myProcess.StartInfo.UseShellExecute = true;
                myProcess.Start();
            }
            catch { }
        }

        /// <summary>
        /// Appends one line per call to errorLog.txt in a product folder under the temp directory,
        /// creating the folder if needed. Each line holds the local date and time, ERROR or
        /// WARNING, and the exception's full text, tab-separated.
        /// </summary>
        public static void LogError(Exception ex, bool isWarning = false)
        {
            string f = Path.Combine(Path.GetTempPath(), Strings.ProductName);
            string fl = Path.Combine(f, "errorLog.txt");
            try
            {
                if (!Directory.Exists(f))
                    Directory.CreateDirectory(f);

                using (var s = new StreamWriter(fl, true, System.Text.Encoding.UTF8))
                {
                    s.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + "\t" +
                                (!isWarning ? "ERROR" : "WARNING") + "\t" + ex);
                }
            }
            catch (Exception)
            {
                // We can't disturb the user with information on why the save to file failed.
            }
        }

        /// <summary>
        /// Returns None without showing anything once the key has been dismissed. The finally block
        /// records a dismissal after the dialog closes, even if the caller's flow continues through
        /// an exception.
        /// </summary>
        public DialogResult ShowDismissableDialog(DismissableMessageHelper.Keys key, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            if (DismissableMessageHelper.IsDismissed(key))
            {
                return DialogResult.None;
            }
            var dismissMessage = false;

            try
            {
                return ShowDismissableMessage(text, caption, Dismissables.DismissableCheckboxText, buttons, icon, out dismissMessage);
            }
            finally
            {
                if (dismissMessage)
                    DismissableMessageHelper.DismissMessage(key);
            }
        }

        /// <summary>
        /// A remembered key returns the stored result instead of showing the dialog again. When the
        /// user ticks the checkbox, the result is saved in finally after the dialog returns.
        /// </summary>
        public DialogResult ShowRememberableDialog(RememberableMessageHelper.Keys key, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            if (RememberableMessageHelper.IsRemembered(key))
            {
                return RememberableMessageHelper.GetRememberedDialogResult(key);
            }
            var remember = false;
            var result = DialogResult.None;

            try
            {
                result = ShowDismissableMessage(text, caption, Dismissables.RememberableCheckboxText, buttons, icon, out remember);
                return result;
            }
            finally
            {
                if (remember)
                    RememberableMessageHelper.RememberMessage(key, result);
            }
        }

        /// <summary>
        /// The text, checkbox label, buttons and icon go to the message view's constructor. The
        /// dialog is owned by the shell, which may still be null.
        /// </summary>
        private DialogResult ShowDismissableMessage(string text, string caption, string checkBoxMessageText, MessageBoxButtons buttons, MessageBoxIcon icon, out bool dismissMessage)
        {
            IDismissableMessageBox box;
            IControlFormView form = CreateViewInWindow(out box, text, checkBoxMessageText, buttons, icon);
            form.Text = caption;
            var result = form.ShowDialog(Shell);
            dismissMessage = box.DismissThisMessage;
            return result;
        }

        /// <summary>
        /// The edited password is returned, and the "show again" setting is saved as the inverse of
        /// the dialog's checkbox.
        /// </summary>
        private string ShowPasswordMessage(Common.CommonService.Credentials userCredentials, string password)
        {
            IPasswordDialogBox box;
            IControlFormView form = CreateViewInWindow(out box);
            box.Credentials = userCredentials;
            box.Password = password;
            form.Text = Strings.PasswordDialogCaption;
            form.ShowDialog();
            UserSettings.Default.ShowEncPasswordDialog = !box.DoNotShowThisMessage;
            UserSettings.Default.Save();
            return box.Password;
        }

        /// <summary>
        /// Shown over the splash view so it stays in front during the decrypt command. The typed
        /// answer is returned as the backup password.
        /// </summary>
        private string ShowQuestionMessage(ISplashFormView splashForm) {
            IQuestionBox box;
            IControlFormView form = CreateViewInWindow(out box);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Text = Strings.DatabaseRestorationPassword;
            form.ShowDialog(splashForm);
            return box.Answer;
        }

        /// <summary>
        /// The box is returned after the dialog closes so the caller can read what was entered.
        /// </summary>
        public IMarketResearchRegistrationViewWithSubmit ShowMarketResearch(IWin32Window owner)
        {
            IMarketResearchRegistrationViewWithSubmit box;
            IControlFormView form = CreateViewInWindow(out box);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Text = Dialogs.PleaseNote;
            form.ShowDialog(owner);
            return box;
        }

        /// <summary>
        /// Follows the same dismiss rules as ShowDismissableDialog, using a dedicated receipt
        /// dialog with no caption or text arguments.
        /// </summary>
        public DialogResult ShowPaymentReceiptMessage(DismissableMessageHelper.Keys key)
        {
            if (DismissableMessageHelper.IsDismissed(key))
            {
                return DialogResult.None;
            }
            var dismissMessage = false;

            try
            {
                IPaymentReceiptDialogBox box;
                IControlFormView form = CreateViewInWindow(out box);

                var result = form.ShowDialog();
                dismissMessage = box.DismissThisMessage;

                return result;
            }
            finally
            {
                if (dismissMessage)
                    DismissableMessageHelper.DismissMessage(key);
            }
        }
 /// <summary>
 /// Forwards data-layer status text through the worker's progress event, so it reaches the splash
 /// view on the UI thread.
 /// </summary>
 private void UpdateInitializationStatus(string status)
        {
            bwInitialization.ReportProgress(0, status);
        }    }
}
