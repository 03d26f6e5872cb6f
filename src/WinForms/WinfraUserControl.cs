/*
 * Base user control for editing one object held in a shared session: it tracks the object being
 * edited and whether the user has unsaved changes, and saves or reloads that object inside
 * transactions. On load it subscribes to the session's event service, so a change made elsewhere
 * to the same object either prompts the user beforehand, when this control is dirty, or triggers a
 * reload afterwards, when the version differs. Child controls that report dirtiness are wired up
 * recursively, including ones added later, and their reports feed Dirty unless detection is
 * suspended or disabled. Save validates, runs the overridable OnSave inside a tracked transaction,
 * commits, then reloads and raises a change event when anything was written. Static members hold
 * the main form, the session and other values shared by every instance.
 */
using System;
using System.Windows.Forms; using System.Linq; using System.Collections.Generic; using System.Drawing;using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;
using DataObjects.NET;
using DataObjects.NET.Security;
using Alrato.Data;
using Alrato.Data.Services;
using Alrato.Data.Exceptions;
using DataObject = DataObjects.NET.DataObject;

#pragma warning disable CS1591
namespace Alrato.WinForms
{
    public class WinfraUserControl : UserControl, ISupportInitialize
    {
        private static string _DataFormName = "";
        private static Form _MainForm = null;
        /// <summary>
        /// Explicitly assigned session; while it is null the Session property falls back to
        /// Settings.Session.
        /// </summary>
        private static Session s;
        private static Assembly _DataFormAssembly;
        /// <summary>
        /// Unsaved-changes flag; written through the Dirty setter except in the delete branch of
        /// DataObject_AfterChanges.
        /// </summary>
        private bool _dirty = false;
		private bool alwaysReloadOnSave = false;
		private bool enableDirtyDetection = true;
        /// <summary>
        /// When true (the default), change events flagged as auto events never trigger a reload.
        /// </summary>
        private bool ignoreAutoEvents = true;
		/// <summary>
		/// Nesting counter: each SuspendDirtyDetection must be matched by a ResumeDirtyDetection,
		/// and child reports are applied only while it is zero or below.
		/// </summary>
		private int suspendDirtyDetectionCount = 0;
        /// <summary>
        /// Default true: Dirty stays false while the user lacks change permission on the edited
        /// DataObject.
        /// </summary>
        private bool _disableSaveOnNoAccess = true;
        protected DataObjects.NET.UI.BindingManager bm;
        protected bool IsInitiating;

		/// <summary>
		/// Raised when Save fails; with no handler attached the error goes to
		/// Settings.InvokeGeneralError instead.
		/// </summary>
		public event ExceptionEventHandler SaveError;

