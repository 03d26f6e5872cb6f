using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// The payment terms of the company: the list on the left, the one activated in it edited on the
	/// right.
	/// </summary>
	public partial class PaymentTermsControl : ControlBase, IPaymentTermsView
	{
		public PaymentTermsControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new PaymentTermsController(this);
		}

		public new PaymentTermsController Controller
		{
			get { return (PaymentTermsController) base.Controller; }
		}

		public PaymentTermsListController List
		{
			get { return list.Controller; }
		}

		public EditPaymentTermsController Editor
		{
			get { return editor.Controller; }
		}
	}
}
