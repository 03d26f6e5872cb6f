// Stand-in for Infragistics.Win.FormattedLinkLabel (formatted link label, formatted text editor
// and the formatted-text parser), written from the project's callers. Formatted text is the
// Infragistics XML-like markup (<a href>, <b>, <i>, <u>, <br/>, <p>, <span>, entities); the label
// shows it as a LinkLabel with links, the editor as a RichTextBox with bold/italic/underline.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>A run of formatted text: its text, style and link.</summary>
    internal class FormattedRun
    {
        public string Text; public bool Bold, Italic, Underline; public string Href;
    }

    /// <summary>Parser of the formatted-text markup.</summary>
    internal static class FormattedTextParser
    {
        private static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z]+)([^>]*?)(/?)>|([^<]+)", RegexOptions.Singleline);
        private static readonly Regex Href = new Regex(@"href\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
        private static readonly Regex Style = new Regex(@"style\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);

        public static string Decode(string s)
        {
            if (s.IndexOf('&') < 0) return s;
            return Regex.Replace(s, @"&(#x?[0-9a-fA-F]+|[a-zA-Z]+);", m =>
            {
                string n = m.Groups[1].Value;
                switch (n)
                {
                    case "amp": return "&"; case "lt": return "<"; case "gt": return ">"; case "quot": return "\"";
                    case "apos": return "'"; case "nbsp": case "edsp": return " ";
                }
                try
                {
                    if (n.StartsWith("#x")) return ((char)Convert.ToInt32(n.Substring(2), 16)).ToString();
                    if (n.StartsWith("#")) return ((char)int.Parse(n.Substring(1))).ToString();
                }
                catch (Exception) { }
                return m.Value;
            });
        }

        public static string Encode(string s)
        {
            var sb = new StringBuilder();
            char prev = '\0';
            foreach (char c in s)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '\n': sb.Append("<br/>"); break;
                    case '\r': break;
                    case ' ': sb.Append(prev == ' ' ? "&edsp;" : " "); break;
                    default: sb.Append(c); break;
                }
                prev = c;
            }
            return sb.ToString();
        }

        public static List<FormattedRun> Parse(string value)
        {
            var runs = new List<FormattedRun>();
            if (string.IsNullOrEmpty(value)) return runs;
            int bold = 0, italic = 0, underline = 0;
            var hrefs = new Stack<string>();
            var spanStyles = new Stack<int>();
            // Tags missing from this switch, such as img or font, are skipped in this stub and
            // only their inner text is kept. Infragistics formatted text renders those tags.
            foreach (Match m in Token.Matches(value))
            {
                if (m.Groups[5].Success)
                {
                    runs.Add(new FormattedRun { Text = Decode(m.Groups[5].Value), Bold = bold > 0, Italic = italic > 0, Underline = underline > 0, Href = hrefs.Count > 0 ? hrefs.Peek() : null });
                    continue;
                }
                bool closing = m.Groups[1].Value == "/";
                bool selfClosing = m.Groups[4].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                string attrs = m.Groups[3].Value;
                int d = closing ? -1 : 1;
                switch (tag)
                {
                    case "b": case "strong": if (!selfClosing) bold = Math.Max(0, bold + d); break;
                    case "i": case "em": if (!selfClosing) italic = Math.Max(0, italic + d); break;
                    case "u": if (!selfClosing) underline = Math.Max(0, underline + d); break;
                    case "br": runs.Add(new FormattedRun { Text = "\n" }); break;
                    case "p": case "div":
                        if ((closing || selfClosing) && runs.Count > 0) runs.Add(new FormattedRun { Text = "\n" });
                        break;
                    case "a":
                        if (closing) { if (hrefs.Count > 0) hrefs.Pop(); }
                        else if (!selfClosing)
                        {
                            var hm = Href.Match(attrs);
                            hrefs.Push(hm.Success ? Decode(hm.Groups[2].Success && hm.Groups[2].Length > 0 ? hm.Groups[2].Value : hm.Groups[3].Success && hm.Groups[3].Length > 0 ? hm.Groups[3].Value : hm.Groups[4].Value) : "");
                        }
                        break;
                    case "span":
                        if (closing)
                        {
                            int flags = spanStyles.Count > 0 ? spanStyles.Pop() : 0;
                            if ((flags & 1) != 0) bold--; if ((flags & 2) != 0) italic--; if ((flags & 4) != 0) underline--;
                        }
                        else if (!selfClosing)
                        {
                            var sm = Style.Match(attrs);
                            string st = sm.Success ? (sm.Groups[2].Success && sm.Groups[2].Length > 0 ? sm.Groups[2].Value : sm.Groups[3].Value).ToLowerInvariant().Replace(" ", "") : "";
                            int flags = 0;
                            if (st.Contains("font-weight:bold")) { bold++; flags |= 1; }
                            if (st.Contains("font-style:italic")) { italic++; flags |= 2; }
                            if (st.Contains("text-decoration:underline")) { underline++; flags |= 4; }
                            spanStyles.Push(flags);
                        }
                        break;
                }
            }
            return runs;
        }

        public static string PlainText(string value)
        {
            var sb = new StringBuilder();
            foreach (var r in Parse(value)) sb.Append(r.Text);
            return sb.ToString();
        }
    }

    /// <summary>Parsed formatted text.</summary>
    public class ParsedFormattedTextValue
    {
        public enum ValueType { FormattedText, Text, Unparsed }
        private readonly string value; private readonly ValueType type;
        private ParsedFormattedTextValue(string value, ValueType type) { this.value = value ?? ""; this.type = type; }
        public static ParsedFormattedTextValue Parse(string value, ValueType type) { return new ParsedFormattedTextValue(value, type); }
        /// <summary>
        /// This stub's parser never rejects markup, so an unclosed or malformed tag still leaves
        /// parseException null. Infragistics reports bad markup through this argument.
        /// </summary>
        public static ParsedFormattedTextValue Parse(string value, ValueType type, ref Exception parseException)
        {
            parseException = null;
            try { if (type == ValueType.FormattedText) FormattedTextParser.Parse(value); }
            catch (Exception ex) { parseException = ex; }
            return new ParsedFormattedTextValue(value, type);
        }
        /// <summary>The plain text (markup removed, entities decoded).</summary>
        public string GetText(bool includeLineBreaks)
        {
            string t = type == ValueType.Text ? value : FormattedTextParser.PlainText(value);
            return includeLineBreaks ? t : t.Replace("\r", "").Replace("\n", " ");
        }
        public string GetText() { return GetText(true); }
        /// <summary>The value as formatted-text markup.</summary>
        public string ToFormattedText() { return type == ValueType.Text ? FormattedTextParser.Encode(value) : value; }
        public override string ToString() { return ToFormattedText(); }
    }

    public class LinkClickedEventArgs : EventArgs
    {
        public LinkClickedEventArgs(string linkRef, string linkText) { LinkRef = linkRef; LinkText = linkText; OpenLink = true; AddToVisitedLinks = true; }
        public string LinkRef { get; set; }
        public string LinkText { get; private set; }
        public bool OpenLink { get; set; }
        public bool AddToVisitedLinks { get; set; }
    }
    public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);

    public enum UnderlineLink { Default, Always, WhenHovered, Never }
    [Flags] public enum FormattedTextMenuItems { None = 0, Undo = 1, Redo = 2, Cut = 4, Copy = 8, Paste = 16, Delete = 32, SelectAll = 64, Bold = 128, Italics = 256, Underline = 512, Strikeout = 1024, Font = 2048, Image = 4096, Hyperlink = 8192, Paragraph = 16384, Alignment = 32768, SpellingSuggestions = 65536, IgnoreAll = 131072, AddToDictionary = 262144, Default = 0x7FFFFFFF }

    /// <summary>Label showing formatted text with clickable links.</summary>
    public class UltraFormattedLinkLabel : LinkLabel, ISupportInitialize
    {
        private object value;
        private Appearance appearance;
        /// <summary>An ampersand in the text is shown: it marks no shortcut key.</summary>
        public UltraFormattedLinkLabel() { AutoSize = false; LinkBehavior = LinkBehavior.HoverUnderline; UseMnemonic = false; }
        /// <summary>Space between the border and the text: Width left and right, Height top and bottom.</summary>
        public new Size Padding { get { return new Size(base.Padding.Left, base.Padding.Top); } set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); } }
        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                string markup = value as string ?? (value?.ToString() ?? "");
                var runs = FormattedTextParser.Parse(markup);
                var sb = new StringBuilder();
                var links = new List<Tuple<int, int, string>>();
                foreach (var r in runs)
                {
                    int start = sb.Length;
                    sb.Append(r.Text);
                    if (r.Href != null)
                    {
                        if (links.Count > 0 && links[links.Count - 1].Item3 == r.Href && links[links.Count - 1].Item1 + links[links.Count - 1].Item2 == start)
                            links[links.Count - 1] = Tuple.Create(links[links.Count - 1].Item1, links[links.Count - 1].Item2 + r.Text.Length, r.Href);
                        else links.Add(Tuple.Create(start, r.Text.Length, r.Href));
                    }
                }
                base.Text = sb.ToString().Replace("\n", Environment.NewLine == "\n" ? "\n" : "\n");
                Links.Clear();
                foreach (var l in links) if (l.Item2 > 0) Links.Add(l.Item1, l.Item2, l.Item3);
                if (links.Count == 0) LinkArea = new LinkArea(0, 0);
            }
        }
        public Appearance Appearance { get { return appearance; } set { appearance = value; appearance?.ApplyTo(this); if (appearance != null) TextAlign = appearance.GetTextAlign(TextAlign); } }
        /// <summary>
        /// LinkAppearance, VisitedLinkAppearance, ActiveLinkAppearance, StyleSetName,
        /// UseAppStyling, ScrollBarDisplayStyle, WrapText and UnderlineLinks are only stored in
        /// this stub. Infragistics uses them when it draws the label, while here links are always
        /// underlined on hover, as the constructor sets.
        /// </summary>
        public Appearance LinkAppearance { get; set; }
        public Appearance VisitedLinkAppearance { get; set; }
        public Appearance ActiveLinkAppearance { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        public Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle ScrollBarDisplayStyle { get; set; }
        public bool WrapText { get; set; } = true;
        public UnderlineLink UnderlineLinks { get; set; }
        public new event LinkClickedEventHandler LinkClicked;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            string href = e.Link.LinkData as string ?? "";
            string text = e.Link.Start + e.Link.Length <= Text.Length ? Text.Substring(e.Link.Start, e.Link.Length) : "";
            var args = new LinkClickedEventArgs(href, text);
            LinkClicked?.Invoke(this, args);
            if (args.AddToVisitedLinks) e.Link.Visited = true;
            if (args.OpenLink && (href.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || href.StartsWith("https:", StringComparison.OrdinalIgnoreCase) || href.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase)))
            {
                try { Process.Start(href); } catch (Exception) { }
            }
        }
        /// <summary>Mono's LinkLabel clips padded text above where it draws it, cutting the text; text
        /// without links is drawn here into the padded area instead.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (LinkArea.Length > 0 || base.Padding == System.Windows.Forms.Padding.Empty) { base.OnPaint(e); return; }
            using (var back = new SolidBrush(BackColor)) e.Graphics.FillRectangle(back, e.ClipRectangle);
            var p = base.Padding;
            var r = new Rectangle(p.Left, p.Top, Width - p.Horizontal, Height - p.Vertical);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum FormattedLinkEditorAction { Bold, Italic, Underline, ToggleBold, ToggleItalics, ToggleUnderline, Strikeout, ToggleStrikeout, Copy, Cut, Paste, Delete, SelectAll, Undo, Redo, InsertLineBreak }

    public class KeyActionMapping
    {
        public KeyActionMapping(Keys keyCode, FormattedLinkEditorAction actionCode) { KeyCode = keyCode; ActionCode = actionCode; }
        public Keys KeyCode { get; set; }
        public FormattedLinkEditorAction ActionCode { get; private set; }
        public Keys SpecialKeysRequired { get; set; }
    }

    public class KeyActionMappings : IEnumerable
    {
        private readonly List<KeyActionMapping> mappings = new List<KeyActionMapping>
        {
            new KeyActionMapping(Keys.Control | Keys.B, FormattedLinkEditorAction.ToggleBold),
            new KeyActionMapping(Keys.Control | Keys.I, FormattedLinkEditorAction.ToggleItalics),
            new KeyActionMapping(Keys.Control | Keys.U, FormattedLinkEditorAction.ToggleUnderline),
        };
        public void Add(KeyActionMapping m) { mappings.Add(m); }
        public int Count { get { return mappings.Count; } }
        public KeyActionMapping this[int i] { get { return mappings[i]; } }
        internal KeyActionMapping Find(Keys keyData) { return mappings.Find(m => m.KeyCode == keyData); }
        public IEnumerator GetEnumerator() { return mappings.GetEnumerator(); }
    }

    public class FormattedLinkEditor : EmbeddableEditorBase
    {
        internal KeyActionMappings mappings = new KeyActionMappings();
        public KeyActionMappings KeyActionMappings { get { return mappings; } }
    }

    public class FormattedTextStyle
    {
        private readonly Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } }
    }

    /// <summary>Editing operations on the editor's current selection.</summary>
    public class FormattedTextEditInfo
    {
        private readonly UltraFormattedTextEditor editor;
        internal FormattedTextEditInfo(UltraFormattedTextEditor editor) { this.editor = editor; }
        public bool PerformAction(FormattedLinkEditorAction action) { return editor.Perform(action); }
        public void InsertValue(string value) { editor.InsertFormatted(value); }
        public FormattedTextStyle GetCurrentStyle()
        {
            var s = new FormattedTextStyle();
            var f = editor.SelectionFont ?? editor.Font;
            s.Appearance.FontData.Bold = f.Bold ? DefaultableBoolean.True : DefaultableBoolean.False;
            s.Appearance.FontData.Italic = f.Italic ? DefaultableBoolean.True : DefaultableBoolean.False;
            s.Appearance.FontData.Underline = f.Underline ? DefaultableBoolean.True : DefaultableBoolean.False;
            return s;
        }
    }

    public class EditStateChangedEventArgs : EventArgs { }
    public delegate void EditStateChangedEventHandler(object sender, EditStateChangedEventArgs e);

    /// <summary>Rich text editor whose Value is formatted-text markup.</summary>
    public class UltraFormattedTextEditor : RichTextBox, ISupportInitialize
    {
        private readonly FormattedLinkEditor linkEditor = new FormattedLinkEditor();
        private readonly FormattedTextEditInfo editInfo;
        private int loading;
        public UltraFormattedTextEditor() { editInfo = new FormattedTextEditInfo(this); linkEditor.getControl = () => this; DetectUrls = false; }
        public FormattedTextEditInfo EditInfo { get { return editInfo; } }
        public KeyActionMappings KeyActionMappings { get { return linkEditor.mappings; } }
        public FormattedLinkEditor Editor { get { return linkEditor; } }
        /// <summary>
        /// ContextMenuItems, UnderlineLinks, UseFlatMode, SpellChecker, StyleSetName, WrapText and
        /// Appearance are only stored in this stub and change nothing. Infragistics uses them to
        /// build the context menu, check spelling and style the editor.
        /// </summary>
        public FormattedTextMenuItems ContextMenuItems { get; set; }
        public UnderlineLink UnderlineLinks { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public object SpellChecker { get; set; }
        public string StyleSetName { get; set; }
        public bool WrapText { get; set; } = true;
        public Appearance Appearance { get; set; }
        public event EditStateChangedEventHandler EditStateChanged;
        public event EventHandler ValueChanged;

        public object Value
        {
            get { return ToMarkup(); }
            set { loading++; try { Clear(); AppendFormatted(value as string ?? value?.ToString() ?? ""); } finally { loading--; } ValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        private void AppendFormatted(string markup)
        {
            foreach (var r in FormattedTextParser.Parse(markup))
            {
                int start = TextLength;
                Select(start, 0);
                SelectedText = r.Text;
                var style = FontStyle.Regular;
                if (r.Bold) style |= FontStyle.Bold; if (r.Italic) style |= FontStyle.Italic; if (r.Underline || r.Href != null) style |= FontStyle.Underline;
                Select(start, TextLength - start);
                SelectionFont = new Font(Font, style);
            }
            Select(TextLength, 0);
        }

        internal void InsertFormatted(string markup)
        {
            int start = SelectionStart;
            string plain = FormattedTextParser.PlainText(markup);
            var font = SelectionFont ?? Font;
            SelectedText = plain;
            Select(start, plain.Length); SelectionFont = font; Select(start + plain.Length, 0);
        }

        /// <summary>
        /// The markup rebuilt here holds only b, i and u tags. Links turn into plain u runs, and
        /// strikeout, fonts and colors are dropped. The Infragistics editor's Value keeps
        /// hyperlinks as a tags.
        /// </summary>
        private string ToMarkup()
        {
            var sb = new StringBuilder();
            string text = Text;
            int saveStart = SelectionStart, saveLen = SelectionLength;
            bool b = false, i = false, u = false;
            var run = new StringBuilder();
            Action flush = () =>
            {
                if (run.Length == 0) return;
                string enc = FormattedTextParser.Encode(run.ToString());
                if (b) enc = "<b>" + enc + "</b>"; if (i) enc = "<i>" + enc + "</i>"; if (u) enc = "<u>" + enc + "</u>";
                sb.Append(enc); run.Clear();
            };
            loading++;
            try
            {
                for (int k = 0; k < text.Length; k++)
                {
                    Select(k, 1);
                    var f = SelectionFont ?? Font;
                    if (f.Bold != b || f.Italic != i || f.Underline != u) { flush(); b = f.Bold; i = f.Italic; u = f.Underline; }
                    run.Append(text[k]);
                }
                flush();
                Select(saveStart, saveLen);
            }
            finally { loading--; }
            return sb.ToString();
        }

        internal bool Perform(FormattedLinkEditorAction action)
        {
            var f = SelectionFont ?? Font;
            switch (action)
            {
                case FormattedLinkEditorAction.Bold: case FormattedLinkEditorAction.ToggleBold: SelectionFont = new Font(f, f.Style ^ FontStyle.Bold); break;
                case FormattedLinkEditorAction.Italic: case FormattedLinkEditorAction.ToggleItalics: SelectionFont = new Font(f, f.Style ^ FontStyle.Italic); break;
                case FormattedLinkEditorAction.Underline: case FormattedLinkEditorAction.ToggleUnderline: SelectionFont = new Font(f, f.Style ^ FontStyle.Underline); break;
                case FormattedLinkEditorAction.Strikeout: case FormattedLinkEditorAction.ToggleStrikeout: SelectionFont = new Font(f, f.Style ^ FontStyle.Strikeout); break;
                case FormattedLinkEditorAction.Copy: Copy(); break;
                case FormattedLinkEditorAction.Cut: Cut(); break;
                case FormattedLinkEditorAction.Paste: Paste(); break;
                case FormattedLinkEditorAction.Delete: SelectedText = ""; break;
                case FormattedLinkEditorAction.SelectAll: SelectAll(); break;
                case FormattedLinkEditorAction.Undo: Undo(); break;
                case FormattedLinkEditorAction.Redo: Redo(); break;
                case FormattedLinkEditorAction.InsertLineBreak: SelectedText = "\n"; break;
                default: return false;
            }
            EditStateChanged?.Invoke(this, new EditStateChangedEventArgs());
            return true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var m = linkEditor.mappings.Find(keyData);
            if (m != null && Perform(m.ActionCode)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>After a modal dialog has closed no control holds Mono's focus, and Mono's click then only
        /// makes the editor its container's active control; unlike a TextBox, a RichTextBox isn't focused
        /// on its click, so typing went nowhere. The click focuses the editor here.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus();
            base.OnMouseDown(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (loading == 0) EditStateChanged?.Invoke(this, new EditStateChangedEventArgs());
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (loading == 0) { ValueChanged?.Invoke(this, e); EditStateChanged?.Invoke(this, new EditStateChangedEventArgs()); }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
