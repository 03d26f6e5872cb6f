/*
 * A settings view that edits one document options object: an e-mail template, a layout, an
 * introduction and closing text, and a copy-messages flag. The designer code binds each editor to
 * a property of EditingObject. SetDataBinding sets that object and then decides whether the "use
 * based-on" check boxes appear. The lists of templates and layouts come from LoadEmailTemplates
 * and LoadLayouts, and the "Customize" links hand control to the controller. ScaleControl also
 * scales the fixed table column widths.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings {
	public class DocumentOptionsBaseControl : ControlBase, IDocumentOptionsBaseView {
		private IContainer components;
		private TableLayoutPanel layoutPanel;
		private FormattedTextEditor formattedTextEditor1;
		private FormattedTextEditor formattedTextEditor2;
		private Infragistics.Win.Misc.UltraLabel introLabel;
		private Infragistics.Win.Misc.UltraLabel closingLabel;
		private System.Windows.Forms.Panel emailTemplatesPanel;
		private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel changeEmailTemplates;
		private EmailTemplateDropDown emailTemplateDropDown;
		private Infragistics.Win.Misc.UltraLabel emailTemplateLabel;
		private System.Windows.Forms.Panel layoutDropDownPanel;
		private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel changeLayoutLink;
		private DocumentLayoutDropDown layoutDropDown;
		private Infragistics.Win.Misc.UltraLabel layoutLabel;
		protected System.Windows.Forms.Panel panelTop;
		protected System.Windows.Forms.Panel panelBottom;
		private UseBasedOnCheckBox useDefaultLayout;
		private UseBasedOnCheckBox useDefaultEmailTemplate;
		private UseBasedOnCheckBox useDefaultText1;
		private UseBasedOnCheckBox useDefaultText2;
		private UseBasedOnCheckBox useStandardCopyMessages;
		private Alrato.WinForms.Editors.WinfraCheckEditor chkCopyMessages;

		public DocumentOptionsBaseControl() {
			InitializeComponent();

			EnableBindingManager = true;


			// The designer sets English captions; these localized texts replace them at run time.
			emailTemplateLabel.Text = Dialogs.EmailTemplate + ":";
			// The href value is never read, because the click handlers cancel the link and call
			// the controller instead.
			changeEmailTemplates.Value = "<a href=\"change\">" + Dialogs.Customize + "</a>";

			layoutLabel.Text = Dialogs.Layout + ":";
			changeLayoutLink.Value = "<a href=\"change\">" + Dialogs.Customize + "</a>";

			introLabel.Text = Dialogs.IntroductionText + ":";
			closingLabel.Text = Dialogs.ClosingText + ":";
			chkCopyMessages.Text = Dialogs.CopyMessages;
		}

		protected override ControlControllerBase CreateController() {
			return new DocumentOptionsBaseController(this);
		}

		/// <summary>
		/// The cast holds because CreateController always returns a DocumentOptionsBaseController.
		/// </summary>
		public new DocumentOptionsBaseController Controller {
			get { return (DocumentOptionsBaseController)base.Controller; }
		}

		public virtual void SetDataBinding(DocumentOptionsBase documentOptions) {
			EditingObject = documentOptions;

			// A null options object or one with no BasedOn hides every based-on check box and
			// skips setting their states.
			bool basedOnOptionsVisible = documentOptions!=null && documentOptions.BasedOn!=null;

			SetBasedOnVisibility(basedOnOptionsVisible);

			if (basedOnOptionsVisible) {
				SetBasedOnState(documentOptions);
			}
		}

		/// <summary>
		/// Each check box receives true when its value is unset. For example, with Layout null and
		/// EmailTemplate set, useDefaultLayout gets true and useDefaultEmailTemplate gets false.
		/// </summary>
		protected virtual void SetBasedOnState(DocumentOptionsBase documentOptions) {
			useDefaultEmailTemplate.SetState(documentOptions.EmailTemplate == null);
			useDefaultLayout.SetState(documentOptions.Layout == null);
			useDefaultText1.SetState(documentOptions.Message1 == null);
			useDefaultText2.SetState(documentOptions.Message2 == null);
			// CopyMessages is nullable, so "no value" here plays the role that null plays for the
			// other fields.
			useStandardCopyMessages.SetState(!documentOptions.CopyMessages.HasValue);
		}

		/// <summary>
		/// The method is virtual, so subclasses can show or hide the based-on boxes of their own
		/// extra fields in the same call.
		/// </summary>
		protected virtual void SetBasedOnVisibility(bool visible) {
			useDefaultEmailTemplate.Visible = visible;
			useDefaultLayout.Visible = visible;
			useDefaultText1.Visible = visible;
			useDefaultText2.Visible = visible;
			useStandardCopyMessages.Visible = visible;
		}

		/// <summary>
		/// Both editors register the function, so the same function is offered in the introduction
		/// text and the closing text.
		/// </summary>
		public void RegisterTemplateFunction(string functionName, string caption) {
			formattedTextEditor1.AddFunction(functionName, caption);
			formattedTextEditor2.AddFunction(functionName, caption);
		}
		public void LoadEmailTemplates(Alrato.Data.Entities.DataObjectCollection<EmailTemplate> emailTemplates) {
			// The collection is assigned first and Reload follows, so the list is rebuilt from the
			// new data.
			emailTemplateDropDown.EmailTemplates = emailTemplates;
			emailTemplateDropDown.Reload();
		}
		public void LoadLayouts(CompanyProfile companyProfile, DocumentLayoutTypes includeTypes) {
			layoutDropDown.CompanyProfile = companyProfile;
			layoutDropDown.IncludeTypes = includeTypes;
			layoutDropDown.Reload();
		}

		/// <summary>
		/// Mono scales the controls of this view from its 11x24 design to the screen font, but not
		/// the absolute column widths of the table; they are scaled here. Left at their designed
		/// width, they leave the column of the drop-downs no room at the width the document options
		/// pages give this view, and Mono then stretches the drop-downs under their "change" links.
		/// </summary>
		protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified) {
			base.ScaleControl(factor, specified);
			// Percent columns are left alone, and widths change only when Width is among the
			// scaled bounds. For example, with a factor of 1.5, the 275 and 367 columns become
			// 412.5 and 550.5.
			foreach (ColumnStyle style in layoutPanel.ColumnStyles)
				if (style.SizeType == SizeType.Absolute && (specified & BoundsSpecified.Width) != 0)
					style.Width *= factor.Width;
		}

		private void changeEmailTemplates_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e) {
			// Both flags are cleared so the label neither opens the "change" href nor marks the
			// link as visited.
			e.AddToVisitedLinks = false;
			e.OpenLink = false;

			Controller.ChangeEmailTemplates();
		}

		private void changeLayoutLink_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e) {
			e.AddToVisitedLinks = false;
			e.OpenLink = false;

			Controller.ChangeLayouts();
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if ( disposing ) {
				if ( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();

			this.layoutPanel = new TableLayoutPanel();

			this.emailTemplatesPanel = new System.Windows.Forms.Panel();
			this.changeEmailTemplates = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
			this.emailTemplateDropDown = new EmailTemplateDropDown();
			this.formattedTextEditor1 = new FormattedTextEditor();
			this.formattedTextEditor2 = new FormattedTextEditor();
			this.introLabel = new Infragistics.Win.Misc.UltraLabel();
			this.closingLabel = new Infragistics.Win.Misc.UltraLabel();
			this.emailTemplateLabel = new Infragistics.Win.Misc.UltraLabel();

			this.layoutDropDownPanel = new System.Windows.Forms.Panel();
			this.changeLayoutLink = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
			this.layoutDropDown = new DocumentLayoutDropDown();
			this.layoutLabel = new Infragistics.Win.Misc.UltraLabel();

			this.useDefaultLayout = new UseBasedOnCheckBox();
			this.useDefaultEmailTemplate = new UseBasedOnCheckBox();
			this.useDefaultText1 = new UseBasedOnCheckBox();
			this.useDefaultText2 = new UseBasedOnCheckBox();

			this.panelTop = new System.Windows.Forms.Panel();
			this.panelBottom = new System.Windows.Forms.Panel();

			this.useStandardCopyMessages = new UseBasedOnCheckBox();
			this.chkCopyMessages = new Alrato.WinForms.Editors.WinfraCheckEditor();

			this.layoutPanel.SuspendLayout();
			this.emailTemplatesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.emailTemplateDropDown)).BeginInit();
			this.layoutDropDownPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutDropDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.useDefaultLayout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.useDefaultEmailTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.useDefaultText1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.useDefaultText2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.useStandardCopyMessages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCopyMessages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutPanel
			// 

			this.layoutPanel.AutoSize = true;
			this.layoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.bm.SetBindingExpression(this.layoutPanel, null);

			this.layoutPanel.ColumnCount = 3;
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 367F));

			this.layoutPanel.Controls.Add(this.chkCopyMessages, 0, 4);
			this.layoutPanel.Controls.Add(this.emailTemplatesPanel, 1, 0);
			this.layoutPanel.Controls.Add(this.formattedTextEditor1, 1, 2);
			this.layoutPanel.Controls.Add(this.formattedTextEditor2, 1, 3);
			this.layoutPanel.Controls.Add(this.introLabel, 0, 2);
			this.layoutPanel.Controls.Add(this.closingLabel, 0, 3);
			this.layoutPanel.Controls.Add(this.emailTemplateLabel, 0, 0);
			this.layoutPanel.Controls.Add(this.layoutDropDownPanel, 1, 1);
			this.layoutPanel.Controls.Add(this.layoutLabel, 0, 1);
			this.layoutPanel.Controls.Add(this.useDefaultLayout, 2, 1);
			this.layoutPanel.Controls.Add(this.useDefaultEmailTemplate, 2, 0);
			this.layoutPanel.Controls.Add(this.useDefaultText1, 2, 2);
			this.layoutPanel.Controls.Add(this.useDefaultText2, 2, 3);
			this.layoutPanel.Controls.Add(this.useStandardCopyMessages, 2, 4);
			this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.layoutPanel.Location = new System.Drawing.Point(0, 0);
			this.layoutPanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.layoutPanel.MaximumSize = new System.Drawing.Size(1283, 0);
			this.layoutPanel.Name = "layoutPanel";
			this.layoutPanel.RowCount = 5;
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 236F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutPanel.Size = new System.Drawing.Size(1016, 622);
			this.layoutPanel.TabIndex = 1;
			// 
			// emailTemplatesPanel
			// 
			this.emailTemplatesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));

			this.bm.SetBindingExpression(this.emailTemplatesPanel, null);

			this.emailTemplatesPanel.Controls.Add(this.changeEmailTemplates);
			this.emailTemplatesPanel.Controls.Add(this.emailTemplateDropDown);

			this.emailTemplatesPanel.Location = new System.Drawing.Point(275, 0);
			this.emailTemplatesPanel.Margin = new System.Windows.Forms.Padding(0);
			this.emailTemplatesPanel.Name = "emailTemplatesPanel";
			this.emailTemplatesPanel.Size = new System.Drawing.Size(374, 50);
			this.emailTemplatesPanel.TabIndex = 0;
		
			// 
			// changeEmailTemplates
			// 

			this.changeEmailTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));

			appearance1.FontData.BoldAsString = "False";
			appearance1.FontData.ItalicAsString = "False";
			appearance1.FontData.Name = "Microsoft Sans Serif";
			appearance1.FontData.SizeInPoints = 8.25F;
			appearance1.FontData.StrikeoutAsString = "False";
			appearance1.FontData.UnderlineAsString = "False";
			this.changeEmailTemplates.Appearance = appearance1;

			this.bm.SetBindingExpression(this.changeEmailTemplates, null);

			this.changeEmailTemplates.Location = new System.Drawing.Point(211, 15);
			this.changeEmailTemplates.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.changeEmailTemplates.Name = "changeEmailTemplates";
			this.changeEmailTemplates.Size = new System.Drawing.Size(158, 35);
			this.changeEmailTemplates.TabIndex = 1;
			this.changeEmailTemplates.TabStop = true;

			this.changeEmailTemplates.Value = "<a href=\"change\">Change</a>";
			this.changeEmailTemplates.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.changeEmailTemplates_LinkClicked);

			// 
			// emailTemplateDropDown
			// 

			this.emailTemplateDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));

			this.bm.SetBindingExpression(this.emailTemplateDropDown, "EditingObject.EmailTemplate");
			this.emailTemplateDropDown.DataEnabled = true;
			this.emailTemplateDropDown.Location = new System.Drawing.Point(6, 6);
			this.emailTemplateDropDown.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.emailTemplateDropDown.Name = "emailTemplateDropDown";
			this.emailTemplateDropDown.NoneSelectedText = null;
			this.emailTemplateDropDown.Size = new System.Drawing.Size(193, 31);
			this.emailTemplateDropDown.TabIndex = 0;
			// 
			// formattedTextEditor1
			// 

			this.formattedTextEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));

			this.bm.SetBindingExpression(this.formattedTextEditor1, "EditingObject.Message1");
			this.formattedTextEditor1.Location = new System.Drawing.Point(286, 111);
			this.formattedTextEditor1.Margin = new System.Windows.Forms.Padding(11, 11, 11, 11);
			this.formattedTextEditor1.Name = "formattedTextEditor1";
			this.formattedTextEditor1.ReadOnly = false;
			this.formattedTextEditor1.Size = new System.Drawing.Size(352, 225);
			this.formattedTextEditor1.TabIndex = 4;
			this.formattedTextEditor1.Value = "";
			// 
			// formattedTextEditor2
			// 

			this.formattedTextEditor2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));

			this.bm.SetBindingExpression(this.formattedTextEditor2, "EditingObject.Message2");
			this.formattedTextEditor2.Location = new System.Drawing.Point(286, 358);
			this.formattedTextEditor2.Margin = new System.Windows.Forms.Padding(11, 11, 11, 11);
			this.formattedTextEditor2.Name = "formattedTextEditor2";
			this.formattedTextEditor2.ReadOnly = false;
			this.formattedTextEditor2.Size = new System.Drawing.Size(352, 214);
			this.formattedTextEditor2.TabIndex = 6;
			this.formattedTextEditor2.Value = "";
			// 
			// introLabel
			// 

			appearance2.TextVAlignAsString = "Middle";

			this.introLabel.Appearance = appearance2;
			this.introLabel.AutoSize = true;

			this.bm.SetBindingExpression(this.introLabel, null);

			this.introLabel.Location = new System.Drawing.Point(6, 106);
			this.introLabel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.introLabel.Name = "introLabel";
			this.introLabel.Size = new System.Drawing.Size(66, 24);
			this.introLabel.TabIndex = 2;
			this.introLabel.Text = "Text 1:";
			// 
			// closingLabel
			// 

			appearance3.TextVAlignAsString = "Middle";

			this.closingLabel.Appearance = appearance3;
			this.closingLabel.AutoSize = true;

			this.bm.SetBindingExpression(this.closingLabel, null);

			this.closingLabel.Location = new System.Drawing.Point(6, 353);
			this.closingLabel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.closingLabel.Name = "closingLabel";
			this.closingLabel.Size = new System.Drawing.Size(66, 24);
			this.closingLabel.TabIndex = 3;
			this.closingLabel.Text = "Text 2:";
			// 
			// emailTemplateLabel
			// 

			appearance4.TextVAlignAsString = "Middle";

			this.emailTemplateLabel.Appearance = appearance4;
			this.emailTemplateLabel.AutoSize = true;

			this.bm.SetBindingExpression(this.emailTemplateLabel, null);

			this.emailTemplateLabel.Location = new System.Drawing.Point(6, 6);
			this.emailTemplateLabel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.emailTemplateLabel.Name = "emailTemplateLabel";
			this.emailTemplateLabel.Size = new System.Drawing.Size(155, 24);
			this.emailTemplateLabel.TabIndex = 2;
			this.emailTemplateLabel.Text = "E-Mail Template:";
			// 
			// layoutDropDownPanel
			// 

			this.layoutDropDownPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));

			this.bm.SetBindingExpression(this.layoutDropDownPanel, null);

			this.layoutDropDownPanel.Controls.Add(this.changeLayoutLink);
			this.layoutDropDownPanel.Controls.Add(this.layoutDropDown);

			this.layoutDropDownPanel.Location = new System.Drawing.Point(275, 50);
			this.layoutDropDownPanel.Margin = new System.Windows.Forms.Padding(0);
			this.layoutDropDownPanel.Name = "layoutDropDownPanel";
			this.layoutDropDownPanel.Size = new System.Drawing.Size(374, 50);
			this.layoutDropDownPanel.TabIndex = 2;
			// 
			// changeLayoutLink
			// 

			this.changeLayoutLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));

			appearance5.FontData.BoldAsString = "False";
			appearance5.FontData.ItalicAsString = "False";
			appearance5.FontData.Name = "Microsoft Sans Serif";
			appearance5.FontData.SizeInPoints = 8.25F;
			appearance5.FontData.StrikeoutAsString = "False";
			appearance5.FontData.UnderlineAsString = "False";
			this.changeLayoutLink.Appearance = appearance5;

			this.bm.SetBindingExpression(this.changeLayoutLink, null);

			this.changeLayoutLink.Location = new System.Drawing.Point(211, 15);
			this.changeLayoutLink.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.changeLayoutLink.Name = "changeLayoutLink";
			this.changeLayoutLink.Size = new System.Drawing.Size(158, 35);
			this.changeLayoutLink.TabIndex = 1;
			this.changeLayoutLink.TabStop = true;

			this.changeLayoutLink.Value = "<a href=\"change\">Change</a>";
			this.changeLayoutLink.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.changeLayoutLink_LinkClicked);

			// 
			// layoutDropDown
			// 

			this.layoutDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));

			this.bm.SetBindingExpression(this.layoutDropDown, "EditingObject.Layout");
			this.layoutDropDown.DataEnabled = true;
			this.layoutDropDown.IgnoreRoot = null;
			this.layoutDropDown.Location = new System.Drawing.Point(6, 6);
			this.layoutDropDown.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.layoutDropDown.Name = "layoutDropDown";
			this.layoutDropDown.NoneSelectedText = null;
			this.layoutDropDown.Size = new System.Drawing.Size(193, 31);
			this.layoutDropDown.TabIndex = 0;
			// 
			// layoutLabel
			// 

			appearance6.TextVAlignAsString = "Middle";

			this.layoutLabel.Appearance = appearance6;
			this.layoutLabel.AutoSize = true;

			this.bm.SetBindingExpression(this.layoutLabel, null);

			this.layoutLabel.Location = new System.Drawing.Point(6, 56);
			this.layoutLabel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.layoutLabel.Name = "layoutLabel";
			this.layoutLabel.Size = new System.Drawing.Size(71, 24);
			this.layoutLabel.TabIndex = 2;
			this.layoutLabel.Text = "Layout:";
			// 
			// useDefaultLayout
			// 

			this.useDefaultLayout.AutoSize = true;

			this.bm.SetBindingExpression(this.useDefaultLayout, null);

			this.useDefaultLayout.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.useDefaultLayout.Control = this.layoutDropDown;
			this.useDefaultLayout.DataEnabled = true;
			this.useDefaultLayout.Location = new System.Drawing.Point(655, 56);
			this.useDefaultLayout.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.useDefaultLayout.Name = "useDefaultLayout";
			this.useDefaultLayout.Size = new System.Drawing.Size(153, 27);
			this.useDefaultLayout.TabIndex = 3;
			this.useDefaultLayout.Visible = false;
			// 
			// useDefaultEmailTemplate
			// 

			this.useDefaultEmailTemplate.AutoSize = true;

			this.bm.SetBindingExpression(this.useDefaultEmailTemplate, null);

			this.useDefaultEmailTemplate.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.useDefaultEmailTemplate.Control = this.emailTemplateDropDown;
			this.useDefaultEmailTemplate.DataEnabled = true;
			this.useDefaultEmailTemplate.Location = new System.Drawing.Point(655, 6);
			this.useDefaultEmailTemplate.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.useDefaultEmailTemplate.Name = "useDefaultEmailTemplate";
			this.useDefaultEmailTemplate.Size = new System.Drawing.Size(153, 27);
			this.useDefaultEmailTemplate.TabIndex = 1;
			this.useDefaultEmailTemplate.Visible = false;
			// 
			// useDefaultText1
			// 

			this.useDefaultText1.AutoSize = true;

			this.bm.SetBindingExpression(this.useDefaultText1, null);

			this.useDefaultText1.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.useDefaultText1.Control = this.formattedTextEditor1;
			this.useDefaultText1.DataEnabled = true;
			this.useDefaultText1.Location = new System.Drawing.Point(655, 106);
			this.useDefaultText1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.useDefaultText1.Name = "useDefaultText1";
			this.useDefaultText1.Size = new System.Drawing.Size(153, 27);
			this.useDefaultText1.TabIndex = 5;
			this.useDefaultText1.Visible = false;
			// 
			// useDefaultText2
			// 

			this.useDefaultText2.AutoSize = true;

			this.bm.SetBindingExpression(this.useDefaultText2, null);

			this.useDefaultText2.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.useDefaultText2.Control = this.formattedTextEditor2;
			this.useDefaultText2.DataEnabled = true;
			this.useDefaultText2.Location = new System.Drawing.Point(655, 353);
			this.useDefaultText2.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.useDefaultText2.Name = "useDefaultText2";
			this.useDefaultText2.Size = new System.Drawing.Size(153, 27);
			this.useDefaultText2.TabIndex = 7;
			this.useDefaultText2.Visible = false;

			// 
			// panelTop
			// 

			this.panelTop.AutoSize = true;
			this.panelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.bm.SetBindingExpression(this.panelTop, null);

			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(1016, 0);
			this.panelTop.TabIndex = 0;

			// 
			// panelBottom
			// 

			this.panelBottom.AutoSize = true;
			this.panelBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.bm.SetBindingExpression(this.panelBottom, null);

			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom.Location = new System.Drawing.Point(0, 622);
			this.panelBottom.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(1016, 0);
			this.panelBottom.TabIndex = 2;

			// 
			// useStandardCopyMessages
			// 

			this.useStandardCopyMessages.AutoSize = true;

			this.bm.SetBindingExpression(this.useStandardCopyMessages, null);

			this.useStandardCopyMessages.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.useStandardCopyMessages.Control = this.chkCopyMessages;
			this.useStandardCopyMessages.DataEnabled = true;
			this.useStandardCopyMessages.Location = new System.Drawing.Point(655, 589);
			this.useStandardCopyMessages.Margin = new System.Windows.Forms.Padding(6);
			this.useStandardCopyMessages.Name = "useStandardCopyMessages";
			this.useStandardCopyMessages.Size = new System.Drawing.Size(153, 27);
			this.useStandardCopyMessages.TabIndex = 8;
			this.useStandardCopyMessages.Visible = false;
			// 
			// chkCopyMessages
			// 
			this.chkCopyMessages.AutoSize = true;

			this.bm.SetBindingExpression(this.chkCopyMessages, "EditingObject.CopyMessages");
			this.layoutPanel.SetColumnSpan(this.chkCopyMessages, 2);

			this.chkCopyMessages.DataEnabled = true;

			this.chkCopyMessages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkCopyMessages.Location = new System.Drawing.Point(6, 589);
			this.chkCopyMessages.Margin = new System.Windows.Forms.Padding(6);
			this.chkCopyMessages.Name = "chkCopyMessages";
			this.chkCopyMessages.Size = new System.Drawing.Size(637, 27);
			this.chkCopyMessages.TabIndex = 19;
			this.chkCopyMessages.Text = "Copy messages when creating from other document.";
			// 
			// DocumentOptionsBaseControl
			// 

			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);

			this.bm.SetBindingExpression(this, null);

			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.layoutPanel);
			this.Controls.Add(this.panelTop);
			this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.Name = "DocumentOptionsBaseControl";
			this.Size = new System.Drawing.Size(1016, 831);

			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.emailTemplatesPanel.ResumeLayout(false);
			this.emailTemplatesPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.emailTemplateDropDown)).EndInit();
			this.layoutDropDownPanel.ResumeLayout(false);
			this.layoutDropDownPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutDropDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.useDefaultLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.useDefaultEmailTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.useDefaultText1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.useDefaultText2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.useStandardCopyMessages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCopyMessages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// These explicit interface members pass straight through to the base Control properties.
		/// </summary>
		bool IControlView.Enabled {
			get {
				return base.Enabled;
			}
			set {
				base.Enabled = value;
			}
		}

		bool IView.Visible {
			get {
				return base.Visible;
			}
			set {
				base.Visible = value;
			}
		}

		bool IView.UseWaitCursor {
			get {
				return base.UseWaitCursor;
			}
			set {
				base.UseWaitCursor = value;
			}
		}
	}
}
