using System;
using System.ComponentModel;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Edits one user setting, named by <see cref="Source"/>, with a caption, an editor and a
	/// description below it. The typed value is converted to the setting's type and saved at once;
	/// a value that does not convert is not saved.
	/// </summary>
	public partial class EditUserSetting : UserControl
	{
		private string source;

		public EditUserSetting()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Name of the <see cref="UserSettings"/> property this control edits.
		/// </summary>
		[DefaultValue(null)]
		public string Source
		{
			get { return source; }
			set { source = value; }
		}

		public string Label
		{
			get { return lblCaption.Text; }
			set { lblCaption.Text = value; }
		}

		public string Description
		{
			get { return lblDescription.Text; }
			set { lblDescription.Text = value; }
		}

		public string Tooltip
		{
			get { return toolTip.GetToolTip(txtValue); }
			set
			{
				toolTip.SetToolTip(txtValue, value);
				toolTip.SetToolTip(lblCaption, value);
			}
		}

		private void EditUserSetting_Load(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(source) || UserSettings.Default.Properties[source] == null)
				return;

			object value = UserSettings.Default[source];
			txtValue.Text = value == null ? string.Empty : Convert.ToString(value);
			txtValue.ValueChanged += txtValue_ValueChanged;
		}

		private void txtValue_ValueChanged(object sender, EventArgs e)
		{
			Type type = UserSettings.Default.Properties[source].PropertyType;
			object value;
			try
			{
				value = type == typeof(string) ? txtValue.Text : Convert.ChangeType(txtValue.Text, type);
			}
			catch (FormatException)
			{
				return;
			}
			catch (OverflowException)
			{
				return;
			}

			UserSettings.Default[source] = value;
			UserSettings.Default.Save();
		}
	}
}
