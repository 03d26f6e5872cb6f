using System;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Services;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor General
  /// </summary>
  public class GeneralController : ControlControllerBase 
  {
    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="GeneralController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de GeneralController instantie wordt gemaakt.</param>
    public GeneralController(IGeneralView view) : base( view )
    {
		  // This handler is attached in the constructor and stays attached for the life of the
		  // controller.
		  EventService.AfterChanges += new Alrato.Data.BatchEventsHandler(EventService_AfterChanges);
    }

	private void EventService_AfterChanges(Alrato.Data.BatchEventsArgs e)
	{
	  foreach(Alrato.Data.ChangeEventArgs evt in e.Events)
	  {
			// Stops at the first attachment change, so the view is notified at most once per
			// batch, however many attachments changed.
			if(evt.DataObjectType.SourceType == typeof(DocumentAttachment))
			{
				this.View.DocumentAttachmentsChanged(this, EventArgs.Empty);
				break;
			}
	  }
	}

    /// <summary>
    /// Geeft of stelt de view voor deze GeneralController instantie in.
    /// </summary>
    /// <value>De view voor deze GeneralController instantie.</value>
    public new IGeneralView View 
    {
      // Safe to cast because the constructor only accepts an IGeneralView.
      get { return (IGeneralView) base.View; }
    }
  }
}
