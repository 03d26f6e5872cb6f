/*
 * Provides the base for wizard dialogs. It keeps the page currently shown and four button slots
 * (Back, Next, Finish and Cancel), each holding a delegate plus an optional argument array.
 * Registering a slot stores the delegate, sets the button text and enables the button only when
 * the delegate is non-null. The click methods call the stored delegate through DynamicInvoke. The
 * constructor leaves Back, Next and Finish disabled and makes Cancel close the form. Subclasses
 * create their pages on demand with GetView.
 */
using System;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic
{
    public class WizardController : ControlControllerBase
    {
        public delegate void ClickHandler();

        public WizardController(IWizardView view)
            : base(view)
        {
            RegisterBackHandler(null);
            RegisterNextHandler(null);
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        public IWizardView View
        {
            get { return (IWizardView)base.View; }
        }

        /// <summary>
        /// lastView holds the page shown before the current one, and it is updated only when
        /// CurrentView actually changes.
        /// </summary>
        private IControlView currentView;
        private IControlView lastView;
        public IControlView LastView{ get { return lastView; } }

        public IControlView CurrentView
        {
            get { return currentView; }
            // Setting the same page again does nothing, so neither the hook runs nor the default
            // button changes. The default button is chosen from the Next handler registered at
            // that moment. Subclasses that set CurrentView before registering the new page's
            // handlers therefore get the previous page's Next state.
            set
            {
                if (currentView == value) return;
                lastView = currentView;
                currentView = value;
                View.ShowView(value);
                OnCurrentViewChanged(currentView);

                if (nextHandler != null)
                    MakeNextDefault();
                else
                    MakeFinishDefault();
            }
        }

        public void SetActiveView(IControlView view)
        {
            CurrentView = view;
        }

        protected virtual void OnCurrentViewChanged(IControlView activeStep)
        {
        }

        protected void RegisterBackHandler(Delegate backHandler, params object[] parameters)
        {
            RegisterBackHandler(Dialogs.Wizard_Back, backHandler, parameters);
        }

        public void MakeNextDefault()
        {
            View.MakeNextDefault();
        }

        public void MakeBackDefault()
        {
            View.MakeBackDefault();
        }

        public void MakeCancelDefault()
        {
            View.MakeCancelDefault();
        }

        public void MakeFinishDefault()
        {
            View.MakeFinishDefault();
        }

        /// <summary>
        /// An empty parameter array is stored as null, which DynamicInvoke accepts for a
        /// parameterless delegate such as ClickHandler.
        /// </summary>
        protected void RegisterBackHandler(string text, Delegate handler, params object[] parameters)
        {
            backHandler = handler;
            backHandler_params = parameters.Length > 0 ? parameters : null;
            View.SetBack(text, handler != null);
        }

        protected void RegisterNextHandler(Delegate handler, params object[] parameters)
        {
            RegisterNextHandler(Dialogs.Wizard_Next, handler, parameters);
        }

        private void RegisterNextHandler(string text, Delegate handler, params object[] parameters)
        {
            nextHandler = handler;
            nextHandler_params = parameters.Length > 0 ? parameters : null;
            View.SetNext(text, handler != null);
        }

        protected void RegisterFinishHandler(Delegate handler, params object[] parameters)
        {
            RegisterFinishHandler(Dialogs.WizardComplete, handler, parameters);
        }

        private void RegisterFinishHandler(string text, Delegate handler, params object[] parameters)
        {
            finishHandler = handler;
            finishHandler_params = parameters.Length > 0 ? parameters : null;
            View.SetFinish(text, handler != null);
        }

        protected void RegisterCancelHandler()
        {
            RegisterCancelHandler(new ClickHandler(CloseForm));
        }

        protected void RegisterCancelHandler(Delegate handler, params object[] parameters)
        {
            RegisterCancelHandler(Dialogs.CancelButton, handler, parameters);
        }

        protected void RegisterCancelHandler(string text, Delegate handler, params object[] parameters)
        {
            cancelHandler = handler;
            cancelHandler_params = parameters.Length > 0 ? parameters : null;
            View.SetCancel(text, handler != null);
        }

        private Delegate backHandler;
        private object[] backHandler_params;

        private Delegate cancelHandler;
        private object[] cancelHandler_params;

        private Delegate finishHandler;
        private object[] finishHandler_params;

        private Delegate nextHandler;
        private object[] nextHandler_params;

        /// <summary>
        /// The handler is null whenever this button was registered as disabled, so these click
        /// methods rely on the view only calling them for enabled buttons. Exceptions thrown by a
        /// handler come back wrapped in a TargetInvocationException from DynamicInvoke.
        /// </summary>
        public void OnBackClicked()
        {
            backHandler.DynamicInvoke(backHandler_params);
        }

        public void OnNextClicked()
        {
            nextHandler.DynamicInvoke(nextHandler_params);
        }

        public void OnFinishClicked()
        {
            finishHandler.DynamicInvoke(finishHandler_params);
        }

        public void OnCancelClicked()
        {
            cancelHandler.DynamicInvoke(cancelHandler_params);
        }

        protected T GetView<T>(ref T view)
            where T : class, IView
        {
            return GetView(ref view, null);
        }

        /// <summary>
        /// Returns the cached view if one exists. Otherwise it creates the view through the
        /// bootstrapper, stores it in the caller's field through the ref parameter and parents it
        /// to the wizard view when it is a WinForms Control. That parenting cast requires the
        /// wizard view itself to be a Control.
        /// </summary>
        protected T GetView<T>(ref T view, Action<T> initiate)
            where T : class, IView
        {
            if (view != null)
                return view;

            view = ShellController.BootStrapper.CreateView<T>();

            var uiElement = view as System.Windows.Forms.Control;
            if (uiElement != null)
            {
                uiElement.Parent = (System.Windows.Forms.Control)View;
            }

            // Initiate (function run only once because view != null in the above check)
            if (initiate != null)
                initiate(view);

            return view;
        }
    }
}
