/*
 * Hosts turnover, cashflow and VAT report subviews in a three-tab control and exposes them to a
 * StatisticsController through IStatisticsView. Each tab has a fixed key, and every operation on a
 * subview first maps it to its tab, so the controller can select a view, hide it or query its
 * visibility. When the active tab changes, the handler passes the matching view field by reference
 * to the inherited GetView together with that tab page's Controls collection. The Cashflow tab
 * starts hidden. Two tab captions are replaced with localized text after the designer setup runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Statistics;

using Alrato.Ff.Localization;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;

using Alrato.Ff.App.UI.Statistics;
using Trackerbird.Tracker;

namespace Alrato.Ff.App.UI.Misc
{

	/*----------------------------------------------------------------------
	  Class:         StatisticsControl

	  Description:   
	----------------------------------------------------------------------*/
    public class StatisticsControl : ControlBase, IStatisticsView
    {

		/////*----- start static block -----*\\\\\

		/*----- start static declarations -----*/
		/*----- end static declarations -----*/

		/*----- start static methods -----*/ 
		/*----- end static methods -----*/
		/*----- end static block -----*/



		/*----- start member attributes -----*/

        TurnoverControl turnoverView;
        /// <summary>
        /// The three view fields start as null and are handed to GetView by reference, so that call
        /// can assign them. GetTab compares the views it is given against these fields.
        /// </summary>
        CashflowControl cashflowView;
        VatReportControl vatReportView;

        private System.ComponentModel.IContainer components;            // member attribute
        private UltraTabControl tabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        /// <summary>
        /// Pages 4, 5 and 1 back the Turnover, Cashflow and VatReport tabs, in that order, as bound
        /// in InitializeComponent.
        /// </summary>
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraTabPageControl ultraTabPageControl1;



		/*----- end member attributes -----*/



        /*----- start constructors -----*/
		[Tracked()]
		/*----------------------------------------------------------------------
		  Constructor:   StatisticsControl
		  Description:   constructor
		----------------------------------------------------------------------*/
        public StatisticsControl() :
                    base()
        {
            InitializeComponent();

            // This must run after InitializeComponent, which creates the tabs. Only Turnover and
            // VatReport get localized captions, so the Cashflow tab keeps its designer text.
            this.tabControl.Tabs["Turnover"].Text = Dialogs.TabTurnover;
            this.tabControl.Tabs["VatReport"].Text = Dialogs.TabVatReport;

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
            // The controller receives this control as its IStatisticsView, so it can drive tab
            // selection and visibility through the methods below.
            return new StatisticsController( this );
        }

		public new StatisticsController Controller
		{
			// The cast holds for the controller built by CreateController; it narrows the
			// inherited property for callers.
			get { return (StatisticsController)base.Controller; }
		}

		/// <summary>
		/// Activates the specified view.
		/// </summary>
		/// <param name="view">A visible subview of the control.</param>
        [Tracked()]
        /*----------------------------------------------------------------------
          Method:        Activate
          Description:   
        ----------------------------------------------------------------------*/
        public void Activate( IControlView view )
        {
            // Selecting the tab raises ActiveTabChanged, which also passes that tab's view field
            // to GetView.
            this.tabControl.SelectedTab = GetTab( view );
        }

        [Tracked()]
        private UltraTab GetTab( IControlView view )
        {
            // Views are matched by object identity against the stored fields, so a separate
            // instance of the same type does not match.
            if ( Object.ReferenceEquals( view, this.turnoverView ) )
            {
                return this.tabControl.Tabs["Turnover"];
            }
            if ( Object.ReferenceEquals( view, this.cashflowView ) )
            {
                return this.tabControl.Tabs["Cashflow"];
            }
            if ( Object.ReferenceEquals( view, this.vatReportView ) )
            {
                return this.tabControl.Tabs["VatReport"];
            }
            // Any view other than the three held instances ends here.
            throw new ArgumentException( "Not a valid view", "view" );
        }

		/// <summary>
		/// Determines whether the specified view is visible.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <returns>
		/// 	<c>true</c> if the specified view is visible; otherwise, <c>false</c>.
		/// </returns>
		[Tracked()]
		/*----------------------------------------------------------------------
		  Method:        IsVisible
		  Description:   
		----------------------------------------------------------------------*/
		public bool IsVisible( IControlView view )
		{
			// Visibility belongs to the tab, not the control. It is read from the tab that GetTab
			// finds, which throws for an unknown view.
			return GetTab( view ).Visible;
		}

		/// <summary>
		/// Sets the visibility of the specified view.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="visible">if set to <c>true</c>, the view will be made visible</param>
        [Tracked()]
		/*----------------------------------------------------------------------
		  Method:        SetVisible
		  Description:   
		----------------------------------------------------------------------*/
		public void SetVisible( IControlView view, bool visible )
		{
			// Hiding a view hides its tab header and page, for example the Cashflow tab, which
			// starts with Visible set to false.
			GetTab( view ).Visible = visible;
		}

        [Tracked()]
        private TurnoverControl GetTurnoverView()
        {
            // The field is passed by ref so GetView can store the view it returns. The page's
            // Controls collection is where the view is placed.
            return GetView<TurnoverControl>( FormController, ref this.turnoverView, this.tabControl.Tabs["Turnover"].TabPage.Controls );
        }

        [Tracked()]
        private CashflowControl GetCashflowView()
        {
            return GetView<CashflowControl>( FormController, ref this.cashflowView, this.tabControl.Tabs["Cashflow"].TabPage.Controls );
        }

        [Tracked()]
        private VatReportControl GetVatReportView()
        {
            return GetView<VatReportControl>( FormController, ref this.vatReportView, this.tabControl.Tabs["VatReport"].TabPage.Controls );
        }

        [Tracked()]
        /*----------------------------------------------------------------------
          Method:        tabControl_ActiveTabChanged
          Description:   
        ----------------------------------------------------------------------*/
        private void tabControl_ActiveTabChanged( object sender, ActiveTabChangedEventArgs e )
        {
            // The switch tests the tab Key, not its Text, so the localized captions do not affect
            // it. An unmatched key does nothing.
            switch ( e.Tab.Key )
            {
                case "Turnover":
                    this.GetTurnoverView();
                    break;
                case "Cashflow":
                    this.GetCashflowView();
                    break;
                case "VatReport":
                    this.GetVatReportView();
                    break;
            }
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
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            // The base Dispose runs whether or not there is a components container to release.
            base.Dispose( disposing );
        }

		/*----- end protected override methods -----*/
		/////*----- end override methods -----*\\\\\
		
        [Tracked()]
        /*----------------------------------------------------------------------
          Method:        InitializeComponent
          Description:   Required method for Designer support - do not modify
                         the contents of this method with the code editor.
        ----------------------------------------------------------------------*/
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab turnoverTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab cashflowTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab vatReportTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Location = new System.Drawing.Point( -10000, -10000 );
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size( 533, 367 );
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Location = new System.Drawing.Point( -10000, -10000 );
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size( 533, 367 );
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add( this.ultraTabSharedControlsPage1 );
            this.tabControl.Controls.Add( this.ultraTabPageControl4 );
            this.tabControl.Controls.Add( this.ultraTabPageControl5 );
            this.tabControl.Controls.Add( this.ultraTabPageControl1 );
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageSize = new System.Drawing.Size( 24, 24 );
            this.tabControl.Location = new System.Drawing.Point( 0, 0 );
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControl.Size = new System.Drawing.Size( 537, 401 );
            appearance1.FontData.SizeInPoints = 10F;
            this.tabControl.TabHeaderAreaAppearance = appearance1;
            this.tabControl.TabIndex = 2;
            this.tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowFixed;
            turnoverTab.Key = "Turnover";
            turnoverTab.TabPage = this.ultraTabPageControl4;
            turnoverTab.Text = "Turnover";
            cashflowTab.Key = "Cashflow";
            cashflowTab.TabPage = this.ultraTabPageControl5;
            cashflowTab.Text = "Cashflow";
            cashflowTab.Visible = false;
            vatReportTab.Key = "VatReport";
            vatReportTab.TabPage = this.ultraTabPageControl1;
            vatReportTab.Text = "Vat Report";
            this.tabControl.Tabs.AddRange( new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            turnoverTab,
            cashflowTab,
            vatReportTab} );
            this.tabControl.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler( this.tabControl_ActiveTabChanged );
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point( -10000, -10000 );
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size( 533, 367 );
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Location = new System.Drawing.Point( 1, 31 );
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size( 533, 367 );
            // 
            // StatisticsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tabControl );
            this.Name = "StatisticsControl";
            this.Size = new System.Drawing.Size( 537, 401 );
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        /*----- start explicit interface implementations -----*/
        bool IControlView.Enabled
        {
            // These explicit members forward to the inherited Control properties, satisfying
            // IControlView and IView without changing the public Enabled, Visible and
            // UseWaitCursor.
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        bool IView.Visible
        {
            // This is the visibility of the whole control, separate from the per-tab visibility
            // handled by IsVisible and SetVisible.
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            // Setting this changes the wait cursor for this control and the subviews inside it.
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }
		/*----- end explicit interface implementations -----*/

    } // class

} // namespace
