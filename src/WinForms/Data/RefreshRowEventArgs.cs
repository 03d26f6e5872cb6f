/*
 * Event-argument classes that carry data between a data source and the handlers of its events: a
 * row to refresh, a read or write of a custom field on an object, a request to resolve a custom
 * field name into a column, and a request to create a data object for a row. The read,
 * name-resolution and create arguments expose settable members, so a handler can fill in a result
 * and, where there is a Handled flag, mark the request as dealt with. The update arguments are
 * fixed once constructed.
 */
using System;
using Infragistics.Win.UltraWinDataSource;

namespace Alrato.WinForms.Data
{
    public class RefreshRowEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor, which does not check for null, so handlers may receive a
        /// null row.
        /// </summary>
        private readonly UltraDataRow row;

        public UltraDataRow Row {
            get { return row; }
        }

        public RefreshRowEventArgs (UltraDataRow row)
        {
            this.row = row;
        }
    }

    public class CustomFieldValueEventArgs : EventArgs
    {
        public CustomFieldValueEventArgs (object _Object, string fieldName)
        {
            Object = _Object;
            FieldName = fieldName;
        }

        public object Object {
            get;
            private set;
        }

        public string FieldName {
            get;
            private set;
        }

        /// <summary>
        /// Settable so a handler can supply the field's value; it starts as null until a handler
        /// assigns it.
        /// </summary>
        public object Value {
            get;
            set;
        }

        /// <summary>
        /// Starts false; a handler sets it to report that it supplied the value.
        /// </summary>
        public bool Handled {
            get;
            set;
        }
    }

    public class CustomFieldUpdateValueEventArgs : EventArgs
    {
        public CustomFieldUpdateValueEventArgs (object _Object, string fieldName, object value)
        {
            Object = _Object;
            FieldName = fieldName;
            Value = value;
        }

        public object Object {
            get;
            private set;
        }

        public string FieldName {
            get;
            private set;
        }

        public object Value {
            get;
            private set;
        }
    }

    public class CustomFieldNameEventArgs : EventArgs
    {
        public CustomFieldNameEventArgs (DataObjects.NET.Session session, string requestedFieldName)
        {
            Session = session;
            // ColumnKey starts equal to the requested name and PropertyType starts as object, so a
            // handler that changes nothing leaves a column keyed by the request with an untyped
            // value.
            RequestedFieldName = ColumnKey = requestedFieldName;
            PropertyType = typeof(object);
        }

        public string RequestedFieldName {
            get;
            private set;
        }

        public DataObjects.NET.Session Session {
            get;
            set;
        }

        public bool ReadOnly {
            get;
            set;
        }

        public Type PropertyType {
            get;
            set;
        }

        public string ColumnKey {
            get;
            set;
        }

        public bool Handled {
            get;
            set;
        }
    }

    public class CreateDataObjectArgs : EventArgs
    {
        private readonly DataObjects.NET.Session session;

        public DataObjects.NET.Session Session
        {
            get { return session; }
        }

        private readonly UltraDataRow dataRow;

        public UltraDataRow DataRow
        {
            get { return dataRow; }
        }

        /// <summary>
        /// The only settable member here; it starts null and a handler assigns the object it
        /// created for the row.
        /// </summary>
        public DataObjects.NET.DataObject DataObject {
            get;
            set;
        }

        private readonly Type objectType;

        public Type ObjectType {
            get { return objectType; }
        }

        public CreateDataObjectArgs (Type objectType, UltraDataRow dataRow, DataObjects.NET.Session session)
        {
            this.objectType = objectType;
            this.dataRow = dataRow;
            this.session = session;
        }
    }
}
