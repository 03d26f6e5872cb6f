/*
 * A WinForms control for registering a payment. It hosts a customer chooser, an account-entries
 * grid, date, amount and note inputs, and OK, Cancel and Clear Selected buttons. A
 * RegisterPaymentController, built in CreateController with this control as its view, reads and
 * writes the inputs through the Date, Amount and Note properties. It drives the two child controls
 * through their controllers. Button clicks and amount edits are forwarded to the controller, which
 * holds the logic.
 */
using System;
using System.Windows.Forms;
using Alrato.WinForms.Editors;
using Infragistics.Win.UltraWinEditors;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.UI.General;
using Infragistics.Win.Misc;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Journal
{
  public class RegisterPaymentControl : ControlBase, Logic.Journal.IRegisterPaymentView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public RegisterPaymentController Controller
    {
      // The cast throws InvalidCastException if the base class holds a controller of any other
      // type.
      get { return (RegisterPaymentController)base.Controller; }
    }

    /// <summary>
    /// Exposes the child control's own controller so the payment controller can work with the
    /// chooser directly.
    /// </summary>
    public Alrato.Ff.App.Logic.Shared.CustomerChooserController CustomerChooser
    {
      get { return this.customerChooserControl.Controller; }
    }

    public Alrato.Ff.App.Logic.Journal.AccountEntriesController AccountEntries
    {
      get { return this.accountEntriesControl.Controller; }
    }

    private General.CustomerChooserControl customerChooserControl;
    private AccountEntriesControl accountEntriesControl;
    private UltraButton btnCancel;
    private UltraButton btnOk;
    private Alrato.WinForms.Editors.WinfraNumericEditor numAmount;
    private UltraLabel amountLabel;
    private UltraLabel dateLabel;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor date;
    private System.Windows.Forms.Label descriptionLabel;

    public RegisterPaymentControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // The localized texts overwrite the designer's English defaults, so these lines must run
      // after InitializeComponent has created the labels and buttons.
      dateLabel.Text = Dialogs.Date + ":";
      amountLabel.Text = Dialogs.Amount + ":";
      descriptionLabel.Text = Dialogs.PaymentNote + ":";
      btnOk.Text = Dialogs.OkButton;
      btnCancel.Text = Dialogs.CancelButton;
      btnClearSelected.Text = Dialogs.ClearSelectedButton;
      SetDateFormat(date);
    }

    protected override Logic.ControlControllerBase CreateController()
    {
      return new RegisterPaymentController(this);
    }

    public decimal Amount
    {
      // The unboxing cast needs Value to be a boxed decimal, which matches NumericType.Decimal set
      // in InitializeComponent; a value of any other boxed type would throw.
      get { return (decimal)numAmount.Value; }
      set { numAmount.Value = value; }
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      Controller.OnOkClick();
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      // ParentForm is null while the control is not placed on a form, so the buttons are wired
      // only once it is shown inside one.
      if (this.Visible && this.ParentForm != null)
      {
        // With these set, Enter clicks OK and Escape clicks Cancel on the hosting form.
        this.ParentForm.AcceptButton = this.btnOk;
        this.ParentForm.CancelButton = this.btnCancel;
      }
      base.OnVisibleChanged(e);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      Controller.OnCancel();
    }

    public System.DateTime Date
    {
      get { return this.date.DateTime; }
      set { this.date.DateTime = value; }
    }

    public string Note
    {
      get { return this.tbNote.Text; }
      set { this.tbNote.Text = value; }
    }

    private Alrato.WinForms.Editors.WinfraTextEditor tbNote;

    /// <summary>
    /// Runs on each change of the editor's value so the controller can react to the new amount.
    /// </summary>
    private void numAmount_ValueChanged(object sender, EventArgs e)
    {
      Controller.OnAmountChanged();
    }

    /// <summary>
    /// Only editMask is applied; it replaces the designer's default mask on the amount editor.
    /// </summary>
    public void SetCurrencyFormat(string formatString, string editMask)
    {
      numAmount.MaskInput = editMask;
    }

    private UltraButton btnClearSelected;

    private void btnClearSelected_Click(object sender, EventArgs e)
    {
      Controller.OnClearSelectedEntries();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Owned components are released only on explicit disposal, not when called from a finalizer.
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.customerChooserControl = new Alrato.Ff.App.UI.General.CustomerChooserControl();
      this.accountEntriesControl = new Alrato.Ff.App.UI.Journal.AccountEntriesControl();
      this.btnCancel = new Infragistics.Win.Misc.UltraButton();
      this.btnOk = new Infragistics.Win.Misc.UltraButton();
      this.numAmount = new Alrato.WinForms.Editors.WinfraNumericEditor();
      this.amountLabel = new Infragistics.Win.Misc.UltraLabel();
      this.dateLabel = new Infragistics.Win.Misc.UltraLabel();
      this.date = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
      this.descriptionLabel = new System.Windows.Forms.Label();
      this.tbNote = new Alrato.WinForms.Editors.WinfraTextEditor();
      this.btnClearSelected = new Infragistics.Win.Misc.UltraButton();
      ((System.ComponentModel.ISupportInitialize)(this.customerChooserControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.accountEntriesControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numAmount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.date)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbNote)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // customerChooserControl
      // 
      this.customerChooserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.customerChooserControl.AutoSize = true;
      this.customerChooserControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(241)), ((System.Byte)(251)));
      this.bm.SetBindingExpression(this.customerChooserControl, null);
      this.customerChooserControl.Cursor = System.Windows.Forms.Cursors.Default;
      this.customerChooserControl.Dirty = false;
      this.customerChooserControl.DisableSaveOnNoAccess = true;
      this.customerChooserControl.Location = new System.Drawing.Point(3, 3);
      this.customerChooserControl.Name = "customerChooserControl";
      this.customerChooserControl.Size = new System.Drawing.Size(590, 24);
      this.customerChooserControl.TabIndex = 6;
      // 
      // accountEntriesControl
      // 
      this.accountEntriesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.accountEntriesControl.AutoSize = true;
      this.bm.SetBindingExpression(this.accountEntriesControl, null);
      this.accountEntriesControl.Cursor = System.Windows.Forms.Cursors.Default;
      this.accountEntriesControl.Dirty = false;
      this.accountEntriesControl.DisableSaveOnNoAccess = true;
      this.accountEntriesControl.From = null;
      this.accountEntriesControl.Location = new System.Drawing.Point(3, 106);
      this.accountEntriesControl.Name = "accountEntriesControl";
      this.accountEntriesControl.ShowToolbar = false;
      this.accountEntriesControl.Size = new System.Drawing.Size(590, 271);
      this.accountEntriesControl.TabIndex = 3;
      this.accountEntriesControl.To = null;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bm.SetBindingExpression(this.btnCancel, null);
      this.btnCancel.Location = new System.Drawing.Point(518, 383);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOk
      // 
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bm.SetBindingExpression(this.btnOk, null);
      this.btnOk.Location = new System.Drawing.Point(437, 383);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 4;
      this.btnOk.Text = "&OK";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // numAmount
      // 
      this.bm.SetBindingExpression(this.numAmount, null);
      this.numAmount.Location = new System.Drawing.Point(316, 33);
      this.numAmount.MaskInput = "{LOC}-nnn,nnn,nnn.nn";
      this.numAmount.Name = "numAmount";
      this.numAmount.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
      this.numAmount.PromptChar = ' ';
      this.numAmount.Size = new System.Drawing.Size(130, 21);
      this.numAmount.TabIndex = 1;
      this.numAmount.ValueChanged += new System.EventHandler(this.numAmount_ValueChanged);
      // 
      // amountLabel
      // 
      this.amountLabel.AutoSize = true;
      this.bm.SetBindingExpression(this.amountLabel, null);
      this.amountLabel.Location = new System.Drawing.Point(261, 33);
      this.amountLabel.Name = "amountLabel";
      this.amountLabel.Size = new System.Drawing.Size(46, 14);
      this.amountLabel.TabIndex = 5;
      this.amountLabel.Text = "Amount:";
      // 
      // dateLabel
      // 
      this.dateLabel.AutoSize = true;
      this.bm.SetBindingExpression(this.dateLabel, null);
      this.dateLabel.Location = new System.Drawing.Point(3, 33);
      this.dateLabel.Name = "dateLabel";
      this.dateLabel.Size = new System.Drawing.Size(31, 14);
      this.dateLabel.TabIndex = 6;
      this.dateLabel.Text = "Date:";
      // 
      // date
      // 
      this.bm.SetBindingExpression(this.date, null);
      this.date.Location = new System.Drawing.Point(57, 33);
      this.date.Name = "date";
      this.date.Size = new System.Drawing.Size(130, 21);
      this.date.TabIndex = 0;
      // 
      // descriptionLabel
      // 
      this.descriptionLabel.AutoSize = true;
      this.bm.SetBindingExpression(this.descriptionLabel, null);
      this.descriptionLabel.Location = new System.Drawing.Point(3, 63);
      this.descriptionLabel.Name = "descriptionLabel";
      this.descriptionLabel.Size = new System.Drawing.Size(60, 13);
      this.descriptionLabel.TabIndex = 7;
      this.descriptionLabel.Text = "Description";
      // 
      // tbNote
      // 
      this.bm.SetBindingExpression(this.tbNote, null);
      this.tbNote.Location = new System.Drawing.Point(3, 79);
      this.tbNote.Name = "tbNote";
      this.tbNote.Size = new System.Drawing.Size(590, 21);
      this.tbNote.DataReadOnly = false;
      this.tbNote.TabIndex = 2;
      // 
      // btnClearSelected
      // 
      this.btnClearSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnClearSelected.AutoSize = true;
      this.bm.SetBindingExpression(this.btnClearSelected, null);
      this.btnClearSelected.Location = new System.Drawing.Point(4, 382);
      this.btnClearSelected.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
      this.btnClearSelected.Name = "btnClearSelected";
      this.btnClearSelected.Size = new System.Drawing.Size(88, 24);
      this.btnClearSelected.TabIndex = 8;
      this.btnClearSelected.Text = "Clear Selected";
      this.btnClearSelected.Click += new System.EventHandler(this.btnClearSelected_Click);
      // 
      // RegisterPaymentControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.bm.SetBindingExpression(this, null);
      this.Controls.Add(this.btnClearSelected);
      this.Controls.Add(this.tbNote);
      this.Controls.Add(this.descriptionLabel);
      this.Controls.Add(this.date);
      this.Controls.Add(this.dateLabel);
      this.Controls.Add(this.amountLabel);
      this.Controls.Add(this.numAmount);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.accountEntriesControl);
      this.Controls.Add(this.customerChooserControl);
      this.Name = "RegisterPaymentControl";
      this.Size = new System.Drawing.Size(596, 409);
      ((System.ComponentModel.ISupportInitialize)(this.customerChooserControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.accountEntriesControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numAmount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.date)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbNote)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region IControlView Members

    /// <summary>
    /// The explicit interface members forward to the Control properties, so the controller can
    /// enable, show or set the wait cursor on the view without referring to WinForms types.
    /// </summary>
    bool Logic.IControlView.Enabled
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

    bool Logic.IView.Visible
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

    bool Logic.IView.UseWaitCursor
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
