/*
 * Edits one document layout for a controller that drives it through the view methods.
 * SetDataBinding and LoadAvailableTemplatesAndStyles fill the editors and lists.
 * FillHeadersAndStyles narrows the page header and style lists to the chosen template, whether the
 * choice comes from the user or from the controller. The buttons hand logo and background work to
 * the controller. Preview runs the controller's PreviewDocument in a transaction and shows the
 * resulting report in a modal window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Localization;

using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.View;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Edits one document layout: name, the layout it is based on, template, page header and
	/// style, logo and background image, logo text and alignment, and the four footers. The
	/// editors are bound to the layout and saved when they are left; Preview shows the latest
	/// document of the layout's kind printed with it.
	/// </summary>
	public partial class EditDocumentLayoutControl : ControlBase, IEditDocumentLayoutView
	{
		/// <summary>
		/// Full header and style lists as last loaded; FillHeadersAndStyles filters the combos from
		/// these, so they must hold every entry, not just the ones shown.
		/// </summary>
		private readonly List<HeaderInfo> headerTemplates = new List<HeaderInfo>();
		private readonly List<StyleInfo> styles = new List<StyleInfo>();
		private readonly List<string> templateCodes = new List<string>();
		/// <summary>
		/// Remembers the last EnableTemplateChoice value so unblocking in BlockToDefTemplate can
		/// restore it.
		/// </summary>
		private bool templateChoiceEnabled = true;

		public EditDocumentLayoutControl()
		{
			InitializeComponent();
			EnableBindingManager = true;
		}

		protected override ControlControllerBase CreateController()
		{
			return new EditDocumentLayoutController(this);
		}

		public new EditDocumentLayoutController Controller
		{
			get { return (EditDocumentLayoutController) base.Controller; }
		}

		public void SetDataBinding(DocumentLayout layout)
		{
			// The layout itself is handed to the based-on drop-down before it reloads.
			basedOnDropDown.IgnoreRoot = layout;
			basedOnDropDown.Reload();
			// Must be set before FillHeadersAndStyles, which reads EditingObject to re-select the
			// layout's header and style.
			EditingObject = layout;
			FillHeadersAndStyles(layout == null ? null : layout.TemplateResolved);
			logoPicture.Image = layout == null ? null : layout.LogoResolved;
			backgroundPicture.Image = layout == null ? null : layout.BackgroundImageResolved;
		}

		public void LoadCompanyProfile(CompanyProfile companyProfile)
		{
			basedOnDropDown.CompanyProfile = companyProfile;
			basedOnDropDown.Reload();
		}

		public string BrowseForImageFile(string supportedImageTypes)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// The same text serves as filter label and pattern, e.g. "*.png;*.jpg" gives
				// "*.png;*.jpg|*.png;*.jpg"; null is returned when the dialog is cancelled.
				dialog.Filter = string.Format("{0}|{0}", supportedImageTypes);
				dialog.CheckFileExists = true;
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		public void RegisterTemplateFunction(string functionName, string caption)
		{
			footer1Editor.AddFunction(functionName, caption);
			footer2Editor.AddFunction(functionName, caption);
			footer3Editor.AddFunction(functionName, caption);
			footer4Editor.AddFunction(functionName, caption);
		}

		public void LoadAvailableTemplatesAndStyles(IEnumerable<TemplateInfo> templates, IEnumerable<HeaderInfo> headerTemplates, IEnumerable<StyleInfo> styles)
		{
			// templateCodes mirrors the combo's data values in order, so GetTemplates can return
			// the codes without reading the combo.
			templateCodes.Clear();
			templateCombo.Items.Clear();
			foreach (TemplateInfo template in templates)
			{
				templateCodes.Add(template.CodeName);
				templateCombo.Items.Add(template.CodeName, template.TemplateName);
			}

			this.headerTemplates.Clear();
			this.headerTemplates.AddRange(headerTemplates);
			this.styles.Clear();
			this.styles.AddRange(styles);
			// With no template given, every header and style is listed.
			FillHeadersAndStyles(null);
		}

		/// <summary>
		/// Lists the page headers and styles that go with <paramref name="templateCode"/>, or all
		/// of them when no template is given.
		/// </summary>
		private void FillHeadersAndStyles(string templateCode)
		{
			headerCombo.Items.Clear();
			foreach (HeaderInfo header in headerTemplates)
			{
				if (templateCode == null || header.CompatibleTemplates.Contains(templateCode))
					headerCombo.Items.Add(header.CodeName, header.HeaderName);
			}

			styleCombo.Items.Clear();
			foreach (StyleInfo style in styles)
			{
				if (templateCode == null || style.CompatibleTemplates.Contains(templateCode))
					styleCombo.Items.Add(style.CodeName, style.StyleName);
			}

			// After the lists are rebuilt, the layout's stored header and style are selected
			// again.
			DocumentLayout layout = EditingObject as DocumentLayout;
			if (layout != null)
			{
				headerCombo.Value = layout.PageHeaderTemplate;
				styleCombo.Value = layout.StyleSheet;
			}
		}

		public void ChangeTemplateTo(string templateCode)
		{
			templateCombo.Value = templateCode;
			// Setting Value from code does not refill the lists, because the ValueChanged handler
			// acts only while the combo has focus, so the refill happens here.
			FillHeadersAndStyles(templateCode);
		}

		public List<string> GetHeaders()
		{
			return GetCodes(headerCombo);
		}

		public List<string> GetStyles()
		{
			return GetCodes(styleCombo);
		}

		public List<string> GetTemplates()
		{
			// A copy, so callers cannot change the list this control keeps.
			return new List<string>(templateCodes);
		}

		private static List<string> GetCodes(Infragistics.Win.UltraWinEditors.UltraComboEditor combo)
		{
			List<string> codes = new List<string>();
			// Items are added with the code name as data value, so each cast yields a code.
			foreach (Infragistics.Win.ValueListItem item in combo.Items)
				codes.Add((string) item.DataValue);
			return codes;
		}

		public void EnableTemplateChoice(bool block)
		{
			templateChoiceEnabled = block;
			templateCombo.Enabled = block;
			headerCombo.Enabled = block;
			styleCombo.Enabled = block;
		}

		public void EnablePreviewChoice(bool block)
		{
			btnPreview.Enabled = block;
		}

		/// <summary>
		/// Blocking clears the layout's own template, so it prints with the template it is based
		/// on, and locks the choice; unblocking gives the choice back if it is enabled.
		/// </summary>
		public void BlockToDefTemplate(bool block)
		{
			if (block)
			{
				DocumentLayout layout = EditingObject as DocumentLayout;
				if (layout != null)
					TryExecTransactionally(delegate { layout.Template = null; });
				templateCombo.Value = null;
				templateCombo.Enabled = false;
			}
			else
			{
				templateCombo.Enabled = templateChoiceEnabled;
			}
		}

		private void templateCombo_ValueChanged(object sender, EventArgs e)
		{
			// Only user changes refill; values set by binding or ChangeTemplateTo are skipped
			// here.
			if (templateCombo.Focused)
				FillHeadersAndStyles(templateCombo.Value as string);
		}

		private void btnChooseLogo_Click(object sender, EventArgs e)
		{
			Controller.OnChooseLogo();
		}

		private void btnClearLogo_Click(object sender, EventArgs e)
		{
			Controller.OnClearLogo();
		}

		private void btnChooseBackground_Click(object sender, EventArgs e)
		{
			Controller.OnChooseBackground();
		}

		private void btnClearBackground_Click(object sender, EventArgs e)
		{
			Controller.OnClearBackground();
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			InlineReportSlot slot = null;
			// Stops quietly when the transaction fails or the controller returns no slot.
			if (!TryExecTransactionally(delegate { slot = Controller.PreviewDocument(); }) || slot == null)
				return;

			// Disposing the form also disposes the viewer it contains; the report manager is
			// disposed after the modal dialog closes.
			using (Form previewForm = new Form())
			using (ReportManager reportManager = new ReportManager())
			{
				ReportViewer reportViewer = new ReportViewer();
				reportViewer.Dock = DockStyle.Fill;
				reportManager.Reports.Add(slot);
				reportViewer.Source = slot;
				previewForm.Text = Strings.DocumentLayoutPreviewCaption;
				previewForm.Size = new System.Drawing.Size(800, 900);
				previewForm.StartPosition = FormStartPosition.CenterParent;
				previewForm.Controls.Add(reportViewer);
				previewForm.ShowDialog(this);
			}
		}
	}
}
