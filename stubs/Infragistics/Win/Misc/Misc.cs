// Stand-in for Infragistics.Win.Misc (label, button, expandable group box, panel, popup control
// container, splitter), written from the project's callers on top of System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
    /// <summary>Label; its Appearance sets colours, font, alignment and image.</summary>
    public class UltraLabel : Label, ISupportInitialize
    {
        private Appearance appearance;
        public Appearance Appearance
        {
            get { if (appearance == null) Appearance = new Appearance(); return appearance; }
            set { appearance = value; if (value != null) { value.Changed += (s, e) => Apply(); Apply(); } }
        }
        private void Apply()
        {
            if (appearance == null) return;
            appearance.ApplyTo(this);
            TextAlign = appearance.GetTextAlign(TextAlign);
            var img = appearance.GetImage();
            if (img != null) { Image = img; ImageAlign = ContentAlignment.MiddleLeft; }
        }
        /// <summary>
        /// HotTrackAppearance is only stored here and is never applied when the mouse is over the
        /// label, unlike in Infragistics, where it styles the label while hot-tracked.
        /// </summary>
        public Appearance HotTrackAppearance { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        /// <summary>
        /// WrapText is only stored here and changes nothing in how the text is laid out, unlike in
        /// Infragistics, where false keeps the text on one line.
        /// </summary>
        public bool WrapText { get; set; } = true;
        public UIElementBorderStyle BorderStyleOuter { get; set; }
        public UIElementBorderStyle BorderStyleInner { get; set; }
        public Size ImageSize { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Button; its Appearance image is shown on the button.</summary>
    public class UltraButton : Button, ISupportInitialize
    {
        private Appearance appearance;
        public Appearance Appearance
        {
            get { if (appearance == null) Appearance = new Appearance(); return appearance; }
            set { appearance = value; if (value != null) { value.Changed += (s, e) => Apply(); Apply(); } }
        }
        private void Apply()
        {
            if (appearance == null) return;
            appearance.ApplyTo(this);
            var img = appearance.GetImage();
            if (img != null) { Image = img; TextImageRelation = TextImageRelation.ImageBeforeText; }
        }
        public Size ImageSize { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }
        /// <summary>
        /// ButtonStyle, like ShowFocusRect and ShowOutline above, is only stored; the button is
        /// still drawn as a plain Button whatever they hold, unlike in Infragistics, where they
        /// change its look.
        /// </summary>
        public UIElementButtonStyle ButtonStyle { get; set; }
        /// <summary>Space between the border and the content: Width left and right, Height top and bottom.</summary>
        public new Size Padding { get { return new Size(base.Padding.Left, base.Padding.Top); } set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); } }
        /// <summary>A disabled button is not clicked (a focused button that was disabled keeps the keyboard on Mono, and a space would click it).</summary>
        protected override void OnClick(EventArgs e) { if (Enabled) base.OnClick(e); }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum UIElementButtonStyle { Default, Flat, Button, Button3D, PopupBorderless, Borderless, WindowsVistaButton, Office2007RibbonButton }

    /// <summary>Group box that collapses to its caption; clicking the caption toggles Expanded.</summary>
    public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
    {
        private bool expanded = true; private Size expandedSize; private int initCount;
        public UltraExpandableGroupBox() { }
        public event CancelEventHandler ExpandedStateChanging;
        public event EventHandler ExpandedStateChanged;
        public Size ExpandedSize { get { return expandedSize.IsEmpty ? Size : expandedSize; } set { expandedSize = value; if (expanded && initCount == 0) Size = value; } }
        private int CollapsedHeight { get { return Font.Height + 8; } }
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                var ce = new CancelEventArgs();
                if (initCount == 0) { ExpandedStateChanging?.Invoke(this, ce); if (ce.Cancel) return; }
                if (!value && expanded && initCount == 0) expandedSize = Size;
                expanded = value;
                ApplyState();
                if (initCount == 0) ExpandedStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        private void ApplyState()
        {
            foreach (Control c in Controls) c.Visible = expanded;
            if (expanded) { if (!expandedSize.IsEmpty) Size = expandedSize; }
            else Height = CollapsedHeight;
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // the content panel fills the area under the caption
            if (e.Control is UltraExpandableGroupBoxPanel) e.Control.Dock = DockStyle.Fill;
            if (!expanded) e.Control.Visible = false;
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y <= CollapsedHeight) Expanded = !Expanded;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // expansion indicator before the caption
            var r = new Rectangle(Width - 16, 1, 10, 10);
            using (var pen = new Pen(ForeColor))
            {
                e.Graphics.DrawRectangle(pen, r);
                e.Graphics.DrawLine(pen, r.Left + 2, r.Top + 5, r.Right - 2, r.Top + 5);
                if (!expanded) e.Graphics.DrawLine(pen, r.Left + 5, r.Top + 2, r.Left + 5, r.Bottom - 2);
            }
        }
        /// <summary>
        /// Appearance, HeaderAppearance and ContentAreaAppearance are only stored and never applied
        /// to the box, unlike in Infragistics.
        /// </summary>
        public Appearance Appearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance ContentAreaAppearance { get; set; }
        public GroupBoxViewStyle ViewStyle { get; set; }
        /// <summary>
        /// HeaderPosition and ExpansionIndicator are only stored. The click test always uses the
        /// top strip, collapsing always shrinks the height, and the indicator is always drawn near
        /// the right edge, whereas Infragistics places and collapses by these settings.
        /// </summary>
        public GroupBoxHeaderPosition HeaderPosition { get; set; }
        public GroupBoxExpansionIndicator ExpansionIndicator { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        public UIElementBorderStyle HeaderBorderStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) ApplyState(); }
    }
    public enum GroupBoxViewStyle { Default, Standard, Office2003, Office2007, VisualStudio2005, XP }
    public enum GroupBoxHeaderPosition { Default, TopInsideBorder, TopOnBorder, BottomInsideBorder, BottomOnBorder, LeftInsideBorder, LeftOnBorder, RightInsideBorder, RightOnBorder }
    public enum GroupBoxExpansionIndicator { Default, None, Near, Far }

    /// <summary>Content panel of an expandable group box.</summary>
    public class UltraExpandableGroupBoxPanel : Panel { }

    /// <summary>Panel whose child controls go in its ClientArea.</summary>
    public class UltraPanel : Panel, ISupportInitialize
    {
        private readonly Panel clientArea = new Panel { Dock = DockStyle.Fill };
        public UltraPanel() { Controls.Add(clientArea); }
        public Panel ClientArea { get { return clientArea; } }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        public Appearance Appearance { get { return appearance; } set { appearance = value; appearance?.ApplyTo(this); } }
        private Appearance appearance;
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Shows a control as a drop-down popup at a screen point.</summary>
    public class UltraPopupControlContainer : Component
    {
        private PopupWindow window;
        public UltraPopupControlContainer() { }
        public UltraPopupControlContainer(IContainer container) { container?.Add(this); }
        public Control PopupControl { get; set; }
        public Size PreferredDropDownSize { get; set; }
        public bool IsDisplayed { get { return window != null && window.Visible; } }
        public event CancelEventHandler Opening;
        public event EventHandler Opened;
        public event EventHandler Closed;
        public void Show(Control owner, Point screenLocation)
        {
            if (PopupControl == null) return;
            var ce = new CancelEventArgs();
            Opening?.Invoke(this, ce);
            if (ce.Cancel) return;
            Close();
            var c = PopupControl;
            if (!PreferredDropDownSize.IsEmpty) c.Size = PreferredDropDownSize;
            var w = window = new PopupWindow(c, owner);
            w.FormClosed += (s, e) => { if (window == w) window = null; Closed?.Invoke(this, EventArgs.Empty); };
            w.Open(screenLocation);
            Opened?.Invoke(this, EventArgs.Empty);
        }
        public void Show(Control owner) { Show(owner, owner.PointToScreen(new Point(0, owner.Height))); }
        public void Show() { Show(null, Control.MousePosition); }
        public void Close() { window?.Close(); }
    }

    /// <summary>The window a popup's control drops down in: borderless, in the font of the control
    /// that opens it (so the control keeps its scale), owned by that control's form (where the
    /// control finds its form), sized to the control once laid out. It closes on a click into that
    /// form, on Escape and with the form; the control then goes back, hidden, to where it was.</summary>
    internal class PopupWindow : Form, IMessageFilter
    {
        private readonly Control control, home;
        private readonly Form ownerForm;

        internal PopupWindow(Control c, Control owner)
        {
            control = c;
            ownerForm = owner?.FindForm() ?? ActiveForm;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            Font = (owner ?? ownerForm)?.Font ?? Font;
            home = c.Parent;
            home?.Controls.Remove(c);
            c.Location = Point.Empty;
            c.Visible = true;
            // sized before the control comes in, so that its anchors keep it at its own size
            ClientSize = c.Size;
            Controls.Add(c);
            c.PerformLayout();
            ClientSize = c.Size;
            c.SizeChanged += Control_SizeChanged;
            if (ownerForm != null) ownerForm.VisibleChanged += Owner_VisibleChanged;
        }

        internal void Open(Point screenLocation)
        {
            var area = Screen.FromPoint(screenLocation).WorkingArea;
            Location = new Point(Math.Max(area.Left, Math.Min(screenLocation.X, area.Right - Width)), Math.Max(area.Top, Math.Min(screenLocation.Y, area.Bottom - Height)));
            Application.AddMessageFilter(this);
            Show(ownerForm);
        }

        private void Control_SizeChanged(object sender, EventArgs e) { ClientSize = control.Size; }
        private void Owner_VisibleChanged(object sender, EventArgs e) { if (!ownerForm.Visible) Close(); }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            const int WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204;
            if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN) && ownerForm != null && FromHandle(m.HWnd)?.FindForm() == ownerForm)
                BeginInvoke(new Action(() => { if (!IsDisposed) Close(); }));
            return false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) { e.Handled = true; Close(); }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Application.RemoveMessageFilter(this);
            control.SizeChanged -= Control_SizeChanged;
            if (ownerForm != null) ownerForm.VisibleChanged -= Owner_VisibleChanged;
            control.Visible = false;
            Controls.Remove(control);
            home?.Controls.Add(control);
            base.OnFormClosed(e);
        }
    }

    /// <summary>Splitter.</summary>
    public class UltraSplitter : Splitter
    {
        public int RestoreExtent { get; set; }
        /// <summary>
        /// Collapsed and RestoreExtent are only stored. Setting Collapsed neither hides nor resizes
        /// the neighbouring control here, as the Infragistics splitter does.
        /// </summary>
        public bool Collapsed { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        /// <summary>
        /// Appearance is only stored and never applied to the splitter.
        /// </summary>
        public Appearance Appearance { get; set; }
    }
}
