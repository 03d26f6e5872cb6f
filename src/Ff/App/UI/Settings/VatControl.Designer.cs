using Infragistics.Win.Misc;
using System;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;
using System.Windows.Forms;

namespace Alrato.Ff.App.UI.Settings
{
	public partial class VatControl : ControlBase, IVatView
	{
		private System.ComponentModel.IContainer components;

		private UltraExpandableGroupBox groupDefaults;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
		private System.Windows.Forms.Panel panel2;
		private SalesDocumentVatOptionsControl salesDocumentVatOptionsControl1;
		private UltraExpandableGroupBox groupVatZones;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
		private VatZonesControl vatZonesControl1;
		private System.Windows.Forms.Panel panel1;
		private UltraExpandableGroupBox groupVatGroups;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
		private VatGroupsControl vatGroupsControl;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
		private VatZonesControl vatZonesControl3;
		private UltraExpandableGroupBox groupVatCodes;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
		private VatCodesControl vatCodesControl;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private UltraExpandableGroupBox groupVatRefs;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
		private VatCodeReferencesControl vatCodeReferencesControl;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.LinkLabel lnkVatExplainedFAQ;
		private UltraButton btnShowAdvancedVAT;

		public VatControl()
		{
			InitializeComponent();
			this.groupDefaults.Text = Dialogs.Defaults;
			this.groupVatZones.Text = GetProperTaxName(Dialogs.VatZones);
			this.groupVatGroups.Text = GetProperTaxName(Dialogs.VatGroups);
			this.groupVatCodes.Text = GetProperTaxName(Dialogs.VatCodes);
			this.groupVatRefs.Text = GetProperTaxName(Dialogs.VatCodeMappings);
			this.btnShowAdvancedVAT.Text = GetProperTaxName(Dialogs.EnableAdvancedVATSettings);

			if (String.IsNullOrEmpty(Localization.Links.FaqVatSettings)) {
				this.lnkVatExplainedFAQ.Visible = false;
			} else {
				this.lnkVatExplainedFAQ.Text = GetProperTaxName(Dialogs.VatExplainedFaqLinkText);
			}

		}

		protected override ControlControllerBase CreateController()
		{
			return new VatController(this);
		}

		public new VatController Controller
		{
			get
			{
				return (VatController)base.Controller;
			}
		}

