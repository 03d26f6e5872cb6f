using System.Collections.Generic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// The areas of one level of the main window, by name or position.
    /// </summary>
    public interface IGuiAreaCollection : IEnumerable<IGuiArea>
    {
        /// <summary>
        /// The area with the name, or null.
        /// </summary>
        IGuiArea this[string name] { get; }

        IGuiArea this[int index] { get; }

        int Count { get; }
    }
}
