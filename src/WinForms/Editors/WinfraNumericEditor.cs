/*
 * A numeric editor that binds to a property of a DataObjects.NET object, returns its value
 * converted to the type chosen by NumericType, and raises Dirty when the value changes. Its
 * read-only state combines two flags: one that binding derives from write access, permissions and
 * session state, and one set by user code. CheckReadOnly pushes the combination to the base
 * control whenever either flag changes. OnDataBinding loads the value and the data flag at
 * initialization and writes the value back at validation when the control has no errors. Dirty
 * handlers are added and removed with a compare-and-swap loop instead of a lock.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;
using DataObjects.NET.UI;
using DataObjects.NET;
using DataObjects.NET.Security;

namespace Alrato.WinForms.Editors
{
    /// <summary>
    /// Infragistics editor implementation of IDirtyDetection interface and data-binding support.
    /// </summary>
    public class WinfraNumericEditor : UltraNumericEditor, IBindableControl, IDirtyDetection
    {
        private bool _EnableDirtyDetecting;
        /// <summary>
        /// Both flags start false, so the editor is editable until binding or user code says
        /// otherwise.
        /// </summary>
        private bool dataReadOnly = false;
        private bool readOnly = false;

        #region Constructor
        public WinfraNumericEditor()
        {
            // Default settings for editor.
            _EnableDirtyDetecting = true;

            // Register control events.
            base.ValueChanged += new EventHandler(WinfraNumericEditor_ValueChanged);
            base.PropertyChanged += new Infragistics.Win.PropertyChangedEventHandler(WinfraNumericEditor_PropertyChanged);
        }
        #endregion

        #region IBindableControl
        /// <summary>
        /// Get <see cref="DBValue"/> of control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DBValue
        {
            get
            {
                // A null value is reported as DBNull.Value; for example, an empty nullable editor
                // yields DBNull rather than null.
                object returnValue = this.Value;
                if (null == returnValue)
                    returnValue = DBNull.Value;
                return returnValue;
            }
        }

        /// <summary>
        /// Gets or sets whether the enable argument enable state property of the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool DataReadOnly
        {
            get { return dataReadOnly; }
            set
            {
                // Binding sets this flag; storing it and then calling CheckReadOnly keeps the base
                // control in step without disturbing the user's own flag.
                dataReadOnly = value;
                CheckReadOnly();
            }
        }

        /// <summary>
        /// Allows readonly property for editing should be combized with boolean DataReadOnly and not replace it.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly {
            // The getter returns only the user's flag, so it can be false while the base control
            // is read-only because of the data flag.
            get { return readOnly; }
            set {
                readOnly = value;
                CheckReadOnly();
            }
        }

        /// <summary>
        /// Method that handles <see cref="PersistentObject"/> data binding logic over a WinForm editor.
        /// </summary>
        /// <param name="sender">The <see cref="MetadataBuilder"/> instance.</param>
        /// <param name="e">Binding event arguments.</param>
        public void OnDataBinding(object sender, BindingEventArgs e)
        {
            DataObject dobj = e.BindingDescriptor.PropertyOwner as DataObject;

            if (e.BindingManager.Stage == BindingStage.Initialization)
            {
                // If the bound member is not a property, setter is null, canWrite is false and the
                // editor becomes read-only.
                var setter = e.BindingDescriptor.MemberInfo as PropertyInfo;
                bool canWrite = setter != null && setter.CanWrite;

                // Editable only when the property is writable, its owner is a DataObject, the
                // change permission is granted and the session is not read-only; for example, a
                // writable property in a read-only session gives DataReadOnly true.
                this.DataReadOnly = (!(canWrite && dobj != null && dobj.IsAllowed(DataObjects.NET.Security.Permissions.ChangePermission.Value) && !dobj.Session.IsReadOnly));
                Value = e.BindingDescriptor.PropertyValue;
            }

            // The write-back depends on the descriptor's own ReadOnly and on the absence of
            // validation errors for this control, not on DataReadOnly.
            if ((e.BindingManager.Stage == BindingStage.Validation) &&
                (e.BindingManager.GetErrors(e.Control).Length == 0) && !e.BindingDescriptor.ReadOnly)
            {
                e.BindingDescriptor.PropertyValue = Value;
            }
            // Marked processed at every binding stage, including stages that neither branch
            // handles.
            e.IsProcessed = true;
        }
        #endregion

        #region IDirtyDetection
        /// <summary>
        /// Is dirty deteccting is enabled.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableDirtyDetection
        {
            get { return _EnableDirtyDetecting; }
            set { _EnableDirtyDetecting = value; }
        }

        /// <summary>
        /// This member is not for use!
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableDirtyDetectionForChildren
        {
            get
            {
                // Always false and has no setter.
                return false;
            }
        }

        private DirtyEventHandler dirty = null;

        public event DirtyEventHandler Dirty
        {
            add
            {
                // Reads the current list, builds a combined list and swaps it in only if no other
                // thread changed it meanwhile; if CompareExchange returns a different value, the
                // loop retries with that value.
                DirtyEventHandler current = dirty;
                DirtyEventHandler comparand;
                do
                {
                    comparand = current;
                    var newValue = (DirtyEventHandler)System.Delegate.Combine(comparand, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dirty, newValue, comparand);
                } while (current != comparand);
            }
            remove
            {
                DirtyEventHandler current = dirty;
                DirtyEventHandler comparand;
                do
                {
                    comparand = current;
                    // Same retry loop as add; removing a handler that is not in the list leaves it
                    // unchanged.
                    var newValue = (DirtyEventHandler)System.Delegate.Remove(comparand, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dirty, newValue, comparand);
                } while (current != comparand);
            }
        }
        #endregion

        #region Useful stuff
        private void WinfraNumericEditor_PropertyChanged(object sender, Infragistics.Win.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Set <see cref="UltraNumericEditor.ReadOnly"/> of the editor.
        /// </summary>
        private void CheckReadOnly()
        {
            // Read-only when either flag is true; for example, ReadOnly false with DataReadOnly
            // true still locks the editor.
            base.ReadOnly = readOnly || dataReadOnly;
        }

        /// <summary>
        /// Module that handles arguments changed event.
        /// </summary>
        /// <param name="sender">The <see cref="MetadataBuilder"/> instance.</param>
        /// <param name="e">Changed event arguments.</param>
        private void WinfraNumericEditor_ValueChanged(object sender, EventArgs e)
        {
            // Arise event if it has any consumer.
            if (null != dirty)
                this.dirty(this, new DirtyEventArgs());
        }
        #endregion

        /// <summary>
        /// Gets or sets the value or text of the control.
        /// </summary>
        public object Value
        {
            get
            {
                // Only a nullable editor returns null for an empty value; a non-nullable one falls
                // through to conversion, where Convert maps null to zero.
                if (Nullable && base.Value == null)
                    return null;
                // The returned object's type follows NumericType, so the bound property receives
                // an int, double or decimal.
                switch (NumericType)
                {
                    case NumericType.@Integer:
                        try 
                        {
                            return Convert.ToInt32(base.Value);
                        }
                        catch
                        {
                            // The conditional has type int?, so a nullable editor gets null after
                            // a failed conversion and a non-nullable one gets boxed 0.
                            return Nullable? new int?() : 0;
                        }
                    case NumericType.Double:
                        try 
                        {
                            return Convert.ToDouble(base.Value);
                        }
                        catch 
                        {
                            // The conditional has type double?, so the 0 is boxed as a double,
                            // matching the Double case.
                            return Nullable ? new double?() : 0;
                        }
                    case NumericType.Decimal:
                        try
                        {
                            return Convert.ToDecimal(base.Value);
                        }
                        catch
                        {
                            // Likewise typed decimal?, so the fallback is a boxed decimal zero or
                            // null.
                            return Nullable ? new decimal?() : 0;
                        }
                    default:
                        // Any other numeric type passes the base value through unconverted.
                        return base.Value;
                }
            }
            set
            {
                // The setter does no conversion; whatever binding supplies goes straight to the
                // base editor.
                base.Value = value;
            }
        }
    }
}
