using System.Collections.Generic;
using System.ComponentModel;
using DataObjects.NET;
using Infragistics.Win;
using Alrato.Data;
using Alrato.Data.Services;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// Drop-down of persistent objects. Derived classes say which objects are listed
	/// (<see cref="EnumerateItems"/>) and how each is shown (<see cref="ResolveItemCaption"/>);
	/// <see cref="Reload"/> fills the list again. Each entry holds the object's ID, which is what the
	/// data binding of <see cref="WinfraComboEditor"/> reads and writes; the entry for "no object"
	/// holds 0.
	/// </summary>
	public abstract class EntityDropDownBase<T> : WinfraComboEditor
		where T : DataObject
	{
		private const long NoneId = 0L;

		private readonly Dictionary<long, T> entities = new Dictionary<long, T>();
		private string noneSelectedText;
		private object requestedValue;
		private bool loaded;

		protected EntityDropDownBase()
		{
			DropDownStyle = DropDownStyle.DropDownList;
			EventService.AfterChanges += OnAfterChanges;
		}

		/// <summary>
		/// A filled list is filled again when objects of its kind were added, changed or removed.
		/// </summary>
		private void OnAfterChanges(BatchEventsArgs e)
		{
			if (!loaded || IsDisposed)
				return;
			foreach (ChangeEventArgs change in e.Events)
			{
				if (typeof(T).IsAssignableFrom(change.DataObjectType.SourceType))
				{
					if (InvokeRequired)
						BeginInvoke(new System.Windows.Forms.MethodInvoker(Reload));
					else
						Reload();
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				EventService.AfterChanges -= OnAfterChanges;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Caption of the first entry, which stands for no object; null leaves that entry out.
		/// </summary>
		[DefaultValue(null)]
		public string NoneSelectedText
		{
			get { return noneSelectedText; }
			set
			{
				noneSelectedText = value;
				if (loaded)
					Reload();
			}
		}

		/// <summary>
		/// The selected object; null when nothing or the "no object" entry is selected.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new T Value
		{
			get
			{
				object id = base.Value;
				T entity;
				if (id is long && entities.TryGetValue((long) id, out entity))
					return entity;
				return null;
			}
			set
			{
				requestedValue = value == null ? NoneId : value.ID;
				base.Value = requestedValue;
			}
		}

		/// <summary>
		/// Fills the list again from <see cref="EnumerateItems"/>; the selected object stays
		/// selected when it is still listed.
		/// </summary>
		public void Reload()
		{
			object current = base.Value ?? requestedValue;

			Items.Clear();
			entities.Clear();
			if (noneSelectedText != null)
				Items.Add(NoneId, noneSelectedText);
			foreach (T item in EnumerateItems())
			{
				if (item == null || entities.ContainsKey(item.ID))
					continue;
				entities.Add(item.ID, item);
				Items.Add(item.ID, ResolveItemCaption(item));
			}
			loaded = true;

			base.Value = current;
		}

		/// <summary>
		/// The objects to list, in the order they are shown.
		/// </summary>
		protected abstract IEnumerable<T> EnumerateItems();

		/// <summary>
		/// The caption of an object in the list.
		/// </summary>
		protected virtual string ResolveItemCaption(T item)
		{
			return item.ToString();
		}

		/// <summary>
		/// A list that nobody has filled yet is filled when the control is first shown; not in the
		/// designer, where there is no data.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			if (!loaded && !DesignMode && ControllerBase.IsActive)
				Reload();
		}
	}
}
