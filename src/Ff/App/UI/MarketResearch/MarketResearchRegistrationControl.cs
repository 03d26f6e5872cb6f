/*
 * Builds a registration form by stacking a header, a market research questions control and the
 * GDPR consent control from top to bottom, and creates a MarketResearchRegistrationController for
 * itself. The MarketResearchQuestions and GdprConsent properties hand out the controllers of the
 * embedded questions and consent controls, so code that holds this view can reach them. Those
 * children are created by InitializeComponent in the constructor.
 */
namespace Alrato.Ff.App.UI.MarketResearch
{
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win.Misc;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinEditors;

	using Alrato.Ff.Localization;
	using Alrato.Ff.App.Logic;
	using Alrato.Ff.App.Logic.MarketResearch;

	public class MarketResearchRegistrationControl : Alrato.Ff.App.UI.ControlBase, IMarketResearchRegistrationView
	{
		private System.ComponentModel.IContainer components;

        public MarketResearchRegistrationControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        protected override ControlControllerBase CreateController()
        {
            return new MarketResearchRegistrationController(this);
        }

		public MarketResearchRegistrationController Controller
		{
			get 
			{
				return (MarketResearchRegistrationController)base.Controller;
			}
		}


		public MarketResearchQuestionsController MarketResearchQuestions
		{
			get 
			{
				return this.marketResearchQuestionsControl1.Controller;
			}
		}
        
        public Alrato.Ff.App.Logic.Settings.GdprConsentController GdprConsent
        {
            get 
            {
                return this.gdprConsentControl1.Controller;
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components field is never assigned here and stays null; the embedded controls
			// belong to Controls and are disposed by base.Dispose.
			if( disposing )
			{
				if (components != null) 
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
        /// 
        private MarketResearchHeaderControl marketResearchHeaderControl1;
        private MarketResearchQuestionsControl marketResearchQuestionsControl1;
        /// <summary>
        /// Placed below the questions control at y 377; the designer sets ConsentGiven to false, so
        /// the form starts with the box cleared and no consent date recorded.
        /// </summary>
        private Alrato.Ff.App.UI.Gdpr.GdprConsentControl gdprConsentControl1;
        
        private void InitializeComponent()
        {
            this.marketResearchHeaderControl1 = new Alrato.Ff.App.UI.MarketResearch.MarketResearchHeaderControl();
            this.marketResearchQuestionsControl1 = new Alrato.Ff.App.UI.MarketResearch.MarketResearchQuestionsControl();
            this.gdprConsentControl1 = new Alrato.Ff.App.UI.Gdpr.GdprConsentControl();
            ((System.ComponentModel.ISupportInitialize)(this.marketResearchHeaderControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marketResearchQuestionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdprConsentControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // marketResearchHeaderControl1
            // 
            this.marketResearchHeaderControl1.AutoSize = true;
            this.marketResearchHeaderControl1.BackColor = System.Drawing.Color.Transparent;
            this.marketResearchHeaderControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.marketResearchHeaderControl1.Dirty = false;
            this.marketResearchHeaderControl1.DisableSaveOnNoAccess = true;
            this.marketResearchHeaderControl1.Location = new System.Drawing.Point(4, 4);
            this.marketResearchHeaderControl1.Margin = new System.Windows.Forms.Padding(0);
            this.marketResearchHeaderControl1.Name = "marketResearchHeaderControl1";
            this.marketResearchHeaderControl1.Size = new System.Drawing.Size(940, 166);
            this.marketResearchHeaderControl1.TabIndex = 0;
            // 
            // marketResearchQuestionsControl1
            // 
            this.marketResearchQuestionsControl1.AutoSize = true;
            this.marketResearchQuestionsControl1.BackColor = System.Drawing.Color.Transparent;
            this.marketResearchQuestionsControl1.CompanyIndustry = "";
            this.marketResearchQuestionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.marketResearchQuestionsControl1.Dirty = false;
            this.marketResearchQuestionsControl1.DisableSaveOnNoAccess = true;
            this.marketResearchQuestionsControl1.EmployeesUsingProgram = "";
            this.marketResearchQuestionsControl1.ExpectedMonthlyInvoices = "";
            this.marketResearchQuestionsControl1.Location = new System.Drawing.Point(0, 170);
            this.marketResearchQuestionsControl1.Margin = new System.Windows.Forms.Padding(0);
            this.marketResearchQuestionsControl1.Name = "marketResearchQuestionsControl1";
            this.marketResearchQuestionsControl1.Size = new System.Drawing.Size(935, 195);
            this.marketResearchQuestionsControl1.TabIndex = 1;
            // 
            // gdprConsentControl1
            // 
            this.gdprConsentControl1.AutoSize = true;
            this.gdprConsentControl1.BackColor = System.Drawing.Color.Transparent;
            this.gdprConsentControl1.ConsentGiven = false;
            this.gdprConsentControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.gdprConsentControl1.Dirty = false;
            this.gdprConsentControl1.DisableSaveOnNoAccess = true;
            this.gdprConsentControl1.Location = new System.Drawing.Point(0, 377);
            this.gdprConsentControl1.Margin = new System.Windows.Forms.Padding(0);
            this.gdprConsentControl1.Name = "gdprConsentControl1";
            this.gdprConsentControl1.Size = new System.Drawing.Size(944, 81);
            this.gdprConsentControl1.TabIndex = 2;
            // 
            // MarketResearchRegistrationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gdprConsentControl1);
            this.Controls.Add(this.marketResearchQuestionsControl1);
            this.Controls.Add(this.marketResearchHeaderControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MarketResearchRegistrationControl";
            this.Size = new System.Drawing.Size(944, 458);
            ((System.ComponentModel.ISupportInitialize)(this.marketResearchHeaderControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marketResearchQuestionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdprConsentControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region IControlView Members

		bool Alrato.Ff.App.Logic.IControlView.Enabled
		{
			get
			{
				return this.Enabled;
			}
			set
			{
				this.Enabled = value;
			}
		}

		#endregion
        
		#region IView Members

		bool IView.Visible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		bool IView.UseWaitCursor
		{
			get
			{
				return this.UseWaitCursor;
			}
			set
			{
				UseWaitCursor = value;
			}
		}

		#endregion
	}
}
