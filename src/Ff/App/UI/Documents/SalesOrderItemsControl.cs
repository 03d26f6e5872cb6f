using System.ComponentModel;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic.Documents;

// Defines System.Windows.Forms.UserControl for Sales Order Items
namespace Alrato.Ff.App.UI.Documents
{
	/// <summary>
	/// The items of a sales order, edited in the sales items grid.
	/// </summary>
	public class SalesOrderItemsControl : SalesItemsControlBase, ISalesOrderItemsView
	{
		private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// 
		/// </summary>
		public SalesOrderItemsControl()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Runs after InitializeComponent so the item type is set on a fully built panel. Rows
            // of this panel are SalesOrderItem objects; changing the type here must match what
            // SalesOrderItemsController supplies.
            SetItemsDataType(typeof(SalesOrderItem));

        }

        /// <summary>
        /// 
        /// </summary>
        protected override ControlControllerBase CreateController()
        {
            // Any subclass that overrides this must still return a SalesOrderItemsController, or the
            // Controller getter below will throw.
            return new SalesOrderItemsController(this);
        }

        /// <summary>
        /// 
        /// </summary>
        public new SalesOrderItemsController Controller
        {
            get
            {
                // The cast holds only while CreateController returns a SalesOrderItemsController.
                return (SalesOrderItemsController)base.Controller;
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The designer container is null until a component needs it, hence the check.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

        #region IControlView Members

        /// <summary>
        /// Explicit members route the view interface onto the control's own Enabled, Visible and
        /// UseWaitCursor, so the controller can set them without knowing this control type.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion

        #region IView Members

        bool IView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        #endregion

    }
}
