// Stand-in for PerpetuumSoft.Reporting.Rendering (SharpShooter Reports render engine).
// The stand-in renders no template scripts: it copies the template's pages and then lists the
// data that the caller handed to the report manager (its data sources) as plain text lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using PerpetuumSoft.Framework.ComponentModel;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Rendering
{
    /// <summary>Callbacks of a render run (progress, errors, cancelling).</summary>
    public interface IRenderSite
    {
        event EventHandler CancelRender;

        void ProgressStart();

        void ProgressEnd();

        void ShowProgress(string state, string subState);

        void ShowError(Exception e);
    }

    /// <summary>Gives the graphics used to measure text in internal units.</summary>
    public interface IRenderEngine
    {
        Graphics GetGraphics();
    }

    /// <summary>Measures on a GDI+ surface whose page unit is the internal unit (1/300 inch).</summary>
    public class GdiRenderEngine : IRenderEngine
    {
        public Graphics GetGraphics()
        {
            var bitmap = new Bitmap(1, 1);
            var graphics = Graphics.FromImage(bitmap);
            graphics.PageUnit = GraphicsUnit.Document;
            return graphics;
        }
    }

    /// <summary>An error raised by a report script.</summary>
    [Serializable]
    public class ScriptException : Exception
    {
        public ScriptException()
        {
        }

        public ScriptException(string message)
            : base(message)
        {
        }

        public ScriptException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class ResolveSubReportEventArgs : EventArgs
    {
        public ResolveSubReportEventArgs(string templateName)
        {
            TemplateName = templateName;
        }

        public string TemplateName { get; private set; }

        /// <summary>The template the handler found for TemplateName.</summary>
        public Document Template { get; set; }
    }

    public delegate void ResolveSubReportEventHandler(object sender, ResolveSubReportEventArgs e);

    /// <summary>
    /// Turns a template plus data sources into a filled document. Template pages are copied as they
    /// are; every data source then gets a heading and one line per value, flowing over A4 pages.
    /// </summary>
    public class DocumentRenderer
    {
        private const double LineHeight = 55;
        private const int MaxCollectionItems = 500;

        private readonly ReportManager manager;
        private Document result;
        private Page currentPage;
        private double y;
        private bool cancelled;

        public DocumentRenderer(ReportManager manager)
        {
            this.manager = manager;
        }

        public Document Render(Document template, IRenderSite site)
        {
            if (template == null)
                throw new ArgumentNullException("template");
            EventHandler cancel = (sender, e) => cancelled = true;
            if (site != null)
            {
                site.CancelRender += cancel;
                site.ProgressStart();
            }
            try
            {
                result = new Document
                {
                    Name = template.Name,
                    Title = template.Title,
                    DocumentGuid = template.DocumentGuid,
                    StyleSheet = template.StyleSheet
                };
                foreach (Parameter parameter in template.Parameters)
                    result.Parameters.Add(parameter.Clone());
                if (manager != null)
                    manager.OnGetReportParameter(new GetReportParameterEventArgs(result.Parameters));

                foreach (Page page in template.Pages)
                {
                    if (site != null)
                        site.ShowProgress("Rendering", page.Name);
                    result.Pages.Add((Page)page.Clone());
                }

                if (manager != null && manager.DataSources != null && manager.DataSources.Count > 0)
                {
                    // The data continues on the last page of the template, below its lowest control.
                    if (result.Pages.Count > 0)
                        ContinueOn(result.Pages[result.Pages.Count - 1]);
                    else
                        NewPage();
                    AddLine(string.IsNullOrEmpty(template.Title) ? template.Name : template.Title, 14f, true);
                    foreach (ObjectPointer pointer in manager.DataSources)
                    {
                        if (cancelled)
                            break;
                        if (site != null)
                            site.ShowProgress("Rendering", pointer.Name);
                        WriteDataSource(pointer.Name, pointer.Value);
                    }
                }
                if (result.Pages.Count == 0)
                    result.Pages.Add(new Page());
                return result;
            }
            catch (Exception e)
            {
                if (site != null)
                    site.ShowError(e);
                throw;
            }
            finally
            {
                if (site != null)
                {
                    site.ProgressEnd();
                    site.CancelRender -= cancel;
                }
            }
        }

        private void ContinueOn(Page page)
        {
            currentPage = page;
            y = page.Margins.Top;
            foreach (ReportControl control in page.Controls)
            {
                if (control.Visible)
                    y = Math.Max(y, control.Location.Y + control.Size.Y);
            }
        }

        private void NewPage()
        {
            currentPage = new Page { Name = "Page" + (result.Pages.Count + 1) };
            result.Pages.Add(currentPage);
            y = currentPage.Margins.Top;
        }

        private void AddLine(string text, float fontSize, bool bold, double indent = 0)
        {
            // Long text is wrapped at spaces to the width of the page (Helvetica averages about
            // half the font size per character); line breaks in the text are kept.
            double pageWidth = (currentPage ?? new Page()).Size.X - 2 * 118 - indent;
            int maxChars = Math.Max(20, (int)(pageWidth / (fontSize * 0.5 * 300.0 / 72.0)));
            string[] paragraphs = (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            if (paragraphs.Length > 1 || paragraphs[0].Length > maxChars)
            {
                foreach (string paragraph in paragraphs)
                {
                    string rest = paragraph;
                    do
                    {
                        int cut = rest.Length <= maxChars ? rest.Length : rest.LastIndexOf(' ', maxChars);
                        if (cut <= 0)
                            cut = Math.Min(maxChars, rest.Length);
                        AddSingleLine(rest.Substring(0, cut), fontSize, bold, indent);
                        rest = rest.Substring(cut).TrimStart(' ');
                    }
                    while (rest.Length > 0);
                }
                return;
            }
            AddSingleLine(text, fontSize, bold, indent);
        }

        private void AddSingleLine(string text, float fontSize, bool bold, double indent)
        {
            if (currentPage == null || y + LineHeight > currentPage.Size.Y - currentPage.Margins.Bottom)
                NewPage();
            var page = currentPage;
            double width = page.Size.X - page.Margins.Left - page.Margins.Right - indent;
            var box = new DOM.TextBox
            {
                Name = "Line" + page.Controls.Count,
                Text = text ?? string.Empty,
                Font = new FontDescriptor("Arial", fontSize, bold ? FontStyle.Bold : FontStyle.Regular),
                Location = new Vector(page.Margins.Left + indent, y),
                Size = new Vector(width, LineHeight)
            };
            page.Controls.Add(box);
            y += fontSize > 11f ? LineHeight * 1.5 : LineHeight;
        }

        private void WriteDataSource(string name, object value)
        {
            AddLine(string.Empty, 10f, false);
            AddLine(name, 12f, true);
            if (value == null)
                return;
            var enumerable = value as IEnumerable;
            if (enumerable != null && !(value is string))
            {
                int count = 0;
                foreach (object item in enumerable)
                {
                    if (count++ >= MaxCollectionItems || cancelled)
                        break;
                    AddLine(DescribeInline(item), 9f, false, 40);
                }
                return;
            }
            AddLine(SafeToString(value), 10f, true);
            foreach (PropertyInfo property in GetDataProperties(value.GetType()))
            {
                object propertyValue;
                if (!TryGetValue(property, value, out propertyValue))
                    continue;
                var collection = propertyValue as IEnumerable;
                if (collection != null && !(propertyValue is string))
                {
                    var items = new List<object>();
                    try
                    {
                        foreach (object item in collection)
                        {
                            if (items.Count >= MaxCollectionItems)
                                break;
                            items.Add(item);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                    AddLine(property.Name + ": " + items.Count.ToString(CultureInfo.CurrentCulture), 10f, false);
                    foreach (object item in items)
                        AddLine(DescribeInline(item), 9f, false, 40);
                }
                else
                {
                    AddLine(property.Name + ": " + FormatValue(propertyValue), 10f, false);
                }
            }
        }

        /// <summary>One line for a list item: its text and its simple values.</summary>
        private static string DescribeInline(object item)
        {
            if (item == null)
                return string.Empty;
            if (IsSimple(item.GetType()))
                return FormatValue(item);
            var parts = new List<string> { SafeToString(item) };
            foreach (PropertyInfo property in GetDataProperties(item.GetType()))
            {
                if (!IsSimple(property.PropertyType))
                    continue;
                object propertyValue;
                if (!TryGetValue(property, item, out propertyValue) || propertyValue == null)
                    continue;
                string text = FormatValue(propertyValue);
                // a value that is already the item's own text is not repeated
                if (text.Length > 0 && text != parts[0])
                    parts.Add(property.Name + ": " + text);
            }
            return string.Join(" | ", parts.ToArray());
        }

        private static bool TryGetValue(PropertyInfo property, object target, out object value)
        {
            try
            {
                value = property.GetValue(target, null);
                return true;
            }
            catch
            {
                value = null;
                return false;
            }
        }

        private static string SafeToString(object value)
        {
            try
            {
                return value == null ? string.Empty : (value.ToString() ?? string.Empty);
            }
            catch
            {
                return value.GetType().Name;
            }
        }

        public static string FormatValue(object value)
        {
            if (value == null)
                return string.Empty;
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToShortDateString() : date.ToString(CultureInfo.CurrentCulture);
            }
            if (value is decimal)
                return ((decimal)value).ToString("#,##0.00##", CultureInfo.CurrentCulture);
            if (value is double || value is float)
                return Convert.ToDouble(value).ToString("#,##0.####", CultureInfo.CurrentCulture);
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : SafeToString(value);
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan);
        }

        /// <summary>
        /// Public readable properties declared by the data object's own classes (not by the
        /// framework base classes), in declaration order, base classes first.
        /// </summary>
        private static List<PropertyInfo> GetDataProperties(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                chain.Insert(0, t);
            var seen = new HashSet<string>();
            var list = new List<PropertyInfo>();
            foreach (Type t in chain)
            {
                if (IsFrameworkType(t) || t.Assembly.IsDynamic)
                    continue;
                foreach (PropertyInfo property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    MethodInfo getter = property.GetGetMethod();
                    if (getter == null || property.GetIndexParameters().Length > 0)
                        continue;
                    if (IsFrameworkType(getter.GetBaseDefinition().DeclaringType))
                        continue;
                    var browsable = (BrowsableAttribute)Attribute.GetCustomAttribute(property, typeof(BrowsableAttribute));
                    if (browsable != null && !browsable.Browsable)
                        continue;
                    if (!seen.Add(property.Name))
                        continue;
                    // Read through the most derived type so overrides of abstract properties are used.
                    PropertyInfo actual = type.GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance) ?? property;
                    list.Add(actual);
                }
            }
            return list;
        }

        private static bool IsFrameworkType(Type type)
        {
            if (type == null)
                return true;
            string assembly = type.Assembly.GetName().Name;
            string ns = type.Namespace ?? string.Empty;
            return type.Assembly == typeof(object).Assembly
                || ns.StartsWith("System", StringComparison.Ordinal)
                || ns.StartsWith("DataObjects", StringComparison.Ordinal)
                || assembly.StartsWith("DataObjects", StringComparison.Ordinal)
                || assembly.StartsWith("System", StringComparison.Ordinal)
                || assembly.StartsWith("PerpetuumSoft", StringComparison.Ordinal);
        }
    }
}
