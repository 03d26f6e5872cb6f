using System;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Localization;

using Infragistics.Win.UltraWinTabControl;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// The settings section of the main window: one tab per settings page.
	/// </summary>
	public partial class SettingsControl : ControlBase, ISettingsView
	{
		/// <summary>
		/// The pages stay null until their tab is first activated or their controller is asked
		/// for; GetView fills the field through the ref argument and reuses it afterwards.
		/// </summary>
		private CompanyInfoControl companyInfoView;
		private NumberSeriesControl numberSeriesView;
		private DocumentLayoutControl documentLayoutView;
		private DocumentOptionsControl documentOptionsView;
		private VatControl vatView;
		private PricesControl pricesView;
		private GeneralControl generalView;

		public SettingsControl()
		{
			InitializeComponent();

			// The localized captions replace the designer text.
			this.tabControl.Tabs["CompanyInfo"].Text = Dialogs.CompanyInformation;
			this.tabControl.Tabs["NumberSeries"].Text = Dialogs.TabNumberSeries;
			this.tabControl.Tabs["DocumentLayout"].Text = Dialogs.DocumentLayout;
			this.tabControl.Tabs["DocumentOptions"].Text = Dialogs.DocumentOptions;
			this.tabControl.Tabs["Vat"].Text = Dialogs.VatMode;
			this.tabControl.Tabs["Prices"].Text = Dialogs.Prices;
			this.tabControl.Tabs["General"].Text = Dialogs.GeneralOptions;
		}

		#region ControlBase implementation

		protected override ControlControllerBase CreateController()
		{
			return new SettingsController(this);
		}

		/// <summary>
		/// Hides the base property with the typed controller; the cast holds because
		/// CreateController always returns a SettingsController.
		/// </summary>
		public new SettingsController Controller
		{
			get { return (SettingsController) base.Controller; }
		}

		#endregion

		#region ISettingsView Members

		public CompanyInfoController CompanyInfo
		{
			get { return (CompanyInfoController) ((IView) GetCompanyInfoView()).Controller; }
		}

		public NumberSeriesController NumberSeries
		{
			get { return (NumberSeriesController) ((IView) GetNumberSeriesView()).Controller; }
		}

		public DocumentLayoutController DocumentLayout
		{
			get { return (DocumentLayoutController) ((IView) GetDocumentLayoutView()).Controller; }
		}

		public DocumentOptionsController DocumentOptions
		{
			get { return (DocumentOptionsController) ((IView) GetDocumentOptionsView()).Controller; }
		}

		public VatController Vat
		{
			get { return (VatController) ((IView) GetVatView()).Controller; }
		}

		public PricesController Prices
		{
			get { return (PricesController) ((IView) GetPricesView()).Controller; }
		}

		public GeneralController General
		{
			get { return (GeneralController) ((IView) GetGeneralView()).Controller; }
		}

		/// <summary>
		/// The layout list shows the logo text of the layouts, so it is reloaded; a layout page
		/// that does not exist yet reads the new text when it is built.
		/// </summary>
		public void RefreshLogoTextOnCompanyNameChange()
		{
			if (this.documentLayoutView != null)
				DocumentLayout.View.List.ReloadList();
		}

		#endregion

		#region ICompositeView Members

		/// <summary>
		/// Selecting the tab raises ActiveTabChanged, which creates the page on first use.
		/// </summary>
		public void Activate(IControlView view)
		{
			this.tabControl.SelectedTab = GetTab(view);
		}

		/// <summary>
		/// Views are matched by reference against the page fields, so only created pages count;
		/// any other view throws.
		/// </summary>
		private UltraTab GetTab(IControlView view)
		{
			if (view != null)
			{
				if (ReferenceEquals(view, this.companyInfoView))
					return this.tabControl.Tabs["CompanyInfo"];
				if (ReferenceEquals(view, this.numberSeriesView))
					return this.tabControl.Tabs["NumberSeries"];
				if (ReferenceEquals(view, this.documentLayoutView))
					return this.tabControl.Tabs["DocumentLayout"];
				if (ReferenceEquals(view, this.documentOptionsView))
					return this.tabControl.Tabs["DocumentOptions"];
				if (ReferenceEquals(view, this.vatView))
					return this.tabControl.Tabs["Vat"];
				if (ReferenceEquals(view, this.pricesView))
					return this.tabControl.Tabs["Prices"];
				if (ReferenceEquals(view, this.generalView))
					return this.tabControl.Tabs["General"];
			}
			throw new ArgumentException("Not a valid view", "view");
		}

		/// <summary>
		/// Reports the tab's visibility, not the page's own.
		/// </summary>
		public bool IsVisible(IControlView view)
		{
			return GetTab(view).Visible;
		}

		/// <summary>
		/// Hides or shows the tab; the page, if created, is kept.
		/// </summary>
		public void SetVisible(IControlView view, bool visible)
		{
			GetTab(view).Visible = visible;
		}

		/// <summary>
		/// Leaves no page selected.
		/// </summary>
		public void RemoveActivePresenter()
		{
			this.tabControl.SelectedTab = null;
		}

		public void ActiveWorkspaceChanged(Workspace workspace)
		{
			Activate(workspace.View);
		}

		#endregion

		#region Views

		private CompanyInfoControl GetCompanyInfoView()
		{
			return GetView(FormController, ref this.companyInfoView, this.tabControl.Tabs["CompanyInfo"].TabPage.Controls);
		}

		private NumberSeriesControl GetNumberSeriesView()
		{
			return GetView(FormController, ref this.numberSeriesView, this.tabControl.Tabs["NumberSeries"].TabPage.Controls);
		}

		private DocumentLayoutControl GetDocumentLayoutView()
		{
			return GetView(FormController, ref this.documentLayoutView, this.tabControl.Tabs["DocumentLayout"].TabPage.Controls);
		}

		private DocumentOptionsControl GetDocumentOptionsView()
		{
			return GetView(FormController, ref this.documentOptionsView, this.tabControl.Tabs["DocumentOptions"].TabPage.Controls);
		}

		private VatControl GetVatView()
		{
			return GetView(FormController, ref this.vatView, this.tabControl.Tabs["Vat"].TabPage.Controls);
		}

		private PricesControl GetPricesView()
		{
			return GetView(FormController, ref this.pricesView, this.tabControl.Tabs["Prices"].TabPage.Controls);
		}

		private GeneralControl GetGeneralView()
		{
			return GetView(FormController, ref this.generalView, this.tabControl.Tabs["General"].TabPage.Controls);
		}

		/// <summary>
		/// Tab keys must match the keys set in InitializeComponent; an unknown key creates no view.
		/// </summary>
		private void tabControl_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
		{
			if (e.Tab == null)
				return;

			switch (e.Tab.Key)
			{
				case "CompanyInfo":
					GetCompanyInfoView();
					break;
				case "NumberSeries":
					GetNumberSeriesView();
					break;
				case "DocumentLayout":
					GetDocumentLayoutView();
					break;
				case "DocumentOptions":
					GetDocumentOptionsView();
					break;
				case "Vat":
					GetVatView();
					break;
				case "Prices":
					GetPricesView();
					break;
				case "General":
					GetGeneralView();
					break;
			}
		}

		#endregion
	}
}
