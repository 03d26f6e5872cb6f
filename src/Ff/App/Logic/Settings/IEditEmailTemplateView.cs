/*
 * Email template editor that binds one EmailTemplate and registers template functions by name and
 * caption.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IEditEmailTemplateView : IView
	{
		void SetDataBinding(EmailTemplate emailTemplate);
		void RegisterTemplateFunction(string functionName, string caption);
	}
}
