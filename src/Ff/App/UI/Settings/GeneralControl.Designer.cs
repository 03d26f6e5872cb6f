using Alrato.Ff.App.UI.General;

namespace Alrato.Ff.App.UI.Settings
{
    partial class GeneralControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupUnits = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.unitListControl1 = new Alrato.Ff.App.UI.General.UnitListControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupEmailTemplates = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.emailTemplateControl1 = new Alrato.Ff.App.UI.Settings.EmailTemplateControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupEmailSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.emailSettingsControl1 = new Alrato.Ff.App.UI.Settings.EditEmailSettingsControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBackupSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.backupSettingsControl1 = new Alrato.Ff.App.UI.Settings.EditBackupSettingsControl();
            this.groupReopenInvoice = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.AllowReopeningOfClosedDocumentsControl1 = new Alrato.Ff.App.UI.Settings.AllowReopeningOfClosedDocumentsControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.allowReopeningOfClosedDocumentsControl2 = new Alrato.Ff.App.UI.Settings.AllowReopeningOfClosedDocumentsControl();
            this.groupCurrency = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel7 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.editCurrencySettingsControl1 = new Alrato.Ff.App.UI.Settings.EditCurrencySettingsControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.groupAttachments = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel8 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.editAttachmentsSettingsControl1 = new Alrato.Ff.App.UI.Settings.EditAttachmentsSettingsControl();
            this.groupCustomers = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel9 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.customerSettingsControl1 = new Alrato.Ff.App.UI.Settings.CustomerSettingsControl();
            this.panel8 = new System.Windows.Forms.Panel();
            this.groupOther = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel10 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.usBackDating = new Alrato.Ff.App.UI.Settings.EditUserSetting();
            this.usFilenamePattern = new Alrato.Ff.App.UI.Settings.EditUserSetting();
            this.panel9 = new System.Windows.Forms.Panel();
            this.pdfBackupSettingsGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel11 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.editPdfBackupSettingsControl1 = new Alrato.Ff.App.UI.Settings.EditPdfBackupSettingsControl();
            this.panel10 = new System.Windows.Forms.Panel();
            this.cloudBackupSettingsGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel12 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.editCloudBackupSettingsControl1 = new Alrato.Ff.App.UI.Settings.EditCloudBackupSettingsControl();
            this.panel11 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.groupUnits)).BeginInit();
            this.groupUnits.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unitListControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEmailTemplates)).BeginInit();
            this.groupEmailTemplates.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailTemplateControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEmailSettings)).BeginInit();
            this.groupEmailSettings.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBackupSettings)).BeginInit();
            this.groupBackupSettings.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupReopenInvoice)).BeginInit();
            this.groupReopenInvoice.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            this.ultraExpandableGroupBoxPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupCurrency)).BeginInit();
            this.groupCurrency.SuspendLayout();
            this.ultraExpandableGroupBoxPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editCurrencySettingsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupAttachments)).BeginInit();
            this.groupAttachments.SuspendLayout();
            this.ultraExpandableGroupBoxPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editAttachmentsSettingsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCustomers)).BeginInit();
            this.groupCustomers.SuspendLayout();
            this.ultraExpandableGroupBoxPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customerSettingsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOther)).BeginInit();
            this.groupOther.SuspendLayout();
            this.ultraExpandableGroupBoxPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdfBackupSettingsGroup)).BeginInit();
            this.pdfBackupSettingsGroup.SuspendLayout();
            this.ultraExpandableGroupBoxPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cloudBackupSettingsGroup)).BeginInit();
            this.cloudBackupSettingsGroup.SuspendLayout();
            this.ultraExpandableGroupBoxPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // groupUnits
            // 
            this.bm.SetBindingExpression(this.groupUnits, null);
            this.groupUnits.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.groupUnits.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupUnits.ExpandedSize = new System.Drawing.Size(735, 205);
            this.groupUnits.Location = new System.Drawing.Point(0, 5);
            this.groupUnits.Name = "groupUnits";
            this.groupUnits.Size = new System.Drawing.Size(735, 205);
            this.groupUnits.TabIndex = 8;
            this.groupUnits.Text = "Units";
            this.groupUnits.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel1, null);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.unitListControl1);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(729, 183);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // unitListControl1
            // 
            this.unitListControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.unitListControl1, null);
            this.unitListControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.unitListControl1.DeleteEnabled = false;
            this.unitListControl1.Dirty = false;
            this.unitListControl1.DisableSaveOnNoAccess = true;
            this.unitListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unitListControl1.Location = new System.Drawing.Point(0, 0);
            this.unitListControl1.Margin = new System.Windows.Forms.Padding(4);
            this.unitListControl1.Name = "unitListControl1";
            this.unitListControl1.Size = new System.Drawing.Size(729, 183);
            this.unitListControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.bm.SetBindingExpression(this.panel1, null);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(735, 5);
            this.panel1.TabIndex = 11;
            // 
            // panel2
            // 
            this.bm.SetBindingExpression(this.panel2, null);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 210);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(735, 5);
            this.panel2.TabIndex = 12;
            // 
            // groupEmailTemplates
            // 
            this.bm.SetBindingExpression(this.groupEmailTemplates, null);
            this.groupEmailTemplates.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.groupEmailTemplates.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupEmailTemplates.Expanded = false;
            this.groupEmailTemplates.ExpandedSize = new System.Drawing.Size(735, 372);
            this.groupEmailTemplates.Location = new System.Drawing.Point(0, 215);
            this.groupEmailTemplates.Name = "groupEmailTemplates";
            this.groupEmailTemplates.Size = new System.Drawing.Size(735, 21);
            this.groupEmailTemplates.TabIndex = 13;
            this.groupEmailTemplates.Text = "E-Mail Templates";
            this.groupEmailTemplates.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel2, null);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.emailTemplateControl1);
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(747, 365);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // emailTemplateControl1
            // 
            this.emailTemplateControl1.AutoSize = true;
            this.emailTemplateControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.emailTemplateControl1, null);
            this.emailTemplateControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.emailTemplateControl1.Dirty = false;
            this.emailTemplateControl1.DisableSaveOnNoAccess = true;
            this.emailTemplateControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emailTemplateControl1.Location = new System.Drawing.Point(0, 0);
            this.emailTemplateControl1.Margin = new System.Windows.Forms.Padding(4);
            this.emailTemplateControl1.Name = "emailTemplateControl1";
            this.emailTemplateControl1.Size = new System.Drawing.Size(747, 365);
            this.emailTemplateControl1.TabIndex = 0;
            // 
            // panel3
            // 
            this.bm.SetBindingExpression(this.panel3, null);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 236);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(735, 5);
            this.panel3.TabIndex = 15;
            // 
            // groupEmailSettings
            // 
            this.bm.SetBindingExpression(this.groupEmailSettings, null);
            this.groupEmailSettings.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.groupEmailSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupEmailSettings.Expanded = false;
            this.groupEmailSettings.ExpandedSize = new System.Drawing.Size(735, 114);
            this.groupEmailSettings.Location = new System.Drawing.Point(0, 241);
            this.groupEmailSettings.Name = "groupEmailSettings";
            this.groupEmailSettings.Size = new System.Drawing.Size(735, 21);
            this.groupEmailSettings.TabIndex = 16;
            this.groupEmailSettings.Text = "E-Mail Settings";
            this.groupEmailSettings.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel3, null);
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.emailSettingsControl1);
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(764, 104);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel3.Visible = false;
            // 
            // emailSettingsControl1
            // 
            this.emailSettingsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.emailSettingsControl1, null);
            this.emailSettingsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.emailSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emailSettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.emailSettingsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.emailSettingsControl1.Name = "emailSettingsControl1";
            this.emailSettingsControl1.Size = new System.Drawing.Size(764, 104);
            this.emailSettingsControl1.TabIndex = 0;
            // 
            // panel4
            // 
            this.bm.SetBindingExpression(this.panel4, null);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 262);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(735, 5);
            this.panel4.TabIndex = 17;
            // 
            // groupBackupSettings
            // 
            this.bm.SetBindingExpression(this.groupBackupSettings, null);
            this.groupBackupSettings.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            this.groupBackupSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBackupSettings.Expanded = false;
            this.groupBackupSettings.ExpandedSize = new System.Drawing.Size(735, 125);
            this.groupBackupSettings.Location = new System.Drawing.Point(0, 267);
            this.groupBackupSettings.Name = "groupBackupSettings";
            this.groupBackupSettings.Size = new System.Drawing.Size(735, 21);
            this.groupBackupSettings.TabIndex = 18;
            this.groupBackupSettings.Text = "Database Backup Settings (Local)";
            this.groupBackupSettings.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel4, null);
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.backupSettingsControl1);
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(729, 103);
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // backupSettingsControl1
            // 
            this.backupSettingsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.backupSettingsControl1, null);
            this.backupSettingsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.backupSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backupSettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.backupSettingsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.backupSettingsControl1.Name = "backupSettingsControl1";
            this.backupSettingsControl1.Size = new System.Drawing.Size(729, 103);
            this.backupSettingsControl1.TabIndex = 0;
            // 
            // groupReopenInvoice
            // 
            this.bm.SetBindingExpression(this.groupReopenInvoice, null);
            this.groupReopenInvoice.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.groupReopenInvoice.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupReopenInvoice.Expanded = false;
            this.groupReopenInvoice.ExpandedSize = new System.Drawing.Size(735, 268);
            this.groupReopenInvoice.Location = new System.Drawing.Point(0, 371);
            this.groupReopenInvoice.Name = "groupReopenInvoice";
            this.groupReopenInvoice.Size = new System.Drawing.Size(735, 21);
            this.groupReopenInvoice.TabIndex = 20;
            this.groupReopenInvoice.Text = "Allow Re-Opening of closed Documents";
            this.groupReopenInvoice.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel5, null);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.AllowReopeningOfClosedDocumentsControl1);
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(729, 196);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel5.Visible = false;
            // 
            // AllowReopeningOfClosedDocumentsControl1
            // 
            this.AllowReopeningOfClosedDocumentsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.AllowReopeningOfClosedDocumentsControl1, null);
            this.AllowReopeningOfClosedDocumentsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.AllowReopeningOfClosedDocumentsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AllowReopeningOfClosedDocumentsControl1.Location = new System.Drawing.Point(0, 0);
            this.AllowReopeningOfClosedDocumentsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.AllowReopeningOfClosedDocumentsControl1.Name = "AllowReopeningOfClosedDocumentsControl1";
            this.AllowReopeningOfClosedDocumentsControl1.Size = new System.Drawing.Size(729, 196);
            this.AllowReopeningOfClosedDocumentsControl1.TabIndex = 0;
            // 
            // panel5
            // 
            this.bm.SetBindingExpression(this.panel5, null);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 314);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(735, 5);
            this.panel5.TabIndex = 19;
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel6, null);
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.allowReopeningOfClosedDocumentsControl2);
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.Size = new System.Drawing.Size(764, 104);
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel6.Visible = false;
            // 
            // allowReopeningOfClosedDocumentsControl2
            // 
            this.allowReopeningOfClosedDocumentsControl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.allowReopeningOfClosedDocumentsControl2, null);
            this.allowReopeningOfClosedDocumentsControl2.Cursor = System.Windows.Forms.Cursors.Default;
            this.allowReopeningOfClosedDocumentsControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allowReopeningOfClosedDocumentsControl2.Location = new System.Drawing.Point(0, 0);
            this.allowReopeningOfClosedDocumentsControl2.Margin = new System.Windows.Forms.Padding(4);
            this.allowReopeningOfClosedDocumentsControl2.Name = "allowReopeningOfClosedDocumentsControl2";
            this.allowReopeningOfClosedDocumentsControl2.Size = new System.Drawing.Size(764, 104);
            this.allowReopeningOfClosedDocumentsControl2.TabIndex = 0;
            // 
            // groupCurrency
            // 
            this.bm.SetBindingExpression(this.groupCurrency, null);
            this.groupCurrency.Controls.Add(this.ultraExpandableGroupBoxPanel7);
            this.groupCurrency.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupCurrency.Expanded = false;
            this.groupCurrency.ExpandedSize = new System.Drawing.Size(735, 21);
            this.groupCurrency.Location = new System.Drawing.Point(0, 397);
            this.groupCurrency.Name = "groupCurrency";
            this.groupCurrency.Size = new System.Drawing.Size(735, 21);
            this.groupCurrency.TabIndex = 22;
            this.groupCurrency.Text = "Currency";
            this.groupCurrency.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel7, null);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.editCurrencySettingsControl1);
            this.ultraExpandableGroupBoxPanel7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            this.ultraExpandableGroupBoxPanel7.Size = new System.Drawing.Size(729, 0);
            this.ultraExpandableGroupBoxPanel7.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel7.Visible = false;
            // 
            // editCurrencySettingsControl1
            // 
            this.editCurrencySettingsControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.editCurrencySettingsControl1, null);
            this.editCurrencySettingsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.editCurrencySettingsControl1.Dirty = false;
            this.editCurrencySettingsControl1.DisableSaveOnNoAccess = true;
            this.editCurrencySettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editCurrencySettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.editCurrencySettingsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.editCurrencySettingsControl1.Name = "editCurrencySettingsControl1";
            this.editCurrencySettingsControl1.Size = new System.Drawing.Size(729, 0);
            this.editCurrencySettingsControl1.TabIndex = 0;
            // 
            // panel6
            // 
            this.bm.SetBindingExpression(this.panel6, null);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 366);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(735, 5);
            this.panel6.TabIndex = 21;
            // 
            // panel7
            // 
            this.bm.SetBindingExpression(this.panel7, null);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 392);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(735, 5);
            this.panel7.TabIndex = 23;
            // 
            // groupAttachments
            // 
            this.bm.SetBindingExpression(this.groupAttachments, null);
            this.groupAttachments.Controls.Add(this.ultraExpandableGroupBoxPanel8);
            this.groupAttachments.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupAttachments.Expanded = false;
            this.groupAttachments.ExpandedSize = new System.Drawing.Size(735, 197);
            this.groupAttachments.Location = new System.Drawing.Point(0, 345);
            this.groupAttachments.Name = "groupAttachments";
            this.groupAttachments.Size = new System.Drawing.Size(735, 21);
            this.groupAttachments.TabIndex = 24;
            this.groupAttachments.Text = "Attachments";
            this.groupAttachments.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel8, null);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.editAttachmentsSettingsControl1);
            this.ultraExpandableGroupBoxPanel8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            this.ultraExpandableGroupBoxPanel8.Size = new System.Drawing.Size(729, 0);
            this.ultraExpandableGroupBoxPanel8.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel8.Visible = false;
            // 
            // editAttachmentsSettingsControl1
            // 
            this.editAttachmentsSettingsControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.editAttachmentsSettingsControl1, null);
            this.editAttachmentsSettingsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.editAttachmentsSettingsControl1.Dirty = false;
            this.editAttachmentsSettingsControl1.DisableSaveOnNoAccess = true;
            this.editAttachmentsSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editAttachmentsSettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.editAttachmentsSettingsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.editAttachmentsSettingsControl1.Name = "editAttachmentsSettingsControl1";
            this.editAttachmentsSettingsControl1.Size = new System.Drawing.Size(729, 0);
            this.editAttachmentsSettingsControl1.TabIndex = 0;
            // 
            // groupCustomers
            // 
            this.bm.SetBindingExpression(this.groupCustomers, null);
            this.groupCustomers.Controls.Add(this.ultraExpandableGroupBoxPanel9);
            this.groupCustomers.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupCustomers.Expanded = false;
            this.groupCustomers.ExpandedSize = new System.Drawing.Size(735, 218);
            this.groupCustomers.Location = new System.Drawing.Point(0, 423);
            this.groupCustomers.Name = "groupCustomers";
            this.groupCustomers.Size = new System.Drawing.Size(735, 21);
            this.groupCustomers.TabIndex = 25;
            this.groupCustomers.Text = "Customers";
            this.groupCustomers.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel9
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel9, null);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.customerSettingsControl1);
            this.ultraExpandableGroupBoxPanel9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel9.Name = "ultraExpandableGroupBoxPanel9";
            this.ultraExpandableGroupBoxPanel9.Size = new System.Drawing.Size(729, 196);
            this.ultraExpandableGroupBoxPanel9.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel9.Visible = false;
            // 
            // customerSettingsControl1
            // 
            this.customerSettingsControl1.AutoSize = true;
            this.customerSettingsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.customerSettingsControl1, null);
            this.customerSettingsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.customerSettingsControl1.Dirty = false;
            this.customerSettingsControl1.DisableSaveOnNoAccess = true;
            this.customerSettingsControl1.Location = new System.Drawing.Point(3, 3);
            this.customerSettingsControl1.Margin = new System.Windows.Forms.Padding(4);
            this.customerSettingsControl1.Name = "customerSettingsControl1";
            this.customerSettingsControl1.Size = new System.Drawing.Size(477, 266);
            this.customerSettingsControl1.TabIndex = 0;
            // 
            // panel8
            // 
            this.bm.SetBindingExpression(this.panel8, null);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 418);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(735, 5);
            this.panel8.TabIndex = 26;
            // 
            // groupOther
            // 
            this.bm.SetBindingExpression(this.groupOther, null);
            this.groupOther.Controls.Add(this.ultraExpandableGroupBoxPanel10);
            this.groupOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupOther.Expanded = false;
            this.groupOther.ExpandedSize = new System.Drawing.Size(735, 140);
            this.groupOther.Location = new System.Drawing.Point(0, 449);
            this.groupOther.Name = "groupOther";
            this.groupOther.Size = new System.Drawing.Size(735, 21);
            this.groupOther.TabIndex = 27;
            this.groupOther.Text = "Other";
            this.groupOther.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel10
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel10, null);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.usBackDating);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.usFilenamePattern);
            this.ultraExpandableGroupBoxPanel10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel10.Name = "ultraExpandableGroupBoxPanel10";
            this.ultraExpandableGroupBoxPanel10.Size = new System.Drawing.Size(729, 98);
            this.ultraExpandableGroupBoxPanel10.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel10.Visible = false;
            // 
            // usBackDating
            // 
            this.bm.SetBindingExpression(this.usBackDating, null);
            this.usBackDating.Dock = System.Windows.Forms.DockStyle.Top;
            this.usBackDating.Margin = new System.Windows.Forms.Padding(4);
            this.usBackDating.Name = "usBackDating";
            this.usBackDating.Size = new System.Drawing.Size(513, 30);
            this.usBackDating.Source = "BackDatingDays";
            this.usBackDating.TabIndex = 1;
            // 
            // usFilenamePattern
            // 
            this.bm.SetBindingExpression(this.usFilenamePattern, null);
            this.usFilenamePattern.Dock = System.Windows.Forms.DockStyle.Top;
            this.usFilenamePattern.Margin = new System.Windows.Forms.Padding(4);
            this.usFilenamePattern.Name = "usFilenamePattern";
            this.usFilenamePattern.Size = new System.Drawing.Size(570, 30);
            this.usFilenamePattern.Source = "DocumentFileNamePattern";
            this.usFilenamePattern.TabIndex = 0;
            // 
            // panel9
            // 
            this.bm.SetBindingExpression(this.panel9, null);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 444);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(735, 5);
            this.panel9.TabIndex = 28;
            // 
            // pdfBackupSettingsGroup
            // 
            this.bm.SetBindingExpression(this.pdfBackupSettingsGroup, null);
            this.pdfBackupSettingsGroup.Controls.Add(this.ultraExpandableGroupBoxPanel11);
            this.pdfBackupSettingsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.pdfBackupSettingsGroup.Expanded = false;
            this.pdfBackupSettingsGroup.ExpandedSize = new System.Drawing.Size(735, 86);
            this.pdfBackupSettingsGroup.Location = new System.Drawing.Point(0, 319);
            this.pdfBackupSettingsGroup.Name = "pdfBackupSettingsGroup";
            this.pdfBackupSettingsGroup.Size = new System.Drawing.Size(735, 21);
            this.pdfBackupSettingsGroup.TabIndex = 29;
            this.pdfBackupSettingsGroup.Text = "PDF Backup Settings (Local)";
            // 
            // ultraExpandableGroupBoxPanel11
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel11, null);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.editPdfBackupSettingsControl1);
            this.ultraExpandableGroupBoxPanel11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel11.Name = "ultraExpandableGroupBoxPanel11";
            this.ultraExpandableGroupBoxPanel11.Size = new System.Drawing.Size(729, 64);
            this.ultraExpandableGroupBoxPanel11.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel11.Visible = false;
            // 
            // editPdfBackupSettingsControl1
            // 
            this.bm.SetBindingExpression(this.editPdfBackupSettingsControl1, null);
            this.editPdfBackupSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editPdfBackupSettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.editPdfBackupSettingsControl1.Margin = new System.Windows.Forms.Padding(2);
            this.editPdfBackupSettingsControl1.Name = "editPdfBackupSettingsControl1";
            this.editPdfBackupSettingsControl1.Size = new System.Drawing.Size(729, 64);
            this.editPdfBackupSettingsControl1.TabIndex = 0;
            // 
            // panel10
            // 
            this.bm.SetBindingExpression(this.panel10, null);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 340);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(735, 5);
            this.panel10.TabIndex = 30;
            // 
            // cloudBackupSettingsGroup
            // 
            this.bm.SetBindingExpression(this.cloudBackupSettingsGroup, null);
            this.cloudBackupSettingsGroup.Controls.Add(this.ultraExpandableGroupBoxPanel12);
            this.cloudBackupSettingsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.cloudBackupSettingsGroup.Expanded = false;
            this.cloudBackupSettingsGroup.ExpandedSize = new System.Drawing.Size(735, 51);
            this.cloudBackupSettingsGroup.Location = new System.Drawing.Point(0, 293);
            this.cloudBackupSettingsGroup.Name = "cloudBackupSettingsGroup";
            this.cloudBackupSettingsGroup.Size = new System.Drawing.Size(735, 21);
            this.cloudBackupSettingsGroup.TabIndex = 31;
            this.cloudBackupSettingsGroup.Text = "Cloud Backup Settings";
            // 
            // ultraExpandableGroupBoxPanel12
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel12, null);
            this.ultraExpandableGroupBoxPanel12.Controls.Add(this.editCloudBackupSettingsControl1);
            this.ultraExpandableGroupBoxPanel12.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel12.Name = "ultraExpandableGroupBoxPanel12";
            this.ultraExpandableGroupBoxPanel12.Size = new System.Drawing.Size(729, 29);
            this.ultraExpandableGroupBoxPanel12.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel12.Visible = false;
            // 
            // editCloudBackupSettingsControl1
            // 
            this.bm.SetBindingExpression(this.editCloudBackupSettingsControl1, null);
            this.editCloudBackupSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editCloudBackupSettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.editCloudBackupSettingsControl1.Margin = new System.Windows.Forms.Padding(2);
            this.editCloudBackupSettingsControl1.Name = "editCloudBackupSettingsControl1";
            this.editCloudBackupSettingsControl1.Size = new System.Drawing.Size(729, 29);
            this.editCloudBackupSettingsControl1.TabIndex = 0;
            // 
            // panel11
            // 
            this.bm.SetBindingExpression(this.panel11, null);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 288);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(735, 5);
            this.panel11.TabIndex = 32;
            // 
            // GeneralControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.groupOther);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.groupCustomers);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.groupCurrency);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.groupReopenInvoice);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.groupAttachments);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.pdfBackupSettingsGroup);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.cloudBackupSettingsGroup);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.groupBackupSettings);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.groupEmailSettings);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupEmailTemplates);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupUnits);
            this.Controls.Add(this.panel1);
            this.Name = "GeneralControl";
            this.Size = new System.Drawing.Size(735, 778);
            ((System.ComponentModel.ISupportInitialize)(this.groupUnits)).EndInit();
            this.groupUnits.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unitListControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEmailTemplates)).EndInit();
            this.groupEmailTemplates.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailTemplateControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEmailSettings)).EndInit();
            this.groupEmailSettings.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBackupSettings)).EndInit();
            this.groupBackupSettings.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupReopenInvoice)).EndInit();
            this.groupReopenInvoice.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupCurrency)).EndInit();
            this.groupCurrency.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editCurrencySettingsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupAttachments)).EndInit();
            this.groupAttachments.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editAttachmentsSettingsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCustomers)).EndInit();
            this.groupCustomers.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel9.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customerSettingsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOther)).EndInit();
            this.groupOther.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdfBackupSettingsGroup)).EndInit();
            this.pdfBackupSettingsGroup.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cloudBackupSettingsGroup)).EndInit();
            this.cloudBackupSettingsGroup.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
		private Infragistics.Win.Misc.UltraExpandableGroupBox groupUnits;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
		private UnitListControl unitListControl1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupEmailTemplates;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private EmailTemplateControl emailTemplateControl1;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupEmailSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private EditEmailSettingsControl emailSettingsControl1;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupBackupSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private EditBackupSettingsControl backupSettingsControl1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupReopenInvoice;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private AllowReopeningOfClosedDocumentsControl AllowReopeningOfClosedDocumentsControl1;
        private System.Windows.Forms.Panel panel5;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private AllowReopeningOfClosedDocumentsControl allowReopeningOfClosedDocumentsControl2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupCurrency;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
        private System.Windows.Forms.Panel panel6;
        private EditCurrencySettingsControl editCurrencySettingsControl1;
        private System.Windows.Forms.Panel panel7;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupAttachments;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private EditAttachmentsSettingsControl editAttachmentsSettingsControl1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupCustomers;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel9;
        private System.Windows.Forms.Panel panel8;
        private CustomerSettingsControl customerSettingsControl1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupOther;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel10;
        private EditUserSetting usFilenamePattern;
        private System.Windows.Forms.Panel panel9;
        private EditUserSetting usBackDating;
        private Infragistics.Win.Misc.UltraExpandableGroupBox pdfBackupSettingsGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel11;
        private EditPdfBackupSettingsControl editPdfBackupSettingsControl1;
        private System.Windows.Forms.Panel panel10;
        private Infragistics.Win.Misc.UltraExpandableGroupBox cloudBackupSettingsGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel12;
        private EditCloudBackupSettingsControl editCloudBackupSettingsControl1;
        private System.Windows.Forms.Panel panel11;
	}
}
