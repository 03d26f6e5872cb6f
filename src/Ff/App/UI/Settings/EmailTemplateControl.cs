using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// The e-mail templates of the company: the list on the left, the one activated in it edited on the
	/// right.
	/// </summary>
	public partial class EmailTemplateControl : ControlBase, IEmailTemplateView
	{
		public EmailTemplateControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new EmailTemplateController(this);
		}

		public new EmailTemplateController Controller
		{
			get { return (EmailTemplateController) base.Controller; }
		}

		public EmailTemplateListController List
		{
			get { return list.Controller; }
		}

		public EditEmailTemplateController Editor
		{
			get { return editor.Controller; }
		}
	}
}