        public static Form MainForm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _MainForm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _MainForm = value; }
        }
        public static Session Session
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return s ?? Settings.Session; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { s = value; }
        }
        public static string DataFormName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _DataFormName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _DataFormName = value; }
        }
        public static Assembly DataFormAssembly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _DataFormAssembly; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _DataFormAssembly = value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The event service holds delegates to this instance; removing them stops a disposed
            // control from receiving change notifications and from being kept alive by the
            // service.
            if (disposing)
            {
                EventService.AfterChanges -= DataObject_AfterChanges;
                EventService.BeforeChanged -= DataObject_BeforeChanged;
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "WinfraUserControl";
            this.Size = new System.Drawing.Size(281, 262);
            this.ResumeLayout(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Any exception here, including one from reading a null EventService, is swallowed, so
            // the control still loads but without change notifications.
            try
            {
                // Replaces the wait cursor set in the constructor once the control has loaded.
                Cursor = Cursors.Default;

                // A null Site means the control is not hosted in a designer, so it subscribes at
                // run time only.
                if (this.Site == null || !this.Site.DesignMode)
                {
                    EventService.AfterChanges += new BatchEventsHandler(DataObject_AfterChanges);
                    EventService.BeforeChanged += new CancelableChangeEventHandler(DataObject_BeforeChanged);
                }

                // Wiring child dirty events is opt-in; without it Dirty changes only when set
                // directly.
                if (AssignChangeEvents)
                {
                    AssignChangeEvent(this);
                }
            }
            catch
            { }
        }

        private bool fAssignChangeEvents = false;
        [DefaultValue(false)]
        public bool AssignChangeEvents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fAssignChangeEvents; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fAssignChangeEvents = value; }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WinfraUserControl()
            : base()
        {
            // One binding manager per instance; its errors are routed to bm_DataBindingError,
            // which rethrows them.
            bm = new DataObjects.NET.UI.BindingManager();
            bm.DataBindingError += new DataObjects.NET.UI.BindingErrorEventHandler(bm_DataBindingError);

            try
            {
                // Shows a wait cursor until OnLoad resets it; any failure setting the cursor is
                // ignored.
                Cursor = Cursors.WaitCursor;
            }
            catch
            { }
        }

        [DefaultValue(true)]
        public bool EnableDirtyDetection
        {
            // Read by ChildControl_Dirty; false ignores every child report, independent of the
            // suspension counter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return enableDirtyDetection; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { enableDirtyDetection = value; }
        }
		
		[DefaultValue(false)]
		public bool AlwaysReloadOnSave
        {
            // When true, Save reloads and raises a change event even when the tracking set
            // recorded no writes.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return alwaysReloadOnSave; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { alwaysReloadOnSave = value; }
		}
		
		[DefaultValue(true)]
        public bool IgnoreAutoEvents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ignoreAutoEvents; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { ignoreAutoEvents = value; }
        }

        /// <summary>
        /// Handles a committed batch of change events. Nothing happens while this control is saving
        /// its own writes or has no DataObject loaded (ID 0). For each event on the edited ID, a
        /// delete clears the object and the dirty flag; a change reloads only when its VersionID
        /// differs from the one captured at the last assignment, so an event carrying the version
        /// already shown does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void DataObject_AfterChanges(BatchEventsArgs e)
        {
            if (IsSaving || EditingObjectID==0)
                return;
            
            foreach (ChangeEventArgs args in e.Events)
            {
                if (args.DataObjectID == EditingObjectID)
                {
                    if (args.ChangeType == ChangeType.Delete)
                    {
                        // Cleared directly, then the EditingObject setter below clears Dirty again
                        // after dropping the object.
                        _dirty = false;
                        EditingObject = null;
                    }
                    else if (args.ChangeType == ChangeType.Change)
                    {
                        // Auto events are skipped only when IgnoreAutoEvents is on: with
                        // IgnoreAutoEvents true and IsAutoEvent true the test is false || false,
                        // so no reload happens.
                        if (!IgnoreAutoEvents || !args.IsAutoEvent)
                        {
                            if (VersionID != args.VersionID)
                            {
                                Reload();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs before another part of the program changes an object. Only when this control is
        /// dirty and the change targets the edited object does it focus the control and ask the
        /// user: Cancel sets e.Cancel on the event, Yes saves this control's edits first, and No
        /// discards them by reloading.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void DataObject_BeforeChanged(CancelableAutoChangeEventArgs e)
        {
            if (IsSaving || EditingObjectID==0)
            {
                return;
            }

            if (Dirty && e.DataObjectID == EditingObjectID)
            {
                Focus();
                DialogResult res = MessageBox.Show(this, "Dette objektet endres nå fra et annet sted i programmet. Ønsker du å lagre endringene her først?", "Lagre?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (res == DialogResult.Yes)
                {
                    // Save sets IsSaving, so the change events it causes are ignored by both
                    // handlers.
                    Save();
                }
                else // No
                {
                    Reload();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void BeginInit()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void EndInit()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void bm_DataBindingError(object sender, DataObjects.NET.UI.BindingErrorEventArgs args)
        {
            // Rethrowing makes binding errors propagate to whatever code triggered the binding
            // instead of being dropped by the binding manager.
            throw args.Exception;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SuspendDirtyDetection()
        {
            // Each call must be matched by one ResumeDirtyDetection; nested pairs keep detection
            // off until the outermost resume.
            suspendDirtyDetectionCount += 1;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResumeDirtyDetection()
        {
            suspendDirtyDetectionCount -= 1;
        }

        #region IEditForm Members

        /// <summary>
        /// Returning false makes Save return before any transaction is created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool OnValidateData()
        {
            return true;
        }

        protected Alrato.Data.Services.EventService EventService
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Looked up from the session on first use and cached; while the session or the
                // lookup result is null the lookup is retried on the next read. The cached service
                // is kept even if Session is later reassigned.
                if (m_EventService == null && Session!=null)
                    m_EventService = (EventService)Session.GetService(typeof(EventService));
                return m_EventService;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Save()
        {
            // Null targets no single control; the value is handed on to OnSave unchanged.
            Save(null);
        }

        /// <summary>
        /// Saves in two transactions. The first wraps OnSave with a tracking set counting inserts,
        /// changes and deletes, and is committed; the second reloads the edited object and raises a
        /// change event when anything was tracked or AlwaysReloadOnSave is set. OnValidateData,
        /// ContainerControl.Validate and a non-null Session must all pass before anything starts.
        /// Exceptions thrown inside the try are reported through SaveError or
        /// Settings.InvokeGeneralError rather than thrown to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Save(Control singleControl)
        {
            // Hvis OnValidateData returnerer false avbryter vi!
            // Hvis Validate() returnerer false avbryter vi!
            if (!OnValidateData() || !Validate() || Session == null)
                return;

            // Layout of the main form and of this control stays suspended for the whole save and
            // is resumed in finally, so updates during the reload are laid out once at the end.
            if (MainForm != null)
            {
                Form mainFormSuspendable = MainForm as Form;
                if (mainFormSuspendable != null)
                    mainFormSuspendable.SuspendLayout();
            }
            this.SuspendLayout();

            // Created before the try, so a failure here reaches the caller without the error
            // reporting below.
            TransactionController tc = Session.CreateTransactionController(TransactionMode.MultiStepSave);
            // Set before any write so both change handlers ignore events caused by this save;
            // cleared in finally.
            _IsSaving = true;
            try
            {
                // Records inserts, changes and deletes made during OnSave; its TotalCount later
                // decides whether a reload is needed.
                DataObjects.NET.Services.TrackingSet ts = new DataObjects.NET.Services.TrackingSet(Session, DataObjects.NET.Services.TrackingOptions.Change | DataObjects.NET.Services.TrackingOptions.Delete | DataObjects.NET.Services.TrackingOptions.Insert, true);

                // Subclasses do the actual writes here, inside the first transaction.
                OnSave(singleControl);

                // Disable the transaction log
                ts.StopTracking();

                // and commit the changes
                tc.Commit();
                // Nulled after the commit so the outer catch does not roll back an already
                // committed transaction if the reload step fails.
                tc = null;

                // A failure in the reload transaction rolls it back and rethrows to the outer
                // catch, where tc is already null.
                TransactionController reloadTc = Session.CreateTransactionController(TransactionMode.MultiStepSave);
                try
                {
                    // Update all cached objects connected to the database
                    // We have to do this since some rows might have been
                    // updated with triggers, calculated fields, cascading
                    // updates and lots of other things which might update the
                    // database.
                    // The reload also causes these changed objects to be notified
                    // to other clients which might have those objects cached (currently open DataForms.)
                    if (alwaysReloadOnSave || ts.TotalCount > 0)
                    {
                        // Reload goes through the EditingObject setter, which also refreshes
                        // VersionID and clears Dirty.
                        Reload();
                        // Only DataObject instances get a change event; any other object is just
                        // reloaded.
                        if (EditingObject is DataObject)
                        {
                            EventService.ChangedEvent((DataObject)EditingObject);
                        }
                    }

                    // and commit the changes
                    reloadTc.Commit();
                }
                catch
                {
                    reloadTc.Rollback();
                    throw;
                }
            }
            catch (Exception exp)
            {
                // A non-null tc means the failure came before the first commit.
                if (tc != null)
                {
                    tc.Rollback();
                }

                // A DataObject still in the New state is dropped through _EditingObject, so no
                // hook runs, Dirty is left as it was and EditingObjectID keeps its old value.
                if (this._EditingObject is DataObject && ((DataObject)this._EditingObject).State == DataObjectState.New)
                {
                    this._EditingObject = null;
                }

                if (SaveError != null)
                {
                    SaveError(this, new ExceptionEventArgs(exp));
                }
                else
                {
                    Settings.InvokeGeneralError(this, new ExceptionEventArgs(exp, "Failed to save"));
                }
            }
            finally
            {
                // Runs on success and failure alike, so IsSaving never stays set and layout is
                // always resumed.
                _IsSaving = false;
                this.ResumeLayout();
                if (MainForm != null)
                {
                    Form mainFormSuspendable = MainForm as Form;
                    if (mainFormSuspendable != null)
                        mainFormSuspendable.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Override point for writing the control's data; it runs inside the first save transaction
        /// with tracking on, and any exception it throws rolls that transaction back and is
        /// reported by Save.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnSave(Control singleControl)
        {
        }

        /// <summary>
        /// Reassigns the current object to itself. The EditingObject setter sees the same non-null
        /// reference, calls OnEditingObjectUpdated and then OnEditingObjectChanged, refreshes
        /// VersionID and clears Dirty; with no object it only resets the ID to 0 and clears Dirty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Reload()
        {
            EditingObject = _EditingObject;
        }

        /// <summary>
        /// Version of the edited DataObject captured each time _EditingObject is assigned one and
        /// compared with incoming change events; assigning anything else leaves the previous value.
        /// </summary>
        protected internal int VersionID;
        protected object _EditingObject
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return __EditingObject; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value is DataObject)
                    VersionID = ((DataObject)value).VersionID;
                __EditingObject = value;
            }
        }
        private object __EditingObject = null;

        /// <summary>
        /// ID of the edited DataObject, or 0 when there is none or the object is not a DataObject;
        /// both change handlers treat 0 as nothing to watch.
        /// </summary>
        private long editingObjectID = 0;
        public long EditingObjectID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return editingObjectID; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object EditingObject
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _EditingObject; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // True for the whole assignment, including the virtual hooks, so code running
                // inside them can check IsEditingObjectChanging.
                _IsEditingObjectChanging = true;
                TransactionController tc = null;

                // Without a session the hooks run outside any transaction.
                if (Session != null)
                    tc = Session.CreateTransactionController(TransactionMode.MultiStepQuery);

                try
                {
                    // The same reference means a reload: OnEditingObjectUpdated runs and the ID is
                    // kept. Any other value, including null, recomputes the ID; a DataObject with
                    // ID 42 gives 42, while null or a plain object gives 0.
                    if (_EditingObject == value && value != null)
                    {
                        OnEditingObjectUpdated();
                    }
                    else
                    {
                        editingObjectID = value is DataObject ? ((DataObject)value).ID : 0;
                    }
                    // Assigned through _EditingObject so VersionID is taken from the object's
                    // current version.
                    _EditingObject = value;
                    OnEditingObjectChanged();

                    if (tc != null)
                    {
                        tc.Commit();
                    }
                }
                catch (Exception exp)
                {
                    if (tc != null)
                    {
                        tc.Rollback();
                    }
                    // Errors while opening are reported with the object's string form in the
                    // message and are not rethrown; _EditingObject may already hold the new value
                    // at this point.
                    Settings.InvokeGeneralError(this, new ExceptionEventArgs(exp, String.Format("Det skjedde en feil ved åpning av objektet \"{0}\".", this._EditingObject)));
                }
                finally
                {
                    _IsEditingObjectChanging = false;
                }
                // Runs after every assignment, failed or not; each path of the Dirty setter stores
                // false for this value.
                Dirty = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnEditingObjectUpdated()
        {
        }

        private bool _IsEditingObjectChanging = false;
        public bool IsEditingObjectChanging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _IsEditingObjectChanging; }
        }

        /// <summary>
        /// Runs on every assignment, after _EditingObject and VersionID hold the new value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnEditingObjectChanged()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ChildControl_Dirty(object sender, DirtyEventArgs e)
        {
            // The child's value is copied as is, so a child reporting clean also clears the
            // control's flag.
            if (suspendDirtyDetectionCount <= 0 && EnableDirtyDetection)
            {
                Dirty = e.IsDirty;
            }
        }
        #endregion

        private EventService m_EventService;
        private bool _IsSaving = false;
        protected bool IsSaving
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _IsSaving; }
        }

        public virtual bool DisableSaveOnNoAccess
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _disableSaveOnNoAccess; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _disableSaveOnNoAccess = value; }
        }
        /// <summary>
        /// The access checks run on every set, so a permission change takes effect at the next set;
        /// the getter returns the stored flag without checking again.
        /// </summary>
        public virtual bool Dirty
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _dirty; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Hvis vi har satt session til å være ReadOnly skal vi ikke bli dirty!
                if (Session != null && Session.IsReadOnly)
                {
                    _dirty = false;
                    return;
                }
                // DisableSaveOnNoAccess vil gjøre at det lagres dirty="false" hvis brukeren ikke har endringstilgang
                if (DisableSaveOnNoAccess && EditingObject is DataObject)
                {
                    if (!((DataObject)EditingObject).IsAllowed(DataObjects.NET.Security.Permissions.ChangePermission.Value))
                    {
                        _dirty = false;
                        return;
                    }
                }
                _dirty = value;
            }
        }

        /// <summary>
        /// Every handler receives the same CancelEventArgs, so the Cancel value left by the last
        /// handler is what the caller sees.
        /// </summary>
        public event CancelEventHandler DirtyClosing;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void InvokeDirtyClosing(object sender, CancelEventArgs e)
        {
            if (DirtyClosing != null)
            {
                DirtyClosing(sender, e);
            }
        }

        /// <summary>
        /// Walks a control tree and subscribes ChildControl_Dirty to each IDirtyDetection control
        /// that enables it. Plain controls are always descended into and watched for added and
        /// removed children; an IDirtyDetection control is descended into and watched only when
        /// EnableDirtyDetectionForChildren is set. Each call adds handlers again, so a control
        /// passed twice raises its report twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AssignChangeEvent(Control c)
        {
            if (c is IDirtyDetection)
            {
                IDirtyDetection w = c as IDirtyDetection;

                // Preparation runs before EnableDirtyDetection and EnableDirtyDetectionForChildren
                // are read below.
                if (c is IDirtyNeedsPrepare)
                    ((IDirtyNeedsPrepare)c).SetUpDirtyDetection();

                if (w.EnableDirtyDetection)
                {
                    w.Dirty += ChildControl_Dirty;
                }
                if (w.EnableDirtyDetectionForChildren)
                {
                    c.ControlAdded += c_ControlAdded;
                    c.ControlRemoved += c_ControlRemoved;
                    
                    foreach (Control c1 in c.Controls)
                    {
                        AssignChangeEvent(c1);
                    }
                }
            }
            else
            {
                c.ControlAdded += c_ControlAdded;
                c.ControlRemoved += c_ControlRemoved;
                foreach (Control c1 in c.Controls)
                {
                    AssignChangeEvent(c1);
                }
            }
        }

        /// <summary>
        /// Reverses the subscriptions for a removed subtree, following the same branches as
        /// AssignChangeEvent; recursive calls pass null as sender, which this handler does not
        /// read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void c_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control is IDirtyDetection)
            {
                IDirtyDetection w = e.Control as IDirtyDetection;

                if (w.EnableDirtyDetection)
                {
                    w.Dirty -= ChildControl_Dirty;
                }

                if (w.EnableDirtyDetectionForChildren)
                {
                    foreach (Control c1 in e.Control.Controls)
                    {
                        c_ControlRemoved(null, new ControlEventArgs(c1));
                    }
                }
            }
            else
            {
                e.Control.ControlAdded -= c_ControlAdded;
                e.Control.ControlRemoved -= c_ControlRemoved;
                foreach (Control c1 in e.Control.Controls)
                {
                    c_ControlRemoved(null, new ControlEventArgs(c1));
                }
            }
        }

        /// <summary>
        /// Controls added after the initial wiring, with their whole subtrees, get the same
        /// treatment as at load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void c_ControlAdded(object sender, ControlEventArgs e)
        {
            AssignChangeEvent(e.Control);
        }
    }
}
#pragma warning restore CS1591
