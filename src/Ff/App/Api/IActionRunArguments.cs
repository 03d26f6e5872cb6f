using System.Collections.Generic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// What an action is run on.
    /// </summary>
    public interface IActionRunArguments
    {
        ApplicationContext Context { get; }
        IItem SelectedItem { get; }
        IEnumerable<IEntity> SelectedObjects { get; }
        ReportProgressHandler ReportProgress { get; }
    }
}
