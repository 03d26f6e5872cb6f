using System;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// A window body with a message, an optional check box the user must tick before going on,
	/// a progress bar and OK/Close buttons. OK raises <see cref="OnOK"/>, whose handlers do the
	/// work and report it through <see cref="Increment"/>; Close during the work marks it
	/// cancelled, otherwise it closes the window.
	/// </summary>
	public partial class ProgressControl : ControlBase, IProgressView
	{
		private bool isCancelled;
		private bool isWorking;

		public ProgressControl()
		{
			InitializeComponent();

			btnOK.Text = Dialogs.OkButton;
			btnClose.Text = Dialogs.CloseButton;
		}

		public event EventHandler OnOK;

		public string Body
		{
			get { return body.Value as string; }
			set { body.Value = value; }
		}

		/// <summary>
		/// The text of the check box; an empty text hides the check box, so nothing has to be
		/// accepted before OK.
		/// </summary>
		public string CheckboxText
		{
			get { return txtCheckbox.Text; }
			set
			{
				txtCheckbox.Text = value;
				bool visible = !string.IsNullOrEmpty(value);
				txtCheckbox.Visible = visible;
				checkBox1.Visible = visible;
				checkBox1.Checked = false;
			}
		}

		public bool IsCancelled
		{
			get { return isCancelled; }
		}

		public void Show(int minimum, int maximum)
		{
			Init(minimum, maximum);
			FormController.View.Show();
		}

		public DialogResult ShowDialog(int minimum, int maximum)
		{
			Init(minimum, maximum);
			return FormController.View.ShowDialog();
		}

		public void Increment(int steps)
		{
			progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + steps);
			// The work runs on the UI thread, so the window is repainted and the Close button
			// handled in between steps.
			Application.DoEvents();
		}

		/// <summary>
		/// Prepares the window for a run of <paramref name="minimum"/> to
		/// <paramref name="maximum"/> steps.
		/// </summary>
		protected virtual void Init(int minimum, int maximum)
		{
			progressBar.Minimum = minimum;
			progressBar.Maximum = Math.Max(minimum, maximum);
			progressBar.Value = minimum;
			pnlProgress.Visible = false;
			isCancelled = false;
		}

		/// <summary>
		/// Runs the <see cref="OnOK"/> handlers with the progress bar shown, then closes the
		/// window.
		/// </summary>
		protected void PerformOnOk(object sender, EventArgs e)
		{
			btnOK.Enabled = false;
			pnlProgress.Visible = true;
			isWorking = true;
			try
			{
				if (OnOK != null)
					OnOK(sender, e);
			}
			finally
			{
				isWorking = false;
			}

			FormController.View.DialogResult = isCancelled ? DialogResult.Cancel : DialogResult.OK;
			FormController.View.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (checkBox1.Visible && !checkBox1.Checked)
			{
				checkBox1.Focus();
				return;
			}

			PerformOnOk(sender, e);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			if (isWorking)
			{
				isCancelled = true;
				return;
			}

			FormController.View.DialogResult = DialogResult.Cancel;
			FormController.View.Close();
		}

		private void txtCheckbox_Click(object sender, EventArgs e)
		{
			checkBox1.Checked = !checkBox1.Checked;
		}
	}
}
