// Stand-in for PerpetuumSoft.Reporting.View (SharpShooter Reports preview control): shows the pages
// of a prepared report slot; PageUp/PageDown and the mouse wheel change the page.
using System;
using System.Drawing;
using System.Windows.Forms;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.View
{
    public enum ViewMode
    {
        Document,
        PageWidth,
        WholePage
    }

    public class ReportViewer : UserControl
    {
        private ReportSlot source;
        private Document document;
        private int pageIndex;

        public ReportViewer()
        {
            DoubleBuffered = true;
            BackColor = SystemColors.AppWorkspace;
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>The slot whose prepared document is shown.</summary>
        public ReportSlot Source
        {
            get { return source; }
            set
            {
                source = value;
                document = value == null ? null : (value.PreparedDocument ?? value.RenderDocument(null));
                pageIndex = 0;
                Invalidate();
            }
        }

        public int PageCount
        {
            get { return document == null ? 0 : document.Pages.Count; }
        }

        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                pageIndex = Math.Max(0, Math.Min(value, Math.Max(0, PageCount - 1)));
                Invalidate();
            }
        }

        /// <summary>
        /// In this stub the Show flags, StringRegKey and ViewMode only store their values, and no
        /// toolbar is drawn. The SharpShooter viewer shows or hides its toolbar buttons by these
        /// flags. Here only ViewMode.WholePage changes the drawing (fit to the whole page); every
        /// other mode fits to the page width.
        /// </summary>
        public bool ShowContent { get; set; }
        public bool ShowDesigner { get; set; }
        public bool ShowExport { get; set; }
        public bool ShowOpen { get; set; }
        public bool ShowPrint { get; set; }
        public bool ShowRefresh { get; set; }
        public bool ShowSave { get; set; }
        public string StringRegKey { get; set; }
        public ViewMode ViewMode { get; set; }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.PageDown || keyData == Keys.PageUp || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageDown)
                PageIndex = pageIndex + 1;
            else if (e.KeyCode == Keys.PageUp)
                PageIndex = pageIndex - 1;
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            PageIndex = pageIndex + (e.Delta < 0 ? 1 : -1);
            base.OnMouseWheel(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document == null || document.Pages.Count == 0)
                return;
            Page page = document.Pages[pageIndex];
            const int border = 10;
            float scaleX = (float)((ClientSize.Width - 2 * border) / Math.Max(page.Size.X, 1));
            float scaleY = (float)((ClientSize.Height - 2 * border) / Math.Max(page.Size.Y, 1));
            float scale = ViewMode == ViewMode.WholePage ? Math.Min(scaleX, scaleY) : scaleX;
            if (scale <= 0)
                return;
            var graphics = e.Graphics;
            var state = graphics.Save();
            graphics.TranslateTransform(border, border);
            graphics.FillRectangle(Brushes.White, 0, 0, (float)(page.Size.X * scale), (float)(page.Size.Y * scale));
            graphics.DrawRectangle(Pens.Gray, 0, 0, (float)(page.Size.X * scale), (float)(page.Size.Y * scale));
            PageDrawer.Draw(graphics, page, scale);
            graphics.Restore(state);
            string footer = string.Format("{0} / {1}", pageIndex + 1, document.Pages.Count);
            graphics.DrawString(footer, Font, Brushes.Black, border, ClientSize.Height - border - Font.Height);
        }
    }
}
