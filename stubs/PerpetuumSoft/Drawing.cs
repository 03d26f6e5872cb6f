// Stand-in helper of PerpetuumSoft SharpShooter Reports: draws a rendered page on a GDI+ surface
// (used by the print document and the viewer).
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Components
{
    public static class PageDrawer
    {
        /// <summary>Draws all visible text of the page; scale maps internal units to the surface's units.</summary>
        public static void Draw(Graphics graphics, Page page, float scale)
        {
            DrawControls(graphics, page, 0, 0, scale);
        }

        private static void DrawControls(Graphics graphics, ContainerControl container, double offsetX, double offsetY, float scale)
        {
            foreach (ReportControl control in container.Controls)
            {
                if (!control.Visible)
                    continue;
                double x = offsetX + control.Location.X;
                double y = offsetY + control.Location.Y;
                var box = control as DOM.TextBox;
                if (box != null && !string.IsNullOrEmpty(box.Text))
                {
                    var descriptor = box.Font ?? new Framework.Drawing.FontDescriptor();
                    // The descriptor's size is in points; the surface is scaled, so the size is
                    // given in surface units (1 pt = 300/72 internal units).
                    using (var font = new Font(descriptor.Name, (float)(descriptor.Size * 300.0 / 72.0 * scale), descriptor.Style, GraphicsUnit.World))
                    {
                        var rect = new RectangleF((float)(x * scale), (float)(y * scale), (float)(Math.Max(control.Size.X, 1) * scale), (float)(Math.Max(control.Size.Y, 1) * scale * 20));
                        graphics.DrawString(PlainText.From(box.Text), font, Brushes.Black, rect);
                    }
                }
                var inner = control as ContainerControl;
                if (inner != null)
                    DrawControls(graphics, inner, x, y, scale);
            }
        }
    }

    /// <summary>Turns the rich text of a text box (simple HTML) into plain lines.</summary>
    public static class PlainText
    {
        private static readonly Regex BreakTags = new Regex(@"<\s*br\s*/?\s*>|</\s*p\s*>", RegexOptions.IgnoreCase);
        private static readonly Regex Tags = new Regex(@"<[^>]*>");

        public static string From(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            string result = BreakTags.Replace(text, "\n");
            result = Tags.Replace(result, string.Empty);
            return result.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&nbsp;", " ").Replace("&quot;", "\"").Replace("&amp;", "&").Replace("\r\n", "\n");
        }
    }
}
