using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using DataObjects.NET;
using Alrato.Data;
using Alrato.Data.Services;
using Alrato.WinForms.Editors;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;

namespace Alrato.WinForms.Data
{
	/// <summary>
	/// Lets a handler create the object for a row the user added in a grid.
	/// </summary>
	public delegate void CreateDataObjectHandler(object sender, CreateDataObjectArgs e);

	/// <summary>
	/// Grid data source over DataObjects.NET objects. The objects come from SelectCommand (an OQL
	/// query, formatted with an empty {0}) or are given as DataObjects. Each row stands for one
	/// object (its Tag is the object's ID) and each column reads the field its Tag names, e.g.
	/// "Name", "Customer.Name" or "System.Decimal:custom#UnitPrice" (custom fields are resolved
	/// through ResolveCustomFieldValue / UpdateCustomFieldValue). Edited cells are written back to
	/// the objects, rows the user adds get an object from CreateDataObject (or a new object of the
	/// band's ObjectType), deleted rows remove their object.
	/// </summary>
	[Designer(typeof(WinfraDataSourceDesigner))]
	public class WinfraDataSource : UltraDataSource
	{
		private const string CustomPrefix = "custom#";

		private readonly WinfraBand winfraBand;
		private QueryResult dataObjects;
		private string selectCommand;
		private WinfraGrid grid;
		private Session session;
		private bool allowAdd = true, allowDelete = true, readOnly;
		private int initializing;
		private bool addingRow;

		private static readonly List<WeakReference> listeners = new List<WeakReference>();
		private static bool listening;

		public WinfraDataSource()
		{
			winfraBand = new WinfraBand(this);
			winfraBand.UltraDataBand = Band;
			lock (listeners)
			{
				if (!listening)
				{
					EventService.AfterChanges += OnAfterChanges;
					listening = true;
				}
				listeners.Add(new WeakReference(this));
			}
		}

