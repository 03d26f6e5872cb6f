// Stand-in for PerpetuumSoft.Reporting.Components (SharpShooter Reports): the report manager with
// its data sources and report slots, and the print document that sends rendered pages to a
// printer through System.Drawing.Printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Printing;
using PerpetuumSoft.Framework.ComponentModel;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Rendering;
using PerpetuumSoft.Reporting.Tools;

namespace PerpetuumSoft.Reporting.Components
{
    /// <summary>Named objects handed to reports as data.</summary>
    public class ObjectPointerCollection : IEnumerable
    {
        private readonly List<ObjectPointer> items = new List<ObjectPointer>();

        public ObjectPointerCollection()
        {
        }

        public ObjectPointerCollection(string[] names, object[] values)
        {
            if (names == null)
                throw new ArgumentNullException("names");
            if (values == null)
                throw new ArgumentNullException("values");
            if (names.Length != values.Length)
                throw new ArgumentException("names and values differ in length");
            for (int i = 0; i < names.Length; i++)
                Add(names[i], values[i]);
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>The object of that name, or null.</summary>
        public object this[string name]
        {
            get
            {
                foreach (ObjectPointer pointer in items)
                    if (pointer.Name == name)
                        return pointer.Value;
                return null;
            }
        }

        public ObjectPointer this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>Adds a data source; a second one of the same name replaces the first.</summary>
        public void Add(string name, object value)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            foreach (ObjectPointer pointer in items)
            {
                if (pointer.Name == name)
                {
                    pointer.Value = value;
                    return;
                }
            }
            items.Add(new ObjectPointer(name, value));
        }

        public bool Remove(string name)
        {
            return items.RemoveAll(p => p.Name == name) > 0;
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class GetReportParameterEventArgs : EventArgs
    {
        public GetReportParameterEventArgs(ParameterCollection parameters)
        {
            Parameters = parameters;
        }

        public ParameterCollection Parameters { get; private set; }
    }

    public delegate void GetReportParameterEventHandler(object sender, GetReportParameterEventArgs e);

    /// <summary>Holds the data sources and the report slots that render with them.</summary>
    public class ReportManager : Component
    {
        private ObjectPointerCollection dataSources = new ObjectPointerCollection();
        private readonly ReportSlotCollection reports;

        public ReportManager()
        {
            reports = new ReportSlotCollection(this);
        }

        public ReportManager(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        public ObjectPointerCollection DataSources
        {
            get { return dataSources; }
            set { dataSources = value ?? new ObjectPointerCollection(); }
        }

        public ReportSlotCollection Reports
        {
            get { return reports; }
        }

        /// <summary>Licence key of the vendor's component; the stand-in keeps it and checks nothing.</summary>
        public string StringRegKey { get; set; }

        public event GetReportParameterEventHandler GetReportParameter;

        public event ResolveSubReportEventHandler ResolveSubReport;

        internal void OnGetReportParameter(GetReportParameterEventArgs e)
        {
            var handler = GetReportParameter;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>Asks the handlers for the template of a sub-report; null when none answers.</summary>
        public Document OnResolveSubReport(string templateName)
        {
            var handler = ResolveSubReport;
            if (handler == null)
                return null;
            var args = new ResolveSubReportEventArgs(templateName);
            handler(this, args);
            return args.Template;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ReportSlot slot in reports)
                    slot.Manager = null;
                reports.Clear();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A report template together with its last rendered document.</summary>
    public abstract class ReportSlot
    {
        public ReportManager Manager { get; internal set; }

        /// <summary>The document of the last Prepare.</summary>
        public Document PreparedDocument { get; protected set; }

        public abstract Document LoadReport();

        public abstract void SaveReport(Document document);

        public Document RenderDocument()
        {
            return RenderDocument(null);
        }

        /// <summary>Renders the template with the manager's data sources and returns the filled document.</summary>
        public Document RenderDocument(IRenderSite site)
        {
            Document template = LoadReport();
            if (template == null)
                throw new InvalidOperationException("The report slot holds no template.");
            return new DocumentRenderer(Manager).Render(template, site);
        }

        /// <summary>Renders the template so that the slot can serve as a print or preview source.</summary>
        public void Prepare()
        {
            PreparedDocument = RenderDocument(null);
        }
    }

    /// <summary>A report slot whose template is kept inline as a string.</summary>
    public class InlineReportSlot : ReportSlot
    {
        private Document savedDocument;
        private string savedStream;

        /// <summary>The serialized template.</summary>
        public string DocumentStream { get; set; }

        public override Document LoadReport()
        {
            if (savedDocument != null && ReferenceEquals(savedStream, DocumentStream))
                return savedDocument.Clone();
            if (string.IsNullOrEmpty(DocumentStream))
                return null;
            return ReportSerializer.Deserialize(DocumentStream);
        }

        public override void SaveReport(Document document)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            savedDocument = document.Clone();
            savedStream = ReportSerializer.Serialize(document);
            DocumentStream = savedStream;
        }
    }

    public class ReportSlotCollection : Collection<ReportSlot>
    {
        private readonly ReportManager owner;

        public ReportSlotCollection(ReportManager owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, ReportSlot item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            item.Manager = owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>Prints the pages of a report slot through System.Drawing.Printing.</summary>
    public class ReportPrintDocument : PrintDocument
    {
        private Document document;
        private int pageIndex;

        public ReportSlot Source { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            if (Source == null)
                throw new InvalidOperationException("Source is not set.");
            document = Source.PreparedDocument ?? Source.RenderDocument(null);
            pageIndex = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (document == null || document.Pages.Count == 0)
            {
                e.HasMorePages = false;
                return;
            }
            // Printer graphics work in 1/100 inch; the document unit is 1/300 inch.
            e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Display;
            PageDrawer.Draw(e.Graphics, document.Pages[pageIndex], 100f / 300f);
            pageIndex++;
            e.HasMorePages = pageIndex < document.Pages.Count;
        }
    }
}
