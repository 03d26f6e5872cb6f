using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Asks the user's name, e-mail address and a comment for an error report; Send hands them
	/// to the controller, which sends the report with the error.
	/// </summary>
	public partial class ReportExceptionControl : ControlBase, IReportExceptionView
	{
		public ReportExceptionControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new ReportExceptionController(this);
		}

		public new ReportExceptionController Controller
		{
			get { return (ReportExceptionController) base.Controller; }
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			Controller.OnSend(txtName.Text, txtEmail.Text, txtComment.Text);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Controller.OnCancel();
		}
	}
}
