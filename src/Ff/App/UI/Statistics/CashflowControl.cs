using System.ComponentModel;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Statistics;
using Alrato.Ff.Localization;
using Infragistics.Win;
using Alrato.Ff.App.UI.Misc;
using Trackerbird.Tracker;

namespace Alrato.Ff.App.UI.Statistics
{
	/*----------------------------------------------------------------------
	  Class:         CashflowControl

	  Description:   
	----------------------------------------------------------------------*/
    public class CashflowControl : ControlBase, ICashflowView
    {



		/////*----- start static block -----*\\\\\

		/*----- start static declarations -----*/
		/*----- end static declarations -----*/

		/*----- start static methods -----*/ 
		/*----- end static methods -----*/
		/*----- end static block -----*/



		/*----- start member attributes -----*/
		private System.ComponentModel.IContainer components;            // member attribute
		/*----- end member attributes -----*/



        /*----- start constructors -----*/
        [Tracked()]
		/*----------------------------------------------------------------------
		  Constructor:   CashflowControl
		  Description:   constructor
		----------------------------------------------------------------------*/
        public CashflowControl() :
                    base()
        {
            // The designer only creates the component container and sets font scaling; this
            // control has no child controls of its own, so any content comes from elsewhere at run
            // time.
            InitializeComponent();
        }
		/*----- end constructors -----*/
		
		/////*----- start override methods -----*\\\\\
		/*----- start public override methods -----*/
        [Tracked()]
		/*----------------------------------------------------------------------
		  Method:        CreateController
		  Description:   
		----------------------------------------------------------------------*/
        protected override ControlControllerBase CreateController()
        {
            // The controller receives this control as its view; the base class calls this factory
            // and keeps the result, which the typed Controller property below casts back.
            return new CashflowController( this );
        }
        
		/// <summary>
		/// Hides the base property to return the concrete controller type; the cast cannot fail as
		/// long as CreateController returns a CashflowController.
		/// </summary>
		public new CashflowController Controller
		{
			get { return (CashflowController)base.Controller; }
		}
        
		/*----- end public override methods -----*/
		/*----- start protected override methods -----*/
        [Tracked()]
		/*----------------------------------------------------------------------
		  Method:        Dispose
		  Description:   
		----------------------------------------------------------------------*/
        protected override void Dispose( bool disposing )
        {
            // The components container exists only when disposing from code; on the finalizer path
            // managed members must not be touched, so it is skipped.
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		/*----- end protected override methods -----*/
		/////*----- end override methods -----*\\\\\
		
		/*----- start member methods -----*/
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        [Tracked()]
        /*----------------------------------------------------------------------
          Method:        InitializeComponent
          Description:   Required method for Designer support - do not modify
                         the contents of this method with the code editor.
        ----------------------------------------------------------------------*/
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
		/*----- end member methods -----*/
		

		/*----- start explicit interface implementations -----*/
        bool IControlView.Enabled
        {
            // The interface members forward to the inherited Control properties so callers holding
            // only the view interface can enable, show or wait-cursor this control.
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        bool IView.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }
		/*----- end explicit interface implementations -----*/

    } // class

} // namespace
