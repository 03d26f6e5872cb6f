namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// An item line of a document.
    /// </summary>
    public interface IItem : IEntity
    {
        IItemsDocument Document { get; }
        int Index { get; }
        string ProductCode { get; set; }
        string UnitCode { get; set; }
        decimal Quantity { get; set; }

        /// <summary>
        /// The description as plain text; a value set here is stored HTML-encoded.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// The description as it is stored, in HTML.
        /// </summary>
        string DescriptionHtml { get; set; }
    }
}
