// Stand-in for Infragistics.Documents.Excel (workbook, worksheets, rows, columns, cells, cell
// formats, merged regions, formulas), written from the project's callers. The workbook is kept in
// memory and read from / written to real .xlsx files through ClosedXML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace Infragistics.Documents.Excel
{
    public enum WorkbookFormat { Excel97To2003, Excel2007, Excel2007MacroEnabled, Excel2007Template }
    public enum CellReferenceMode { A1, R1C1 }
    public enum ExcelDefaultableBoolean { Default, True, False }
    public enum HorizontalCellAlignment { Default, General, Left, Center, Right, Fill, Justify, CenterAcrossSelection, Distributed }
    public enum VerticalCellAlignment { Default, Top, Center, Bottom, Justify, Distributed }
    public enum Orientation { Default, Portrait, Landscape }
    public enum PaperSize { Undefined, Letter, A3, A4, A5, Legal }

    public interface IWorkbookFont
    {
        ExcelDefaultableBoolean Bold { get; set; }
        ExcelDefaultableBoolean Italic { get; set; }
        int Height { get; set; }
        string Name { get; set; }
    }

    internal class WorkbookFont : IWorkbookFont
    {
        public ExcelDefaultableBoolean Bold { get; set; }
        public ExcelDefaultableBoolean Italic { get; set; }
        public int Height { get; set; }
        public string Name { get; set; }
        public void CopyFrom(IWorkbookFont f) { if (f.Bold != 0) Bold = f.Bold; if (f.Italic != 0) Italic = f.Italic; if (f.Height != 0) Height = f.Height; if (f.Name != null) Name = f.Name; }
    }

    public interface IWorksheetCellFormat
    {
        string FormatString { get; set; }
        IWorkbookFont Font { get; }
        HorizontalCellAlignment Alignment { get; set; }
        VerticalCellAlignment VerticalAlignment { get; set; }
        ExcelDefaultableBoolean WrapText { get; set; }
    }

    internal class WorksheetCellFormat : IWorksheetCellFormat
    {
        private readonly WorkbookFont font = new WorkbookFont();
        public string FormatString { get; set; }
        public IWorkbookFont Font { get { return font; } }
        public HorizontalCellAlignment Alignment { get; set; }
        public VerticalCellAlignment VerticalAlignment { get; set; }
        public ExcelDefaultableBoolean WrapText { get; set; }
        /// <summary>This format with the values of another laid over it (set values win).</summary>
        public WorksheetCellFormat Merge(WorksheetCellFormat over)
        {
            var r = new WorksheetCellFormat { FormatString = FormatString, Alignment = Alignment, VerticalAlignment = VerticalAlignment, WrapText = WrapText };
            r.font.CopyFrom(font);
            if (over != null)
            {
                if (over.FormatString != null) r.FormatString = over.FormatString;
                if (over.Alignment != 0) r.Alignment = over.Alignment;
                if (over.VerticalAlignment != 0) r.VerticalAlignment = over.VerticalAlignment;
                if (over.WrapText != 0) r.WrapText = over.WrapText;
                r.font.CopyFrom(over.font);
            }
            return r;
        }
    }

    /// <summary>A formula, in A1 or R1C1 notation, applied to cells.</summary>
    public class Formula
    {
        private static readonly Regex R1C1 = new Regex(@"\bR(\[-?\d+\]|\d+)?C(\[-?\d+\]|\d+)?\b", RegexOptions.IgnoreCase);
        private readonly string text; private readonly CellReferenceMode mode;
        private Formula(string text, CellReferenceMode mode) { this.text = text; this.mode = mode; }
        /// <summary>Parses a formula; references written as RnCn / R[n]C[n] are read as R1C1.</summary>
        public static Formula Parse(string formula) { return Parse(formula, CellReferenceMode.A1); }
        public static Formula Parse(string formula, CellReferenceMode cellReferenceMode)
        {
            if (formula == null) throw new ArgumentNullException("formula");
            string t = formula.Trim();
            if (!t.StartsWith("=")) throw new FormatException("A formula starts with '='.");
            // A formula holding an RnCn or R[n]C[n] reference is stored as R1C1 even when A1 was
            // asked for, and that stored mode decides whether the save writes it as an R1C1 or an
            // A1 formula; Infragistics parses the text in the mode it is given.
            var mode = cellReferenceMode == CellReferenceMode.R1C1 || R1C1.IsMatch(t) ? CellReferenceMode.R1C1 : CellReferenceMode.A1;
            return new Formula(t, mode);
        }
        public void ApplyTo(WorksheetCell cell) { cell.formula = this; cell.value = null; }
        public void ApplyTo(WorksheetMergedCellsRegion region) { region.FirstCell.formula = this; }
        internal string Text { get { return text; } }
        internal CellReferenceMode Mode { get { return mode; } }
        public override string ToString() { return text; }
    }

    public class WorksheetCell
    {
        internal object value; internal Formula formula;
        internal WorksheetCellFormat format;
        internal readonly WorksheetRow row; internal readonly int columnIndex;
        internal WorksheetCell(WorksheetRow row, int columnIndex) { this.row = row; this.columnIndex = columnIndex; }
        public object Value { get { return value; } set { this.value = value; formula = null; } }
        public Formula Formula { get { return formula; } }
        public IWorksheetCellFormat CellFormat { get { return format ?? (format = new WorksheetCellFormat()); } }
        public int RowIndex { get { return row.Index; } }
        public int ColumnIndex { get { return columnIndex; } }
        public Worksheet Worksheet { get { return row.worksheet; } }
        public void ApplyFormula(string formula) { Formula.Parse(formula).ApplyTo(this); }
        public override string ToString() { return value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
    }

    public class WorksheetCellCollection : IEnumerable<WorksheetCell>
    {
        private readonly WorksheetRow row;
        internal readonly SortedDictionary<int, WorksheetCell> cells = new SortedDictionary<int, WorksheetCell>();
        internal WorksheetCellCollection(WorksheetRow row) { this.row = row; }
        public WorksheetCell this[int index]
        {
            get
            {
                if (index < 0 || index > 16383) throw new ArgumentOutOfRangeException("index");
                WorksheetCell c;
                if (!cells.TryGetValue(index, out c)) cells[index] = c = new WorksheetCell(row, index);
                return c;
            }
        }
        public int Count { get { return cells.Count; } }
        public IEnumerator<WorksheetCell> GetEnumerator() { return cells.Values.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class WorksheetRow
    {
        private readonly WorksheetCellCollection cells;
        internal readonly Worksheet worksheet; private readonly int index;
        internal WorksheetCellFormat format;
        internal WorksheetRow(Worksheet worksheet, int index) { this.worksheet = worksheet; this.index = index; cells = new WorksheetCellCollection(this); }
        public int Index { get { return index; } }
        public WorksheetCellCollection Cells { get { return cells; } }
        public IWorksheetCellFormat CellFormat { get { return format ?? (format = new WorksheetCellFormat()); } }
        /// <summary>
        /// Kept but never written when the workbook is saved, and never filled when one is loaded;
        /// Infragistics saves and loads the row heights of a workbook.
        /// </summary>
        public int Height { get; set; }
        public bool Hidden { get; set; }
        public object GetCellValue(int columnIndex) { WorksheetCell c; return cells.cells.TryGetValue(columnIndex, out c) ? c.Value : null; }
        public void SetCellValue(int columnIndex, object value) { cells[columnIndex].Value = value; }
    }

    public class WorksheetRowCollection : IEnumerable<WorksheetRow>
    {
        private readonly Worksheet worksheet;
        internal readonly SortedDictionary<int, WorksheetRow> rows = new SortedDictionary<int, WorksheetRow>();
        internal WorksheetRowCollection(Worksheet worksheet) { this.worksheet = worksheet; }
        public WorksheetRow this[int index]
        {
            get
            {
                // The bound is always the .xlsx limit, whatever the workbook's format;
                // Infragistics checks the index against the maximum of the workbook's format,
                // which is smaller for Excel97To2003.
                if (index < 0 || index > 1048575) throw new ArgumentOutOfRangeException("index");
                WorksheetRow r;
                if (!rows.TryGetValue(index, out r)) rows[index] = r = new WorksheetRow(worksheet, index);
                return r;
            }
        }
        public int Count { get { return rows.Count; } }
        /// <summary>The rows that exist (were written or read), in order.</summary>
        public IEnumerator<WorksheetRow> GetEnumerator() { return rows.Values.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class WorksheetColumn
    {
        private readonly int index;
        internal WorksheetColumn(int index) { this.index = index; Width = -1; }
        public int Index { get { return index; } }
        /// <summary>Width in 1/256 of the width of the '0' character (-1: the default width).</summary>
        public int Width { get; set; }
        public bool Hidden { get; set; }
    }

    public class WorksheetColumnCollection : IEnumerable<WorksheetColumn>
    {
        internal readonly SortedDictionary<int, WorksheetColumn> columns = new SortedDictionary<int, WorksheetColumn>();
        public WorksheetColumn this[int index]
        {
            get
            {
                if (index < 0 || index > 16383) throw new ArgumentOutOfRangeException("index");
                WorksheetColumn c;
                if (!columns.TryGetValue(index, out c)) columns[index] = c = new WorksheetColumn(index);
                return c;
            }
        }
        public int Count { get { return columns.Count; } }
        public IEnumerator<WorksheetColumn> GetEnumerator() { return columns.Values.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Merged block of cells; its value and format are those of its first cell.</summary>
    public class WorksheetMergedCellsRegion
    {
        private readonly Worksheet worksheet;
        internal WorksheetMergedCellsRegion(Worksheet worksheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            this.worksheet = worksheet; FirstRow = firstRow; FirstColumn = firstColumn; LastRow = lastRow; LastColumn = lastColumn;
        }
        public int FirstRow { get; private set; }
        public int FirstColumn { get; private set; }
        public int LastRow { get; private set; }
        public int LastColumn { get; private set; }
        internal WorksheetCell FirstCell { get { return worksheet.Rows[FirstRow].Cells[FirstColumn]; } }
        public object Value { get { return FirstCell.Value; } set { FirstCell.Value = value; } }
        public IWorksheetCellFormat CellFormat { get { return FirstCell.CellFormat; } }
    }

    public class WorksheetMergedCellsRegionCollection : IEnumerable<WorksheetMergedCellsRegion>
    {
        private readonly Worksheet worksheet;
        internal readonly List<WorksheetMergedCellsRegion> regions = new List<WorksheetMergedCellsRegion>();
        internal WorksheetMergedCellsRegionCollection(Worksheet worksheet) { this.worksheet = worksheet; }
        public WorksheetMergedCellsRegion Add(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            if (lastRow < firstRow || lastColumn < firstColumn) throw new ArgumentException("The last row and column must not be before the first.");
            foreach (var r in regions)
                if (!(lastRow < r.FirstRow || firstRow > r.LastRow || lastColumn < r.FirstColumn || firstColumn > r.LastColumn))
                    throw new InvalidOperationException("The region overlaps an existing merged region.");
            var region = new WorksheetMergedCellsRegion(worksheet, firstRow, firstColumn, lastRow, lastColumn);
            regions.Add(region);
            return region;
        }
        public int Count { get { return regions.Count; } }
        public WorksheetMergedCellsRegion this[int index] { get { return regions[index]; } }
        public IEnumerator<WorksheetMergedCellsRegion> GetEnumerator() { return regions.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PrintOptions
    {
        public PaperSize PaperSize { get; set; } = PaperSize.Letter;
        public Orientation Orientation { get; set; }
    }

    public class Worksheet
    {
        private readonly WorksheetRowCollection rows;
        private readonly WorksheetColumnCollection columns = new WorksheetColumnCollection();
        private readonly WorksheetMergedCellsRegionCollection merged;
        private readonly PrintOptions printOptions = new PrintOptions();
        internal Worksheet(Workbook workbook, string name) { Workbook = workbook; Name = name; rows = new WorksheetRowCollection(this); merged = new WorksheetMergedCellsRegionCollection(this); DefaultColumnWidth = 2304; }
        public Workbook Workbook { get; private set; }
        public string Name { get; set; }
        public WorksheetRowCollection Rows { get { return rows; } }
        public WorksheetColumnCollection Columns { get { return columns; } }
        public WorksheetMergedCellsRegionCollection MergedCellsRegions { get { return merged; } }
        public PrintOptions PrintOptions { get { return printOptions; } }
        /// <summary>Default column width in 1/256 of a character.</summary>
        public int DefaultColumnWidth { get; set; }
        public int Index { get { return Workbook.Worksheets.IndexOf(this); } }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> sheets = new List<Worksheet>();
        internal WorksheetCollection(Workbook workbook) { this.workbook = workbook; }
        public Worksheet Add(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("A worksheet needs a name.");
            if (sheets.Any(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase))) throw new ArgumentException("A worksheet named " + name + " exists already.");
            var sheet = new Worksheet(workbook, name);
            sheets.Add(sheet);
            return sheet;
        }
        public Worksheet this[int index] { get { return sheets[index]; } }
        public Worksheet this[string name] { get { var s = sheets.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)); if (s == null) throw new KeyNotFoundException(name); return s; } }
        public int Count { get { return sheets.Count; } }
        public int IndexOf(Worksheet sheet) { return sheets.IndexOf(sheet); }
        public void Remove(Worksheet sheet) { sheets.Remove(sheet); }
        public IEnumerator<Worksheet> GetEnumerator() { return sheets.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A workbook: worksheets kept in memory, saved to and loaded from .xlsx files.</summary>
    public class Workbook
    {
        private readonly WorksheetCollection worksheets;
        public Workbook() : this(WorkbookFormat.Excel2007) { }
        public Workbook(WorkbookFormat format) { CurrentFormat = format; worksheets = new WorksheetCollection(this); }
        public WorkbookFormat CurrentFormat { get; private set; }
        public WorksheetCollection Worksheets { get { return worksheets; } }
        public CellReferenceMode CellReferenceMode { get; set; }

        public void Save(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None)) Save(fs);
        }

        public void Save(Stream stream)
        {
            // Writing the Excel97To2003 (.xls) format throws here, whereas Infragistics can write
            // that format.
            if (CurrentFormat == WorkbookFormat.Excel97To2003) throw new NotSupportedException("Only the Excel 2007 (.xlsx) format can be written.");
            using (var wb = new XLWorkbook())
            {
                if (worksheets.Count == 0) throw new InvalidOperationException("A workbook needs at least one worksheet to be saved.");
                foreach (var sheet in worksheets) WriteSheet(wb.Worksheets.Add(sheet.Name), sheet);
                wb.SaveAs(stream);
            }
        }

        private static void WriteSheet(IXLWorksheet ws, Worksheet sheet)
        {
            ws.ColumnWidth = sheet.DefaultColumnWidth / 256.0;
            foreach (var col in sheet.Columns) { if (col.Width >= 0) ws.Column(col.Index + 1).Width = col.Width / 256.0; if (col.Hidden) ws.Column(col.Index + 1).Hide(); }
            foreach (var row in sheet.Rows)
            {
                foreach (var cell in row.Cells)
                {
                    var xc = ws.Cell(row.Index + 1, cell.ColumnIndex + 1);
                    if (cell.formula != null)
                    {
                        string f = cell.formula.Text.Substring(1);
                        if (cell.formula.Mode == CellReferenceMode.R1C1) xc.FormulaR1C1 = f; else xc.FormulaA1 = f;
                    }
                    else SetValue(xc, cell.value);
                    var fmt = (row.format ?? new WorksheetCellFormat()).Merge(cell.format);
                    ApplyFormat(xc.Style, fmt);
                }
                if (row.format != null && row.Cells.Count == 0) ApplyFormat(ws.Row(row.Index + 1).Style, row.format);
                if (row.Hidden) ws.Row(row.Index + 1).Hide();
            }
            foreach (var m in sheet.MergedCellsRegions) ws.Range(m.FirstRow + 1, m.FirstColumn + 1, m.LastRow + 1, m.LastColumn + 1).Merge();
            ws.PageSetup.PaperSize = sheet.PrintOptions.PaperSize == PaperSize.A4 ? XLPaperSize.A4Paper : sheet.PrintOptions.PaperSize == PaperSize.A3 ? XLPaperSize.A3Paper
                : sheet.PrintOptions.PaperSize == PaperSize.A5 ? XLPaperSize.A5Paper : sheet.PrintOptions.PaperSize == PaperSize.Legal ? XLPaperSize.LegalPaper : XLPaperSize.LetterPaper;
            if (sheet.PrintOptions.Orientation == Orientation.Landscape) ws.PageSetup.PageOrientation = XLPageOrientation.Landscape;
            else if (sheet.PrintOptions.Orientation == Orientation.Portrait) ws.PageSetup.PageOrientation = XLPageOrientation.Portrait;
        }

        private static void SetValue(IXLCell xc, object v)
        {
            if (v == null || v is DBNull) { xc.Clear(XLClearOptions.Contents); return; }
            if (v is string) { xc.Value = (string)v; return; }
            if (v is bool) { xc.Value = (bool)v; return; }
            if (v is DateTime) { xc.Value = (DateTime)v; return; }
            if (v is TimeSpan) { xc.Value = (TimeSpan)v; return; }
            if (v is decimal || v is double || v is float || v is int || v is long || v is short || v is byte || v is uint || v is ulong || v is ushort || v is sbyte)
            {
                xc.Value = Convert.ToDouble(v, CultureInfo.InvariantCulture); return;
            }
            if (v is Enum) { xc.Value = v.ToString(); return; }
            xc.Value = Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        private static void ApplyFormat(IXLStyle style, WorksheetCellFormat f)
        {
            if (!string.IsNullOrEmpty(f.FormatString)) style.NumberFormat.Format = f.FormatString;
            if (f.Font.Bold != ExcelDefaultableBoolean.Default) style.Font.Bold = f.Font.Bold == ExcelDefaultableBoolean.True;
            if (f.Font.Italic != ExcelDefaultableBoolean.Default) style.Font.Italic = f.Font.Italic == ExcelDefaultableBoolean.True;
            if (f.Font.Height > 0) style.Font.FontSize = f.Font.Height / 20.0;
            if (!string.IsNullOrEmpty(f.Font.Name)) style.Font.FontName = f.Font.Name;
            if (f.WrapText != ExcelDefaultableBoolean.Default) style.Alignment.WrapText = f.WrapText == ExcelDefaultableBoolean.True;
            switch (f.Alignment)
            {
                case HorizontalCellAlignment.Left: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left; break;
                case HorizontalCellAlignment.Center: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center; break;
                case HorizontalCellAlignment.Right: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right; break;
                case HorizontalCellAlignment.Fill: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Fill; break;
                case HorizontalCellAlignment.Justify: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Justify; break;
                case HorizontalCellAlignment.CenterAcrossSelection: style.Alignment.Horizontal = XLAlignmentHorizontalValues.CenterContinuous; break;
                case HorizontalCellAlignment.Distributed: style.Alignment.Horizontal = XLAlignmentHorizontalValues.Distributed; break;
                case HorizontalCellAlignment.General: style.Alignment.Horizontal = XLAlignmentHorizontalValues.General; break;
            }
        }

        public static Workbook Load(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) return Load(fs, null);
        }
        public static Workbook Load(Stream stream) { return Load(stream, null); }
        /// <summary>Reads an .xlsx workbook (values and number formats of the used cells).</summary>
        public static Workbook Load(Stream stream, object packageFactory)
        {
            var book = new Workbook(WorkbookFormat.Excel2007);
            using (var wb = new XLWorkbook(stream))
            {
                foreach (var ws in wb.Worksheets)
                {
                    var sheet = book.Worksheets.Add(ws.Name);
                    foreach (var xc in ws.CellsUsed(XLCellsUsedOptions.Contents))
                    {
                        var cell = sheet.Rows[xc.Address.RowNumber - 1].Cells[xc.Address.ColumnNumber - 1];
                        cell.value = ReadValue(xc);
                        string fmt = xc.Style.NumberFormat.Format;
                        if (!string.IsNullOrEmpty(fmt)) cell.CellFormat.FormatString = fmt;
                    }
                    foreach (var range in ws.MergedRanges)
                        sheet.MergedCellsRegions.Add(range.RangeAddress.FirstAddress.RowNumber - 1, range.RangeAddress.FirstAddress.ColumnNumber - 1, range.RangeAddress.LastAddress.RowNumber - 1, range.RangeAddress.LastAddress.ColumnNumber - 1);
                }
            }
            return book;
        }

        private static object ReadValue(IXLCell xc)
        {
            XLCellValue v;
            try { v = xc.Value; } catch (Exception) { return xc.GetFormattedString(); }
            switch (v.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return v.GetBoolean();
                case XLDataType.Number: return v.GetNumber();
                case XLDataType.Text: return v.GetText();
                case XLDataType.DateTime: return v.GetDateTime();
                case XLDataType.TimeSpan: return v.GetTimeSpan();
                default: return xc.GetFormattedString();
            }
        }
    }
}
