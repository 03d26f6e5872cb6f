/*
 * Label that takes part in DataObjects.NET binding. OnDataBinding loads the bound property into
 * Value when a selection is made, and writes Value back when the selection is applied. Value is
 * held only as the label's Text, so anything written back is its string form. DBValue maps a null
 * Text to DBNull.Value.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Reflection;
using DataObjects.NET;
using DataObjects.NET.UI;
using Alrato.Data.Entities;
using Infragistics.Win.Misc;

namespace Alrato.WinForms.Editors {
	public class WinfraLabel : UltraLabel, IBindableControl {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WinfraLabel() {
			Text = "";
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DBValue {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				var result = Value;
				if( result == null )
					result = DBNull.Value;
				return result;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new object Value {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Non-string values are shown through their string form; a database null shows as empty.
				Text = value == null ? null : Convert.ToString( value );
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDataBinding(object sender, BindingEventArgs e) {
			if( e.BindingManager.Stage == BindingStage.Selected ) {
				if( e.BindingDescriptor.PropertyOwner is DataObject )
					Value = ( e.BindingDescriptor.PropertyOwner as DataObject )?.GetProperty( e.BindingDescriptor.PropertyName );
				else
					Value = e.BindingDescriptor.PropertyValue;
			}
			// Writes back only when the binding manager reports no errors for this control.
			// Because Value comes from Text, the value handed to the owner is a string, even when
			// the bound property has another type.
			if( e.BindingManager.Stage == BindingStage.SelectionApply && e.BindingManager.GetErrors( e.Control ).Length == 0 ) {
				if( e.BindingDescriptor.PropertyOwner is DataObject )
					( e.BindingDescriptor.PropertyOwner as DataObject )?.SetProperty( e.BindingDescriptor.PropertyName, Value );
				else
					e.BindingDescriptor.PropertyValue = Value;
			}
			e.IsProcessed = true;
		}
	}
}
