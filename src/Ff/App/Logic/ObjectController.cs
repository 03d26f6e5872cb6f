/*
 * Base for controllers that show one DataObject at a time. Setting SelectedObject stores the
 * object and its ID, calls OnSelectedObjectChanged, then LoadObject runs OnLoadObject inside
 * ExecTransactionally, with a counter raised so IsLoadingObject reports true.
 * EventService_OnAfterChanges scans a batch of change events, and the first one for the selected
 * object either clears the selection (delete) or reloads it, moving to the view's thread if
 * needed. OnToolClick saves the view first and then handles the NewObject and DeleteObject keys.
 */
namespace Alrato.Ff.App.Logic
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using DataObjects.NET;
    using Alrato.Data;
    using Alrato.Data.Entities;
    using Alrato.Ff.Core;
    using Alrato.Ff.Core.Entities;
    using Alrato.Ff.Core.Services;
    using Alrato.Ff.Localization;
    using DataObject = DataObjects.NET.DataObject;

    public abstract class ObjectController : ControlControllerBase
    {
        private DataObject selectedObject;
        /// <summary>
        /// Kept apart from the object so change events can be matched by ID; it is 0 when nothing
        /// is selected.
        /// </summary>
        private long selectedObjectId;
        /// <summary>
        /// A counter rather than a bool, so nested loads keep IsLoadingObject true until the
        /// outermost one ends.
        /// </summary>
        private int isLoadingObject;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ObjectController(IControlView view) : base(view)
        {
        }

        public abstract Type ObjectType { get; }

        public DataObject SelectedObject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.selectedObject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Reference check: assigning the same object again does not reload, which is why
                // change events call LoadObject directly.
                if (this.selectedObject == value)
                    return;

                this.selectedObject = value;
                this.selectedObjectId = value == null ? 0 : value.ID;

                this.OnSelectedObjectChanged();

                // The change hook runs before the load, so subclasses see the new selection before
                // OnLoadObject fills the view.
                this.LoadObject();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnSelectedObjectChanged()
        {
        }

        /// <summary>
        /// Load the current object from the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadObject()
        {
            this.isLoadingObject++;
            try
            {
                this.ExecTransactionally(delegate
                                             {
                                                 this.OnLoadObject(this.SelectedObject);
                                             });
            }
            finally
            {
                // In finally, so the counter drops even when OnLoadObject throws.
                this.isLoadingObject--;
            }
        }

        public bool IsLoadingObject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isLoadingObject > 0; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnLoadObject(DataObject obj)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void EventService_OnAfterChanges(BatchEventsArgs e)
        {
            // With nothing selected no event can apply, so the batch is skipped.
            if (this.selectedObject == null)
                return;

            foreach (ChangeEventArgs args in e.Events)
            {
                if (this.ChangeEventAppliesToObject(args))
                {
                    // A delete clears the selection; through the setter that reloads the view with
                    // null.
                    if (args.ChangeType == ChangeType.Delete)
                    {
                        // Events can arrive off the UI thread, so the work is marshalled through
                        // the view's Invoke.
                        if (this.View.InvokeRequired)
                            this.View.Invoke(new ThreadStart(this.ClearSelectedObject), null);
                        else
                            this.ClearSelectedObject();
                    }
                    else
                    {
                        if (this.View.InvokeRequired)
                            this.View.Invoke(new ThreadStart(this.LoadObject), null);
                        else
                            this.LoadObject();
                    }

                    // Only the first matching event is acted on, so a batch with several matches
                    // causes one reload or clear.
                    return;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool ChangeEventAppliesToObject(ChangeEventArgs args)
        {
            // Virtual so subclasses can widen what counts as a change to the shown object.
            return args.DataObjectID == this.selectedObjectId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearSelectedObject()
        {
            this.SelectedObject = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnToolClick(string key)
        {
            // Tracker tool clicked
            if (!key.StartsWith("Action_"))
                TrackerbirdHelper.FeatureTrack("ObjectTool", key);
            else
                TrackerbirdHelper.FeatureTrack("ObjectTool", "CustomAction");
            // Save changes
            this.View.Save();

            // Any key other than these two is only tracked and saved here.
            switch (key)
            {
                case "NewObject":
                {
                    DataObject obj = this.CreateObject();
                    // If CreateObject returns null the selection stays as it was, yet the "New"
                    // feature is still tracked.
                    if (obj != null)
                        this.SelectedObject = obj;
                    // Tracker tool 'Adding a new'
                    TrackerbirdHelper.FeatureTrack("New", this.ObjectType.Name);
                }
                    break;

                case "DeleteObject":
                {
                    DataObject obj = this.SelectedObject;
                    // The user is only asked when something is selected; answering No leaves the
                    // object untouched.
                    if (obj != null && this.ConfirmRemove(obj))
                    {
                        // Remove AccountTransfers before deleting the AccountEntry

                        if (obj is IAccountEntry)
                            AccountService.DeleteAccountEntryTransfers((IAccountEntry)obj);

                        // Tracker tool 'Deleting a'
                        TrackerbirdHelper.FeatureTrack("Del", this.ObjectType.Name);
                        // The selection is not cleared here; EventService_OnAfterChanges clears it
                        // if a Delete event for this ID arrives.
                        obj.Remove();
                    }
                }
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataObject CreateObject()
        {
            // The new object is created for the controller's ObjectType and given the current
            // company profile.
            return DataContext.Session.CreateObject(
                this.ObjectType, 
                this.Context.CompanyProfile);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool ConfirmRemove(DataObject obj)
        {
            // The view is the owner window of the confirmation box.
            return ConfirmRemoveObject(obj, this.View);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConfirmRemoveObject(DataObject obj, IWin32Window view)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            // The object is formatted into both the text and the title; only a Yes answer returns
            // true.
            return MessageBox.Show(view,
                        String.Format(Strings.ConfirmDeleteObjectText, obj),
                        String.Format(Strings.ConfirmDeleteObjectTitle, obj),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
