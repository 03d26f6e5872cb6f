/*
 * Infragistics date-time editor that treats DateTime.MinValue as empty and chooses its input mask
 * by whether time should be shown. It binds either to a DataObject property by name or to a plain
 * property value. Its read-only state combines a caller flag with a permission-derived flag.
 * Helper getters map empty values to DBNull or DateTime.MinValue and push date-only values to the
 * last second of their day. The mask is rebuilt after binding, after leaving edit mode and on
 * unfocused value sets, and it is widened to include time on entering edit mode.
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using DataObjects.NET.UI;
using DataObjects.NET.Security;
using DataObjects.NET;
using Infragistics.Win;
using System.Windows.Forms;
using DataObject = DataObjects.NET.DataObject;

namespace Alrato.WinForms.Editors
{
    public class WinfraDateTimeEditor : UltraDateTimeEditor, IBindableControl, IDirtyDetection
    {
        private bool _AutoShowTime = true;
        private bool _ShowTime = false;
        private bool _EnableDirtyDetecting = true;
        private bool _EnableDirtyDetectingForChildren = true;

        /// <summary>
        /// Empty means UpdateMask picks the mask itself. A non-empty value is used as given, and in
        /// edit mode " hh:mm" is added when AutoShowTime is true.
        /// </summary>
        private string _MaskInput = "";
        /// <summary>
        /// Hides the base property, so a new mask takes effect only at the next UpdateMask or
        /// edit-mode entry.
        /// </summary>
        public new string MaskInput
        {
            get
            {
                return _MaskInput;
            }
            set
            {
                _MaskInput = value;
            }
        }


        

        #region Database helpers
        /// <summary>
        /// A null Value becomes DBNull.Value for use as a database parameter.
        /// </summary>
        public object DBValue
        {
            get
            {                
                if (this.Value == null)
                    return DBNull.Value;
                return this.Value;
            }            
        }

        /// <summary>
        /// A value at midnight becomes 23:59:59 of that same day, and any other time is returned
        /// unchanged.
        /// </summary>
        public object DBValueFixed
        {
            get
            {
                if (this.Value == null)
                    return DBNull.Value;
                if (this.DateTime.TimeOfDay.Ticks == 0)
                   return this.DateTime.AddDays(1).AddSeconds(-1);
                return this.DateTime;
            }
        }

        /// <summary>
        /// The control's MinDate stands for no date and is returned as DateTime.MinValue.
        /// </summary>
        public DateTime DateTimeBase111
        {
            get
            {
                if (this.DateTime == this.MinDate)
                    return DateTime.MinValue;
                return this.DateTime;
            }
        }


        public DateTime DateTimeFixedBase111
        {
            get
            {
                if (this.DateTime == this.MinDate)
                    return DateTime.MinValue;
                return this.DateTimeFixed;
            }
        }


        /// <summary>
        /// Unlike ValueFixed, a null Value returns the control's DateTime unchanged instead of
        /// null.
        /// </summary>
        public DateTime DateTimeFixed
        {
            get
            {
                if (this.Value == null)
                    return this.DateTime;
                if (this.DateTime.TimeOfDay.Ticks == 0)
                    return this.DateTime.AddDays(1).AddSeconds(-1);
                return this.DateTime;
            }
        }

        public object ValueFixed
        {
            get
            {

                if (this.Value == null)
                    return null;
                if (this.DateTime.TimeOfDay.Ticks == 0)
                    return this.DateTime.AddDays(1).AddSeconds(-1);
                return this.DateTime;
            }
        }

        #endregion

        #region Properties

        [Description("True overrides ShowTime")]
        [DefaultValue(true)]
        public bool AutoShowTime
        {
            get
            {
                return _AutoShowTime;
            }
            set
            {
                _AutoShowTime = value;
                UpdateMask();
            }
        }
        [DefaultValue(false)]
        [Description("Can be overriden by AutoShowTime (if AutoShowTime is true)")]
        public bool ShowTime
        {
            get
            {
                return _ShowTime;
                
            }
            set
            {
                _ShowTime = value;
                UpdateMask();
            }
        }

        /// <summary>
        /// With AutoShowTime, time is shown only when the value has a nonzero time of day: 14:30
        /// shows time, while midnight or null doesn't. Otherwise ShowTime decides.
        /// </summary>
        private bool ShowTimeEvaluated
        {
            get
            {
                if (_AutoShowTime)
                {
                    if (this.Value != null)
                    {
                        return ((DateTime)this.Value).TimeOfDay.Ticks != 0;
                    }
                    return false;
                }

                return _ShowTime;
            }
        }

        public new object Value
        {
            get
            {
                    return base.Value;
            }
            set
            {
                // Values that aren't DateTime, and DateTime.MinValue, are stored as null, which
                // leaves the editor empty. The mask isn't changed while the control has focus.
                base.Value = (value is DateTime && ((DateTime)value) != DateTime.MinValue) ? value : null;
                if (!this.Focused)
                    UpdateMask();
            }
        }

        public bool DataReadOnly
        {
            get { return dataReadOnly; }
            set
            {
                dataReadOnly = value;
                CheckReadOnly();
            }
        }

        /// <summary>
        /// Hides the base property: base.ReadOnly is true when either this flag or DataReadOnly is
        /// set.
        /// </summary>
        public new bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                CheckReadOnly();
            }
        }
        #endregion
        #region Data binding
        public void OnDataBinding(object sender, BindingEventArgs e)
        {
            if (e.BindingManager.Stage == BindingStage.Initial)
            {
                if (e.BindingDescriptor.PropertyOwner is DataObject)
                {
                    DataObject owner = e.BindingDescriptor.PropertyOwner as DataObject;
                    DataReadOnly = owner != null;
                    if (owner == null)
                        return;
                    // The editor is read-only without ChangePermission, or with it when the
                    // owner's session is read-only.
                    DataReadOnly = owner.IsAllowed(DataObjects.NET.Security.Permissions.ChangePermission.Value) ? owner.Session.IsReadOnly : true;
                    Value = owner.GetProperty(e.BindingDescriptor.PropertyName);
                }
                else
                    Value = e.BindingDescriptor.PropertyValue;
            }
            // Writes back only when neither read-only flag is set and the control has no binding
            // errors. DataObject owners are written by property name through SetProperty.
            if (e.BindingManager.Stage == BindingStage.Finalization && !ReadOnly && !DataReadOnly)
                if (e.BindingManager.GetErrors(e.Control).Length == 0)
                    if (e.BindingDescriptor.PropertyOwner is DataObject)
                    {
                        DataObject owner = e.BindingDescriptor.PropertyOwner as DataObject;
                        if (owner == null)
                            return;
                        owner.SetProperty(e.BindingDescriptor.PropertyName, Value);
                    }
                    else
                        e.BindingDescriptor.PropertyValue = Value;
            // Runs at every stage, so the mask matches the value that was just loaded.
            UpdateMask();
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
        /// A custom mask wins. Otherwise ShowTimeEvaluated picks between the date-only mask and the
        /// date-and-time mask.
        /// </summary>
        protected void UpdateMask()
        {
            if (_MaskInput != "")
            {
                base.MaskInput = _MaskInput;
                return;
            }

            if (ShowTimeEvaluated)
                base.MaskInput = "dd.mm.yyyy hh:mm";
            else
                base.MaskInput = "dd.mm.yyyy";
        }

        protected override void OnBeforeEnterEditMode(System.ComponentModel.CancelEventArgs args)
        {
            // Edit mode offers a time field whenever time could apply. With neither flag set and
            // no custom mask, the mask from UpdateMask stays.
            if ((_MaskInput != "") && (_AutoShowTime))
            {
                base.MaskInput = _MaskInput + " hh:mm";
            }
            else if (_ShowTime || _AutoShowTime)
                base.MaskInput = "dd.mm.yyyy hh:mm";
            base.OnBeforeEnterEditMode(args);
        }

        protected override void OnAfterEnterEditMode(EventArgs args)
        {
            base.OnAfterEnterEditMode(args);
            if (Value is DateTime)
            {
                // Selects the whole text when a date is present, so typing replaces it.
                this.Editor.SelectionStart = 0;
                this.Editor.SelectionLength = this.Editor.CurrentEditText.Length;
            }
        }


        protected override void OnBeforeExitEditMode(BeforeExitEditModeEventArgs args)
        {
            // If the time part was left blank, it is stripped and the date part is parsed, so the
            // value becomes that date at midnight.
            if (this.Editor.CurrentEditText.EndsWith(" __:__"))
            {
                DateTimeEditor e = this.Editor as DateTimeEditor;
                string temp = e.CurrentEditText.Replace(" __:__", "");
                object t = e.ValueToDataValue(temp, e.ElementBeingEdited);
                if (t is DateTime)
                    e.Value = (DateTime)t;
            }
            base.OnBeforeExitEditMode(args);
        }

        protected override void OnValueChanged(EventArgs args)
        {
            base.OnValueChanged(args);
            // Only changes made while editing raise Dirty, so values set by binding or code don't
            // mark the editor dirty.
            if (IsInEditMode && Dirty != null)
                Dirty(this, new DirtyEventArgs());
        }

        protected override void OnAfterExitEditMode(EventArgs args)
        {
            base.OnAfterExitEditMode(args);
            // Restores the display mask, which may drop the time field that was added for editing.
            UpdateMask();
        }
        #region Non public members (misc)
        private void CheckReadOnly()
        {
            base.ReadOnly = readOnly | dataReadOnly;
        }

        private bool dataReadOnly;
        private bool readOnly;
        #endregion
    }
}
