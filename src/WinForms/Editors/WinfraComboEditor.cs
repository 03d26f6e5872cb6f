/*
 * Infragistics combo editor that is enabled only when both a caller flag and a permission-derived
 * flag allow it, and that moves its value to and from a bound property in two binding stages. At
 * the initial stage it loads the property, showing a DataObject by its ID. At finalization it
 * writes back, turning a long ID into the object it names through Settings.Session. Every value
 * change raises Dirty.
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using Alrato.WinForms;
using DataObjects.NET.UI;
using DataObjects.NET;

namespace Alrato.WinForms.Editors
{
    /// <summary>
    /// This class has support for data binding via the OnDataBinding event
    /// </summary>
    public class WinfraComboEditor : UltraComboEditor, IBindableControl, IDirtyDetection
    {
        private bool _EnableDirtyDetecting = true;
        private bool _EnableDirtyDetectingForChildren = true;
        #region Constructors
        public WinfraComboEditor()
            : base()
        {
            // Hooked in the constructor, so any value change raises Dirty, including values set by
            // OnDataBinding.
            this.ValueChanged += new EventHandler(this.WinfraComboBox_ValueChanged);
        }
        #endregion
        #region Properties
        public bool DataEnabled
        {
            get { return dataEnabled; }
            set
            {
                dataEnabled = value;
                CheckEnabled();
            }
        }
        /// <summary>
        /// Hides the base property: the caller's setting is kept in its own field, and CheckEnabled
        /// combines it with DataEnabled.
        /// </summary>
        public new bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                CheckEnabled();
            }
        }
        #endregion
        #region Data binding
        public void OnDataBinding(object sender, BindingEventArgs e)
        {
            if (e.BindingManager.Stage == BindingStage.Initial)
            {
                DataEnabled = true;
                DataObject owner = e.BindingDescriptor.PropertyOwner as DataObject;
                // An owner that isn't a DataObject leaves the editor data-enabled, and the method
                // returns without loading a value.
                DataEnabled = owner == null;
                if (owner == null)
                    return;
                // Editing is allowed only when the owner grants ChangePermission and its session
                // isn't read-only.
                DataEnabled = owner.IsAllowed(DataObjects.NET.Security.Permissions.ChangePermission.Value) && !owner.Session.IsReadOnly;
                CheckEnabled();
                // A DataObject is shown by its ID, and a DataObject-typed property with no object
                // becomes 0L. Any other value is shown as it is.
                if (e.BindingDescriptor.PropertyValue is DataObject)
                    Value = ((DataObject)e.BindingDescriptor.PropertyValue).ID;
                else if (typeof(DataObject).IsAssignableFrom(e.BindingDescriptor.PropertyType))
                    Value = 0L;
                else
                    Value = e.BindingDescriptor.PropertyValue;
            }
            // Writes back only when the editor is editable, data-enabled and has no binding
            // errors. A failing assignment is recorded as a binding error instead of being thrown.
            if (e.BindingManager.Stage == BindingStage.Finalization && !ReadOnly && DataEnabled)
                if (e.BindingManager.GetErrors(e.Control).Length == 0)
                    try
                    {
                        // A long value such as 42L on a DataObject-typed property is stored as
                        // Settings.Session[42L], the object with that ID.
                        if (Value is long && typeof(DataObject).IsAssignableFrom(e.BindingDescriptor.PropertyType))
                            e.BindingDescriptor.PropertyValue = Settings.Session[(long)Value];
                        else
                            e.BindingDescriptor.PropertyValue = Value;
                    }
                    catch (Exception exc)
                    {
                        e.BindingManager.AddError(exc, e.BindingDescriptor, this);
                    }
            e.IsProcessed = true;
        }

        [DefaultValue(true)]
        public bool EnableDirtyDetection
        {
            get
            {
                return _EnableDirtyDetecting;
            }
            set
            {
                _EnableDirtyDetecting = value;
            }
        }

        [DefaultValue(true)]
        public bool EnableDirtyDetectionForChildren
        {
            get
            {
                return _EnableDirtyDetectingForChildren;
            }
            set
            {
                _EnableDirtyDetectingForChildren = value;
            }
        }

        public event DirtyEventHandler Dirty;
        #endregion

        /// <summary>
        /// The base control is enabled only when both the caller and the data permissions allow it.
        /// </summary>
        private void CheckEnabled()
        {
            base.Enabled = enabled && dataEnabled;
        }
        #region Non public members (misc)

        /// <summary>
        /// Both flags start true, so the editor is enabled until something turns one of them off.
        /// </summary>
        private bool dataEnabled = true;
        private bool enabled = true;
        #endregion

        private void WinfraComboBox_ValueChanged(object sender, EventArgs e)
        {
            if (Dirty != null)
                Dirty(this, new DirtyEventArgs());
        }

    }
}
