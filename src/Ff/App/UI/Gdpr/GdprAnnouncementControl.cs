/*
 * Shows a GDPR announcement in one label that fills the control, and exposes the control's
 * Enabled, Visible and UseWaitCursor through the IControlView and IView interfaces by passing each
 * straight to the base class.
 */
namespace Alrato.Ff.App.UI.Gdpr
{
	using System.Text;
	using System.Windows.Forms;
	using System.Drawing;

	using Alrato.Ff.App.Logic;
	using Alrato.Ff.App.Logic.Gdpr;
    using Alrato.Ff.Localization;

public class GdprAnnouncementControl : ControlBase, IGdprAnnouncementView
{
    private System.ComponentModel.IContainer components;
    private Infragistics.Win.Misc.UltraLabel gdprLbl;

    public GdprAnnouncementControl()
    {
        InitializeComponent();
        
        // Replaces the designer's resource text with the localized announcement; it has to come
        // after InitializeComponent, which is what creates the label.
        this.gdprLbl.Text = Dialogs.GdprConsentAnnouncment;
    }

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GdprAnnouncementControl));
        this.gdprLbl = new Infragistics.Win.Misc.UltraLabel();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // gdprLbl
        // 
        this.gdprLbl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gdprLbl.Location = new System.Drawing.Point(0, 0);
        this.gdprLbl.Margin = new System.Windows.Forms.Padding(6);
        this.gdprLbl.Name = "gdprLbl";
        this.gdprLbl.Size = new System.Drawing.Size(950, 362);
        this.gdprLbl.TabIndex = 51;
        this.gdprLbl.Text = resources.GetString("gdprLbl.Text");
        // 
        // GdprAnnouncementControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Transparent;
        this.Controls.Add(this.gdprLbl);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "GdprAnnouncementControl";
        this.Size = new System.Drawing.Size(950, 362);
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    #region IControlView Members

	bool Alrato.Ff.App.Logic.IControlView.Enabled
	{
		get
		{
			return base.Enabled;
		}
		set
		{
			base.Enabled = value;
		}
	}

	#endregion
	#region IView Members

	bool IView.Visible
	{
		get
		{
			return base.Visible;
		}
		set
		{
			base.Visible = value;
		}
	}

	bool IView.UseWaitCursor
	{
		get
		{
			return base.UseWaitCursor;
		}
		set
		{
			base.UseWaitCursor = value;
		}
	}
	#endregion

}
}
