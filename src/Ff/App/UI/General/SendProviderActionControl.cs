/*
 * Shows a progress panel for sending vouchers through a SendProvider. The OK button is relabelled
 * as a send button, and an info button shows the provider's information. Setting Items sorts the
 * vouchers by number, merges consecutive same-type numbers into ranges and stores the result as
 * readable text. Init then shortens that text and appends it to Body, so Items must be set before
 * Init runs for the list to appear.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.App.Properties;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.General
{
    public class SendProviderActionControl : ProgressControl , ISendProviderActionView
    {
        #region >  Fields  <

        private Button btnAbout;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        private SendProvider sendProvider;
        private string _voucherNumbers;

        #endregion

        #region >  Constructors  <

        /// <summary>
        /// The About button is hidden when the provider has no ProviderInformation, so the click
        /// handler runs only when that information exists.
        /// </summary>
        public SendProviderActionControl(SendProvider sendProvider)
        {
            if (sendProvider == null)
            {
                throw new System.ArgumentNullException("sendProvider");
            }

            this.sendProvider = sendProvider;
            this.InitializeComponent();

            if (sendProvider.ProviderInformation == null)
            {
                this.btnAbout.Hide();
            }
            else
            {
                this.toolTip1.SetToolTip(this.btnAbout, sendProvider.ProviderInformation.Subject);
            }

            this.btnOK.Text = Dialogs.SendButton;
        }
        #endregion

        #region >  Designer  <

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAbout = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.bm.SetBindingExpression(this.pnlProgress, null);
            // 
            // pnlButtons
            // 
            this.bm.SetBindingExpression(this.pnlButtons, null);
            this.pnlButtons.Controls.Add(this.btnAbout);
            this.pnlButtons.Location = new System.Drawing.Point(20, 73);
            this.pnlButtons.Size = new System.Drawing.Size(319, 44);
            this.pnlButtons.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnAbout, 0);
            // 
            // btnClose
            // 
            this.bm.SetBindingExpression(this.btnClose, null);
            // 
            // btnOK
            // 
            this.bm.SetBindingExpression(this.btnOK, null);
            // 
            // btnAbout
            // 
            this.btnAbout.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAbout.BackgroundImage = Resources.info;
            this.btnAbout.BackgroundImageLayout = ImageLayout.Stretch;
            this.bm.SetBindingExpression(this.btnAbout, null);
            this.btnAbout.FlatAppearance.BorderSize = 0;
            this.btnAbout.FlatStyle = FlatStyle.Flat;
            this.btnAbout.Location = new System.Drawing.Point(289, 11);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(24, 24);
            this.btnAbout.TabIndex = 6;
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // SendProviderActionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.bm.SetBindingExpression(this, null);
            this.Name = "SendProviderActionControl";
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region >  Protected Methods  <

        /// <summary>
        /// Set initial Minimum and Maximum Values for all underlying progress bars.
        /// </summary>
        protected override void Init (int minimum, int maximum)
        {
            base.Init (minimum, maximum);

            string voucherNumberStr = _voucherNumbers;
            // A list longer than 80 characters is cut at the last comma within its first 80
            // characters and marked with " (++)", so the shown text ends on a whole range instead
            // of mid-number.
            if (_voucherNumbers != null && _voucherNumbers.Length > 80)
            {
                // Avoid hiding the end of the list if it is truncated
                // by the control too early
                voucherNumberStr = _voucherNumbers.Substring (0, _voucherNumbers.Substring (0, 80).LastIndexOf (','))
                                    + " (++)";
            }

            // A null or empty list leaves Body unchanged.
            if (!string.IsNullOrEmpty(_voucherNumbers))
            {
                Body += "<br/><br/>" + string.Format(Strings.ConfirmListOfDocumentsBeingProcessed, voucherNumberStr);
            }
        }
        #endregion

        #region >  Private Members <

        void btnAbout_Click(object sender, System.EventArgs e)
        {
            IApplicationMessageView appMessageView;
            // The view opens in its own window, and the out parameter supplies its controller.
            // That controller receives the provider's message before the window is shown, owned by
            // this controller's view.
            var  form = Controller.ShellController.BootStrapper.CreateViewInWindow<IApplicationMessageView>(out appMessageView);
            var controller = appMessageView.Controller;
            controller.LoadMessage(sendProvider.ProviderInformation);

            form.Text = sendProvider.ProviderInformation.Subject;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Show(Controller.View);
        }

        #endregion

        /// <summary>
        /// Holds one run of consecutive voucher numbers of a single type; To grows as the run is
        /// extended, while From stays fixed.
        /// </summary>
        private class NumberRange
        {
            public NumberRange(string voucherType, int from, int to)
            {
                RangeType = voucherType;
                From = from;
                To = to;
            }

            #region >  Properties  <
            public int From { get; private set; }
            public int To { get; set; }
            #endregion

            #region >  Public Methods  <

            /// <summary>
            /// A run of one number prints as "5", and a longer run as "1-3".
            /// </summary>
            public override string ToString()
            {
                if (From != To)
                {
                    return From + "-" + To;
                }
                return From.ToString();
            }

            #endregion

            public string RangeType;
        }

        #region >  Public Properties  <
        public List<Voucher> Items
        {
        	set 
            {
                ControlBase.ExecTransactionally(delegate
                {
                    // Make a range of voucher numbers
                    var ranges = new Stack<NumberRange>();
                    // The list is copied so that sorting does not reorder the caller's list.
                    // Sorting is by number only, so different voucher types can interleave.
                    var sideDict = new List<Voucher>(value);

                    sideDict.Sort((a, b) => a.Number.CompareTo(b.Number));

                    // An empty list clears the text, and returning here also avoids the Peek
                    // below, which would throw on an empty stack.
                    if (sideDict.Count == 0)
                    {
                        _voucherNumbers = string.Empty;
                        return;
                    }

                    foreach (var voucher in sideDict)
                    {
                        // A new range starts when the type changes or when the number is not one
                        // above the current range's end. For example, INV 1, 2, 3, 5 gives the
                        // ranges 1-3 and 5.
                        if (ranges.Count == 0 || ranges.Peek().RangeType != voucher.VoucherType ||
                            ranges.Peek().To + 1 != voucher.Number)
                        {
                            ranges.Push(new NumberRange(voucher.VoucherType, voucher.Number, voucher.Number));
                        }
                        else
                        {
                            ranges.Peek().To = voucher.Number;
                        }
                    }

                    // Make string from the voucher range 
                    string previousType = ranges.Peek().RangeType;

                    // Ranges come off the stack from the highest numbers down, so the text is
                    // built by prepending.
                    _voucherNumbers = ranges.Pop().ToString();

                    int index = 0;
                    while (ranges.Count > 0)
                    {
                        string rangeTypeStr = string.Empty;
                        if (ranges.Peek().RangeType != previousType)
                        {
                            rangeTypeStr = previousType + " ";
                            previousType = ranges.Peek().RangeType;
                        }
                        // The first prepend joins with the localized And string and later ones
                        // with commas. When the type changes, the later type's name is inserted
                        // before the later part. For example, INV 1-3 and INV 5 give "INV 1-3 And
                        // 5", while INV 1 and CRN 2 give "INV 1 And CRN 2".
                        _voucherNumbers = ranges.Pop() +
                                         (index++ == 0 ? string.Format(" {0} ", Strings.And) : ", ") + rangeTypeStr + _voucherNumbers;
                    }

                    // previousType now holds the type of the lowest range, which leads the text.
                    _voucherNumbers = previousType + " " + _voucherNumbers;

                });
        	}
        }
        #endregion

        #region > Interface members <

        /// <summary>
        /// Explicit interface members that forward to the control's own Enabled, Visible and
        /// UseWaitCursor properties.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        bool IView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return UseWaitCursor; }
            set { UseWaitCursor = value; }
        }
        #endregion
    }
}
