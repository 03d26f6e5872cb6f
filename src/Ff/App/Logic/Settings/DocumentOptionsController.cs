using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor DocumentOptions
  /// </summary>
  public class DocumentOptionsController : ControlControllerBase 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="DocumentOptionsController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de DocumentOptionsController instantie wordt gemaakt.</param>
    public DocumentOptionsController(IDocumentOptionsView view) : base( view ) {}
    
    /// <summary>
    /// Geeft of stelt de view voor deze DocumentOptionsController instantie in.
    /// </summary>
    /// <value>De view voor deze DocumentOptionsController instantie.</value>
    public new IDocumentOptionsView View 
    {
      // Safe to cast because the constructor only accepts an IDocumentOptionsView.
      get { return (IDocumentOptionsView) base.View; }
    }
  }
}
