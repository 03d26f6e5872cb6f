// Stand-in for PerpetuumSoft.Reporting.DOM (SharpShooter Reports document object model):
// a document is a list of pages, a page holds positioned controls, a text box holds text.
// Positions and sizes are in internal units (1/300 inch).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Framework.Text;
using PerpetuumSoft.Reporting.Rendering;

namespace PerpetuumSoft.Reporting.DOM
{
    /// <summary>
    /// Models a report as a document of pages, where container controls hold text boxes and nested
    /// controls. Adding or setting a control in a container's collection points that control's
    /// Parent at the container. Each Clone copies the control tree deeply, but a document copy
    /// shares its StyleSheet and its parameter values with the original.
    /// </summary>
    public enum PageOrientation
    {
        Portrait,
        Landscape,
        /// <summary>Upright page, laid out as Portrait.</summary>
        Vertical
    }

    /// <summary>Base of everything placed on a page.</summary>
    [Serializable]
    public abstract class ReportControl
    {
        private static readonly IRenderEngine sharedEngine = new GdiRenderEngine();

        protected ReportControl()
        {
            Visible = true;
            GenerateScript = string.Empty;
        }

        public string Name { get; set; }
        public Vector Location { get; set; }
        public Vector Size { get; set; }
        public bool Visible { get; set; }

        /// <summary>Script text run when the control is generated; kept with the control, not executed.</summary>
        public string GenerateScript { get; set; }

        public ContainerControl Parent { get; internal set; }

        /// <summary>The engine used to measure text for this control.</summary>
        public IRenderEngine Engine
        {
            get { return sharedEngine; }
        }

        public virtual ReportControl ControlByName(string name)
        {
            return null;
        }

        public abstract ReportControl Clone();

        protected T CopyBaseTo<T>(T target) where T : ReportControl
        {
            target.Name = Name;
            target.Location = Location;
            target.Size = Size;
            target.Visible = Visible;
            target.GenerateScript = GenerateScript;
            return target;
        }
    }

    [Serializable]
    public class ReportControlCollection : Collection<ReportControl>
    {
        private readonly ContainerControl owner;

        public ReportControlCollection()
        {
        }

        public ReportControlCollection(ContainerControl owner)
        {
            this.owner = owner;
        }

        public ReportControl this[string name]
        {
            get
            {
                foreach (ReportControl control in this)
                    if (control.Name == name)
                        return control;
                return null;
            }
        }

        protected override void InsertItem(int index, ReportControl item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, ReportControl item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            item.Parent = owner;
            base.SetItem(index, item);
        }
    }

    /// <summary>A control that holds other controls.</summary>
    [Serializable]
    public class ContainerControl : ReportControl
    {
        private readonly ReportControlCollection controls;

        public ContainerControl()
        {
            controls = new ReportControlCollection(this);
        }

        public ReportControlCollection Controls
        {
            get { return controls; }
        }

        public override ReportControl ControlByName(string name)
        {
            return controls[name];
        }

        public override ReportControl Clone()
        {
            var copy = CopyBaseTo(new ContainerControl());
            foreach (ReportControl control in controls)
                copy.Controls.Add(control.Clone());
            return copy;
        }
    }

    /// <summary>One page. The default size is A4 portrait.</summary>
    [Serializable]
    public class Page : ContainerControl
    {
        public const double A4Width = 2480.3;
        public const double A4Height = 3507.9;

        public Page()
        {
            Size = new Vector(A4Width, A4Height);
            Margins = new Margins(118, 118, 118, 118);
        }

        public Margins Margins { get; set; }

        public override ReportControl Clone()
        {
            var copy = CopyBaseTo(new Page());
            copy.Margins = Margins == null ? null : Margins.Clone();
            foreach (ReportControl control in Controls)
                copy.Controls.Add(control.Clone());
            return copy;
        }
    }

    /// <summary>A box of text.</summary>
    [Serializable]
    public class TextBox : ReportControl
    {
        public TextBox()
        {
            Text = string.Empty;
            Font = new FontDescriptor();
            Size = new Vector(600, 50);
        }

        public string Text { get; set; }
        public FontDescriptor Font { get; set; }
        public TextFormat TextFormat { get; set; }

        public override ReportControl Clone()
        {
            var copy = CopyBaseTo(new TextBox());
            copy.Text = Text;
            copy.Font = Font == null ? null : Font.Clone();
            copy.TextFormat = TextFormat;
            return copy;
        }
    }

    [Serializable]
    public class PageCollection : Collection<Page>
    {
    }

    /// <summary>A named value handed to a report.</summary>
    [Serializable]
    public class Parameter
    {
        public string Name { get; set; }

        /// <summary>Full name of the value's type.</summary>
        public string ParameterType { get; set; }

        public object Value { get; set; }

        public object GetValue()
        {
            return Value;
        }

        public Parameter Clone()
        {
            return new Parameter { Name = Name, ParameterType = ParameterType, Value = Value };
        }
    }

    [Serializable]
    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>The parameter of that name, or null.</summary>
        public Parameter this[string name]
        {
            get
            {
                foreach (Parameter parameter in this)
                    if (parameter.Name == name)
                        return parameter;
                return null;
            }
        }
    }

    /// <summary>Named text styles of a document.</summary>
    [Serializable]
    public class StyleSheet
    {
        private readonly Dictionary<string, FontDescriptor> styles = new Dictionary<string, FontDescriptor>();

        public string Name { get; set; }

        public IDictionary<string, FontDescriptor> Styles
        {
            get { return styles; }
        }

        public StyleSheet Clone()
        {
            var copy = new StyleSheet { Name = Name };
            foreach (var pair in styles)
                copy.styles.Add(pair.Key, pair.Value.Clone());
            return copy;
        }
    }

    /// <summary>A report: a template before rendering, a list of filled pages after it.</summary>
    [Serializable]
    public class Document
    {
        private readonly PageCollection pages = new PageCollection();
        private readonly ParameterCollection parameters = new ParameterCollection();

        public Document()
        {
            DocumentGuid = Guid.NewGuid();
            Name = string.Empty;
        }

        public string Name { get; set; }
        public string Title { get; set; }
        public Guid DocumentGuid { get; set; }
        public StyleSheet StyleSheet { get; set; }

        public PageCollection Pages
        {
            get { return pages; }
        }

        public ParameterCollection Parameters
        {
            get { return parameters; }
        }

        /// <summary>Deep copy of pages and controls; parameter values are shared.</summary>
        public Document Clone()
        {
            var copy = new Document { Name = Name, Title = Title, DocumentGuid = DocumentGuid, StyleSheet = StyleSheet };
            foreach (Parameter parameter in parameters)
                copy.Parameters.Add(parameter.Clone());
            foreach (Page page in pages)
                copy.Pages.Add((Page)page.Clone());
            return copy;
        }
    }
}
