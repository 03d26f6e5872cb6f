using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI.Settings
{
	partial class EditDocumentLayoutControl
	{
		private TableLayoutPanel table;
		private WinfraTextEditor nameEditor;
		private DocumentLayoutDropDown basedOnDropDown;
		private WinfraComboEditor templateCombo;
		private WinfraComboEditor headerCombo;
		private WinfraComboEditor styleCombo;
		private FlowLayoutPanel logoPanel;
		private UltraPictureBox logoPicture;
		private UltraButton btnChooseLogo;
		private UltraButton btnClearLogo;
		private WinfraTextEditor logoTextEditor;
		private LogoAlignmentDropDown logoAlignmentDropDown;
		private FlowLayoutPanel backgroundPanel;
		private UltraPictureBox backgroundPicture;
		private UltraButton btnChooseBackground;
		private UltraButton btnClearBackground;
		private WinfraCheckEditor printBackgroundCheck;
		private FormattedTextEditor footer1Editor;
		private FormattedTextEditor footer2Editor;
		private FormattedTextEditor footer3Editor;
		private FormattedTextEditor footer4Editor;
		private UltraButton btnPreview;

		private void InitializeComponent()
		{
			this.nameEditor = new WinfraTextEditor();
			this.basedOnDropDown = new DocumentLayoutDropDown();
			this.templateCombo = new WinfraComboEditor();
			this.headerCombo = new WinfraComboEditor();
			this.styleCombo = new WinfraComboEditor();
			this.logoPanel = new FlowLayoutPanel();
			this.logoPicture = new UltraPictureBox();
			this.btnChooseLogo = new UltraButton();
			this.btnClearLogo = new UltraButton();
			this.logoTextEditor = new WinfraTextEditor();
			this.logoAlignmentDropDown = new LogoAlignmentDropDown();
			this.backgroundPanel = new FlowLayoutPanel();
			this.backgroundPicture = new UltraPictureBox();
			this.btnChooseBackground = new UltraButton();
			this.btnClearBackground = new UltraButton();
			this.printBackgroundCheck = new WinfraCheckEditor();
			this.footer1Editor = new FormattedTextEditor();
			this.footer2Editor = new FormattedTextEditor();
			this.footer3Editor = new FormattedTextEditor();
			this.footer4Editor = new FormattedTextEditor();
			this.btnPreview = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// editors bound to the layout
			// 
			this.bm.SetBindingExpression(this.nameEditor, "EditingObject.Name");
			this.nameEditor.Name = "nameEditor";
			this.bm.SetBindingExpression(this.basedOnDropDown, "EditingObject.BasedOn");
			this.basedOnDropDown.DataEnabled = true;
			this.basedOnDropDown.Name = "basedOnDropDown";
			this.bm.SetBindingExpression(this.templateCombo, "EditingObject.Template");
			this.templateCombo.DropDownStyle = DropDownStyle.DropDownList;
			this.templateCombo.Name = "templateCombo";
			this.templateCombo.ValueChanged += new System.EventHandler(this.templateCombo_ValueChanged);
			this.bm.SetBindingExpression(this.headerCombo, "EditingObject.PageHeaderTemplate");
			this.headerCombo.DropDownStyle = DropDownStyle.DropDownList;
			this.headerCombo.Name = "headerCombo";
			this.bm.SetBindingExpression(this.styleCombo, "EditingObject.StyleSheet");
			this.styleCombo.DropDownStyle = DropDownStyle.DropDownList;
			this.styleCombo.Name = "styleCombo";
			this.bm.SetBindingExpression(this.logoTextEditor, "EditingObject.LogoText");
			this.logoTextEditor.Name = "logoTextEditor";
			this.bm.SetBindingExpression(this.logoAlignmentDropDown, "EditingObject.LogoAlignment");
			this.logoAlignmentDropDown.DataEnabled = true;
			this.logoAlignmentDropDown.Name = "logoAlignmentDropDown";
			this.bm.SetBindingExpression(this.printBackgroundCheck, "EditingObject.PrintBackgroundImage");
			this.printBackgroundCheck.Name = "printBackgroundCheck";
			this.printBackgroundCheck.Text = Dialogs.PrintBackgroundImage;
			this.bm.SetBindingExpression(this.footer1Editor, "EditingObject.Footer1");
			this.footer1Editor.Name = "footer1Editor";
			this.footer1Editor.Height = 50;
			this.bm.SetBindingExpression(this.footer2Editor, "EditingObject.Footer2");
			this.footer2Editor.Name = "footer2Editor";
			this.footer2Editor.Height = 50;
			this.bm.SetBindingExpression(this.footer3Editor, "EditingObject.Footer3");
			this.footer3Editor.Name = "footer3Editor";
			this.footer3Editor.Height = 50;
			this.bm.SetBindingExpression(this.footer4Editor, "EditingObject.Footer4");
			this.footer4Editor.Name = "footer4Editor";
			this.footer4Editor.Height = 50;
			// 
			// logo and background: picture with choose and clear buttons
			// 
			this.logoPicture.Name = "logoPicture";
			this.logoPicture.Size = new System.Drawing.Size(120, 60);
			this.logoPicture.SizeMode = PictureBoxSizeMode.Zoom;
			this.btnChooseLogo.AutoSize = true;
			this.btnChooseLogo.Name = "btnChooseLogo";
			this.btnChooseLogo.Text = Dialogs.BrowseButton;
			this.btnChooseLogo.Click += new System.EventHandler(this.btnChooseLogo_Click);
			this.btnClearLogo.AutoSize = true;
			this.btnClearLogo.Name = "btnClearLogo";
			this.btnClearLogo.Text = Dialogs.Delete;
			this.btnClearLogo.Click += new System.EventHandler(this.btnClearLogo_Click);
			this.bm.SetBindingExpression(this.logoPanel, null);
			this.logoPanel.AutoSize = true;
			this.logoPanel.Controls.Add(this.logoPicture);
			this.logoPanel.Controls.Add(this.btnChooseLogo);
			this.logoPanel.Controls.Add(this.btnClearLogo);
			this.logoPanel.Name = "logoPanel";
			this.backgroundPicture.Name = "backgroundPicture";
			this.backgroundPicture.Size = new System.Drawing.Size(120, 60);
			this.backgroundPicture.SizeMode = PictureBoxSizeMode.Zoom;
			this.btnChooseBackground.AutoSize = true;
			this.btnChooseBackground.Name = "btnChooseBackground";
			this.btnChooseBackground.Text = Dialogs.BrowseButton;
			this.btnChooseBackground.Click += new System.EventHandler(this.btnChooseBackground_Click);
			this.btnClearBackground.AutoSize = true;
			this.btnClearBackground.Name = "btnClearBackground";
			this.btnClearBackground.Text = Dialogs.Delete;
			this.btnClearBackground.Click += new System.EventHandler(this.btnClearBackground_Click);
			this.bm.SetBindingExpression(this.backgroundPanel, null);
			this.backgroundPanel.AutoSize = true;
			this.backgroundPanel.Controls.Add(this.backgroundPicture);
			this.backgroundPanel.Controls.Add(this.btnChooseBackground);
			this.backgroundPanel.Controls.Add(this.btnClearBackground);
			this.backgroundPanel.Name = "backgroundPanel";
			this.btnPreview.AutoSize = true;
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Text = Strings.ShowLayoutPreview;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.GeneralName + ":", this.nameEditor);
			ViewLayout.AddRow(this.table, Dialogs.BasedOn + ":", this.basedOnDropDown);
			ViewLayout.AddRow(this.table, Dialogs.LayoutTemplate + ":", this.templateCombo);
			ViewLayout.AddRow(this.table, Dialogs.LayoutHeaderTemplate + ":", this.headerCombo);
			ViewLayout.AddRow(this.table, Dialogs.LayoutStyle + ":", this.styleCombo);
			ViewLayout.AddRow(this.table, Dialogs.Logo + ":", this.logoPanel);
			ViewLayout.AddRow(this.table, Dialogs.LogoText + ":", this.logoTextEditor);
			ViewLayout.AddRow(this.table, Dialogs.Align + ":", this.logoAlignmentDropDown);
			ViewLayout.AddRow(this.table, Dialogs.Background + ":", this.backgroundPanel);
			ViewLayout.AddRow(this.table, "", this.printBackgroundCheck);
			ViewLayout.AddRow(this.table, Dialogs.Footer + " 1:", this.footer1Editor);
			ViewLayout.AddRow(this.table, Dialogs.Footer + " 2:", this.footer2Editor);
			ViewLayout.AddRow(this.table, Dialogs.Footer + " 3:", this.footer3Editor);
			ViewLayout.AddRow(this.table, Dialogs.Footer + " 4:", this.footer4Editor);
			ViewLayout.AddRow(this.table, "", this.btnPreview);
			this.btnPreview.Anchor = AnchorStyles.Left;
			// 
			// EditDocumentLayoutControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "EditDocumentLayoutControl";
			this.Size = new System.Drawing.Size(480, 640);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
