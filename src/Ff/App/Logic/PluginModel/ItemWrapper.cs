/*
 * Wraps an Item entity as IItem, passing most members straight through to the entity and resolving
 * its parent document through the shared context.
 */
using System;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class ItemWrapper : EntityWrapper, IItem
    {
        // Constructors

        public ItemWrapper(EntityWrapperContext context, EntityBase source) : base(context, source) { }

        // Properties

        protected new Item Source { get { return (Item)base.Source; } }

        // IItem Impl

        public IItemsDocument Document { get { return Context.Get<IItemsDocument>(Source.Document); } }

        public int Index { get { return Source.Index; } }

        public string ProductCode { get { return Source.ProductCode; } set { Source.ProductCode = value; } }

        public string UnitCode { get { return Source.UnitCode; } set { Source.UnitCode = value; } }


        public decimal Quantity { get { return Source.Quantity; } set { Source.Quantity = value; } }

        /// <summary>
        /// The entity stores the description as HTML, so reading converts it to plain text and
        /// writing encodes the value, which makes any markup typed here stored as literal text.
        /// </summary>
        public string Description { get { return ReportingUtils.ConvertToPlainText(Source.Description); } set { Source.Description = ReportingUtils.HtmlEncode(value); } }

        /// <summary>
        /// Reads and writes the stored HTML unchanged, with no encoding.
        /// </summary>
        public string DescriptionHtml { get { return Source.Description; } set { Source.Description = value; } }
    }
}
