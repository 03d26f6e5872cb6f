/*
 * Asks for one line of text and keeps it in Answer. OK and Enter copy the text box, Cancel clears
 * the answer, and each sets the hosting form's dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Api;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.General
{
    /// <summary>
    /// Asks for one line of text. The question is the caption of the window that hosts the box;
    /// Enter confirms, Cancel leaves the answer empty.
    /// </summary>
    public class QuestionBox : ControlBase, IQuestionBox
    {
        private TextBox txtAnswer;
        private Button btnOk;
        private Button btnCancel;
        private string answer = string.Empty;

        public QuestionBox()
        {
            InitializeComponent();

            // Replaces the fixed captions from InitializeComponent with localized ones, so it must
            // run after that call.
            btnOk.Text = Dialogs.OkButton;
            btnCancel.Text = Dialogs.CancelButton;
        }

        public string Answer
        {
            get { return answer; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            answer = txtAnswer.Text;
            // Needs the box to sit on a form, since ParentForm is read here directly.
            this.ParentForm.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            answer = string.Empty;
            this.ParentForm.DialogResult = DialogResult.Cancel;
        }

        private void txtAnswer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Stops Enter from going on to the text box once it has confirmed the answer.
                e.SuppressKeyPress = true;
                btnOk_Click(sender, e);
            }
        }

        private void InitializeComponent()
        {
            this.txtAnswer = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtAnswer
            // 
            this.txtAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAnswer.Location = new System.Drawing.Point(12, 12);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new System.Drawing.Size(296, 20);
            this.txtAnswer.TabIndex = 0;
            this.txtAnswer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAnswer_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(152, 44);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(233, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // QuestionBox
            // 
            this.AutoSize = false;
            this.Controls.Add(this.txtAnswer);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "QuestionBox";
            this.Size = new System.Drawing.Size(320, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
