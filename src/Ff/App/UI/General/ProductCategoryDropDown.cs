/*
 * Fills a drop-down with the product categories of the assigned company profile, sorted by name
 * and captioned by name; with no profile it supplies null items.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.Entities;
using System.ComponentModel;
using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.UI.General
{
    public class ProductCategoryDropDown : EntityDropDownBase<ProductCategory>
    {
        /// <summary>
        /// Hidden from designer serialization so the designer never writes a profile into
        /// InitializeComponent; it is set at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CompanyProfile CompanyProfile { get; set; }

        protected override string ResolveItemCaption(ProductCategory item)
        {
            return item.Name;
        }

        protected override IEnumerable<ProductCategory> EnumerateItems()
        {
            // Without a profile there is nothing to list, so null is returned.
            if (this.CompanyProfile != null)
            {
                // OrderBy is deferred and stable: categories are read when the base enumerates,
                // and equal names keep profile order.
                return this.CompanyProfile.ProductCategories.OrderBy(categ => categ.Name);
            }
            else
            {
                return null;
            }
        }
    }
}
