/*
 * Lets a check box choose whether an edited control shows a "based on" (Resolved) value or its own
 * value, and switches that control between the two. For a data-bound control, OnCheckedChanged
 * rewrites its binding expression on the nearest ControlBase ancestor's BindingManager and copies
 * or clears the underlying property by reflection. For an unbound control, it raises ClearValue or
 * CopyValue so subscribers do that work. The isSettingState flag, set only by SetState, lets code
 * change the check mark without writing data or raising those two events. Control must be assigned
 * before the check state changes.
 */
using DataObjects.NET;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Data = Alrato.Data;
using Logic = Alrato.Ff.App.Logic;
using Localization = Alrato.Ff.Localization;
using WinForms = Alrato.WinForms;
using DataObject = DataObjects.NET.DataObject;

namespace Alrato.Ff.App.UI.Settings {

    public class UseBasedOnCheckBox : WinForms.Editors.WinfraCheckEditor {

        #region Fields

        private bool isSettingState;
        /// <summary>
        /// Subscribers of LoadValue; raised at the end of every check-state change, including
        /// changes made through SetState.
        /// </summary>
        private EventHandler loadValue;
        private EventHandler copyValue;
        private EventHandler clearValue;
        /// <summary>
        /// The editor this box governs: its binding is rewritten and its Enabled state is set to
        /// the opposite of Checked.
        /// </summary>
        private Control control;
        #endregion

        #region Contructor

        [MethodImpl( MethodImplOptions.NoInlining )]
        public UseBasedOnCheckBox() {
            // Text is localized here; the designer-hidden Text property below keeps this value out
            // of designer-generated code.
            Text = Localization.Strings.UseValueFromBasedOnCheckBox;
            AutoSize = true;
            CheckAlign = ContentAlignment.TopLeft;

            CheckedChanged += OnCheckedChanged;
        }

        #endregion

