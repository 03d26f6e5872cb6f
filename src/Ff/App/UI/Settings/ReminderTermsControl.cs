/*
 * Settings screen for reminder terms: a list of terms sits beside an editor for the selected term.
 * InitializeComponent builds both child controls inside a split container, with the list in the
 * left panel and the editor in the right. CreateController attaches a ReminderTermsController to
 * this view. The List and Editor properties pass on the child controls' own controllers.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.UI.Settings {
	public class ReminderTermsControl : ControlBase, IReminderTermsView, IView 
	{
		private IContainer components;
		private ReminderTermsListControl listControl;
		private SplitContainer splitContainer1;
		private EditReminderTermsControl editReminderTermsControl1;

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ReminderTermsControl() {
            InitializeComponent();
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected override ControlControllerBase CreateController() {
			// Whatever this returns is what base.Controller holds, so the Controller property's
			// cast below relies on it staying a ReminderTermsController.
			return new ReminderTermsController(this);
		}
       
		public new ReminderTermsController Controller
		{
			// Narrows the base controller to its concrete type; the cast throws
			// InvalidCastException if base.Controller holds any other type.
			get { return (ReminderTermsController)base.Controller; }
		}

		public ReminderTermsListController List
		{
			// Valid only after InitializeComponent has run in the constructor, since listControl
			// is created there.
			get { return listControl.Controller; }
		}

		public EditReminderTermsController Editor
		{
			// Valid only after InitializeComponent has run, since editReminderTermsControl1 is
			// created there.
			get { return editReminderTermsControl1.Controller; }
		}

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected override void Dispose( bool disposing ) {
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        private void InitializeComponent()
		{
            this.listControl = new Alrato.Ff.App.UI.General.ReminderTermsListControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.editReminderTermsControl1 = new Alrato.Ff.App.UI.Settings.EditReminderTermsControl();
            ((System.ComponentModel.ISupportInitialize)(this.listControl)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editReminderTermsControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // listControl
            // 
            bm.SetBindingExpression(this.listControl, null);
            this.listControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.listControl.Dirty = false;
            this.listControl.DisableSaveOnNoAccess = true;
            this.listControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listControl.Location = new System.Drawing.Point( 0, 0 );
            this.listControl.Name = "listControl";
            this.listControl.Size = new System.Drawing.Size( 210, 498 );
            this.listControl.TabIndex = 0;
            // 
            // splitContainer1
            // 
            bm.SetBindingExpression(this.splitContainer1, null);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point( 0, 0 );
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            bm.SetBindingExpression(this.splitContainer1.Panel1, null);
            this.splitContainer1.Panel1.Controls.Add( this.listControl );
            // 
            // splitContainer1.Panel2
            // 
            bm.SetBindingExpression(this.splitContainer1.Panel2, null);
            this.splitContainer1.Panel2.Controls.Add( this.editReminderTermsControl1 );
            this.splitContainer1.Size = new System.Drawing.Size( 633, 498 );
            this.splitContainer1.SplitterDistance = 210;
            this.splitContainer1.TabIndex = 1;
            // 
            // editReminderTermsControl1
            // 
            this.editReminderTermsControl1.AutoScroll = true;
            this.editReminderTermsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            bm.SetBindingExpression(this.editReminderTermsControl1, null);
            this.editReminderTermsControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.editReminderTermsControl1.Dirty = false;
            this.editReminderTermsControl1.DisableSaveOnNoAccess = true;
            this.editReminderTermsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editReminderTermsControl1.Location = new System.Drawing.Point( 0, 0 );
            this.editReminderTermsControl1.MaximumSize = new System.Drawing.Size( 420, 0 );
            this.editReminderTermsControl1.Name = "editReminderTermsControl1";
            this.editReminderTermsControl1.Size = new System.Drawing.Size( 419, 498 );
            this.editReminderTermsControl1.TabIndex = 0;
            // 
            // ReminderTermsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            bm.SetBindingExpression(this, null);
            this.Controls.Add( this.splitContainer1 );
            this.Name = "ReminderTermsControl";
            this.Size = new System.Drawing.Size( 633, 498 );
            ((System.ComponentModel.ISupportInitialize)(this.listControl)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editReminderTermsControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

			
		}		
		#endregion

        /// <summary>
        /// These explicit interface members pass straight through to the control's own Enabled,
        /// Visible and UseWaitCursor, so reads and writes through the view interfaces act on this
        /// control.
        /// </summary>
        bool IControlView.Enabled {
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            get { return Enabled; }
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            set { Enabled = value; }
        }
        bool IView.Visible {
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            get { return Visible; }
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            set { Visible = value; }
        }
        bool IView.UseWaitCursor {
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            get { return UseWaitCursor; }
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            set { UseWaitCursor = value; }
        }
	}
}
