using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Edits one e-mail template: name, subject and body. The editors are bound to the template
	/// and saved when they are left.
	/// </summary>
	public partial class EditEmailTemplateControl : ControlBase, IEditEmailTemplateView
	{
		public EditEmailTemplateControl()
		{
			InitializeComponent();
			EnableBindingManager = true;
		}

		protected override ControlControllerBase CreateController()
		{
			return new EditEmailTemplateController(this);
		}

		public new EditEmailTemplateController Controller
		{
			get { return (EditEmailTemplateController) base.Controller; }
		}

		public void SetDataBinding(EmailTemplate emailTemplate)
		{
			// An edit still in progress (Nieuw takes no focus) is written to the template being left.
			if (ContainsFocus)
				Save();
			EditingObject = emailTemplate;
		}

		public void RegisterTemplateFunction(string functionName, string caption)
		{
			bodyEditor.AddFunction(functionName, caption);
		}
	}
}
