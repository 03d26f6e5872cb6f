/*
 * Adds a "Rebuild structure" command to the design-time verb list of a WinfraDataSource; choosing
 * it calls Rebuild on the component being designed.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;


namespace Alrato.WinForms.Data
{
    /// <summary>
    /// Class-designer for WinfraDataSource for "smart-list" designer in VS2008. 
    /// </summary>
    class WinfraDataSourceDesigner : ComponentDesigner
    {
        private DesignerVerbCollection actions;

        #region Available verbs for smart list
        public override System.ComponentModel.Design.DesignerVerbCollection Verbs {
            get {
                // The collection is built once and cached, so every later read returns the same
                // verb list.
                if (actions == null) {
                    this.actions = new DesignerVerbCollection();
                    this.actions.Add(new DesignerVerb("Rebuild structure", new EventHandler(GenerateStructure)));
                }
                return this.actions;
            }
        }

        private void GenerateStructure (object sender, EventArgs e)
        {
            // The "as" cast makes the verb do nothing when the designer is attached to a component
            // that is not a WinfraDataSource.
            var dataSource = Component as WinfraDataSource;
            if (dataSource != null) {
                dataSource.Rebuild();
            }
        }
        #endregion
    }
}
