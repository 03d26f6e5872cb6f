using System;
using System.Collections.Generic;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor EmailTemplate
  /// </summary>
  public class EmailTemplateController : ControlControllerBase 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="EmailTemplateController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de EmailTemplateController instantie wordt gemaakt.</param>
    public EmailTemplateController(IEmailTemplateView view) : base( view ) {}
    
    /// <summary>
    /// Geeft of stelt de view voor deze EmailTemplateController instantie in.
    /// </summary>
    /// <value>De view voor deze EmailTemplateController instantie.</value>
    public new IEmailTemplateView View 
    {
      // Safe to cast because the constructor only accepts an IEmailTemplateView.
      get { return (IEmailTemplateView) base.View; }
    }

    /// <summary>
    /// Wordt aangeroepen wanneer Control is geladen, doet alles wat extra gedaan moet worden na het laden van Control in deze instantie
    /// </summary>
    /// <param name="e">Parameters voor event (ongebruikt)</param>
    public override void OnLoad(EventArgs e) 
    {
      // Subscribe before base.OnLoad so that activations raised while the base load runs already
      // reach the editor.
      View.List.EmailTemplateActivate +=new EmailTemplateListController.SelectEmailTemplateHandler(List_OnEmailTemplateActivate);
      base.OnLoad(e);
    }

    private void List_OnEmailTemplateActivate(EmailTemplate EmailTemplate)
    {
      // Passes the activated template on to the editor, which binds it.
      View.Editor.EditEmailTemplate(EmailTemplate);
    }
  }
}
