// Stand-in for Infragistics.Win core types (appearances, value lists, enums, embeddable editors)
// and Infragistics.Shared, written from the project's callers. Appearance values are kept and
// applied to the WinForms controls where a plain control can show them (colours, font, image,
// alignment); the rest is accepted and kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    /// <summary>Base of keyed sub-objects (tools, columns, bands ...).</summary>
    public abstract class KeyedSubObjectBase
    {
        private string key;
        public virtual string Key { get { return key; } set { key = value; } }
        public object Tag { get; set; }
        public override string ToString() { return key ?? base.ToString(); }
    }

    /// <summary>Keeps customised strings by resource name.</summary>
    public class ResourceCustomizer
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public void SetCustomizedString(string resourceName, string customizedText) { strings[resourceName] = customizedText; }
        public string GetCustomizedString(string resourceName) { string s; return strings.TryGetValue(resourceName, out s) ? s : null; }
        public void ResetCustomizedString(string resourceName) { strings.Remove(resourceName); }
    }
}

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default = 0, True = 1, False = 2 }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop20, GlassTop37, GlassTop50 }
    public enum GradientAlignment { Default, Element, Client, Container, Form }
    public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised, InsetSoft, RaisedSoft, Dotted, Dashed, Etched, Rounded1, Rounded4, TwoColor, WindowsVista, Rounded1Etched, Rounded4Thick }
    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnMouseEnterOrFocus, OnRight, Never }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, Office2007 }
    public enum TextRenderingMode { Default, GDIPlus, GDI }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum ToolTipImage { Default, None, Error, Info, Warning, Custom }
    public enum ValueListSortStyle { None, Ascending, Descending }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, WindowsVista }
    public enum ScrollBarDisplayStyle { Default, Automatic, Always, Never }

    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

    /// <summary>Raised when a property of a control or sub-object changed.</summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs() { }
        public PropertyChangedEventArgs(object changedPropertyId) { PropId = changedPropertyId; }
        public object PropId { get; private set; }
        public PropChangeInfo ChangeInfo { get { return new PropChangeInfo(PropId); } }
    }

    public class PropChangeInfo
    {
        public PropChangeInfo(object propId) { PropId = propId; }
        public object PropId { get; private set; }
        public object Source { get; set; }
        /// <summary>
        /// Always null in this stub; in Infragistics it gives the change info of the change that
        /// caused this one, so code that walks that chain stops at the first level here.
        /// </summary>
        public PropChangeInfo Trigger { get { return null; } }
    }


    /// <summary>Font settings of an appearance; unset values leave the control's font alone.</summary>
    public class FontData
    {
        internal event EventHandler Changed;
        private string name; private float size; private DefaultableBoolean bold, italic, underline, strikeout;
        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public string Name { get { return name; } set { name = value; OnChanged(); } }
        public float SizeInPoints { get { return size; } set { size = value; OnChanged(); } }
        public DefaultableBoolean Bold { get { return bold; } set { bold = value; OnChanged(); } }
        public DefaultableBoolean Italic { get { return italic; } set { italic = value; OnChanged(); } }
        public DefaultableBoolean Underline { get { return underline; } set { underline = value; OnChanged(); } }
        public DefaultableBoolean Strikeout { get { return strikeout; } set { strikeout = value; OnChanged(); } }
        public string BoldAsString { get { return bold.ToString(); } set { Bold = ParseDb(value); } }
        public string ItalicAsString { get { return italic.ToString(); } set { Italic = ParseDb(value); } }
        public string UnderlineAsString { get { return underline.ToString(); } set { Underline = ParseDb(value); } }
        public string StrikeoutAsString { get { return strikeout.ToString(); } set { Strikeout = ParseDb(value); } }
        internal static DefaultableBoolean ParseDb(string s)
        {
            DefaultableBoolean b;
            return Enum.TryParse(s, true, out b) ? b : DefaultableBoolean.Default;
        }
        public void Reset() { name = null; size = 0; bold = italic = underline = strikeout = DefaultableBoolean.Default; OnChanged(); }
        internal bool IsSet { get { return name != null || size > 0 || bold != 0 || italic != 0 || underline != 0 || strikeout != 0; } }

        /// <summary>The font that results from applying these settings to a base font.</summary>
        public Font Apply(Font baseFont)
        {
            if (baseFont == null || !IsSet) return baseFont;
            FontStyle style = baseFont.Style;
            style = Set(style, FontStyle.Bold, bold); style = Set(style, FontStyle.Italic, italic);
            style = Set(style, FontStyle.Underline, underline); style = Set(style, FontStyle.Strikeout, strikeout);
            try { return new Font(name ?? baseFont.FontFamily.Name, size > 0 ? size : baseFont.SizeInPoints, style, GraphicsUnit.Point); }
            catch (ArgumentException) { return baseFont; }
        }
        private static FontStyle Set(FontStyle s, FontStyle flag, DefaultableBoolean v)
        {
            if (v == DefaultableBoolean.True) return s | flag;
            if (v == DefaultableBoolean.False) return s & ~flag;
            return s;
        }
    }

    public abstract class AppearanceBase
    {
        public event EventHandler Changed;
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Colours, font, image and alignment of an element. Controls of this stand-in apply
    /// the values that a WinForms control can show.</summary>
    public class Appearance : AppearanceBase
    {
        private Color backColor = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty, backColor2 = Color.Empty;
        private object image; private HAlign textHAlign, imageHAlign; private VAlign textVAlign, imageVAlign;
        private readonly FontData fontData = new FontData();
        public Appearance() { fontData.Changed += (s, e) => OnChanged(); }
        public Appearance(string key) : this() { Key = key; }
        public string Key { get; set; }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color BackColorDisabled { get; set; }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Color ForeColorDisabled { get; set; }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
        public Color BorderColor3DBase { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public object Image { get { return image; } set { image = value; OnChanged(); } }
        public Image ImageBackground { get; set; }
        public HAlign ImageHAlign { get { return imageHAlign; } set { imageHAlign = value; OnChanged(); } }
        public VAlign ImageVAlign { get { return imageVAlign; } set { imageVAlign = value; OnChanged(); } }
        public HAlign TextHAlign { get { return textHAlign; } set { textHAlign = value; OnChanged(); } }
        public VAlign TextVAlign { get { return textVAlign; } set { textVAlign = value; OnChanged(); } }
        public string TextHAlignAsString { get { return textHAlign.ToString(); } set { HAlign h; TextHAlign = Enum.TryParse(value, true, out h) ? h : HAlign.Default; } }
        public string TextVAlignAsString { get { return textVAlign.ToString(); } set { VAlign v; TextVAlign = Enum.TryParse(value, true, out v) ? v : VAlign.Default; } }
        public TextTrimming TextTrimming { get; set; }
        public FontData FontData { get { return fontData; } }
        public Cursor Cursor { get; set; }
        public DefaultableBoolean ThemedElementAlpha { get; set; }
        public void Reset()
        {
            backColor = foreColor = borderColor = backColor2 = Color.Empty; image = null;
            textHAlign = imageHAlign = HAlign.Default; textVAlign = imageVAlign = VAlign.Default;
            BackGradientStyle = GradientStyle.Default; TextTrimming = TextTrimming.Default;
            fontData.Reset();
        }

        /// <summary>The image as System.Drawing.Image (an Image value; other values give null).</summary>
        public Image GetImage() { return image as Image; }

        public ContentAlignment GetTextAlign(ContentAlignment fallback)
        {
            if (textHAlign == HAlign.Default && textVAlign == VAlign.Default) return fallback;
            int col = textHAlign == HAlign.Center ? 1 : textHAlign == HAlign.Right ? 2 : textHAlign == HAlign.Left ? 0 : ColOf(fallback);
            int row = textVAlign == VAlign.Middle ? 1 : textVAlign == VAlign.Bottom ? 2 : textVAlign == VAlign.Top ? 0 : RowOf(fallback);
            return (ContentAlignment)(1 << (row * 4 + col));
        }
        private static int ColOf(ContentAlignment a) { int v = (int)a; int bit = 0; while ((v >> bit) > 1) bit++; return bit % 4; }
        private static int RowOf(ContentAlignment a) { int v = (int)a; int bit = 0; while ((v >> bit) > 1) bit++; return bit / 4; }

        /// <summary>Applies colours and font to a control.</summary>
        public void ApplyTo(Control c)
        {
            if (c == null) return;
            if (!backColor.IsEmpty && backColor != Color.Transparent) c.BackColor = backColor;
            else if (backColor == Color.Transparent) { try { c.BackColor = Color.Transparent; } catch (ArgumentException) { } }
            if (!foreColor.IsEmpty) c.ForeColor = foreColor;
            if (fontData.IsSet) c.Font = fontData.Apply(c.Font);
        }
    }

    public class AppearancesCollection : IEnumerable
    {
        private readonly List<Appearance> items = new List<Appearance>();
        public Appearance Add(string key) { var a = new Appearance(key); items.Add(a); return a; }
        public int Add(Appearance a) { items.Add(a); return items.Count - 1; }
        public Appearance this[int index] { get { return items[index]; } }
        public Appearance this[string key] { get { return items.Find(a => a.Key == key); } }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>One entry of a value list: the stored value and the text shown for it.</summary>
    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue) { DataValue = dataValue; }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        private string displayText;
        public string DisplayText { get { return displayText ?? (DataValue == null ? "" : DataValue.ToString()); } set { displayText = value; } }
        public Appearance Appearance { get; set; }
        public object Tag { get; set; }
        public int Index { get { return ListIndex; } }
        internal int ListIndex = -1;
        public override string ToString() { return DisplayText; }
    }

    public class ValueListItemsCollection : IList
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();
        public event EventHandler Changed;
        private void OnChanged() { for (int i = 0; i < items.Count; i++) items[i].ListIndex = i; Changed?.Invoke(this, EventArgs.Empty); }
        public ValueListItem Add(object dataValue, string displayText) { var it = new ValueListItem(dataValue, displayText); Add(it); return it; }
        public ValueListItem Add(object dataValue) { var it = new ValueListItem(dataValue); Add(it); return it; }
        public int Add(ValueListItem item) { items.Add(item); OnChanged(); return items.Count - 1; }
        public void AddRange(ValueListItem[] range) { items.AddRange(range); OnChanged(); }
        public void AddRange(object[] range) { foreach (object o in range) items.Add(o as ValueListItem ?? new ValueListItem(o)); OnChanged(); }
        public void Insert(int index, ValueListItem item) { items.Insert(index, item); OnChanged(); }
        public void Remove(ValueListItem item) { items.Remove(item); OnChanged(); }
        public void RemoveAt(int index) { items.RemoveAt(index); OnChanged(); }
        public void Clear() { items.Clear(); OnChanged(); }
        public int Count { get { return items.Count; } }
        public ValueListItem this[int index] { get { return items[index]; } }
        public int IndexOf(ValueListItem item) { return items.IndexOf(item); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public ValueListItem[] All { get { return items.ToArray(); } }
        internal void Sort(ValueListSortStyle s)
        {
            if (s == ValueListSortStyle.None) return;
            items.Sort((a, b) => string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCulture) * (s == ValueListSortStyle.Descending ? -1 : 1));
            OnChanged();
        }
        /// <summary>The item whose DataValue equals the value, or null.</summary>
        public ValueListItem FindByDataValue(object value)
        {
            foreach (var it in items) if (Equals(it.DataValue, value) || (it.DataValue != null && value != null && it.DataValue.ToString() == value.ToString() && IsNumeric(it.DataValue) && IsNumeric(value))) return it;
            return null;
        }
        private static bool IsNumeric(object o) { return o is int || o is long || o is short || o is decimal || o is double || o is byte || o is float; }
        public ValueListItem FindByText(string text)
        {
            foreach (var it in items) if (string.Equals(it.DisplayText, text, StringComparison.CurrentCultureIgnoreCase)) return it;
            return null;
        }
        // IList
        int IList.Add(object value) { return Add(value as ValueListItem ?? new ValueListItem(value)); }
        bool IList.Contains(object value) { return items.Contains(value as ValueListItem); }
        int IList.IndexOf(object value) { return items.IndexOf(value as ValueListItem); }
        void IList.Insert(int index, object value) { Insert(index, value as ValueListItem ?? new ValueListItem(value)); }
        void IList.Remove(object value) { Remove(value as ValueListItem); }
        bool IList.IsFixedSize { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        object IList.this[int index] { get { return items[index]; } set { items[index] = (ValueListItem)value; OnChanged(); } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
    }

    /// <summary>A keyed list of value/text pairs, used by grid columns and combo editors.</summary>
    public class ValueList : Infragistics.Shared.KeyedSubObjectBase
    {
        private readonly ValueListItemsCollection items = new ValueListItemsCollection();
        private ValueListSortStyle sortStyle;
        public ValueList() { }
        public ValueList(string key) { Key = key; }
        public ValueListItemsCollection ValueListItems { get { return items; } }
        public ValueListSortStyle SortStyle { get { return sortStyle; } set { sortStyle = value; items.Sort(value); } }
        public ValueListDisplayStyle DisplayStyle { get; set; }
        public int MaxDropDownItems { get; set; }
        public Appearance Appearance { get; set; }
        public int SelectedItemIndex { get; set; }
        /// <summary>Text shown for a value (the value's own text when no item matches).</summary>
        public string GetText(object dataValue)
        {
            var it = items.FindByDataValue(dataValue);
            return it != null ? it.DisplayText : (dataValue == null || dataValue is DBNull ? "" : dataValue.ToString());
        }
        public object GetValue(string text, ref int index)
        {
            var it = items.FindByText(text);
            index = it == null ? -1 : items.IndexOf(it);
            return it == null ? null : it.DataValue;
        }
    }
    public enum ValueListDisplayStyle { Default, DisplayText, DataValue, Picture, DisplayTextAndPicture, DataValueAndPicture }

    public class ValueListsCollection : IEnumerable
    {
        private readonly List<ValueList> lists = new List<ValueList>();
        public ValueList Add(string key) { var v = new ValueList(key); lists.Add(v); return v; }
        public int Add(ValueList list) { lists.Add(list); return lists.Count - 1; }
        public bool Exists(string key) { return lists.Exists(l => l.Key == key); }
        public ValueList this[string key] { get { var v = lists.Find(l => l.Key == key); if (v == null) throw new ArgumentException("Key not found: " + key); return v; } }
        public ValueList this[int index] { get { return lists[index]; } }
        public void Remove(ValueList list) { lists.Remove(list); }
        public void Clear() { lists.Clear(); }
        public int Count { get { return lists.Count; } }
        public IEnumerator GetEnumerator() { return lists.GetEnumerator(); }
    }

    /// <summary>The editor working inside a control or grid cell: exposes its text and selection.</summary>
    public class EmbeddableEditorBase
    {
        internal Func<string> getText;
        internal Action<string> setSelectedText;
        internal Func<Control> getControl;
        internal Func<object> getValue;
        internal Action<object> setValue;
        /// <summary>A drop-down that takes typed text, as a text box does.</summary>
        private ComboBox TextCombo { get { var cb = getControl?.Invoke() as ComboBox; return cb != null && cb.DropDownStyle != ComboBoxStyle.DropDownList ? cb : null; } }
        public virtual bool SupportsSelectableText { get { return getControl != null && (getControl() is TextBoxBase || TextCombo != null); } }
        public virtual string SelectedText
        {
            get { var tb = getControl?.Invoke() as TextBoxBase; return tb != null ? tb.SelectedText : ""; }
            set
            {
                var tb = getControl?.Invoke() as TextBoxBase;
                if (tb != null) tb.SelectedText = value;
                else if (TextCombo != null) TextCombo.SelectedText = value;
                else setSelectedText?.Invoke(value);
            }
        }
        public virtual int SelectionStart
        {
            get { var tb = getControl?.Invoke() as TextBoxBase; return tb != null ? tb.SelectionStart : 0; }
            set { var tb = getControl?.Invoke() as TextBoxBase; if (tb != null) tb.SelectionStart = value; }
        }
        public virtual int SelectionLength
        {
            get { var tb = getControl?.Invoke() as TextBoxBase; return tb != null ? tb.SelectionLength : 0; }
            set { var tb = getControl?.Invoke() as TextBoxBase; if (tb != null) tb.SelectionLength = value; }
        }
        public virtual string CurrentEditText { get { return getText != null ? getText() : (getControl?.Invoke()?.Text ?? ""); } }
        public virtual object Value { get { return getValue?.Invoke(); } set { setValue?.Invoke(value); } }
        public virtual bool IsInEditMode { get { var c = getControl?.Invoke(); return c != null && c.Focused; } }
        public object ElementBeingEdited { get { return getControl?.Invoke(); } }
        public Control Control { get { return getControl?.Invoke(); } }
    }

    /// <summary>Editor of date values; converts edit text to a date with the editor's mask.</summary>
    public class DateTimeEditor : EmbeddableEditorBase
    {
        internal Func<string, object> parse;
        public object ValueToDataValue(object value, object owner)
        {
            if (value is DateTime) return value;
            string s = value as string;
            if (s == null) return null;
            return parse != null ? parse(s) : (DateTime.TryParse(s, out DateTime d) ? (object)d : null);
        }
    }

    /// <summary>Element of a control's drawing hierarchy: hit-testing and context lookup.</summary>
    public class UIElement
    {
        internal Func<Point, UIElement> hitTest;
        internal readonly Dictionary<Type, object> contexts = new Dictionary<Type, object>();
        public Rectangle Rect { get; internal set; }
        public Control Control { get; internal set; }
        public UIElement() { }
        internal UIElement(Rectangle rect, Control control, params object[] contextObjects)
        {
            Rect = rect; Control = control;
            foreach (var o in contextObjects) if (o != null) contexts[o.GetType()] = o;
        }
        public object GetContext(Type type)
        {
            foreach (var kv in contexts) if (type.IsAssignableFrom(kv.Key)) return kv.Value;
            return null;
        }
        /// <summary>
        /// The checkParentElementContexts argument is ignored and only this element's own context
        /// objects are searched; in Infragistics, passing true also searches the contexts of the
        /// parent elements.
        /// </summary>
        public object GetContext(Type type, bool checkParentElementContexts) { return GetContext(type); }
        public UIElement ElementFromPoint(Point point) { return hitTest != null ? hitTest(point) : (Rect.Contains(point) ? this : null); }
        public bool PointInElement(Point point) { return Rect.Contains(point); }
    }

    /// <summary>Namespace class of the check editor; holds its event delegate.</summary>
    public class CheckEditor : EmbeddableEditorBase
    {
        public delegate void AfterCheckStateChangedHandler(object sender, EventArgs e);
    }

    /// <summary>Customisable strings of the Infragistics.Win assembly.</summary>
    public static class Resources
    {
        private static readonly Infragistics.Shared.ResourceCustomizer customizer = new Infragistics.Shared.ResourceCustomizer();
        public static Infragistics.Shared.ResourceCustomizer Customizer { get { return customizer; } }
    }

    /// <summary>Interface of draw filters; the stand-in draws with WinForms and never calls it.</summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }
    [Flags] public enum DrawPhase { None = 0, BeforeDrawElement = 1, AfterDrawElement = 2, BeforeDrawBackColor = 4, AfterDrawBackColor = 8, BeforeDrawForeground = 16, AfterDrawForeground = 32, BeforeDrawBorders = 64, AfterDrawBorders = 128, BeforeDrawChildElements = 256, AfterDrawChildElements = 512, BeforeDrawImage = 1024, AfterDrawImage = 2048 }
    public struct UIElementDrawParams
    {
        public Graphics Graphics { get; set; }
        public UIElement Element { get; set; }
        public AppearanceData AppearanceData { get; set; }
        public Rectangle ElementRect { get { return Element == null ? Rectangle.Empty : Element.Rect; } }
        public Font Font { get; set; }
        /// <summary>
        /// The vertical and wrap arguments are ignored, and the text is always drawn with a gray
        /// brush in the given font or the system default font; Infragistics draws the text with the
        /// appearance of the draw params.
        /// </summary>
        public void DrawString(Rectangle rect, string text, bool vertical, bool wrap) { Graphics?.DrawString(text, Font ?? SystemFonts.DefaultFont, Brushes.Gray, rect); }
    }
    public struct AppearanceData
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public FontData FontData { get; set; }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarDisplayStyle { Default, Automatic, Always, Never }
}

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle { Details, List, Icons, Thumbnails, Tiles }
}
