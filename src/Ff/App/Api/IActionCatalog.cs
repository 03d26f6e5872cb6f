using System;
using System.Collections.Generic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// The actions of one level: the top level of the application or the children of one action.
    /// </summary>
    public interface IActionCatalog
    {
        /// <summary>
        /// The action whose children these are; null for the top level.
        /// </summary>
        IAction Owner { get; }

        IAction RegisterNew(Guid id);

        IEnumerable<IAction> All { get; }

        /// <summary>
        /// Finds an action by id; with <paramref name="includeInactivePlugins"/> the children of
        /// every action are searched too.
        /// </summary>
        bool TryGet(Guid id, out IAction action, bool includeInactivePlugins);
    }
}
