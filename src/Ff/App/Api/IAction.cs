using System;
using System.Drawing;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// A button or menu that a plug-in adds to the document toolbars.
    /// </summary>
    public interface IAction
    {
        Guid Id { get; }
        IAction Parent { get; }
        Image Icon { get; set; }
        string Caption { get; set; }
        ApplicationContext SupportedContext { get; set; }
        ActionType ActionType { get; set; }
        ActionRunHandler RunHandler { get; set; }
        IActionCatalog Children { get; }
        void Run(IActionRunArguments runArguments);
    }
}