		/// <summary>
		/// Committed changes of objects shown by a data source refresh their rows; deleted objects
		/// leave, and a new object of the band's type runs SelectCommand again. With
		/// IgnoreAutoEvents the automatic (per property) change events are passed over.
		/// </summary>
		private static void OnAfterChanges(BatchEventsArgs e)
		{
			List<WinfraDataSource> alive = new List<WinfraDataSource>();
			lock (listeners)
			{
				listeners.RemoveAll(w => !w.IsAlive);
				foreach (WeakReference w in listeners)
				{
					WinfraDataSource ds = w.Target as WinfraDataSource;
					if (ds != null)
						alive.Add(ds);
				}
			}
			foreach (WinfraDataSource ds in alive)
			{
				if (ds.Rows.Count == 0 && string.IsNullOrEmpty(ds.selectCommand))
					continue;
				WinfraDataSource target = ds;
				if (ds.grid != null && ds.grid.IsHandleCreated && ds.grid.InvokeRequired)
					ds.grid.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate { target.ApplyChanges(e); }));
				else
					ds.ApplyChanges(e);
			}
		}

		private void ApplyChanges(BatchEventsArgs e)
		{
			bool reload = false;
			foreach (ChangeEventArgs change in e.Events)
			{
				if (IgnoreAutoEvents && change.IsAutoEvent)
					continue;
				UltraDataRow row = GetDataRowByObjectId(change.DataObjectID, Rows);
				if (row == null)
				{
					// A new object of the kind shown (not the one of a row being added) may be one
					// the query finds, so the query runs again.
					if (change.ChangeType == ChangeType.Create && !addingRow && !string.IsNullOrEmpty(selectCommand)
						&& winfraBand.ObjectType != null && winfraBand.ObjectType.IsAssignableFrom(change.DataObjectType.SourceType))
						reload = true;
					continue;
				}
				if (change.ChangeType == ChangeType.Delete)
				{
					Rows.Remove(row, false);
					if (dataObjects != null)
						for (int i = dataObjects.Count - 1; i >= 0; i--)
							if (dataObjects[i] != null && dataObjects[i].ID == change.DataObjectID)
								dataObjects.RemoveAt(i);
				}
				else
				{
					row.ClearCachedData();
					row.Refresh();
					if (RefreshRow != null)
						RefreshRow(this, new RefreshRowEventArgs(row));
				}
			}
			if (reload)
				Reload();
		}

		public WinfraDataSource(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public event EventHandler BeforeReload;
		public event EventHandler AfterReload;
		public event EventHandler<RefreshRowEventArgs> RefreshRow;
		public event CreateDataObjectHandler CreateDataObject;
		public event EventHandler<CustomFieldValueEventArgs> ResolveCustomFieldValue;
		public event EventHandler<CustomFieldUpdateValueEventArgs> UpdateCustomFieldValue;

		/// <summary>
		/// The band describing the objects of the rows.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public WinfraBand WinfraBand
		{
			get { return winfraBand; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Session Session
		{
			get
			{
				if (session != null) return session;
				if (dataObjects != null && dataObjects.Session != null) return dataObjects.Session;
				if (Settings.Session != null) return Settings.Session;
				return Settings.GetSession != null ? Settings.GetSession() : null;
			}
			set { session = value; }
		}

		/// <summary>
		/// OQL text of the objects to show; setting it runs the query (a null text shows nothing new).
		/// </summary>
		[DefaultValue(null)]
		public string SelectCommand
		{
			get { return selectCommand; }
			set
			{
				selectCommand = value;
				if (initializing == 0 && !string.IsNullOrEmpty(value))
					Reload();
			}
		}

		/// <summary>
		/// The objects shown, one row each.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public QueryResult DataObjects
		{
			get { return dataObjects; }
			set
			{
				dataObjects = value;
				LoadRows();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WinfraGrid Grid
		{
			get { return grid; }
			set { grid = value; }
		}

		[DefaultValue(false)]
		public bool IgnoreAutoEvents { get; set; }

		[DefaultValue(false)]
		public bool ExecuteWithoutRecordset { get; set; }

		[DefaultValue(false)]
		public bool UseMultiThreading { get; set; }

		[DefaultValue(true)]
		public new bool AllowAdd
		{
			get { return allowAdd; }
			set { allowAdd = value; base.AllowAdd = value && winfraBand.AllowAdd; }
		}

		[DefaultValue(true)]
		public new bool AllowDelete
		{
			get { return allowDelete; }
			set { allowDelete = value; base.AllowDelete = value && winfraBand.AllowDelete; }
		}

		[DefaultValue(false)]
		public new bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; base.ReadOnly = value || !winfraBand.AllowUpdate; }
		}

		/// <summary>
		/// Called by the band when its Allow flags change.
		/// </summary>
		internal void ApplyBandPermissions()
		{
			base.AllowAdd = allowAdd && winfraBand.AllowAdd;
			base.AllowDelete = allowDelete && winfraBand.AllowDelete;
			base.ReadOnly = readOnly || !winfraBand.AllowUpdate;
		}

		public override void BeginInit()
		{
			initializing++;
			base.BeginInit();
		}

		public override void EndInit()
		{
			base.EndInit();
			if (initializing > 0 && --initializing == 0 && !string.IsNullOrEmpty(selectCommand))
				Reload();
		}

		/// <summary>
		/// Runs SelectCommand again (or reloads the values of DataObjects when there is none).
		/// </summary>
		public void Reload()
		{
			if (!string.IsNullOrEmpty(selectCommand))
			{
				Session s = Session;
				if (s == null)
					return;
				string text = string.Format(selectCommand, "");
				QueryResult result = null;
				Alrato.Data.Utils.ExecTransactionally(s, delegate { result = s.CreateQuery(text).Execute(); });
				dataObjects = result;
			}
			LoadRows();
		}

		/// <summary>
		/// Rebuilds the columns of the band from WinfraBand.Fields (all properties with AllFields).
		/// </summary>
		public void Rebuild()
		{
			Band.Columns.Clear();
			List<string> fields = new List<string>(winfraBand.Fields);
			Type type = winfraBand.ObjectType;
			if (winfraBand.AllFields && type != null)
				foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
					if (!fields.Contains(p.Name) && p.GetIndexParameters().Length == 0)
						fields.Add(p.Name);

			foreach (string field in fields)
			{
				Type fieldType;
				string path = SplitTag(field, out fieldType);
				UltraDataColumn column = new UltraDataColumn(path.StartsWith(CustomPrefix) ? path.Substring(CustomPrefix.Length) : path.Replace('.', '_'));
				column.Tag = field;
				column.DataType = fieldType ?? FieldType(type, path) ?? typeof(object);
				if (!path.StartsWith(CustomPrefix) && !CanWrite(type, path))
					column.ReadOnly = DefaultableBoolean.True;
				Band.Columns.Add(column);
			}
			LoadRows();
		}

		/// <summary>
		/// The row of the object with the given ID among the rows, or null.
		/// </summary>
		public UltraDataRow GetDataRowByObjectId(long id, UltraDataRowsCollection rows)
		{
			foreach (UltraDataRow row in rows)
				if (row.Tag is long && (long)row.Tag == id)
					return row;
			return null;
		}

		/// <summary>
		/// The object a row stands for, or null.
		/// </summary>
		public DataObject GetDataObject(UltraDataRow row)
		{
			if (row == null || !(row.Tag is long))
				return null;
			Session s = Session;
			return s == null ? null : s[(long)row.Tag];
		}

		private void LoadRows()
		{
			if (BeforeReload != null)
				BeforeReload(this, EventArgs.Empty);
			SuspendBindingNotifications();
			try
			{
				// The rows of objects still shown are kept (read anew), so that a grid keeps its
				// active row on the same object; rows of objects no longer shown are dropped.
				HashSet<long> ids = new HashSet<long>();
				if (dataObjects != null)
					foreach (DataObject obj in dataObjects)
						if (obj != null)
							ids.Add(obj.ID);
				foreach (UltraDataRow row in Rows)
					if (!(row.Tag is long) || !ids.Contains((long)row.Tag))
						Rows.Remove(row, false);
				int index = 0;
				if (dataObjects != null)
				{
					foreach (DataObject obj in dataObjects)
					{
						if (obj == null)
							continue;
						UltraDataRow row = index < Rows.Count && obj.ID.Equals(Rows[index].Tag) ? Rows[index] : Rows.Insert(index, null);
						row.Tag = obj.ID;
						row.ClearCachedData();
						index++;
					}
				}
				while (Rows.Count > index)
					Rows.Remove(Rows[index], false);
			}
			finally
			{
				ResumeBindingNotifications();
			}
			if (AfterReload != null)
				AfterReload(this, EventArgs.Empty);
		}

		protected override void OnCellDataRequested(CellDataRequestedEventArgs e)
		{
			base.OnCellDataRequested(e);
			if (e.Handled)
				return;
			DataObject obj = GetDataObject(e.Row);
			if (obj == null)
				return;
			Type columnType;
			string path = SplitTag(e.Column.Tag as string ?? e.Column.Key, out columnType);
			object value = null;
			Alrato.Data.Utils.ExecTransactionally(obj.Session, delegate { value = ReadField(obj, path); });
			e.Data = ToColumnType(value, e.Column.DataType);
			e.Handled = true;
		}

		protected override void OnCellDataUpdated(CellDataUpdatedEventArgs e)
		{
			base.OnCellDataUpdated(e);
			DataObject obj = GetDataObject(e.Row);
			if (obj == null)
				return;
			Type columnType;
			string path = SplitTag(e.Column.Tag as string ?? e.Column.Key, out columnType);
			object value = e.NewValue is DBNull ? null : e.NewValue;
			Alrato.Data.Utils.ExecTransactionally(obj.Session, delegate { WriteField(obj, path, value); });

			// Other fields of the object may follow from the edited one, so the row is read again.
			e.Row.ClearCachedData();
			if (RefreshRow != null)
				RefreshRow(this, new RefreshRowEventArgs(e.Row));
		}

		protected override void OnRowAdding(RowAddingEventArgs e)
		{
			base.OnRowAdding(e);
			if (!allowAdd || !winfraBand.AllowAdd || readOnly)
				e.Cancel = true;
		}

		protected override void OnRowAdded(RowAddedEventArgs e)
		{
			base.OnRowAdded(e);
			Session s = Session;
			CreateDataObjectArgs args = new CreateDataObjectArgs(winfraBand.ObjectType, e.Row, s);
			DataObject obj;
			addingRow = true;
			try
			{
				if (CreateDataObject != null)
					CreateDataObject(this, args);
				obj = args.DataObject;
				if (obj == null && s != null && winfraBand.ObjectType != null)
					Alrato.Data.Utils.ExecTransactionally(s, delegate { obj = s.CreateObject(winfraBand.ObjectType); });
			}
			finally
			{
				addingRow = false;
			}
			if (obj == null)
				return;
			e.Row.Tag = obj.ID;
			if (dataObjects == null && s != null)
				dataObjects = s.CreateQueryResult();
			if (dataObjects != null && !dataObjects.Contains(obj))
				dataObjects.Add(obj);
		}

		protected override void OnRowDeleting(RowDeletingEventArgs e)
		{
			base.OnRowDeleting(e);
			if (e.Cancel)
				return;
			if (!allowDelete || !winfraBand.AllowDelete || readOnly)
			{
				e.Cancel = true;
				return;
			}
			DataObject obj = GetDataObject(e.Row);
			if (obj == null)
				return;
			Alrato.Data.Utils.ExecTransactionally(obj.Session, delegate { obj.Remove(); });
			if (dataObjects != null)
				dataObjects.Remove(obj);
		}

		#region Field access

		/// <summary>
		/// Splits "System.Decimal:custom#Price" into the field path and the type before the colon.
		/// </summary>
		private static string SplitTag(string tag, out Type type)
		{
			type = null;
			if (string.IsNullOrEmpty(tag))
				return "";
			int colon = tag.IndexOf(':');
			if (colon > 0)
			{
				type = Type.GetType(tag.Substring(0, colon), false);
				return tag.Substring(colon + 1);
			}
			return tag;
		}

		private object ReadField(DataObject obj, string path)
		{
			if (path.StartsWith(CustomPrefix))
			{
				CustomFieldValueEventArgs args = new CustomFieldValueEventArgs(obj, path.Substring(CustomPrefix.Length));
				if (ResolveCustomFieldValue != null)
					ResolveCustomFieldValue(this, args);
				return args.Value;
			}
			if (path == "ID")
				return obj.ID;

			object current = obj;
			foreach (string part in path.Split('.'))
			{
				if (current == null)
					return null;
				current = ReadMember(current, part);
			}
			return current;
		}

		private static object ReadMember(object owner, string name)
		{
			PropertyInfo p = owner.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (p != null && p.CanRead && p.GetIndexParameters().Length == 0)
				return p.GetValue(owner, null);
			DataObject d = owner as DataObject;
			if (d != null)
				return d.GetProperty(name);
			throw new ArgumentException(string.Format("{0} has no field {1}", owner.GetType().Name, name));
		}

		private void WriteField(DataObject obj, string path, object value)
		{
			if (path.StartsWith(CustomPrefix))
			{
				if (UpdateCustomFieldValue != null)
					UpdateCustomFieldValue(this, new CustomFieldUpdateValueEventArgs(obj, path.Substring(CustomPrefix.Length), value));
				return;
			}
			if (path == "ID")
				return;

			string[] parts = path.Split('.');
			object owner = obj;
			for (int i = 0; i < parts.Length - 1 && owner != null; i++)
				owner = ReadMember(owner, parts[i]);
			if (owner == null)
				return;

			string name = parts[parts.Length - 1];
			PropertyInfo p = owner.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (p != null && p.CanWrite)
			{
				p.SetValue(owner, ToPropertyType(value, p.PropertyType, obj.Session), null);
				return;
			}
			DataObject d = owner as DataObject;
			if (d != null)
				d.SetProperty(name, value);
		}

		private static object ToPropertyType(object value, Type type, Session session)
		{
			if (value == null)
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			if (typeof(DataObject).IsAssignableFrom(type) && value is long)
				return (long)value == 0 ? null : session[(long)value];
			Type t = Nullable.GetUnderlyingType(type) ?? type;
			if (t.IsEnum)
				return value is string ? Enum.Parse(t, (string)value) : Enum.ToObject(t, value);
			if (value is IConvertible)
				return Convert.ChangeType(value, t);
			return value;
		}

		private static object ToColumnType(object value, Type columnType)
		{
			if (value == null || columnType == null || columnType == typeof(object) || columnType.IsInstanceOfType(value))
				return value;
			Type t = Nullable.GetUnderlyingType(columnType) ?? columnType;
			DataObject d = value as DataObject;
			if (d != null)
				return t == typeof(long) ? (object)d.ID : t == typeof(string) ? d.ToString() : value;
			if (t == typeof(string))
				return value.ToString();
			if (t.IsEnum)
				return Enum.ToObject(t, value);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t) && !(value is Enum))
			{
				try { return Convert.ChangeType(value, t); }
				catch (InvalidCastException) { }
				catch (FormatException) { }
			}
			return value;
		}

		private static PropertyInfo FindProperty(Type type, string path)
		{
			PropertyInfo p = null;
			foreach (string part in path.Split('.'))
			{
				if (type == null)
					return null;
				p = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
				if (p == null)
					return null;
				type = p.PropertyType;
			}
			return p;
		}

		private static Type FieldType(Type type, string path)
		{
			if (path == "ID")
				return typeof(long);
			PropertyInfo p = FindProperty(type, path);
			if (p == null)
				return null;
			return typeof(DataObject).IsAssignableFrom(p.PropertyType) ? typeof(string) : p.PropertyType;
		}

		private static bool CanWrite(Type type, string path)
		{
			PropertyInfo p = FindProperty(type, path);
			return p != null && p.CanWrite && !typeof(DataObject).IsAssignableFrom(p.PropertyType);
		}

		#endregion
	}
}
