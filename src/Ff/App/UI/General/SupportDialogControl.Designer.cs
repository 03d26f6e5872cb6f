namespace Alrato.Ff.App.UI.General
{
	partial class SupportDialogControl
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
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportDialogControl));
			this.lblFAQ = new System.Windows.Forms.Label();
			this.lnkFAQ = new System.Windows.Forms.LinkLabel();
			this.lblCallSupport = new System.Windows.Forms.Label();
			this.lblPhoneNumber = new System.Windows.Forms.Label();
			this.lblCallback = new System.Windows.Forms.Label();
			this.txtPhone = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.btnCallback = new Infragistics.Win.Misc.UltraButton();
			this.pnlFAQ = new System.Windows.Forms.Panel();
			this.pnlCallSupport = new System.Windows.Forms.FlowLayoutPanel();
			this.pnlCallback = new System.Windows.Forms.Panel();
			this.lblEmailSupport = new System.Windows.Forms.Label();
			this.lnkSupportEmail = new System.Windows.Forms.LinkLabel();
			this.pnlLaunchRemote = new System.Windows.Forms.FlowLayoutPanel();
			this.lblLaunchRemote = new System.Windows.Forms.Label();
			this.lnkLaunchRemote = new System.Windows.Forms.LinkLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.upbLogo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.txtPhone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
			this.pnlFAQ.SuspendLayout();
			this.pnlCallSupport.SuspendLayout();
			this.pnlCallback.SuspendLayout();
			this.pnlLaunchRemote.SuspendLayout();
			this.panel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFAQ
			// 
            this.bm.SetBindingExpression(this.lblFAQ, null);
			this.lblFAQ.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFAQ.Location = new System.Drawing.Point(3, 15);
			this.lblFAQ.Name = "lblFAQ";
			this.lblFAQ.Size = new System.Drawing.Size(494, 26);
			this.lblFAQ.TabIndex = 0;
			this.lblFAQ.Text = "Check our FAQ";
			// 
			// lnkFAQ
			// 
            this.bm.SetBindingExpression(this.lnkFAQ, null);
			this.lnkFAQ.AutoSize = true;
			this.lnkFAQ.Dock = System.Windows.Forms.DockStyle.Top;
			this.lnkFAQ.Location = new System.Drawing.Point(3, 41);
			this.lnkFAQ.Name = "lnkFAQ";
			this.lnkFAQ.Size = new System.Drawing.Size(55, 13);
			this.lnkFAQ.TabIndex = 1;
			this.lnkFAQ.TabStop = true;
			this.lnkFAQ.Text = "lnkToFAQ";
			this.lnkFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFAQ_LinkClicked);
			// 
			// lblCallSupport
			// 
            this.bm.SetBindingExpression(this.lblCallSupport, null);
			this.lblCallSupport.AutoSize = true;
			this.lblCallSupport.Location = new System.Drawing.Point(3, 3);
			this.lblCallSupport.Name = "lblCallSupport";
			this.lblCallSupport.Size = new System.Drawing.Size(189, 13);
			this.lblCallSupport.TabIndex = 2;
			this.lblCallSupport.Text = "You can also call our support agent on";
			// 
			// lblPhoneNumber
			// 
            this.bm.SetBindingExpression(this.lblPhoneNumber, null);
			this.lblPhoneNumber.AutoSize = true;
			this.lblPhoneNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPhoneNumber.Location = new System.Drawing.Point(195, 3);
			this.lblPhoneNumber.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lblPhoneNumber.Name = "lblPhoneNumber";
			this.lblPhoneNumber.Size = new System.Drawing.Size(64, 16);
			this.lblPhoneNumber.TabIndex = 3;
			this.lblPhoneNumber.Text = "+123456";
			// 
			// lblCallback
			// 
            this.bm.SetBindingExpression(this.lblCallback, null);
			this.lblCallback.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCallback.Location = new System.Drawing.Point(3, 15);
			this.lblCallback.Name = "lblCallback";
			this.lblCallback.Size = new System.Drawing.Size(494, 21);
			this.lblCallback.TabIndex = 4;
			this.lblCallback.Text = "Send us your phone";
			// 
			// txtPhone
			// 
            this.bm.SetBindingExpression(this.txtPhone, null);
			this.txtPhone.Location = new System.Drawing.Point(4, 39);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.NullText = "phone";
			appearance1.FontData.ItalicAsString = "True";
			appearance1.ForeColor = System.Drawing.Color.Gray;
			this.txtPhone.NullTextAppearance = appearance1;
			this.txtPhone.Size = new System.Drawing.Size(157, 21);
			this.txtPhone.TabIndex = 5;
			// 
			// txtName
			// 
            this.bm.SetBindingExpression(this.txtName, null);
			this.txtName.Location = new System.Drawing.Point(167, 39);
			this.txtName.Name = "txtName";
			this.txtName.NullText = "name";
			appearance2.FontData.ItalicAsString = "True";
			appearance2.ForeColor = System.Drawing.Color.Gray;
			this.txtName.NullTextAppearance = appearance2;
			this.txtName.Size = new System.Drawing.Size(165, 21);
			this.txtName.TabIndex = 6;
			// 
			// btnCallback
			// 
            this.bm.SetBindingExpression(this.btnCallback, null);
			this.btnCallback.Location = new System.Drawing.Point(338, 38);
			this.btnCallback.Name = "btnCallback";
			this.btnCallback.Size = new System.Drawing.Size(75, 23);
			this.btnCallback.TabIndex = 7;
			this.btnCallback.Text = "Send";
			this.btnCallback.Click += new System.EventHandler(this.btnCallback_Click);
			// 
			// pnlFAQ
			// 
            this.bm.SetBindingExpression(this.pnlFAQ, null);
			this.pnlFAQ.Controls.Add(this.lnkFAQ);
			this.pnlFAQ.Controls.Add(this.lblFAQ);
			this.pnlFAQ.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFAQ.Location = new System.Drawing.Point(0, 80);
			this.pnlFAQ.Name = "pnlFAQ";
			this.pnlFAQ.Padding = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this.pnlFAQ.Size = new System.Drawing.Size(500, 68);
			this.pnlFAQ.TabIndex = 1;
			// 
			// pnlCallSupport
			// 
            this.bm.SetBindingExpression(this.pnlCallSupport, null);
			this.pnlCallSupport.AutoSize = true;
			this.pnlCallSupport.Controls.Add(this.lblCallSupport);
			this.pnlCallSupport.Controls.Add(this.lblPhoneNumber);
			this.pnlCallSupport.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCallSupport.Location = new System.Drawing.Point(0, 148);
			this.pnlCallSupport.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
			this.pnlCallSupport.Name = "pnlCallSupport";
			this.pnlCallSupport.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.pnlCallSupport.Size = new System.Drawing.Size(500, 22);
			this.pnlCallSupport.TabIndex = 2;
			// 
			// pnlCallback
			// 
            this.bm.SetBindingExpression(this.pnlCallback, null);
			this.pnlCallback.AutoSize = true;
			this.pnlCallback.Controls.Add(this.btnCallback);
			this.pnlCallback.Controls.Add(this.lblCallback);
			this.pnlCallback.Controls.Add(this.txtName);
			this.pnlCallback.Controls.Add(this.txtPhone);
			this.pnlCallback.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCallback.Location = new System.Drawing.Point(0, 170);
			this.pnlCallback.Name = "pnlCallback";
			this.pnlCallback.Padding = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this.pnlCallback.Size = new System.Drawing.Size(500, 67);
			this.pnlCallback.TabIndex = 3;
			// 
			// lblEmailSupport
			// 
            this.bm.SetBindingExpression(this.lblEmailSupport, null);
			this.lblEmailSupport.AutoSize = true;
			this.lblEmailSupport.Location = new System.Drawing.Point(3, 3);
			this.lblEmailSupport.Name = "lblEmailSupport";
			this.lblEmailSupport.Size = new System.Drawing.Size(184, 13);
			this.lblEmailSupport.TabIndex = 2;
			this.lblEmailSupport.Text = "Ultimately, you can always email us at";
			// 
			// lnkSupportEmail
			// 
            this.bm.SetBindingExpression(this.lnkSupportEmail, null);
			this.lnkSupportEmail.AutoSize = true;
			this.lnkSupportEmail.Location = new System.Drawing.Point(190, 3);
			this.lnkSupportEmail.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lnkSupportEmail.Name = "lnkSupportEmail";
			this.lnkSupportEmail.Size = new System.Drawing.Size(150, 13);
			this.lnkSupportEmail.TabIndex = 4;
			this.lnkSupportEmail.TabStop = true;
			this.lnkSupportEmail.Text = "support@billing-desk.example";
			this.lnkSupportEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupportEmail_LinkClicked);
			// 
			// pnlLaunchRemote
			// 
            this.bm.SetBindingExpression(this.pnlLaunchRemote, null);
			this.pnlLaunchRemote.AutoSize = true;
			this.pnlLaunchRemote.Controls.Add(this.lblLaunchRemote);
			this.pnlLaunchRemote.Controls.Add(this.lnkLaunchRemote);
			this.pnlLaunchRemote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLaunchRemote.Location = new System.Drawing.Point(0, 256);
			this.pnlLaunchRemote.Name = "pnlLaunchRemote";
			this.pnlLaunchRemote.Padding = new System.Windows.Forms.Padding(0, 15, 3, 3);
			this.pnlLaunchRemote.Size = new System.Drawing.Size(500, 58);
			this.pnlLaunchRemote.TabIndex = 0;
			// 
			// lblLaunchRemote
			// 
            this.bm.SetBindingExpression(this.lblLaunchRemote, null);
			this.lblLaunchRemote.AutoSize = true;
			this.lblLaunchRemote.Location = new System.Drawing.Point(3, 15);
			this.lblLaunchRemote.Name = "lblLaunchRemote";
			this.lblLaunchRemote.Size = new System.Drawing.Size(74, 13);
			this.lblLaunchRemote.TabIndex = 0;
			this.lblLaunchRemote.Text = "launch remote";
			// 
			// lnkLaunchRemote
			// 
            this.bm.SetBindingExpression(this.lnkLaunchRemote, null);
			this.lnkLaunchRemote.AutoSize = true;
			this.lnkLaunchRemote.Location = new System.Drawing.Point(80, 15);
			this.lnkLaunchRemote.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lnkLaunchRemote.Name = "lnkLaunchRemote";
			this.lnkLaunchRemote.Size = new System.Drawing.Size(53, 13);
			this.lnkLaunchRemote.TabIndex = 1;
			this.lnkLaunchRemote.TabStop = true;
			this.lnkLaunchRemote.Text = "click here";
			this.lnkLaunchRemote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLaunchRemote_LinkClicked);
			// 
			// panel1
			// 
            this.bm.SetBindingExpression(this.panel1, null);
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Controls.Add(this.upbLogo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(500, 80);
			this.panel1.TabIndex = 4;
			// 
			// lblTitle
			// 
            this.bm.SetBindingExpression(this.lblTitle, null);
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(328, 80);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Galsarix Invoicing Support";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// upbLogo
			// 
            this.bm.SetBindingExpression(this.upbLogo, null);
			this.upbLogo.BorderShadowColor = System.Drawing.Color.Empty;
			this.upbLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.upbLogo.Image = ((object)(resources.GetObject("upbLogo.Image")));
			this.upbLogo.Location = new System.Drawing.Point(328, 0);
			this.upbLogo.Name = "upbLogo";
			this.upbLogo.Size = new System.Drawing.Size(172, 80);
			this.upbLogo.TabIndex = 1;
			// 
			// flowLayoutPanel1
			// 
            this.bm.SetBindingExpression(this.flowLayoutPanel1, null);
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.lblEmailSupport);
			this.flowLayoutPanel1.Controls.Add(this.lnkSupportEmail);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 237);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.flowLayoutPanel1.Size = new System.Drawing.Size(500, 19);
			this.flowLayoutPanel1.TabIndex = 5;
			// 
			// SupportDialogControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.pnlLaunchRemote);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.pnlCallback);
			this.Controls.Add(this.pnlCallSupport);
			this.Controls.Add(this.pnlFAQ);
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "SupportDialogControl";
			this.Size = new System.Drawing.Size(500, 314);
			((System.ComponentModel.ISupportInitialize)(this.txtPhone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
			this.pnlFAQ.ResumeLayout(false);
			this.pnlFAQ.PerformLayout();
			this.pnlCallSupport.ResumeLayout(false);
			this.pnlCallSupport.PerformLayout();
			this.pnlCallback.ResumeLayout(false);
			this.pnlCallback.PerformLayout();
			this.pnlLaunchRemote.ResumeLayout(false);
			this.pnlLaunchRemote.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #region AutoGenerated ControlView
        
        bool Logic.IControlView.Enabled {
            get { return this.Enabled; } 
            set { this.Enabled = value; } 
        }
        
        bool Logic.IView.Visible {
            get { return this.Visible; } 
            set { this.Visible = value; } 
        }
        
        bool Logic.IView.UseWaitCursor {
            get { return this.UseWaitCursor; } 
            set { this.UseWaitCursor = value; } 
        }
        #endregion
		#endregion

		private System.Windows.Forms.Label lblFAQ;
		private System.Windows.Forms.LinkLabel lnkFAQ;
		private System.Windows.Forms.Label lblCallSupport;
		private System.Windows.Forms.Label lblPhoneNumber;
		private System.Windows.Forms.Label lblCallback;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPhone;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtName;
		private Infragistics.Win.Misc.UltraButton btnCallback;
		private System.Windows.Forms.Panel pnlFAQ;
		private System.Windows.Forms.FlowLayoutPanel pnlCallSupport;
		private System.Windows.Forms.Panel pnlCallback;
		private System.Windows.Forms.FlowLayoutPanel pnlLaunchRemote;
		private System.Windows.Forms.Label lblLaunchRemote;
		private System.Windows.Forms.LinkLabel lnkLaunchRemote;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox upbLogo;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblEmailSupport;
		private System.Windows.Forms.LinkLabel lnkSupportEmail;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	}
}
