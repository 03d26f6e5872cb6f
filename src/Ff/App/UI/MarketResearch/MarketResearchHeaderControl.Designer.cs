using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.MarketResearch
{
	partial class MarketResearchHeaderControl
	{
		#region Windows Form Designer generated code

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketResearchHeaderControl));
            this.informationLabel = new Alrato.WinForms.Editors.WinfraLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // informationLabel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.informationLabel.Appearance = appearance1;
            this.informationLabel.BackColorInternal = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this.informationLabel, null);
            this.informationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.informationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.informationLabel.Location = new System.Drawing.Point(0, 0);
            this.informationLabel.Margin = new System.Windows.Forms.Padding(6);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(940, 118);
            this.informationLabel.TabIndex = 54;
            this.informationLabel.Text = resources.GetString("informationLabel.Text");
            // 
            // MarketResearchHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.informationLabel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MarketResearchHeaderControl";
            this.Size = new System.Drawing.Size(940, 118);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private IContainer components;
		private WinfraLabel informationLabel;
	}
}
