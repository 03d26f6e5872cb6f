/*
 * Shows a message with an optional system icon, a row of up to three buttons and a "don't show
 * again" check box, hosted as a control inside a parent form. The constructor fills the label,
 * picks the icon, captions and hides buttons by the requested MessageBoxButtons, then sizes the
 * control from the label's measured size. When the control loads, CenterButtons uses ButtonsWidth
 * to pad the button row evenly. Each button click sets the parent form's DialogResult. Callers
 * then read DismissThisMessage for the check box state.
 */
using Infragistics.Win.FormattedLinkLabel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Represents a custom Windows message box whose size is adjusted to the text it displays.
	/// </summary>
	/// <remarks>
	/// <para>The <see cref="DismissableMessageBox"/> constructor allows one to specify the text to display in the
	/// message box and the text of its "dismiss" check box. You can also specify the specific buttons to display for the message
	/// box, including Yes, No, OK and Cancel buttons. In addition, you can specify an icon for the message box 
	/// (none, error, question, warning or information).</para>
	/// </remarks>
	public class DismissableMessageBox : ControlBase, Logic.IView, Logic.IControlView, Logic.Journal.IDismissableMessageBox
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "LoadString")]
		static extern int LoadStringWin32(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

		[DllImport("kernel32", EntryPoint = "LoadLibrary")]
		static extern IntPtr LoadLibraryWin32(string lpFileName);

		// Mono on another system has no user32/kernel32: the captions are then the English ones
		// that user32 holds under the same ids.
		static readonly bool hasWin32 = Environment.OSVersion.Platform == PlatformID.Win32NT && Type.GetType("Mono.Runtime") == null;

		/// <summary>
		/// Without Win32 the handle is ignored and the buffer is cleared first, so an id other than
		/// the four listed leaves it empty and returns 0.
		/// </summary>
		static int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax)
		{
			if (hasWin32)
				return LoadStringWin32(hInstance, uID, lpBuffer, nBufferMax);
			lpBuffer.Length = 0;
			switch (uID)
			{
				case 800: lpBuffer.Append("OK"); break;
				case 801: lpBuffer.Append("Cancel"); break;
				case 805: lpBuffer.Append("&Yes"); break;
				case 806: lpBuffer.Append("&No"); break;
			}
			return lpBuffer.Length;
		}

		/// <summary>
		/// Yields IntPtr.Zero when Win32 is absent, which the LoadString fallback never reads.
		/// </summary>
		static IntPtr LoadLibrary(string lpFileName)
		{
			return hasWin32 ? LoadLibraryWin32(lpFileName) : IntPtr.Zero;
		}

        /// <summary>
        /// Constructor for the message box.
        /// </summary>
        /// <param name="text">Text to display in the message box.</param>
        /// <param name="checkBoxText">Text to display next to the dismiss check box.</param>
        /// <param name="buttons">MessageBoxButtons defining which options are available user to select.</param>
        /// <param name="icon">MessageBoxIcon defining which icon is displayed.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DismissableMessageBox(string text, string checkBoxText, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None)
		{
			InitializeComponent();
            
			// Set the message text
			lblMessage.Text = text;

			// The label's size is auto-size up for the text
			Size messageSize = lblMessage.Size;
			lblMessage.Dock = DockStyle.Fill;

			// Get the text for the OK, Cancel, Yes and No buttons
			System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
			IntPtr hUser32Dll = LoadLibrary(Environment.SystemDirectory+"\\User32.dll");

			// Set the icon
			IntPtr iconHandle = IntPtr.Zero;
			// Enum aliases share values, so Error and Stop match Hand, Warning matches Exclamation
			// and Asterisk matches Information. Any other value, None included, leaves the handle
			// zero and hides the picture.
			switch (icon)
			{
				case MessageBoxIcon.Hand: 
					iconHandle = System.Drawing.SystemIcons.Error.Handle;
                    break;
				case MessageBoxIcon.Question:
					iconHandle = System.Drawing.SystemIcons.Question.Handle;
                    break;
				case MessageBoxIcon.Exclamation:
					iconHandle = System.Drawing.SystemIcons.Exclamation.Handle;
                    break;
				case MessageBoxIcon.Information: 
					iconHandle = System.Drawing.SystemIcons.Information.Handle;
                    break;
			}

			if (iconHandle == IntPtr.Zero)
			{
				pictureBox1.Hide();
			}
			else
			{
				pictureBox1.Image = Bitmap.FromHicon(iconHandle);
			}

			// Use OK button only
			if (buttons == MessageBoxButtons.OK)
			{
				// Most common code number for OK is 800.
				LoadString(hUser32Dll, 800, sb, sb.Capacity);  
				btnOK.Text = sb.ToString();
				btnNo.Visible = false;
				btnCancel.Visible = false;
				btnOK.Focus();
			}
				// User OK and Cancel buttons
			else if (buttons == MessageBoxButtons.OKCancel)
			{
				LoadString(hUser32Dll, 800, sb, sb.Capacity);  
				btnOK.Text = sb.ToString();
				btnNo.Visible = false;
				LoadString(hUser32Dll, 801, sb, sb.Capacity);  
				btnCancel.Text = sb.ToString();
				btnCancel.Focus();
			}
				// User Yes and No Button
			else if (buttons == MessageBoxButtons.YesNo)
			{
				// Most common code number for YES is 805 and No is 806
				LoadString(hUser32Dll, 805, sb, sb.Capacity);  
				btnOK.Text = sb.ToString();
				LoadString(hUser32Dll, 806, sb, sb.Capacity);  
				btnNo.Text = sb.ToString();
				btnCancel.Visible = false;
				btnNo.Focus();
			}
				// User Yes No and Cancel buton
			else if (buttons == MessageBoxButtons.YesNoCancel)
			{
				// Most common code number for YES is 805 and No is 806
				LoadString(hUser32Dll, 805, sb, sb.Capacity);  
				btnOK.Text = sb.ToString();
				LoadString(hUser32Dll, 806, sb, sb.Capacity);  
				btnNo.Text = sb.ToString();
				LoadString(hUser32Dll, 801, sb, sb.Capacity);  
				btnCancel.Text = sb.ToString();
				btnCancel.Focus();
			}

			// Size the message box
			int messageBoxWidth = messageSize.Width;
			if (pictureBox1.Visible) messageBoxWidth += pictureBox1.Width;
            // Allow room for panel margins.
            messageBoxWidth = Math.Max(messageBoxWidth, ButtonsWidth) + 20;
            this.Size = new Size(messageBoxWidth, messageSize.Height + pnlButtons.Height + chkDismiss.Height + 20);

			lblMessage.Dock = DockStyle.Fill;
            this.chkDismiss.Text = checkBoxText;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DismissableMessageBox_Load(object sender, EventArgs e)
        {
			// Centring runs at load, after the constructor has hidden buttons and resized the
			// control, so the panel width reflects the final size.
			this.CenterButtons();
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
			// Setting a modal form's DialogResult closes it. Yes is returned when btnNo is
			// visible, which holds for YesNo and YesNoCancel, and OK otherwise.
			this.ParentForm.DialogResult = this.btnNo.Visible ? DialogResult.Yes : DialogResult.OK;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnNo_Click(object sender, EventArgs e)
		{
            this.ParentForm.DialogResult = DialogResult.No;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
		{
            this.ParentForm.DialogResult = DialogResult.Cancel;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CenterButtons()
        {
			// Integer division splits the free space between the two outer spacer columns. For
			// example, (298 - 162) / 2 = 68 pixels on each side.
			int spacer = ((this.pnlButtons.Width-this.ButtonsWidth) / 2);
            this.pnlButtons.ColumnStyles[0].Width = spacer;
            this.pnlButtons.ColumnStyles[4].Width = spacer;
        }

		/// <summary>
		/// Sums the width plus both horizontal margins of each visible button, with btnOK always
		/// counted. For example, if Margin.All is 3, two 75-wide buttons give 2 * (75 + 6) = 162.
		/// </summary>
		private int ButtonsWidth
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				int width = this.btnOK.Width + (btnOK.Margin.All * 2);
				if (this.btnNo.Visible) width += (btnNo.Width + (btnNo.Margin.All * 2));
				if (this.btnCancel.Visible) width += (btnCancel.Width + (btnCancel.Margin.All * 2));
				return width;
			}
		}

        /// <summary>
        /// Reports the check box state, meant to be read once the dialog has closed.
        /// </summary>
        public bool DismissThisMessage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.chkDismiss.Checked;
            }
        }
        
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout: the label and icon share a filling panel, and the buttons sit in a
		/// five-column table. Its outer absolute columns are spacers that CenterButtons overwrites,
		/// with OK, No and Cancel in columns 1 to 3.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			chkDismiss = new CheckBox();
			panel1 = new Panel();
			lblMessage = new UltraFormattedLinkLabel();
			pictureBox1 = new PictureBox();
			pnlButtons = new TableLayoutPanel();
			btnOK = new Infragistics.Win.Misc.UltraButton();
			btnCancel = new Infragistics.Win.Misc.UltraButton();
			btnNo = new Infragistics.Win.Misc.UltraButton();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
			pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			SuspendLayout();
			//
			// chkDismiss
			//
			chkDismiss.AutoSize = true;
			bm.SetBindingExpression(chkDismiss, null);
			chkDismiss.Dock = DockStyle.Bottom;
			chkDismiss.Location = new Point(0, 94);
			chkDismiss.Name = "chkDismiss";
			chkDismiss.Padding = new Padding(10, 0, 0, 5);
			chkDismiss.Size = new Size(298, 22);
			chkDismiss.TabIndex = 0;
			chkDismiss.Text = "Don't show again";
			chkDismiss.UseVisualStyleBackColor = true;
			//
			// panel1
			//
			bm.SetBindingExpression(panel1, null);
			panel1.Controls.Add(lblMessage);
			panel1.Controls.Add(pictureBox1);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(298, 63);
			panel1.TabIndex = 1;
			//
			// lblMessage
			//
			appearance1.FontData.BoldAsString = "False";
			appearance1.FontData.ItalicAsString = "False";
			appearance1.FontData.Name = "Microsoft Sans Serif";
			appearance1.FontData.SizeInPoints = 8.25F;
			appearance1.FontData.StrikeoutAsString = "False";
			appearance1.FontData.UnderlineAsString = "False";
			lblMessage.Appearance = appearance1;
			lblMessage.AutoSize = true;
			bm.SetBindingExpression(lblMessage, null);
			lblMessage.Location = new Point(51, 0);
			lblMessage.Name = "lblMessage";
			lblMessage.Padding = new Size(10, 10);
			lblMessage.Size = new Size(24, 21);
			lblMessage.TabIndex = 1;
			lblMessage.TabStop = true;
			lblMessage.Value = "";
			//
			// pictureBox1
			//
			bm.SetBindingExpression(pictureBox1, null);
			pictureBox1.Dock = DockStyle.Left;
			pictureBox1.Location = new Point(0, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(51, 63);
			pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			pictureBox1.TabIndex = 4;
			pictureBox1.TabStop = false;
			//
			// pnlButtons
			//
			bm.SetBindingExpression(pnlButtons, null);
			pnlButtons.ColumnCount = 5;
			pnlButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			pnlButtons.ColumnStyles.Add(new ColumnStyle());
			pnlButtons.ColumnStyles.Add(new ColumnStyle());
			pnlButtons.ColumnStyles.Add(new ColumnStyle());
			pnlButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			pnlButtons.Controls.Add(btnOK, 1, 0);
			pnlButtons.Controls.Add(btnCancel, 3, 0);
			pnlButtons.Controls.Add(btnNo, 2, 0);
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Location = new Point(0, 63);
			pnlButtons.Name = "pnlButtons";
			pnlButtons.RowCount = 1;
			pnlButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
			pnlButtons.Size = new Size(298, 31);
			pnlButtons.TabIndex = 2;
			//
			// btnOK
			//
			bm.SetBindingExpression(btnOK, null);
			btnOK.Location = new Point(23, 3);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 3;
			btnOK.Text = "OK";
			btnOK.Click += this.btnOK_Click;
			//
			// btnCancel
			//
			bm.SetBindingExpression(btnCancel, null);
			btnCancel.Location = new Point(185, 3);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 4;
			btnCancel.Text = "Cancel";
			btnCancel.Click += this.btnCancel_Click;
			//
			// btnNo
			//
			bm.SetBindingExpression(btnNo, null);
			btnNo.Location = new Point(104, 3);
			btnNo.Name = "btnNo";
			btnNo.Size = new Size(75, 23);
			btnNo.TabIndex = 5;
			btnNo.Text = "No";
			btnNo.Click += this.btnNo_Click;
			//
			// DismissableMessageBox
			//
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			bm.SetBindingExpression(this, null);
			Controls.Add(panel1);
			Controls.Add(pnlButtons);
			Controls.Add(chkDismiss);
			MinimumSize = new Size(200, 100);
			Name = "DismissableMessageBox";
			Size = new Size(298, 116);
			Load += this.DismissableMessageBox_Load;
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			ResumeLayout(false);
			PerformLayout();
        }
		#endregion

        /// <summary>
        /// Explicit interface members forward straight to the control's own Enabled, Visible and
        /// UseWaitCursor properties.
        /// </summary>
        bool Logic.IControlView.Enabled
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.Enabled;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.Enabled = value;
			}
		}

		bool Logic.IView.Visible
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.Visible;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.Visible = value;
			}
		}

		bool Logic.IView.UseWaitCursor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.UseWaitCursor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.UseWaitCursor = value;
			}
		}

		/// <summary>
		/// Disposed only when not null. InitializeComponent does not assign it.
		/// </summary>
		private IContainer components;
        private CheckBox chkDismiss;
        private Panel panel1;
        private TableLayoutPanel pnlButtons;
		private Infragistics.Win.Misc.UltraButton btnOK;
		private UltraFormattedLinkLabel lblMessage;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraButton btnNo;
        private PictureBox pictureBox1;
	}
}
