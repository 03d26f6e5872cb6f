/*
 * Text editor bound through DataObjects.NET. It reads a property into Text on selection and
 * converts Text back to the property's type on apply. Two flags decide whether it can be edited:
 * ReadOnly, set by the caller, and DataReadOnly, derived from permissions and setter availability.
 * CheckReadOnly combines them into the base control's ReadOnly. Each TextChanged raises Dirty,
 * which can include the change made while a value is being loaded.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Reflection;
using DataObjects.NET;
using DataObjects.NET.UI;
using Alrato.Data.Entities;
using Infragistics.Win.UltraWinEditors;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;

namespace Alrato.WinForms.Editors {
	public class WinfraTextEditor : UltraTextEditor, IBindableControl, IDirtyDetection {
		private bool dataReadOnly = false;
		private bool enableDirtyDetecting = true;
		private bool readOnly = false;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WinfraTextEditor() {
			TextChanged += WinfraTextEditor_TextChanged;
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DBValue {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				object result = Text;
				if( result == null )
					result = DBNull.Value;
				return result;
			}
		}

		public bool DataReadOnly {
			[MethodImpl( MethodImplOptions.NoInlining )]
			set {
				dataReadOnly = value;
				CheckReadOnly();
			}
			[MethodImpl( MethodImplOptions.NoInlining )]
			get {
				return dataReadOnly;
			}
		}

		/// <summary>
		/// Hides the base property. The getter returns only the caller's flag, while the control's
		/// effective state is readOnly OR dataReadOnly. For example, ReadOnly = false with
		/// DataReadOnly = true still leaves the base control read-only.
		/// </summary>
		public new bool ReadOnly {
			[MethodImpl( MethodImplOptions.NoInlining )]
			set {
				readOnly = value;
				CheckReadOnly();
			}
			[MethodImpl( MethodImplOptions.NoInlining )]
			get {
				return readOnly;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDataBinding(object sender, BindingEventArgs e) {
			DataObject dataObject = e.BindingDescriptor.PropertyOwner as DataObject;
			if( e.BindingManager.Stage==BindingStage.Selected) {
				// True only when the owner is a DataObject and either the user lacks change
				// permission, the session is read-only, or the member is a property without a
				// setter. Any other owner leaves the editor editable unless ReadOnly is set.
				DataReadOnly = dataObject!=null 
					&& ( ! dataObject.IsAllowed(DataObjects.NET.Security.Permissions.ChangePermission.Value) || dataObject.Session.IsReadOnly 
					|| ( e.BindingDescriptor.MemberInfo is PropertyInfo && ! ( e.BindingDescriptor.MemberInfo as PropertyInfo ).CanWrite ) );
				// MaxLength follows the field's LengthAttribute when the field is known and
				// carries one; otherwise the previous MaxLength stays.
				if( dataObject != null && dataObject.Type.Fields[ e.BindingDescriptor.PropertyName ] != null ) {
					var ma = (LengthAttribute)dataObject.Type.Fields[ e.BindingDescriptor.PropertyName ].GetAttribute(typeof(LengthAttribute));
					if (ma != null)
						MaxLength = ma.Length;
				}
				if( e.BindingDescriptor.PropertyValue == null )
					Text = "";
				else
					Text = e.BindingDescriptor.PropertyValue.ToString();
			}
			if( e.BindingManager.Stage==BindingStage.SelectionApply) {
				// Tests the effective base.ReadOnly, so either flag blocks writing back, as do
				// validation errors on this control.
				if( ! base.ReadOnly && e.BindingManager.GetErrors(e.Control).Length == 0 ) {
					if( ! ( e.BindingDescriptor.MemberInfo is PropertyInfo ) || ( e.BindingDescriptor.MemberInfo as PropertyInfo ).CanWrite ) {
						// convert value to valid type
						if( e.BindingDescriptor.PropertyType != null )
							e.BindingDescriptor.PropertyValue = TypedData.ConvertValue(Text, e.BindingDescriptor.PropertyType);
						else
							e.BindingDescriptor.PropertyValue = Text;
					}
				}
			}
			e.IsProcessed = true;
		}

		[DefaultValue(true)]
		public bool EnableDirtyDetection {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return enableDirtyDetecting;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				enableDirtyDetecting = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnableDirtyDetectionForChildren {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return false;
			}
		}

		public event DirtyEventHandler Dirty;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckReadOnly() {
			base.ReadOnly = readOnly || dataReadOnly;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WinfraTextEditor_TextChanged(object sender, EventArgs e) {
			if( Dirty != null )
				Dirty( this, new DirtyEventArgs() );
		}
	}
}
