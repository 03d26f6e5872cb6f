using System;
using System.Windows.Forms;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// The from/to date filter of the journals: two date editors with their labels, which the
	/// journal reads directly, and an event for each date change.
	/// </summary>
	public partial class JournalDateFilterControl : UserControl
	{
		public JournalDateFilterControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Raised when the from date changes.
		/// </summary>
		public event EventHandler FromDateChanged;

		/// <summary>
		/// Raised when the to date changes.
		/// </summary>
		public event EventHandler ToDateChanged;

		private void dtFrom_ValueChanged(object sender, EventArgs e)
		{
			if (FromDateChanged != null)
				FromDateChanged(this, e);
		}

		private void dtTo_ValueChanged(object sender, EventArgs e)
		{
			if (ToDateChanged != null)
				ToDateChanged(this, e);
		}
	}
}
