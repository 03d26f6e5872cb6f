namespace Alrato.Ff.App.UI
{
    partial class SelectDatabaseControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupCreateNewDb = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.btnBrowseCreate = new Infragistics.Win.Misc.UltraButton();
            this.tbCreatePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.newDatabaseLocationLabel = new Infragistics.Win.Misc.UltraLabel();
            this.groupUseExistingDb = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.existingLocationLabel = new Infragistics.Win.Misc.UltraLabel();
            this.btnBrowseOpen = new Infragistics.Win.Misc.UltraButton();
            this.tbLocatePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.introLabel = new Infragistics.Win.Misc.UltraLabel();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnkSelectDatabaseFAQ = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupCreateNewDb)).BeginInit();
            this.groupCreateNewDb.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCreatePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupUseExistingDb)).BeginInit();
            this.groupUseExistingDb.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLocatePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // groupCreateNewDb
            // 
            this.bm.SetBindingExpression(this.groupCreateNewDb, null);
            this.groupCreateNewDb.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.groupCreateNewDb.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupCreateNewDb.Expanded = false;
            this.groupCreateNewDb.ExpandedSize = new System.Drawing.Size(528, 100);
            this.groupCreateNewDb.Location = new System.Drawing.Point(10, 38);
            this.groupCreateNewDb.Name = "groupCreateNewDb";
            this.groupCreateNewDb.Size = new System.Drawing.Size(528, 21);
            this.groupCreateNewDb.TabIndex = 0;
            this.groupCreateNewDb.Text = "First time user - Click here";
            this.groupCreateNewDb.ExpandedStateChanged += new System.EventHandler(this.groupCreateNewDb_ExpandedStateChanged);
            this.groupCreateNewDb.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel1, null);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.btnBrowseCreate);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.tbCreatePath);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.newDatabaseLocationLabel);
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(522, 78);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // btnBrowseCreate
            // 
            this.btnBrowseCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.btnBrowseCreate, null);
            this.btnBrowseCreate.Location = new System.Drawing.Point(413, 37);
            this.btnBrowseCreate.Name = "btnBrowseCreate";
            this.btnBrowseCreate.Size = new System.Drawing.Size(106, 23);
            this.btnBrowseCreate.TabIndex = 3;
            this.btnBrowseCreate.Text = "&Browse";
            this.btnBrowseCreate.Click += new System.EventHandler(this.btnBrowseCreate_Click);
            // 
            // tbCreatePath
            // 
            this.tbCreatePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.tbCreatePath, null);
            this.tbCreatePath.Location = new System.Drawing.Point(3, 37);
            this.tbCreatePath.Name = "tbCreatePath";
            this.tbCreatePath.Size = new System.Drawing.Size(404, 21);
            this.tbCreatePath.TabIndex = 2;
            // 
            // newDatabaseLocationLabel
            // 
            this.newDatabaseLocationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.newDatabaseLocationLabel, null);
            this.newDatabaseLocationLabel.Location = new System.Drawing.Point(3, 14);
            this.newDatabaseLocationLabel.Name = "newDatabaseLocationLabel";
            this.newDatabaseLocationLabel.Size = new System.Drawing.Size(511, 17);
            this.newDatabaseLocationLabel.TabIndex = 1;
            this.newDatabaseLocationLabel.Text = "The database is created at the following location:";
            // 
            // groupUseExistingDb
            // 
            this.bm.SetBindingExpression(this.groupUseExistingDb, null);
            this.groupUseExistingDb.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.groupUseExistingDb.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupUseExistingDb.Expanded = false;
            this.groupUseExistingDb.ExpandedSize = new System.Drawing.Size(528, 100);
            this.groupUseExistingDb.Location = new System.Drawing.Point(10, 64);
            this.groupUseExistingDb.Name = "groupUseExistingDb";
            this.groupUseExistingDb.Size = new System.Drawing.Size(528, 21);
            this.groupUseExistingDb.TabIndex = 1;
            this.groupUseExistingDb.Text = "Open existing database - Click here";
            this.groupUseExistingDb.ExpandedStateChanged += new System.EventHandler(this.groupCreateNewDb_ExpandedStateChanged);
            this.groupUseExistingDb.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.group_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel2, null);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.existingLocationLabel);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.btnBrowseOpen);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.tbLocatePath);
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(522, 78);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // existingLocationLabel
            // 
            this.existingLocationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.existingLocationLabel, null);
            this.existingLocationLabel.Location = new System.Drawing.Point(3, 14);
            this.existingLocationLabel.Name = "existingLocationLabel";
            this.existingLocationLabel.Size = new System.Drawing.Size(511, 17);
            this.existingLocationLabel.TabIndex = 6;
            this.existingLocationLabel.Text = "Choose the path to the existing database:";
            // 
            // btnBrowseOpen
            // 
            this.btnBrowseOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.btnBrowseOpen, null);
            this.btnBrowseOpen.Location = new System.Drawing.Point(413, 34);
            this.btnBrowseOpen.Name = "btnBrowseOpen";
            this.btnBrowseOpen.Size = new System.Drawing.Size(106, 23);
            this.btnBrowseOpen.TabIndex = 5;
            this.btnBrowseOpen.Text = "&Browse";
            this.btnBrowseOpen.Click += new System.EventHandler(this.btnBrowseOpen_Click);
            // 
            // tbLocatePath
            // 
            this.tbLocatePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.tbLocatePath, null);
            this.tbLocatePath.Location = new System.Drawing.Point(3, 34);
            this.tbLocatePath.Name = "tbLocatePath";
            this.tbLocatePath.Size = new System.Drawing.Size(404, 21);
            this.tbLocatePath.TabIndex = 4;
            // 
            // introLabel
            // 
            this.bm.SetBindingExpression(this.introLabel, null);
            this.introLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.introLabel.Location = new System.Drawing.Point(10, 10);
            this.introLabel.Name = "introLabel";
            this.introLabel.Size = new System.Drawing.Size(528, 28);
            this.introLabel.TabIndex = 0;
            this.introLabel.Text = "All your data will be saved in a database file on your computer. Please choose an option:";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bm.SetBindingExpression(this.btnOk, null);
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(457, 178);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.bm.SetBindingExpression(this.panel1, null);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(528, 5);
            this.panel1.TabIndex = 7;
            // 
            // lnkSelectDatabaseFAQ
            // 
            this.lnkSelectDatabaseFAQ.AutoSize = true;
            this.bm.SetBindingExpression(this.lnkSelectDatabaseFAQ, null);
            this.lnkSelectDatabaseFAQ.Location = new System.Drawing.Point(13, 188);
            this.lnkSelectDatabaseFAQ.Name = "lnkSelectDatabaseFAQ";
            this.lnkSelectDatabaseFAQ.Size = new System.Drawing.Size(157, 13);
            this.lnkSelectDatabaseFAQ.TabIndex = 8;
            this.lnkSelectDatabaseFAQ.TabStop = true;
            this.lnkSelectDatabaseFAQ.Text = "Help on choosing the Database";
            this.lnkSelectDatabaseFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectDatabaseFAQ_LinkClicked);
            // 
            // SelectDatabaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.lnkSelectDatabaseFAQ);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupUseExistingDb);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupCreateNewDb);
            this.Controls.Add(this.introLabel);
            this.Name = "SelectDatabaseControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(548, 214);
            ((System.ComponentModel.ISupportInitialize)(this.groupCreateNewDb)).EndInit();
            this.groupCreateNewDb.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCreatePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupUseExistingDb)).EndInit();
            this.groupUseExistingDb.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLocatePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.Misc.UltraExpandableGroupBox groupCreateNewDb;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupUseExistingDb;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraLabel introLabel;
        private Infragistics.Win.Misc.UltraButton btnBrowseCreate;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCreatePath;
        private Infragistics.Win.Misc.UltraLabel existingLocationLabel;
        private Infragistics.Win.Misc.UltraButton btnBrowseOpen;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbLocatePath;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraLabel newDatabaseLocationLabel;
        private System.Windows.Forms.LinkLabel lnkSelectDatabaseFAQ;
    }
}
