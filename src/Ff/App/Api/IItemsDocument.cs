using System.Collections.Generic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// A document with item lines.
    /// </summary>
    public interface IItemsDocument : IDocument
    {
        /// <summary>
        /// Removes every item line.
        /// </summary>
        void ClearItems();

        /// <summary>
        /// Adds a new item line at the end and returns it.
        /// </summary>
        IItem AppendItem();

        ICollection<IItem> Items { get; }

        /// <summary>
        /// Reads the item lines of the document again into <see cref="Items"/>.
        /// </summary>
        void PopulateItems();
    }
}
