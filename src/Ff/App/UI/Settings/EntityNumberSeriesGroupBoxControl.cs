/*
 * Wraps a number-series editor in an expandable group box docked at the top, and keeps this
 * control's client size equal to the group box plus padding, so expanding or collapsing it resizes
 * the host. Caption, Expanded and the inner controller pass straight through to the child
 * controls.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Infragistics.Win;
using Infragistics.Win.Misc;

#endregion

namespace Alrato.Ff.App.UI.Settings
{	
	public class EntityNumberSeriesGroupBoxControl : ControlBase
	{
		private IContainer components;
		private UltraExpandableGroupBox groupBox;
		private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
		private EntityNumberSeriesControl entityNumberSeriesControl1;

		public EntityNumberSeriesGroupBoxControl()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates groupBox; this sizes the host before
			// any SizeChanged event fires.
			UpdateSize();

			// Replaces the fixed designer text with the localized caption.
			groupBox.Text = Localization.Dialogs.NumberSeries;
		}

		private void groupBox_SizeChanged(object sender, EventArgs e)
		{
			UpdateSize();
		}

		private void UpdateSize()
		{
			// With the designer's 529x163 group box and Padding (0,5,0,0), the client size becomes
			// 529x168.
			ClientSize = new Size(groupBox.Size.Width +Padding.Horizontal, groupBox.Size.Height + Padding.Vertical);
		}

		public string Caption
		{			
			get { return groupBox.Text; }
			set { groupBox.Text = value; }
		}
			
		public Alrato.Ff.App.Logic.Settings.EntityNumberSeriesController InnerController
		{
			get
			{				
				return entityNumberSeriesControl1.Controller;
			}
		}
			
		/// <summary>
		/// Hidden keeps the designer from serializing the group box's settings through this
		/// property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExpandableGroupBox GroupBox
		{
			get { return groupBox; }
		}

		[DefaultValue(true)]
		public bool Expanded
		{
			get
			{
				return groupBox.Expanded;
			}

			set
			{
				groupBox.Expanded = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox = new UltraExpandableGroupBox();
			this.ultraExpandableGroupBoxPanel1 = new UltraExpandableGroupBoxPanel();
			this.entityNumberSeriesControl1 = new EntityNumberSeriesControl();
			((ISupportInitialize)(this.groupBox)).BeginInit();
			this.groupBox.SuspendLayout();
			this.ultraExpandableGroupBoxPanel1.SuspendLayout();
			((ISupportInitialize)(this.entityNumberSeriesControl1)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.bm.SetBindingExpression(this.groupBox, null);
			this.groupBox.Controls.Add(this.ultraExpandableGroupBoxPanel1);
			this.groupBox.Dock = DockStyle.Top;
			this.groupBox.ExpandedSize = new Size(529, 163);
			this.groupBox.Location = new Point(0, 5);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new Size(529, 163);
			this.groupBox.TabIndex = 0;
			this.groupBox.Text = "Number series";
			this.groupBox.SizeChanged += new EventHandler(this.groupBox_SizeChanged);
			// 
			// ultraExpandableGroupBoxPanel1
			// 
			this.bm.SetBindingExpression(this.ultraExpandableGroupBoxPanel1, null);
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.entityNumberSeriesControl1);
			this.ultraExpandableGroupBoxPanel1.Dock = DockStyle.Fill;
			this.ultraExpandableGroupBoxPanel1.Location = new Point(3, 19);
			this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
			this.ultraExpandableGroupBoxPanel1.Size = new Size(523, 141);
			this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
			// 
			// entityNumberSeriesControl1
			// 
			this.bm.SetBindingExpression(this.entityNumberSeriesControl1, null);
			this.entityNumberSeriesControl1.Cursor = Cursors.Default;
			this.entityNumberSeriesControl1.Dirty = false;
			this.entityNumberSeriesControl1.DisableSaveOnNoAccess = true;
			this.entityNumberSeriesControl1.Dock = DockStyle.Fill;
			this.entityNumberSeriesControl1.Location = new Point(0, 0);
			this.entityNumberSeriesControl1.MaximumSize = new Size(420, 0);
			this.entityNumberSeriesControl1.MinimumSize = new Size(200, 100);
			this.entityNumberSeriesControl1.Name = "entityNumberSeriesControl1";
			this.entityNumberSeriesControl1.Padding = new Padding(3);
			this.entityNumberSeriesControl1.Size = new Size(420, 141);
			this.entityNumberSeriesControl1.TabIndex = 0;
			// 
			// EntityNumberSeriesGroupBoxControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.groupBox);
			this.Name = "EntityNumberSeriesGroupBoxControl";
			this.Padding = new Padding(0, 5, 0, 0);
			this.Size = new Size(529, 325);
			((ISupportInitialize)(this.groupBox)).EndInit();
			this.groupBox.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
			((ISupportInitialize)(this.entityNumberSeriesControl1)).EndInit();
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
