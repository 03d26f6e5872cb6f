using System.ComponentModel;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic.Documents;

namespace Alrato.Ff.App.UI.Documents
{
    /// <summary>
    /// 
    /// </summary>
    public class CreditNoteItemsControl : SalesItemsControlBase, ICreditNoteItemsView
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 
        /// </summary>
        public CreditNoteItemsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Runs after InitializeComponent. Credit note rows are CreditNoteItem objects,
            // matching what CreditNoteItemsController handles.
            SetItemsDataType(typeof(CreditNoteItem));

        }

        /// <summary>
        /// 
        /// </summary>
        protected override ControlControllerBase CreateController()
        {
            // Must keep returning a CreditNoteItemsController, since the Controller getter casts
            // to it.
            return new CreditNoteItemsController(this);
        }

        /// <summary>
        /// 
        /// </summary>
        public new CreditNoteItemsController Controller
        {
            get
            {
                // The cast holds only while CreateController returns a CreditNoteItemsController.
                return (CreditNoteItemsController)base.Controller;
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
                    // The designer container is null unless a component was added, hence the
                    // check.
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
        /// Explicit members map the view interface onto the control's own Enabled, Visible and
        /// UseWaitCursor, letting the controller change them without referencing this control type.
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
