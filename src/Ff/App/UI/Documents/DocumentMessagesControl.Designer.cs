namespace Alrato.Ff.App.UI.Documents
{
    public partial class DocumentMessagesControl
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabs;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private General.FormattedTextEditor Message1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private SalesItemCalculationControl salesItemCalculationControl1;
        private DocumentCostSummaryControl documentCostSummaryControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private General.FormattedTextEditor Message2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private General.FormattedTextEditor Message3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private WinForms.Editors.WinfraTextEditor tbNotes;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private DocumentAttachmentsControl documentAttachmentsControl1;
        private Infragistics.Win.Misc.UltraLabel lblAttachmentsIntro;
        private System.Windows.Forms.LinkLabel lnkAttachmentsFAQ;
        private Settings.EditAttachmentsSettingsControl editAttachmentsSettingsControl1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.Message1 = new Alrato.Ff.App.UI.General.FormattedTextEditor();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.Message2 = new Alrato.Ff.App.UI.General.FormattedTextEditor();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.Message3 = new Alrato.Ff.App.UI.General.FormattedTextEditor();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.documentCostSummaryControl1 = new Alrato.Ff.App.UI.Documents.DocumentCostSummaryControl();
            this.salesItemCalculationControl1 = new Alrato.Ff.App.UI.Documents.SalesItemCalculationControl();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tbNotes = new Alrato.WinForms.Editors.WinfraTextEditor();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.editAttachmentsSettingsControl1 = new Alrato.Ff.App.UI.Settings.EditAttachmentsSettingsControl();
            this.lnkAttachmentsFAQ = new System.Windows.Forms.LinkLabel();
            this.lblAttachmentsIntro = new Infragistics.Win.Misc.UltraLabel();
            this.documentAttachmentsControl1 = new Alrato.Ff.App.UI.Documents.DocumentAttachmentsControl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentCostSummaryControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesItemCalculationControl1)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNotes)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editAttachmentsSettingsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentAttachmentsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.bm.SetBindingExpression(this.ultraTabPageControl1, null);
            this.ultraTabPageControl1.Controls.Add(this.Message1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(745, 181);
            this.bm.SetBindingExpression(this.Message1, "EditingObject.Message1");
            this.Message1.Location = new System.Drawing.Point(0, 0);
            this.Message1.Name = "Message1";
            this.Message1.ReadOnly = false;
            this.Message1.Size = new System.Drawing.Size(757, 181);
            this.Message1.TabIndex = 0;
            this.Message1.Value = "";
            // 
            // ultraTabPageControl2
            // 
            this.bm.SetBindingExpression(this.ultraTabPageControl2, null);
            this.ultraTabPageControl2.Controls.Add(this.Message2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(745, 181);
            this.bm.SetBindingExpression(this.Message2, "EditingObject.Message2");
            this.Message2.Location = new System.Drawing.Point(0, 0);
            this.Message2.Name = "Message2";
            this.Message2.ReadOnly = false;
            this.Message2.Size = new System.Drawing.Size(757, 181);
            this.Message2.TabIndex = 1;
            this.Message2.Value = "";
            // 
            // ultraTabPageControl5
            // 
            this.bm.SetBindingExpression(this.ultraTabPageControl5, null);
            this.ultraTabPageControl5.Controls.Add(this.Message3);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(745, 181);
            this.bm.SetBindingExpression(this.Message3, "EditingObject.Message3");
            this.Message3.Location = new System.Drawing.Point(0, 0);
            this.Message3.Name = "Message3";
            this.Message3.ReadOnly = false;
            this.Message3.Size = new System.Drawing.Size(751, 181);
            this.Message3.TabIndex = 2;
            this.Message3.Value = "";
            // 
            // ultraTabPageControl4
            // 
            this.bm.SetBindingExpression(this.ultraTabPageControl4, null);
            this.ultraTabPageControl4.Controls.Add(this.documentCostSummaryControl1);
            this.ultraTabPageControl4.Controls.Add(this.salesItemCalculationControl1);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(745, 181);
            // 
            // documentCostSummaryControl1
            // 
            this.documentCostSummaryControl1.AutoSize = true;
            this.documentCostSummaryControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.documentCostSummaryControl1, null);
            this.documentCostSummaryControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.documentCostSummaryControl1.Dirty = false;
            this.documentCostSummaryControl1.DisableSaveOnNoAccess = true;
            this.documentCostSummaryControl1.Location = new System.Drawing.Point(454, 0);
            this.documentCostSummaryControl1.Name = "documentCostSummaryControl1";
            this.documentCostSummaryControl1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.documentCostSummaryControl1.Size = new System.Drawing.Size(300, 181);
            this.documentCostSummaryControl1.TabIndex = 0;
            // 
            // salesItemCalculationControl1
            // 
            this.salesItemCalculationControl1.AutoSize = true;
            this.salesItemCalculationControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.salesItemCalculationControl1, null);
            this.salesItemCalculationControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.salesItemCalculationControl1.Dirty = false;
            this.salesItemCalculationControl1.DisableSaveOnNoAccess = true;
            this.salesItemCalculationControl1.Location = new System.Drawing.Point(0, 0);
            this.salesItemCalculationControl1.Name = "salesItemCalculationControl1";
            this.salesItemCalculationControl1.Size = new System.Drawing.Size(450, 181);
            this.salesItemCalculationControl1.TabIndex = 0;
            // 
            // ultraTabPageControl6
            // 
            this.bm.SetBindingExpression(this.ultraTabPageControl6, null);
            this.ultraTabPageControl6.Controls.Add(this.tbNotes);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(745, 181);
            // 
            // tbNotes
            // 
            this.bm.SetBindingExpression(this.tbNotes, "EditingObject.Customer.Notes");
            this.tbNotes.DataReadOnly = false;
            this.tbNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNotes.Location = new System.Drawing.Point(0, 0);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.tbNotes.Size = new System.Drawing.Size(745, 181);
            this.tbNotes.TabIndex = 25;
            // 
            // ultraTabPageControl7
            // 
            this.bm.SetBindingExpression(this.ultraTabPageControl7, null);
            this.ultraTabPageControl7.Controls.Add(this.editAttachmentsSettingsControl1);
            this.ultraTabPageControl7.Controls.Add(this.lnkAttachmentsFAQ);
            this.ultraTabPageControl7.Controls.Add(this.lblAttachmentsIntro);
            this.ultraTabPageControl7.Controls.Add(this.documentAttachmentsControl1);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(108, 3);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(745, 181);
            // 
            // editAttachmentsSettingsControl1
            // 
            this.editAttachmentsSettingsControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.editAttachmentsSettingsControl1, null);
            this.editAttachmentsSettingsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.editAttachmentsSettingsControl1.Dirty = false;
            this.editAttachmentsSettingsControl1.DisableSaveOnNoAccess = true;
            this.editAttachmentsSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editAttachmentsSettingsControl1.Location = new System.Drawing.Point(0, 37);
            this.editAttachmentsSettingsControl1.Name = "editAttachmentsSettingsControl1";
            this.editAttachmentsSettingsControl1.Size = new System.Drawing.Size(745, 144);
            this.editAttachmentsSettingsControl1.TabIndex = 4;
            this.editAttachmentsSettingsControl1.OnEnabled += new System.EventHandler(this.OnAttachmentsEnabled);
            // 
            // lnkAttachmentsFAQ
            // 
            this.bm.SetBindingExpression(this.lnkAttachmentsFAQ, null);
            this.lnkAttachmentsFAQ.Dock = System.Windows.Forms.DockStyle.Top;
            this.lnkAttachmentsFAQ.Location = new System.Drawing.Point(0, 14);
            this.lnkAttachmentsFAQ.Name = "lnkAttachmentsFAQ";
            this.lnkAttachmentsFAQ.Size = new System.Drawing.Size(745, 23);
            this.lnkAttachmentsFAQ.TabIndex = 3;
            this.lnkAttachmentsFAQ.TabStop = true;
            this.lnkAttachmentsFAQ.Text = "Attachments FAQ";
            this.lnkAttachmentsFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAttachmentsFAQ_LinkClicked);
            // 
            // lblAttachmentsIntro
            // 
            this.lblAttachmentsIntro.AutoSize = true;
            this.bm.SetBindingExpression(this.lblAttachmentsIntro, null);
            this.lblAttachmentsIntro.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAttachmentsIntro.Location = new System.Drawing.Point(0, 0);
            this.lblAttachmentsIntro.Name = "lblAttachmentsIntro";
            this.lblAttachmentsIntro.Size = new System.Drawing.Size(745, 14);
            this.lblAttachmentsIntro.TabIndex = 1;
            this.lblAttachmentsIntro.Text = "ultraLabel1";
            // 
            // documentAttachmentsControl1
            // 
            this.documentAttachmentsControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.documentAttachmentsControl1, null);
            this.documentAttachmentsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.documentAttachmentsControl1.Dirty = false;
            this.documentAttachmentsControl1.DisableSaveOnNoAccess = true;
            this.documentAttachmentsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentAttachmentsControl1.Location = new System.Drawing.Point(0, 0);
            this.documentAttachmentsControl1.Name = "documentAttachmentsControl1";
            this.documentAttachmentsControl1.ReadOnly = true;
            this.documentAttachmentsControl1.Size = new System.Drawing.Size(745, 181);
            this.documentAttachmentsControl1.TabIndex = 0;
            this.documentAttachmentsControl1.Visible = false;
            // 
            // ultraTabPageControl3
            // 
            this.bm.SetBindingExpression(this.ultraTabPageControl3, null);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(546, 129);
            // 
            // tabs
            // 
            this.tabs.BackColorInternal = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.tabs, null);
            this.tabs.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabs.Controls.Add(this.ultraTabPageControl1);
            this.tabs.Controls.Add(this.ultraTabPageControl2);
            this.tabs.Controls.Add(this.ultraTabPageControl4);
            this.tabs.Controls.Add(this.ultraTabPageControl5);
            this.tabs.Controls.Add(this.ultraTabPageControl6);
            this.tabs.Controls.Add(this.ultraTabPageControl7);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Margin = new System.Windows.Forms.Padding(4);
            this.tabs.MinTabWidth = 25;
            this.tabs.Name = "tabs";
            this.tabs.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabs.Size = new System.Drawing.Size(858, 189);
            this.tabs.TabIndex = 1;
            this.tabs.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop;
            this.tabs.TabPageMargins.Bottom = 2;
            this.tabs.TabPageMargins.Left = 2;
            this.tabs.TabPageMargins.Right = 2;
            this.tabs.TabPageMargins.Top = 2;
            ultraTab1.Key = "Document1";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Introduction";
            ultraTab2.Key = "Document2";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Closing text";
            ultraTab3.Key = "Document3";
            ultraTab3.TabPage = this.ultraTabPageControl5;
            ultraTab3.Text = "Internal comments";
            ultraTab4.Key = "Calculation";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Calculation";
            ultraTab5.Key = "Customer";
            ultraTab5.TabPage = this.ultraTabPageControl6;
            ultraTab5.Text = "Customer Notes";
            ultraTab6.Key = "Attachments";
            ultraTab6.TabPage = this.ultraTabPageControl7;
            ultraTab6.Text = "Attachments";
            ultraTab6.Visible = false;
            this.tabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.tabs.TextOrientation = Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal;
            this.tabs.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.tabs.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabs_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage2
            // 
            this.bm.SetBindingExpression(this.ultraTabSharedControlsPage2, null);
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(745, 181);
            // 
            // DocumentMessagesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.tabs);
            this.Name = "DocumentMessagesControl";
            this.Size = new System.Drawing.Size(858, 189);
            this.Resize += new System.EventHandler(this.DocumentMessagesControl_Resize);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentCostSummaryControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesItemCalculationControl1)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.ultraTabPageControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNotes)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.ultraTabPageControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editAttachmentsSettingsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentAttachmentsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
