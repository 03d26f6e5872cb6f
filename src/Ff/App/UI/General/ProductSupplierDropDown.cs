/*
 * Fills a drop-down with the product suppliers of the assigned company profile, sorted by name and
 * captioned by name; with no profile it supplies null items.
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
    class ProductSupplierDropDown : EntityDropDownBase<ProductSupplier>
    {
        /// <summary>
        /// Hidden from designer serialization so the designer never writes a profile into
        /// InitializeComponent; it is set at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CompanyProfile CompanyProfile { get; set; }

        protected override string ResolveItemCaption(ProductSupplier item)
        {
            return item.Name;
        }

        protected override IEnumerable<ProductSupplier> EnumerateItems()
        {
            // Without a profile there is nothing to list, so null is returned.
            if (this.CompanyProfile != null)
            {
                // OrderBy is deferred and stable: suppliers are read when the base enumerates, and
                // equal names keep profile order.
                return this.CompanyProfile.ProductSuppliers.OrderBy(supplier => supplier.Name);
            }
            else
            {
                return null;
            }
        }
    }
}