		private void group_ExpandedStateChanging(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CollapseOtherGroups(sender, e, this.groupDefaults, this.groupVatZones, this.groupVatGroups, this.groupVatCodes, this.groupVatRefs);
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupDefaults = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.btnShowAdvancedVAT = new Infragistics.Win.Misc.UltraButton();
            this.lnkVatExplainedFAQ = new System.Windows.Forms.LinkLabel();
            this.salesDocumentVatOptionsControl1 = new Alrato.Ff.App.UI.Settings.SalesDocumentVatOptionsControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupVatZones = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.vatZonesControl1 = new Alrato.Ff.App.UI.Settings.VatZonesControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupVatGroups = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.vatGroupsControl = new Alrato.Ff.App.UI.Settings.VatGroupsControl();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.vatZonesControl3 = new Alrato.Ff.App.UI.Settings.VatZonesControl();
            this.groupVatCodes = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.vatCodesControl = new Alrato.Ff.App.UI.Settings.VatCodesControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupVatRefs = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.vatCodeReferencesControl = new Alrato.Ff.App.UI.Settings.VatCodeReferencesControl();
            this.panel5 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.groupDefaults)).BeginInit();
            this.groupDefaults.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesDocumentVatOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVatZones)).BeginInit();
            this.groupVatZones.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatZonesControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVatGroups)).BeginInit();
            this.groupVatGroups.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatGroupsControl)).BeginInit();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatZonesControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVatCodes)).BeginInit();
            this.groupVatCodes.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatCodesControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVatRefs)).BeginInit();
            this.groupVatRefs.SuspendLayout();
            this.ultraExpandableGroupBoxPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatCodeReferencesControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDefaults
            // 
            this.bm.SetBindingExpression(this.groupDefaults, null);
            this.groupDefaults.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.groupDefaults.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDefaults.ExpandedSize = new System.Drawing.Size(549, 111);
            this.groupDefaults.Location = new System.Drawing.Point(0, 5);
            this.groupDefaults.Name = "groupDefaults";
            this.groupDefaults.Size = new System.Drawing.Size(549, 111);
            this.groupDefaults.TabIndex = 9;
            this.groupDefaults.Text = "Defaults";
            this.groupDefaults.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel5, null);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.btnShowAdvancedVAT);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lnkVatExplainedFAQ);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.salesDocumentVatOptionsControl1);
            this.ultraExpandableGroupBoxPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(543, 89);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            // 
            // btnShowAdvancedVAT
            // 
            this.bm.SetBindingExpression(this.btnShowAdvancedVAT, null);
            this.btnShowAdvancedVAT.ImageSize = new System.Drawing.Size(11, 6);
            this.btnShowAdvancedVAT.Location = new System.Drawing.Point(409, 40);
            this.btnShowAdvancedVAT.MinimumSize = new System.Drawing.Size(106, 23);
            this.btnShowAdvancedVAT.Name = "btnShowAdvancedVAT";
            this.btnShowAdvancedVAT.Padding = new System.Drawing.Size(3, 0);
            this.btnShowAdvancedVAT.Size = new System.Drawing.Size(131, 46);
            this.btnShowAdvancedVAT.TabIndex = 12;
            this.btnShowAdvancedVAT.Text = "Enable Advanced Settings";
            this.btnShowAdvancedVAT.Click += new System.EventHandler(this.btnShowAdvancedVAT_Click);
            // 
            // lnkVatExplainedFAQ
            // 
            this.lnkVatExplainedFAQ.AutoSize = true;
            this.bm.SetBindingExpression(this.lnkVatExplainedFAQ, null);
            this.lnkVatExplainedFAQ.Location = new System.Drawing.Point(406, 0);
            this.lnkVatExplainedFAQ.Name = "lnkVatExplainedFAQ";
            this.lnkVatExplainedFAQ.Size = new System.Drawing.Size(52, 13);
            this.lnkVatExplainedFAQ.TabIndex = 10;
            this.lnkVatExplainedFAQ.TabStop = true;
            this.lnkVatExplainedFAQ.Text = "Vat FAQs";
            this.lnkVatExplainedFAQ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkVatExplainedFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkVatExplainedFAQ_LinkClicked);
            // 
            // salesDocumentVatOptionsControl1
            // 
            this.salesDocumentVatOptionsControl1.AutoSize = true;
            this.salesDocumentVatOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.salesDocumentVatOptionsControl1, null);
            this.salesDocumentVatOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.salesDocumentVatOptionsControl1.Dirty = false;
            this.salesDocumentVatOptionsControl1.DisableSaveOnNoAccess = true;
            this.salesDocumentVatOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.salesDocumentVatOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.salesDocumentVatOptionsControl1.MaximumSize = new System.Drawing.Size(400, 0);
            this.salesDocumentVatOptionsControl1.Name = "salesDocumentVatOptionsControl1";
            this.salesDocumentVatOptionsControl1.Size = new System.Drawing.Size(400, 89);
            this.salesDocumentVatOptionsControl1.TabIndex = 0;
            // 
            // panel2
            // 
            this.bm.SetBindingExpression(this.panel2, null);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(549, 5);
            this.panel2.TabIndex = 10;
            // 
            // groupVatZones
            // 
            this.bm.SetBindingExpression(this.groupVatZones, null);
            this.groupVatZones.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.groupVatZones.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVatZones.Expanded = false;
            this.groupVatZones.ExpandedSize = new System.Drawing.Size(549, 197);
            this.groupVatZones.Location = new System.Drawing.Point(0, 121);
            this.groupVatZones.Name = "groupVatZones";
            this.groupVatZones.Size = new System.Drawing.Size(549, 21);
            this.groupVatZones.TabIndex = 11;
            this.groupVatZones.Text = "VAT Zones";
            this.groupVatZones.Visible = false;
            this.groupVatZones.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel1, null);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.vatZonesControl1);
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(504, 175);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // vatZonesControl1
            // 
            this.vatZonesControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.vatZonesControl1, null);
            this.vatZonesControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.vatZonesControl1.Dirty = false;
            this.vatZonesControl1.DisableSaveOnNoAccess = true;
            this.vatZonesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vatZonesControl1.Location = new System.Drawing.Point(0, 0);
            this.vatZonesControl1.Name = "vatZonesControl1";
            this.vatZonesControl1.Size = new System.Drawing.Size(504, 175);
            this.vatZonesControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.bm.SetBindingExpression(this.panel1, null);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(549, 5);
            this.panel1.TabIndex = 12;
            // 
            // groupVatGroups
            // 
            this.bm.SetBindingExpression(this.groupVatGroups, null);
            this.groupVatGroups.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.groupVatGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVatGroups.Expanded = false;
            this.groupVatGroups.ExpandedSize = new System.Drawing.Size(549, 197);
            this.groupVatGroups.Location = new System.Drawing.Point(0, 147);
            this.groupVatGroups.Name = "groupVatGroups";
            this.groupVatGroups.Size = new System.Drawing.Size(549, 21);
            this.groupVatGroups.TabIndex = 13;
            this.groupVatGroups.Text = "VAT Groups";
            this.groupVatGroups.Visible = false;
            this.groupVatGroups.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel2, null);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.vatGroupsControl);
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(504, 175);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // vatGroupsControl
            // 
            this.vatGroupsControl.AutoSize = true;
            this.bm.SetBindingExpression(this.vatGroupsControl, null);
            this.vatGroupsControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.vatGroupsControl.Dirty = false;
            this.vatGroupsControl.DisableSaveOnNoAccess = true;
            this.vatGroupsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vatGroupsControl.Location = new System.Drawing.Point(0, 0);
            this.vatGroupsControl.Name = "vatGroupsControl";
            this.vatGroupsControl.Size = new System.Drawing.Size(504, 175);
            this.vatGroupsControl.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel3, null);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.vatZonesControl3);
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(504, 175);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel3.Visible = false;
            // 
            // vatZonesControl3
            // 
            this.vatZonesControl3.AutoSize = true;
            this.bm.SetBindingExpression(this.vatZonesControl3, null);
            this.vatZonesControl3.Cursor = System.Windows.Forms.Cursors.Default;
            this.vatZonesControl3.Dirty = false;
            this.vatZonesControl3.DisableSaveOnNoAccess = true;
            this.vatZonesControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vatZonesControl3.Location = new System.Drawing.Point(0, 0);
            this.vatZonesControl3.Name = "vatZonesControl3";
            this.vatZonesControl3.Size = new System.Drawing.Size(504, 175);
            this.vatZonesControl3.TabIndex = 0;
            // 
            // groupVatCodes
            // 
            this.bm.SetBindingExpression(this.groupVatCodes, null);
            this.groupVatCodes.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            this.groupVatCodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVatCodes.Expanded = false;
            this.groupVatCodes.ExpandedSize = new System.Drawing.Size(549, 167);
            this.groupVatCodes.Location = new System.Drawing.Point(0, 173);
            this.groupVatCodes.Name = "groupVatCodes";
            this.groupVatCodes.Size = new System.Drawing.Size(549, 21);
            this.groupVatCodes.TabIndex = 14;
            this.groupVatCodes.Text = "VAT Codes";
            this.groupVatCodes.Visible = false;
            this.groupVatCodes.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel4, null);
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.vatCodesControl);
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(504, 175);
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // vatCodesControl
            // 
            this.vatCodesControl.AutoSize = true;
            this.bm.SetBindingExpression(this.vatCodesControl, null);
            this.vatCodesControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.vatCodesControl.Dirty = false;
            this.vatCodesControl.DisableSaveOnNoAccess = true;
            this.vatCodesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vatCodesControl.Location = new System.Drawing.Point(0, 0);
            this.vatCodesControl.Name = "vatCodesControl";
            this.vatCodesControl.Size = new System.Drawing.Size(504, 175);
            this.vatCodesControl.TabIndex = 0;
            // 
            // panel3
            // 
            this.bm.SetBindingExpression(this.panel3, null);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 168);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(549, 5);
            this.panel3.TabIndex = 15;
            // 
            // panel4
            // 
            this.bm.SetBindingExpression(this.panel4, null);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 142);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(549, 5);
            this.panel4.TabIndex = 16;
            // 
            // groupVatRefs
            // 
            this.bm.SetBindingExpression(this.groupVatRefs, null);
            this.groupVatRefs.Controls.Add(this.ultraExpandableGroupBoxPanel6);
            this.groupVatRefs.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVatRefs.Expanded = false;
            this.groupVatRefs.ExpandedSize = new System.Drawing.Size(549, 437);
            this.groupVatRefs.Location = new System.Drawing.Point(0, 199);
            this.groupVatRefs.Name = "groupVatRefs";
            this.groupVatRefs.Size = new System.Drawing.Size(549, 21);
            this.groupVatRefs.TabIndex = 17;
            this.groupVatRefs.Text = "VAT Code References";
            this.groupVatRefs.Visible = false;
            this.groupVatRefs.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel6, null);
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.vatCodeReferencesControl);
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.Size = new System.Drawing.Size(487, 230);
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel6.Visible = false;
            // 
            // vatCodeReferencesControl
            // 
            this.vatCodeReferencesControl.AutoSize = true;
            this.bm.SetBindingExpression(this.vatCodeReferencesControl, null);
            this.vatCodeReferencesControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.vatCodeReferencesControl.Dirty = false;
            this.vatCodeReferencesControl.DisableSaveOnNoAccess = true;
            this.vatCodeReferencesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vatCodeReferencesControl.Location = new System.Drawing.Point(0, 0);
            this.vatCodeReferencesControl.Name = "vatCodeReferencesControl";
            this.vatCodeReferencesControl.Size = new System.Drawing.Size(487, 230);
            this.vatCodeReferencesControl.TabIndex = 0;
            // 
            // panel5
            // 
            this.bm.SetBindingExpression(this.panel5, null);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 194);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(549, 5);
            this.panel5.TabIndex = 18;
            // 
            // VatControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.groupVatRefs);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.groupVatCodes);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupVatGroups);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.groupVatZones);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupDefaults);
            this.Controls.Add(this.panel2);
            this.Name = "VatControl";
            this.Size = new System.Drawing.Size(549, 534);
            ((System.ComponentModel.ISupportInitialize)(this.groupDefaults)).EndInit();
            this.groupDefaults.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesDocumentVatOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVatZones)).EndInit();
            this.groupVatZones.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatZonesControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVatGroups)).EndInit();
            this.groupVatGroups.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatGroupsControl)).EndInit();
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatZonesControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVatCodes)).EndInit();
            this.groupVatCodes.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatCodesControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVatRefs)).EndInit();
            this.groupVatRefs.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vatCodeReferencesControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		#region IView Members

		bool IControlView.Enabled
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
				this.UseWaitCursor = value;
			}
		}

		#endregion


		private void btnShowAdvancedVAT_Click(object sender, System.EventArgs e)
		{
			this.groupVatZones.Visible = true;
			this.groupVatGroups.Visible = true;
			this.groupVatCodes.Visible = true;
			this.groupVatRefs.Visible = true;

			groupDefaults.Expanded = true;
			btnShowAdvancedVAT.Enabled = false;
		}

		private void lnkVatExplainedFAQ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(Link.Get(Links.FaqVatSettings));
		}
	}
}