        #region Methods
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void SetState( Boolean @checked ) {
            // While the flag is true, the handler still rebinds the control and toggles Enabled,
            // but writes no property, raises neither CopyValue nor ClearValue and does no direct
            // refill; finally resets the flag even if the handler throws.
            isSettingState = true;
            try {
                Checked = @checked;
            }
            finally {
                isSettingState = false;
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private void OnCheckedChanged( Object sender, EventArgs e ) {

            // The whole switch runs through Data.Utils.ExecTransactionally on the shared
            // Logic.DataContext.Session.
            Data.Utils.ExecTransactionally( Logic.DataContext.Session, delegate {

                Control parentControl = Parent;
                // Walks up the parent chain to the nearest ControlBase, which supplies the
                // BindingManager and EditingObject, so this box must sit inside one.
                while( !(parentControl is ControlBase) )
                    parentControl = parentControl.Parent;
                ControlBase parentControlBase = (ControlBase) parentControl;

                DataObjects.NET.UI.BindingManager bindingManager = parentControlBase.BindingManager;

                String bindingExpression = bindingManager.GetBindingExpression( Control );

                if( bindingExpression != null ) {

                    // Takes the second dot-separated segment as the property name, e.g.
                    // "EditingObject.Price" gives "Price".
                    String propertyName = bindingExpression.Split( '.' )[ 1 ];
                    DataObject dataObject = (DataObject) parentControlBase.EditingObject;

                    // Checking with binding "EditingObject.Price" sets Price to null, then rebinds
                    // the control to "EditingObject.PriceResolved"; the suffix test keeps a repeat
                    // check from producing "PriceResolved" + "Resolved".
                    if( Checked ) {
                        if( !this.isSettingState )
                            SetPropertyValue( dataObject, propertyName, null );

                        if( !bindingExpression.EndsWith( "Resolved" ) )
                            bindingManager.SetBindingExpression( Control, bindingExpression + "Resolved" );

                    }
                    else {

                        // Unchecking only acts when the control is bound to a Resolved property; a
                        // control bound to the plain property keeps its binding.
                        if( propertyName.EndsWith( "Resolved" ) ) {

                            // Strips the suffix, e.g. "PriceResolved" gives "Price".
                            String copiedPropertyName = propertyName.Substring( 0,
                                propertyName.Length - "Resolved".Length );

                            if( !this.isSettingState ) {
                                // Reads the Resolved value through the persistent type's public
                                // getter and writes it into the plain property, so the control
                                // keeps showing the same value after it is rebound to
                                // "EditingObject.Price".
                                Type dataObjectType = dataObject.Type.SourceType;
                                PropertyInfo copiedPropertyInfo = dataObjectType.GetProperty( propertyName );
                                Object value = copiedPropertyInfo.GetGetMethod().Invoke( dataObject, null );
                                SetPropertyValue( dataObject, copiedPropertyName, value );
                            }

                            bindingManager.SetBindingExpression( Control, "EditingObject." + copiedPropertyName );
                        }
                    }
                }
                else if( !this.isSettingState ) {
                    // Unbound controls have no property to edit, so checking raises ClearValue and
                    // unchecking raises CopyValue for subscribers to act on.
                    if( Checked ) {
                        if( this.clearValue != null )
                            this.clearValue( this, EventArgs.Empty );
                    }
                    else {
                        if( this.copyValue != null )
                            this.copyValue( this, EventArgs.Empty );
                    }
                }

                // Each editor type is cast before Enabled is set so that, if the type declares its
                // own Enabled, that member is the one used rather than Control.Enabled.
                if( Control is WinForms.Editors.WinfraComboEditor )
                    ((WinForms.Editors.WinfraComboEditor) Control).Enabled = !Checked;
                else if( Control is WinForms.Editors.WinfraCheckEditor )
                    ((WinForms.Editors.WinfraCheckEditor) Control).Enabled = !Checked;
                else
                    Control.Enabled = !Checked;

                // When the shared manager is idle and the change came from the user, a fresh
                // BindingManager holding only this control's current expression and properties
                // fills it from parentControl, refreshing just this control under its new binding.
                if( bindingExpression != null && bindingManager.Stage == DataObjects.NET.UI.BindingStage.None
                    && !this.isSettingState ) {
                    DataObjects.NET.UI.BindingManager directBindingManager = new DataObjects.NET.UI.BindingManager();
                    directBindingManager.SetBindingExpression( Control, bindingManager.GetBindingExpression( Control ) );
                    directBindingManager.SetBindingProperties( Control, bindingManager.GetBindingProperties( Control ) );
                    directBindingManager.Fill( parentControl );
                }

                if( this.loadValue != null )
                    this.loadValue( this, EventArgs.Empty );
            } );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private static void SetPropertyValue( DataObject obj, String propertyName, Object value ) {
            // Uses the object's runtime type; the named property must exist as a public settable
            // property there, or GetProperty returns null and the call throws.
            obj.GetType().GetProperty( propertyName ).SetValue( obj, value, null );
        }

        #endregion

        #region Events

        /// <summary>
        /// Each accessor reads the current delegate, builds the combined or reduced delegate, and
        /// stores it with CompareExchange only if the field still holds what was read; otherwise it
        /// retries with the newer value, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler LoadValue {
            [MethodImpl( MethodImplOptions.NoInlining )]
            add {
                EventHandler eventHandler = this.loadValue;
                EventHandler eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler) Delegate.Combine( eventHandler2, value );
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>( ref this.loadValue, value2, eventHandler2 );
                }
                while( eventHandler != eventHandler2 );
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            remove {
                EventHandler eventHandler = this.loadValue;
                EventHandler eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler) Delegate.Remove( eventHandler2, value );
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>( ref this.loadValue, value2, eventHandler2 );
                }
                while( eventHandler != eventHandler2 );
            }
        }

        /// <summary>
        /// Raised when an unbound control's box is unchecked by the user; subscribers supply the
        /// control's own value.
        /// </summary>
        public event EventHandler CopyValue {
            [MethodImpl( MethodImplOptions.NoInlining )]
            add {
                EventHandler eventHandler = this.copyValue;
                EventHandler eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler) Delegate.Combine( eventHandler2, value );
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>( ref this.copyValue, value2, eventHandler2 );
                }
                while( eventHandler != eventHandler2 );
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            remove {
                EventHandler eventHandler = this.copyValue;
                EventHandler eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler) Delegate.Remove( eventHandler2, value );
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>( ref this.copyValue, value2, eventHandler2 );
                }
                while( eventHandler != eventHandler2 );
            }
        }

        /// <summary>
        /// Raised when an unbound control's box is checked by the user; subscribers clear the
        /// control's own value.
        /// </summary>
        public event EventHandler ClearValue {
            [MethodImpl( MethodImplOptions.NoInlining )]
            add {
                EventHandler eventHandler = this.clearValue;
                EventHandler eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler) Delegate.Combine( eventHandler2, value );
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>( ref this.clearValue, value2, eventHandler2 );
                }
                while( eventHandler != eventHandler2 );
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            remove {
                EventHandler eventHandler = this.clearValue;
                EventHandler eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler) Delegate.Remove( eventHandler2, value );
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>( ref this.clearValue, value2, eventHandler2 );
                }
                while( eventHandler != eventHandler2 );
            }
        }

        #endregion

        #region Properties

        public Control Control {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return control;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set {
                control = value;
            }
        }

        /// <summary>
        /// Hidden from designer serialization so a value saved by the designer does not replace the
        /// localized text set in the constructor.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new String Text {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return base.Text;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set {
                base.Text = value;
            }
        }

        #endregion


    }

}
