namespace Alrato.Ff.App.UI.Settings {
    partial class EditBackupSettingsControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblBackupMode = new Infragistics.Win.Misc.UltraLabel();
            this.ddlBackupMode = new Alrato.Ff.App.UI.General.BackupModeDropdown();
            this.btnChangeBackupPath = new Infragistics.Win.Misc.UltraButton();
            this.txtBackupPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblBackupPath = new Infragistics.Win.Misc.UltraLabel();
            this.txtNumberOfBackups = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblBackupsToKeep = new Infragistics.Win.Misc.UltraLabel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlBackupMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackupPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumberOfBackups)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblBackupMode, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ddlBackupMode, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnChangeBackupPath, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBackupPath, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblBackupPath, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtNumberOfBackups, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblBackupsToKeep, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(633, 84);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // lblBackupMode
            // 
            this.lblBackupMode.AutoSize = true;
            this.lblBackupMode.Location = new System.Drawing.Point(2, 2);
            this.lblBackupMode.Margin = new System.Windows.Forms.Padding(2);
            this.lblBackupMode.MinimumSize = new System.Drawing.Size(73, 14);
            this.lblBackupMode.Name = "lblBackupMode";
            this.lblBackupMode.Size = new System.Drawing.Size(73, 14);
            this.lblBackupMode.TabIndex = 6;
            this.lblBackupMode.Text = "Backup Mode";
            // 
            // ddlBackupMode
            // 
            this.ddlBackupMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.ddlBackupMode.DataEnabled = true;
            this.ddlBackupMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ddlBackupMode.Location = new System.Drawing.Point(146, 3);
            this.ddlBackupMode.Name = "ddlBackupMode";
            this.ddlBackupMode.NoneSelectedText = "";
            this.ddlBackupMode.Nullable = false;
            this.ddlBackupMode.Size = new System.Drawing.Size(186, 21);
            this.ddlBackupMode.TabIndex = 0;
            this.ddlBackupMode.Text = "AlwaysAsk";
            // 
            // btnChangeBackupPath
            // 
            this.btnChangeBackupPath.Location = new System.Drawing.Point(302, 29);
            this.btnChangeBackupPath.Margin = new System.Windows.Forms.Padding(2);
            this.btnChangeBackupPath.Name = "btnChangeBackupPath";
            this.btnChangeBackupPath.Size = new System.Drawing.Size(75, 23);
            this.btnChangeBackupPath.TabIndex = 2;
            this.btnChangeBackupPath.Text = "Change";
            this.btnChangeBackupPath.Click += new System.EventHandler(this.btnChangeBackupPath_Click);
            // 
            // txtBackupPath
            // 
            this.txtBackupPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtBackupPath.Location = new System.Drawing.Point(145, 29);
            this.txtBackupPath.Margin = new System.Windows.Forms.Padding(2);
            this.txtBackupPath.Name = "txtBackupPath";
            this.txtBackupPath.Size = new System.Drawing.Size(188, 21);
            this.txtBackupPath.TabIndex = 1;
            this.txtBackupPath.Text = "Path..";
            // 
            // lblBackupPath
            // 
            this.lblBackupPath.AutoSize = true;
            this.lblBackupPath.Location = new System.Drawing.Point(2, 29);
            this.lblBackupPath.Margin = new System.Windows.Forms.Padding(2);
            this.lblBackupPath.MinimumSize = new System.Drawing.Size(86, 19);
            this.lblBackupPath.Name = "lblBackupPath";
            this.lblBackupPath.Size = new System.Drawing.Size(86, 19);
            this.lblBackupPath.TabIndex = 2;
            this.lblBackupPath.Text = "Backup Path";
            // 
            // txtNumberOfBackups
            // 
            this.txtNumberOfBackups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            appearance1.TextHAlignAsString = "Left";
            this.txtNumberOfBackups.Appearance = appearance1;
            this.txtNumberOfBackups.Location = new System.Drawing.Point(145, 56);
            this.txtNumberOfBackups.Margin = new System.Windows.Forms.Padding(2);
            this.txtNumberOfBackups.MaskInput = "nn";
            this.txtNumberOfBackups.MinValue = 0;
            this.txtNumberOfBackups.Name = "txtNumberOfBackups";
            this.txtNumberOfBackups.PromptChar = ' ';
            this.txtNumberOfBackups.Size = new System.Drawing.Size(188, 21);
            this.txtNumberOfBackups.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnRight;
            this.txtNumberOfBackups.TabIndex = 3;
            // 
            // lblBackupsToKeep
            // 
            this.lblBackupsToKeep.AutoSize = true;
            this.lblBackupsToKeep.Location = new System.Drawing.Point(2, 56);
            this.lblBackupsToKeep.Margin = new System.Windows.Forms.Padding(2);
            this.lblBackupsToKeep.MinimumSize = new System.Drawing.Size(105, 19);
            this.lblBackupsToKeep.Name = "lblBackupsToKeep";
            this.lblBackupsToKeep.Size = new System.Drawing.Size(139, 19);
            this.lblBackupsToKeep.TabIndex = 0;
            this.lblBackupsToKeep.Text = "Backups to keep";
            // 
            // EditBackupSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "EditBackupSettingsControl";
            this.Size = new System.Drawing.Size(633, 84);
            this.Load += new System.EventHandler(this.EditBackupSettingsControl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlBackupMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackupPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumberOfBackups)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel lblBackupsToKeep;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtNumberOfBackups;
        private Infragistics.Win.Misc.UltraLabel lblBackupPath;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBackupPath;
        private Infragistics.Win.Misc.UltraButton btnChangeBackupPath;
        private Alrato.Ff.App.UI.General.BackupModeDropdown ddlBackupMode;
        private Infragistics.Win.Misc.UltraLabel lblBackupMode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
