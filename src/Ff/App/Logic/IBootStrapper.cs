using System;
using System.Windows.Forms;
using Alrato.Data.Exceptions;
using Alrato.Ff.App.Logic.MarketResearch;
using Alrato.Ff.App.Logic.PluginModel;
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// What controllers use of the <see cref="BootStrapper"/>: creating views, showing the common
	/// dialogs and reporting errors. A view constructor whose first parameter is an IBootStrapper gets
	/// the bootstrapper passed in.
	/// </summary>
	public interface IBootStrapper
	{
		IShellView Shell { get; }

		PluginBridge PluginBridge { get; }

		/// <summary>
		/// Set to make a backup of the database when the application exits.
		/// </summary>
		bool BackupDatabase { get; set; }

		/// <summary>
		/// Set to make that backup online.
		/// </summary>
		bool OnlineDatabaseBackup { get; set; }

		IView CreateView(Type viewType, params object[] parameters);

		TView CreateView<TView>(params object[] parameters) where TView : class, IView;

		IControlFormView CreateViewInWindow<TView>(out TView view, params object[] parameters)
			where TView : class, IControlView;

		IControlFormView CreateWizardWindow<TController>(out IWizardView wizardView,
			out TController wizardController, params object[] parameters)
			where TController : WizardController;

		void HandleException(object sender, ExceptionEventArgs e);

		void ShowErrorMessage(string msg, MessageBoxIcon icon);

		DialogResult ShowDismissableDialog(DismissableMessageHelper.Keys key, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None);

		DialogResult ShowRememberableDialog(RememberableMessageHelper.Keys key, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None);

		DialogResult ShowPaymentReceiptMessage(DismissableMessageHelper.Keys key);

		IMarketResearchRegistrationViewWithSubmit ShowMarketResearch(IWin32Window owner);
	}
}
