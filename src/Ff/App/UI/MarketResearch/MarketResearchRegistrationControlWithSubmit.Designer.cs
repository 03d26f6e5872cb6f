using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.MarketResearch { 
	partial class MarketResearchRegistrationControlWithSubmit
    {
        #region Component Designer generated code
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.marketResearchHeaderControl1 = new MarketResearchHeaderControl();
			this.marketResearchQuestionsControl1 = new MarketResearchQuestionsControl();
			this.gdprConsentControl1 = new Alrato.Ff.App.UI.Gdpr.GdprConsentControl();
			this.submitButton = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.marketResearchHeaderControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.marketResearchQuestionsControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gdprConsentControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// marketResearchHeaderControl1
			// 
			this.marketResearchHeaderControl1.AutoSize = true;
			this.marketResearchHeaderControl1.BackColor = System.Drawing.Color.Transparent;
			this.marketResearchHeaderControl1.Cursor = System.Windows.Forms.Cursors.Default;
			this.marketResearchHeaderControl1.Dirty = false;
			this.marketResearchHeaderControl1.DisableSaveOnNoAccess = true;
			this.marketResearchHeaderControl1.Location = new System.Drawing.Point(2, 2);
			this.marketResearchHeaderControl1.Margin = new System.Windows.Forms.Padding(0);
			this.marketResearchHeaderControl1.Name = "marketResearchHeaderControl1";
			this.marketResearchHeaderControl1.Size = new System.Drawing.Size(513, 66);
			this.marketResearchHeaderControl1.TabIndex = 0;
			// 
			// marketResearchQuestionsControl1
			// 
			this.marketResearchQuestionsControl1.AutoSize = true;
			this.marketResearchQuestionsControl1.BackColor = System.Drawing.Color.Transparent;
			this.marketResearchQuestionsControl1.CompanyIndustry = "";
			this.marketResearchQuestionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
			this.marketResearchQuestionsControl1.Dirty = false;
			this.marketResearchQuestionsControl1.DisableSaveOnNoAccess = true;
			this.marketResearchQuestionsControl1.EmployeesUsingProgram = "";
			this.marketResearchQuestionsControl1.ExpectedMonthlyInvoices = "";
			this.marketResearchQuestionsControl1.Location = new System.Drawing.Point(-2, 73);
			this.marketResearchQuestionsControl1.Margin = new System.Windows.Forms.Padding(0);
			this.marketResearchQuestionsControl1.Name = "marketResearchQuestionsControl1";
			this.marketResearchQuestionsControl1.Size = new System.Drawing.Size(510, 106);
			this.marketResearchQuestionsControl1.TabIndex = 1;
			// 
			// gdprConsentControl1
			// 
			this.gdprConsentControl1.AutoSize = true;
			this.gdprConsentControl1.BackColor = System.Drawing.Color.Transparent;
			this.gdprConsentControl1.ConsentGiven = false;
			this.gdprConsentControl1.Cursor = System.Windows.Forms.Cursors.Default;
			this.gdprConsentControl1.Dirty = false;
			this.gdprConsentControl1.DisableSaveOnNoAccess = true;
			this.gdprConsentControl1.Location = new System.Drawing.Point(0, 178);
			this.gdprConsentControl1.Margin = new System.Windows.Forms.Padding(0);
			this.gdprConsentControl1.Name = "gdprConsentControl1";
			this.gdprConsentControl1.Size = new System.Drawing.Size(515, 45);
			this.gdprConsentControl1.TabIndex = 2;
			// 
			// submitButton
			// 
			this.submitButton.Location = new System.Drawing.Point(420, 227);
			this.submitButton.Name = "submitButton";
			this.submitButton.Size = new System.Drawing.Size(75, 23);
			this.submitButton.TabIndex = 4;
			this.submitButton.Text = "Submit";
			this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
			// 
			// MarketResearchRegistrationControlWithSubmit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.submitButton);
			this.Controls.Add(this.gdprConsentControl1);
			this.Controls.Add(this.marketResearchQuestionsControl1);
			this.Controls.Add(this.marketResearchHeaderControl1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "MarketResearchRegistrationControlWithSubmit";
			this.Size = new System.Drawing.Size(515, 273);
			((System.ComponentModel.ISupportInitialize)(this.marketResearchHeaderControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.marketResearchQuestionsControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gdprConsentControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		

        #endregion
		private IContainer components;
		private MarketResearchHeaderControl marketResearchHeaderControl1;
		private MarketResearchQuestionsControl marketResearchQuestionsControl1;
		private Gdpr.GdprConsentControl gdprConsentControl1;
		private Infragistics.Win.Misc.UltraButton submitButton;
	}
}
