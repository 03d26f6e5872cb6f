/*
 * Hosts the invoice item list on the shared sales items control base. The constructor types rows
 * as InvoiceItem and turns on the date column, CreateController supplies an InvoiceItemsController
 * bound to this view, and Controller casts the base's controller back to that type. Explicit
 * interface members forward Enabled, Visible and UseWaitCursor to the control's own properties.
 */
using System.ComponentModel;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic.Documents;
using Infragistics.Win.UltraWinGrid;

namespace Alrato.Ff.App.UI.Documents
{
	/// <summary>
	/// Summary description for InvoiceItemsControl.
	/// </summary>
	public class InvoiceItemsControl : SalesItemsControlBase, IInvoiceItemsView
	{
		private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// 
		/// </summary>
		public InvoiceItemsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            SetItemsDataType(typeof(InvoiceItem));
            // Unlike the credit note and quote controls, the invoice list also shows the date
            // column.
            DateColumnVisible = true;

		}

		/// <summary>
		/// 
		/// </summary>
        protected override ControlControllerBase CreateController()
        {
            return new InvoiceItemsController(this);
        }

        /// <summary>
        /// 
        /// </summary>
        public new InvoiceItemsController Controller
        {
            get
            {
                // The cast throws InvalidCastException if the base holds a controller of any other
                // type.
                return (InvoiceItemsController)base.Controller;
            }
        }


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Nothing in this class assigns components, so it stays null unless designer code
				// fills it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.bm.SetBindingExpression(this.splitContainer1, (string)null);
			// 
			// splitContainer1.Panel1
			// 
			this.bm.SetBindingExpression(this.splitContainer1.Panel1, (string)null);
			// 
			// splitContainer1.Panel2
			// 
			this.bm.SetBindingExpression(this.splitContainer1.Panel2, (string)null);
			// 
			// InvoiceItemsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, (string)null);
			this.Name = "InvoiceItemsControl";
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        #region IControlView Members

        /// <summary>
        /// This is an explicit implementation, so callers reach it only through the interface, and
        /// it reads and writes the control's inherited Enabled.
        /// </summary>
        bool Logic.IControlView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion

        #region IView Members

        bool Logic.IView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool Logic.IView.UseWaitCursor
        {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        #endregion

    }
}
