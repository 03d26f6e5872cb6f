// Stand-in for the template (de)serialisation of PerpetuumSoft SharpShooter Reports: the stand-in's
// own XML form of a document (pages, text boxes, containers, parameters, styles).
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Tools
{
    public static class ReportSerializer
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public static string Serialize(Document document)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("Document");
                writer.WriteAttributeString("Name", document.Name ?? string.Empty);
                if (document.Title != null)
                    writer.WriteAttributeString("Title", document.Title);
                writer.WriteAttributeString("Guid", document.DocumentGuid.ToString());
                writer.WriteStartElement("Parameters");
                foreach (Parameter parameter in document.Parameters)
                {
                    writer.WriteStartElement("Parameter");
                    writer.WriteAttributeString("Name", parameter.Name ?? string.Empty);
                    if (parameter.ParameterType != null)
                        writer.WriteAttributeString("Type", parameter.ParameterType);
                    var convertible = parameter.Value as IConvertible;
                    if (convertible != null)
                    {
                        writer.WriteAttributeString("ValueType", parameter.Value.GetType().FullName);
                        writer.WriteAttributeString("Value", convertible.ToString(Invariant));
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                if (document.StyleSheet != null)
                {
                    writer.WriteStartElement("StyleSheet");
                    writer.WriteAttributeString("Name", document.StyleSheet.Name ?? string.Empty);
                    foreach (var pair in document.StyleSheet.Styles)
                    {
                        writer.WriteStartElement("Style");
                        writer.WriteAttributeString("Name", pair.Key);
                        WriteFont(writer, pair.Value);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteStartElement("Pages");
                foreach (Page page in document.Pages)
                    WriteControl(writer, page);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return builder.ToString();
        }

        public static Document Deserialize(string text)
        {
            if (string.IsNullOrEmpty(text))
                throw new ArgumentNullException("text");
            var xml = new XmlDocument();
            xml.LoadXml(text);
            XmlElement root = xml.DocumentElement;
            if (root == null || root.Name != "Document")
                throw new FormatException("Not a report document.");
            var document = new Document { Name = root.GetAttribute("Name") };
            if (root.HasAttribute("Title"))
                document.Title = root.GetAttribute("Title");
            Guid guid;
            if (Guid.TryParse(root.GetAttribute("Guid"), out guid))
                document.DocumentGuid = guid;
            foreach (XmlNode node in root.ChildNodes)
            {
                var element = node as XmlElement;
                if (element == null)
                    continue;
                if (element.Name == "Parameters")
                {
                    foreach (XmlElement p in element.GetElementsByTagName("Parameter"))
                    {
                        var parameter = new Parameter { Name = p.GetAttribute("Name") };
                        if (p.HasAttribute("Type"))
                            parameter.ParameterType = p.GetAttribute("Type");
                        if (p.HasAttribute("Value"))
                        {
                            Type valueType = Type.GetType(p.GetAttribute("ValueType"), false) ?? typeof(string);
                            parameter.Value = valueType.IsEnum
                                ? Enum.Parse(valueType, p.GetAttribute("Value"))
                                : Convert.ChangeType(p.GetAttribute("Value"), valueType, Invariant);
                        }
                        document.Parameters.Add(parameter);
                    }
                }
                else if (element.Name == "StyleSheet")
                {
                    var styleSheet = new StyleSheet { Name = element.GetAttribute("Name") };
                    foreach (XmlElement s in element.GetElementsByTagName("Style"))
                        styleSheet.Styles[s.GetAttribute("Name")] = ReadFont(s);
                    document.StyleSheet = styleSheet;
                }
                else if (element.Name == "Pages")
                {
                    foreach (XmlNode pageNode in element.ChildNodes)
                    {
                        var pageElement = pageNode as XmlElement;
                        if (pageElement != null && pageElement.Name == "Page")
                            document.Pages.Add((Page)ReadControl(pageElement));
                    }
                }
            }
            return document;
        }

        private static void WriteControl(XmlWriter writer, ReportControl control)
        {
            string kind = control is Page ? "Page" : control is DOM.TextBox ? "TextBox" : control is ContainerControl ? "Container" : null;
            if (kind == null)
                return;
            writer.WriteStartElement(kind);
            writer.WriteAttributeString("Name", control.Name ?? string.Empty);
            writer.WriteAttributeString("X", control.Location.X.ToString("R", Invariant));
            writer.WriteAttributeString("Y", control.Location.Y.ToString("R", Invariant));
            writer.WriteAttributeString("Width", control.Size.X.ToString("R", Invariant));
            writer.WriteAttributeString("Height", control.Size.Y.ToString("R", Invariant));
            if (!control.Visible)
                writer.WriteAttributeString("Visible", "false");
            var page = control as Page;
            if (page != null && page.Margins != null)
            {
                writer.WriteAttributeString("Margins", string.Format(Invariant, "{0};{1};{2};{3}",
                    page.Margins.Left, page.Margins.Right, page.Margins.Top, page.Margins.Bottom));
            }
            var box = control as DOM.TextBox;
            if (box != null)
            {
                WriteFont(writer, box.Font);
                writer.WriteElementString("Text", box.Text ?? string.Empty);
            }
            if (!string.IsNullOrEmpty(control.GenerateScript))
                writer.WriteElementString("GenerateScript", control.GenerateScript);
            var container = control as ContainerControl;
            if (container != null)
            {
                foreach (ReportControl child in container.Controls)
                    WriteControl(writer, child);
            }
            writer.WriteEndElement();
        }

        private static ReportControl ReadControl(XmlElement element)
        {
            ReportControl control;
            switch (element.Name)
            {
                case "Page": control = new Page(); break;
                case "TextBox": control = new DOM.TextBox(); break;
                case "Container": control = new ContainerControl(); break;
                default: return null;
            }
            control.Name = element.GetAttribute("Name");
            control.Location = new Vector(ReadDouble(element, "X"), ReadDouble(element, "Y"));
            control.Size = new Vector(ReadDouble(element, "Width"), ReadDouble(element, "Height"));
            control.Visible = element.GetAttribute("Visible") != "false";
            var page = control as Page;
            if (page != null && element.HasAttribute("Margins"))
            {
                string[] parts = element.GetAttribute("Margins").Split(';');
                page.Margins = new Margins(double.Parse(parts[0], Invariant), double.Parse(parts[1], Invariant),
                    double.Parse(parts[2], Invariant), double.Parse(parts[3], Invariant));
            }
            var box = control as DOM.TextBox;
            if (box != null)
                box.Font = ReadFont(element);
            foreach (XmlNode node in element.ChildNodes)
            {
                var child = node as XmlElement;
                if (child == null)
                    continue;
                if (child.Name == "Text" && box != null)
                    box.Text = child.InnerText;
                else if (child.Name == "GenerateScript")
                    control.GenerateScript = child.InnerText;
                else if (control is ContainerControl)
                {
                    ReportControl inner = ReadControl(child);
                    if (inner != null)
                        ((ContainerControl)control).Controls.Add(inner);
                }
            }
            return control;
        }

        private static void WriteFont(XmlWriter writer, FontDescriptor font)
        {
            if (font == null)
                return;
            writer.WriteAttributeString("FontName", font.Name ?? "Arial");
            writer.WriteAttributeString("FontSize", font.Size.ToString("R", Invariant));
            writer.WriteAttributeString("FontStyle", font.Style.ToString());
        }

        private static FontDescriptor ReadFont(XmlElement element)
        {
            var font = new FontDescriptor();
            if (element.HasAttribute("FontName"))
                font.Name = element.GetAttribute("FontName");
            if (element.HasAttribute("FontSize"))
                font.Size = float.Parse(element.GetAttribute("FontSize"), Invariant);
            if (element.HasAttribute("FontStyle"))
                font.Style = (FontStyle)Enum.Parse(typeof(FontStyle), element.GetAttribute("FontStyle"));
            return font;
        }

        private static double ReadDouble(XmlElement element, string name)
        {
            string value = element.GetAttribute(name);
            return string.IsNullOrEmpty(value) ? 0 : double.Parse(value, Invariant);
        }
    }
}
