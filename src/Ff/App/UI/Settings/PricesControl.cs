/*
 * A settings page that lays out two collapsible group boxes: a "Defaults" box holding sales
 * document price options and a "Price lists" box holding a price list list control, separated by
 * thin spacer panels. The constructor builds the layout and then swaps in localized captions. A
 * PricesController is attached through the CreateController override and exposed with its own type
 * by the Controller property. The IView and IControlView state properties pass straight through to
 * the base control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
    public class PricesControl : ControlBase, 
        IPricesView
    {
        // Declare field for memory management
        private IContainer components = null;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupPriceLists;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        /// <summary>
        /// panel3 and panel1 are 5-pixel spacers; with Top docking, panel3 sits at y=0,
        /// groupDefaults at 5, panel1 at 144 and groupPriceLists at 149.
        /// </summary>
        private System.Windows.Forms.Panel panel3;
        private Alrato.Ff.App.UI.General.PriceListListControl priceListListControl1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox groupDefaults;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private System.Windows.Forms.Panel panel1;
        private SalesDocumentPriceOptionsControl salesDocumentPriceOptionsControl1;

        public PricesControl()
        {
            // Must run first: it creates the group boxes and assigns English designer captions
            // that the next lines overwrite.
            this.InitializeComponent();

            // Localized text
            groupDefaults.Text = Dialogs.Defaults;
            groupPriceLists.Text = Dialogs.PriceLists;
        }

        // This override will cause the correct controller to be used.
        protected override ControlControllerBase CreateController()
        {
            // The controller gets this view as its argument.
            return new PricesController(this);
        }

        // This special method gives you a well-typed controller for less casts later on...
        public new PricesController Controller
        {
            // Throws InvalidCastException if base.Controller is not a PricesController.
            get { return (PricesController)base.Controller; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupPriceLists = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.priceListListControl1 = new Alrato.Ff.App.UI.General.PriceListListControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupDefaults = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.salesDocumentPriceOptionsControl1 = new Alrato.Ff.App.UI.Settings.SalesDocumentPriceOptionsControl();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.groupPriceLists)).BeginInit();
            this.groupPriceLists.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceListListControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDefaults)).BeginInit();
            this.groupDefaults.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesDocumentPriceOptionsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPriceLists
            // 
            this.bm.SetBindingExpression(this.groupPriceLists, null);
            this.groupPriceLists.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.groupPriceLists.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPriceLists.ExpandedSize = new System.Drawing.Size(769, 205);
            this.groupPriceLists.Location = new System.Drawing.Point(0, 149);
            this.groupPriceLists.Name = "groupPriceLists";
            this.groupPriceLists.Size = new System.Drawing.Size(769, 205);
            this.groupPriceLists.TabIndex = 8;
            this.groupPriceLists.Text = "Price lists";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel1, null);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.priceListListControl1);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(763, 183);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // priceListListControl1
            // 
            this.priceListListControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.priceListListControl1, null);
            this.priceListListControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.priceListListControl1.DeleteEnabled = true;
            this.priceListListControl1.Dirty = false;
            this.priceListListControl1.DisableSaveOnNoAccess = true;
            this.priceListListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceListListControl1.Location = new System.Drawing.Point(0, 0);
            this.priceListListControl1.Name = "priceListListControl1";
            this.priceListListControl1.Size = new System.Drawing.Size(763, 183);
            this.priceListListControl1.TabIndex = 0;
            // 
            // panel3
            // 
            this.bm.SetBindingExpression(this.panel3, null);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(769, 5);
            this.panel3.TabIndex = 9;
            // 
            // groupDefaults
            // 
            this.bm.SetBindingExpression(this.groupDefaults, null);
            this.groupDefaults.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.groupDefaults.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDefaults.ExpandedSize = new System.Drawing.Size(769, 139);
            this.groupDefaults.Location = new System.Drawing.Point(0, 5);
            this.groupDefaults.Name = "groupDefaults";
            this.groupDefaults.Size = new System.Drawing.Size(769, 139);
            this.groupDefaults.TabIndex = 10;
            this.groupDefaults.Text = "Defaults";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel2, null);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.salesDocumentPriceOptionsControl1);
            this.ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(763, 117);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            // 
            // salesDocumentPriceOptionsControl1
            // 
            this.salesDocumentPriceOptionsControl1.AutoSize = true;
            this.salesDocumentPriceOptionsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this.salesDocumentPriceOptionsControl1, null);
            this.salesDocumentPriceOptionsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.salesDocumentPriceOptionsControl1.Dirty = false;
            this.salesDocumentPriceOptionsControl1.DisableSaveOnNoAccess = true;
            this.salesDocumentPriceOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.salesDocumentPriceOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.salesDocumentPriceOptionsControl1.MaximumSize = new System.Drawing.Size(250, 0);
            this.salesDocumentPriceOptionsControl1.Name = "salesDocumentPriceOptionsControl1";
            this.salesDocumentPriceOptionsControl1.Size = new System.Drawing.Size(250, 117);
            this.salesDocumentPriceOptionsControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.bm.SetBindingExpression(this.panel1, null);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 144);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(769, 5);
            this.panel1.TabIndex = 11;
            // 
            // PricesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.groupPriceLists);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupDefaults);
            this.Controls.Add(this.panel3);
            this.Name = "PricesControl";
            this.Size = new System.Drawing.Size(769, 440);
            ((System.ComponentModel.ISupportInitialize)(this.groupPriceLists)).EndInit();
            this.groupPriceLists.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceListListControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDefaults)).EndInit();
            this.groupDefaults.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salesDocumentPriceOptionsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// These explicit implementations forward to the inherited Control members of the same
        /// name.
        /// </summary>
        bool IControlView.Enabled 
        { 
            get { return base.Enabled; } 
            set { base.Enabled = value; } 
        }
        bool IView.Visible 
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        bool IView.UseWaitCursor 
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }
    }

}
