using System;
using System.ComponentModel;
using System.Windows.Forms;
using DataObjects.NET;
using DataObjects.NET.UI;
using Infragistics.Win.UltraWinEditors;
using DataObjects.NET.Security;

namespace Alrato.WinForms.Editors
{
    /// <summary>
    /// Infragistics editor implementation of IDirtyDetection interface and data-binding support.
    /// </summary>
    public class WinfraCheckEditor : UltraCheckEditor, IBindableControl, IDirtyDetection
    {
        private bool _EnableDirtyDetecting;
        private bool _EnableDirtyDetectingForChildren;
        /// <summary>
        /// dataEnabled and enabled both start true so a new editor is usable before binding.
        /// </summary>
        private bool dataEnabled;
        private bool enabled;

        #region Constructors
        public WinfraCheckEditor()
        {
            // Default settings for editor.
            _EnableDirtyDetecting = true;
            _EnableDirtyDetectingForChildren = true;
            dataEnabled = true;
            enabled = true;

            // Register control events.
            this.AfterCheckStateChanged += new Infragistics.Win.CheckEditor.AfterCheckStateChangedHandler(WinfraCheckBox_AfterCheckStateChanged);
        }
        #endregion

        #region IBindableControl
        /// <summary>
        /// Gets or sets whether the datasource's state property of the control.
        /// </summary>
        public bool DataEnabled
        {
            get { return dataEnabled; }
            set
            {
                dataEnabled = value;
                // Both flags feed the control's Enabled state, so changing either must recompute
                // it.
                CheckEnabled();
            }
        }

        /// <summary>
        /// Allows enabling for editing should be combized with boolean DataEnabled and not replace it.
        /// </summary>
        public bool Enabled {
            // Hides the WinForms Enabled; code holding a Control reference bypasses this property.
            get { return enabled; }
            set {
                enabled = value;
                CheckEnabled();
            }
        }

        /// <summary>
        /// Method that handles <see cref="DataObject"/> data binding logic over a WinForm editor.
        /// </summary>
        /// <param name="sender">The <see cref="PersistentObject"/> instance.</param>
        /// <param name="e">Binding event arguments.</param>
        public void OnDataBinding(object sender, BindingEventArgs e)
        {
            if (e.BindingManager.Stage == BindingStage.Initialization)
            {
                DataObjects.NET.DataObject dobj = e.BindingDescriptor.PropertyOwner as DataObjects.NET.DataObject;
                // Editing is allowed only for a DataObject owner with change permission in a
                // writable session; any other owner disables the control.
                DataEnabled = (dobj != null && dobj.IsAllowed(DataObjects.NET.Security.Permissions.ChangePermission.Value) && !dobj.Session.IsReadOnly);
                // A null property value shows as unchecked rather than failing the bool cast.
                if (e.BindingDescriptor.PropertyValue == null)
                    base.Checked = false;
                else
                    base.Checked = (bool)e.BindingDescriptor.PropertyValue;
            }

            // Writes back only when this control has no validation errors; unlike the numeric
            // editor, the binding's ReadOnly flag is not checked.
            if ((e.BindingManager.Stage == BindingStage.Validation) &&
                (e.BindingManager.GetErrors(e.Control).Length == 0))
            {
                e.BindingDescriptor.PropertyValue = base.Checked;
            }
            e.IsProcessed = true;
        }
        #endregion

        #region IDirtyDetection
        /// <summary>
        /// Is dirty detection is enabled.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableDirtyDetection
        {
            get { return _EnableDirtyDetecting; }
            set { _EnableDirtyDetecting = value; }
        }

        /// <summary>
        /// Is dirty detection is enabled for this editor children.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableDirtyDetectionForChildren
        {
            get { return _EnableDirtyDetectingForChildren; }
            set { _EnableDirtyDetectingForChildren = value; }
        }

        private DirtyEventHandler dirty = null;

        /// <summary>
        /// Event, fired when a change has been made by user and started registering
        /// in the editor.
        /// </summary>
        public event DirtyEventHandler Dirty
        {
            add {
                DirtyEventHandler current = dirty;
                DirtyEventHandler comparand;
                // Same lock-free compare-and-swap subscription as in the numeric editor.
                do {
                    comparand = current;
                    var newValue = (DirtyEventHandler)System.Delegate.Combine(comparand, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dirty, newValue, comparand);
                } while (current != comparand);
            }
            remove {
                DirtyEventHandler current = dirty;
                DirtyEventHandler comparand;
                do {
                    comparand = current;
                    var newValue = (DirtyEventHandler)System.Delegate.Remove(comparand, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dirty, newValue, comparand);
                } while (current != comparand);
            }
        }
        #endregion

        #region Useful stuff
        /// <summary>
        /// Set WinForms <see cref="Control.Enabled"/> value of control.
        /// </summary>
        private void CheckEnabled()
        {
            ((Control)this).Enabled = (enabled && dataEnabled);
        }

        /// <summary>
        /// Module that handles change checked state event.
        /// </summary>
        /// <param name="sender">The <see cref="MetadataBuilder"/> instance.</param>
        /// <param name="e">Changed event arguments.</param>
        private void WinfraCheckBox_AfterCheckStateChanged(object sender, EventArgs e)
        {
            // Arise event if it has any consumer.
            if (null != dirty)
                this.dirty(this, new DirtyEventArgs());
        }
        #endregion
    }
}
