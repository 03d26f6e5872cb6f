/*
 * Stacks the market research header, the questions control and the GDPR consent control above a
 * submit button, and hands their controllers to MarketResearchRegistrationController through
 * IMarketResearchRegistrationViewWithSubmit. A click on submit only asks that controller to close
 * the form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic.MarketResearch;

namespace Alrato.Ff.App.UI.MarketResearch { 
	public partial class MarketResearchRegistrationControlWithSubmit : ControlBase, IMarketResearchRegistrationViewWithSubmit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MarketResearchRegistrationControlWithSubmit()
		{
			InitializeComponent();
			// Replaces the designer's English caption with the localized one.
			submitButton.Text = Dialogs.SubmitChanges;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Logic.ControlControllerBase CreateController()
		{
			return new MarketResearchRegistrationController(this);
		}

		public new MarketResearchRegistrationController Controller
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (MarketResearchRegistrationController)base.Controller; }
		}
		
		/// <summary>
		/// Exposes the child control's own controller so the registration controller can read the
		/// answers without touching the drop-downs.
		/// </summary>
		public MarketResearchQuestionsController MarketResearchQuestions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return marketResearchQuestionsControl1.Controller; }
		}

		public Logic.Settings.GdprConsentController GdprConsent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return gdprConsentControl1.Controller; }
		}
		
		/// <summary>
		/// Wired to Click in InitializeComponent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void submitButton_Click(object sender, EventArgs e)
		{
			Controller.CloseForm();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
    }
}
