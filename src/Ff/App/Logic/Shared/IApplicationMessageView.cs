/*
 * Shows one ApplicationMessage and exposes its controller.
 */
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IApplicationMessageView : IView
	{
		ApplicationMessageController Controller { get; }
		void LoadMessage(ApplicationMessage message);
	}
}
