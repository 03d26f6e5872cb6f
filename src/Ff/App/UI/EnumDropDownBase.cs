using System;
using System.ComponentModel;
using Infragistics.Win;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// Drop-down of the values of the enum <typeparamref name="T"/>, each shown by its alias
	/// (<see cref="Alrato.Data.Settings.GetEnumAlias"/>). An optional first entry,
	/// <see cref="NoneSelectedText"/>, stands for no value. The entries hold the enum values, which
	/// is what the data binding of <see cref="WinfraComboEditor"/> reads and writes.
	/// </summary>
	public abstract class EnumDropDownBase<T> : WinfraComboEditor
		where T : struct
	{
		private string noneSelectedText;

		protected EnumDropDownBase()
		{
			DropDownStyle = DropDownStyle.DropDownList;
			FillItems();
		}

		/// <summary>
		/// Caption of the first entry, which stands for no value; null leaves that entry out.
		/// </summary>
		[DefaultValue(null)]
		public string NoneSelectedText
		{
			get { return noneSelectedText; }
			set
			{
				noneSelectedText = value;
				FillItems();
			}
		}

		/// <summary>
		/// The selected value; null when nothing or the "no value" entry is selected.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new T? Value
		{
			get
			{
				object value = base.Value;
				return value is T ? (T?) (T) value : null;
			}
			set
			{
				if (value.HasValue)
					base.Value = value.Value;
				else
					SelectedIndex = noneSelectedText != null && base.Items.Count > 0 ? 0 : -1;
			}
		}

		/// <summary>
		/// The entries; an entry is removed by its enum value or by that value's integer.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new EnumItems Items
		{
			get { return new EnumItems(base.Items); }
		}

		public class EnumItems
		{
			private readonly ValueListItemsCollection items;

			internal EnumItems(ValueListItemsCollection items)
			{
				this.items = items;
			}

			public int Count
			{
				get { return items.Count; }
			}

			public void Remove(object value)
			{
				for (int i = items.Count - 1; i >= 0; i--)
				{
					object dataValue = items[i].DataValue;
					if (dataValue is T && value != null && Convert.ToInt64(dataValue) == Convert.ToInt64(value))
						items.RemoveAt(i);
				}
			}
		}

		private void FillItems()
		{
			T? current = Value;

			base.Items.Clear();
			if (noneSelectedText != null)
				base.Items.Add(null, noneSelectedText);
			foreach (T value in Enum.GetValues(typeof(T)))
				base.Items.Add(value, Alrato.Data.Settings.GetEnumAlias((Enum) (object) value));

			Value = current;
		}
	}
}
