// Stand-in for Infragistics.Win.UltraWinEditors and Infragistics.Win.UltraWinMaskedEdit (text,
// combo, numeric, currency, date/time, check, option-set, picture and masked editors), written
// from the project's callers on top of the matching System.Windows.Forms controls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth, IncludeLiteralsWithPadding }
    public enum EditAsType { UseSpecifiedMask, Text, Integer, Double, Date, Time, Currency, DateTime }

    /// <summary>Converts an Infragistics input mask (n, #, 9, a, &amp;, dd, mm, yyyy, hh ...) to a MaskedTextBox mask.</summary>
    public static class MaskConverter
    {
        public static string ToMaskedTextBoxMask(string input)
        {
            if (string.IsNullOrEmpty(input)) return "";
            // A mask wrapped in braces gives an empty MaskedTextBox mask in this stub, so the
            // control takes any text. Infragistics expands brace tokens such as {date} into a real
            // mask.
            if (input.StartsWith("{") && input.EndsWith("}")) return "";
            var sb = new StringBuilder();
            string lower = input.ToLowerInvariant();
            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];
                char l = lower[i];
                switch (l)
                {
                    case 'd': case 'm': case 'y': case 'h': case 's': case '#': case '9': case 'n': sb.Append(l == '9' || l == 'n' ? '9' : '0'); break;
                    case 'a': sb.Append('a'); break;
                    case '&': sb.Append('&'); break;
                    case 'c': sb.Append('C'); break;
                    case '>': case '<': sb.Append(c); break;
                    case '\\': if (i + 1 < input.Length) { sb.Append('\\').Append(input[++i]); } break;
                    default: sb.Append('\\').Append(c); break;
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>Masked text editor (MaskedTextBox).</summary>
    public class UltraMaskedEdit : MaskedTextBox, ISupportInitialize
    {
        private string inputMask;
        public string InputMask { get { return inputMask; } set { inputMask = value; Mask = MaskConverter.ToMaskedTextBoxMask(value); } }
        public EditAsType EditAs { get; set; }
        public Appearance Appearance { get { return appearance; } set { appearance = value; appearance?.ApplyTo(this); } }
        private Appearance appearance;
        public MaskMode DataMode { get; set; }
        public MaskMode DisplayMode { get; set; }
        public MaskMode ClipMode { get; set; }
        /// <summary>
        /// Value is the Text for every DataMode and EditAs in this stub. In Infragistics, DataMode
        /// decides whether literals and prompt characters are part of Value, and EditAs types the
        /// value.
        /// </summary>
        public object Value { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }
        /// <summary>
        /// UseFlatMode and StyleSetName are only stored here and change no drawing. In Infragistics
        /// they select flat rendering and an application style set.
        /// </summary>
        public DefaultableBoolean UseFlatMode { get; set; }
        public string StyleSetName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    using Infragistics.Win.UltraWinMaskedEdit;

    public enum NumericType { Integer, Double, Decimal }
    public enum SpinButtonDisplayStyle { None, OnRight, OnLeft }
    /// <summary>Arguments of BeforeExitEditMode of editors: setting Cancel keeps the editor in edit mode.</summary>
    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeExitEditModeEventArgs() { }
        public BeforeExitEditModeEventArgs(bool forceExit, bool applyChanges) { ForceExit = forceExit; ApplyChanges = applyChanges; }
        public bool ForceExit { get; private set; }
        public bool ApplyChanges { get; set; }
    }
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    /// <summary>Text editor (TextBox); Value is the text.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private Appearance appearance;
        public UltraTextEditor() { }
        public object Value { get { return Text; } set { Text = value == null || value is DBNull ? "" : value.ToString(); } }
        public event EventHandler ValueChanged;
        public event CancelEventHandler BeforeEnterEditMode;
        public event EventHandler AfterEnterEditMode;
        public event EventHandler AfterExitEditMode;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); OnValueChanged(e); }
        protected virtual void OnValueChanged(EventArgs e) { ValueChanged?.Invoke(this, e); }
        protected override void OnEnter(EventArgs e)
        {
            var ce = new CancelEventArgs();
            BeforeEnterEditMode?.Invoke(this, ce);
            base.OnEnter(e);
            if (!ce.Cancel) AfterEnterEditMode?.Invoke(this, e);
        }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); AfterExitEditMode?.Invoke(this, e); }
        public string NullText { get; set; }
        /// <summary>
        /// UseFlatMode, StyleSetName and UseAppStyling are only stored in this stub. In
        /// Infragistics they affect how the editor is drawn.
        /// </summary>
        public DefaultableBoolean UseFlatMode { get; set; }
        public Appearance NullTextAppearance { get; set; }
        public Appearance Appearance { get { return appearance; } set { appearance = value; appearance?.ApplyTo(this); } }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        public System.Windows.Forms.ScrollBars Scrollbars { get { return ScrollBars; } set { ScrollBars = value; } }
        public bool AlwaysInEditMode { get; set; }
        public bool IsInEditMode { get { return Focused; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Combo editor (ComboBox) with a value list; Value is the DataValue of the selected item.</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private readonly ValueList valueList = new ValueList();
        private DropDownStyle dropDownStyle = DropDownStyle.DropDown;
        private bool readOnly; private int syncing;
        private object pendingValue;
        public UltraComboEditor()
        {
            valueList.ValueListItems.Changed += (s, e) => SyncItems();
            base.DropDownStyle = ComboBoxStyle.DropDown;
        }
        public ValueListItemsCollection Items { get { return valueList.ValueListItems; } }
        public ValueList ValueList { get { return valueList; } }
        public new DropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set { dropDownStyle = value; base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }
        public string StyleSetName { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        /// <summary>
        /// This Appearance is only stored, unlike the other editors of this stub, which call
        /// ApplyTo on set. Colors and fonts given here therefore never reach the combo.
        /// </summary>
        public Appearance Appearance { get; set; }
        public string NullText { get; set; }
        public ValueListSortStyle SortStyle { get { return valueList.SortStyle; } set { valueList.SortStyle = value; } }
        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;

        private void SyncItems()
        {
            if (DataSource != null) return;
            syncing++;
            try
            {
                object v = pendingValue;
                base.Items.Clear();
                foreach (ValueListItem it in valueList.ValueListItems) base.Items.Add(it);
                if (v != null) Value = v;
            }
            finally { syncing--; }
        }


        /// <summary>The selected item's DataValue (or the bound value member / typed text).</summary>
        public object Value
        {
            get
            {
                if (DataSource != null) return SelectedValue;
                var it = base.SelectedItem as ValueListItem;
                if (it != null) return it.DataValue;
                if (dropDownStyle == DropDownStyle.DropDownList) return null;
                return string.IsNullOrEmpty(Text) ? null : Text;
            }
            set
            {
                pendingValue = value;
                if (DataSource != null)
                {
                    if (value == null) SelectedIndex = -1; else SelectedValue = value;
                    return;
                }
                var it = value == null ? null : valueList.ValueListItems.FindByDataValue(value);
                // the item's text is shown, also over a text set before that names no item (the designer's "None")
                if (it != null) { base.SelectedItem = it; if (base.Text != it.DisplayText) base.Text = it.DisplayText; }
                else
                {
                    base.SelectedIndex = -1;
                    if (dropDownStyle != DropDownStyle.DropDownList) Text = value == null ? "" : value.ToString();
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (syncing == 0) { pendingValue = Value; ValueChanged?.Invoke(this, e); SelectionChanged?.Invoke(this, e); }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing == 0 && base.SelectedIndex < 0 && dropDownStyle != DropDownStyle.DropDownList) { pendingValue = Value; ValueChanged?.Invoke(this, e); }
        }
        protected override void OnKeyPress(KeyPressEventArgs e) { if (readOnly) e.Handled = true; else typed = true; base.OnKeyPress(e); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (readOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.PageUp)) e.Handled = true;
            base.OnKeyDown(e);
        }
        protected override void OnDropDown(EventArgs e) { base.OnDropDown(e); if (readOnly) BeginInvoke(new Action(() => DroppedDown = false)); }
        /// <summary>Index of the selected item; an index outside the list is ignored.</summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { if (value >= -1 && value < base.Items.Count) base.SelectedIndex = value; }
        }
        /// <summary>When set, typed text must name an item of the list: it selects that item, else the focus stays.
        /// Only text the user typed is checked (Mono's Form.Close validates every control of the form, also
        /// those never edited, such as a designer text that names no item).</summary>
        public bool LimitToList { get; set; }
        private bool typed;
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!LimitToList || !typed || DataSource != null || base.SelectedIndex >= 0 || string.IsNullOrEmpty(Text)) return;
            foreach (ValueListItem it in valueList.ValueListItems)
                if (string.Equals(it.DisplayText, Text, StringComparison.CurrentCultureIgnoreCase)) { base.SelectedItem = it; typed = false; return; }
            e.Cancel = true;
        }
        public bool IsInEditMode { get { return Focused; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Numeric editor (TextBox): parses the typed number into Value of the NumericType and
    /// shows it with FormatString when not editing.</summary>
    public class UltraNumericEditor : TextBox, ISupportInitialize
    {
        private object value; private NumericType numericType = NumericType.Integer;
        private string formatString; private bool nullable; private int updating;
        private Appearance appearance;
        public UltraNumericEditor() { TextAlign = HorizontalAlignment.Right; ShowValue(); }
        public NumericType NumericType { get { return numericType; } set { numericType = value; this.value = Coerce(this.value); ShowValue(); OnPropertyChanged("NumericType"); } }
        /// <summary>
        /// The mask is not enforced here. It only sets how many decimals ShowValue shows, by
        /// counting n, # or 9 after the dot. PromptChar and the three MaskMode properties are not
        /// read at all. Infragistics masks the typed input with them.
        /// </summary>
        public string MaskInput { get; set; }
        public char PromptChar { get; set; } = '_';
        public MaskMode MaskDisplayMode { get; set; }
        public MaskMode MaskClipMode { get; set; }
        public MaskMode MaskDataMode { get; set; }
        /// <summary>
        /// MinValue and MaxValue clamp a value silently in Coerce. A bound that cannot be converted
        /// to decimal is skipped.
        /// </summary>
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public string FormatString { get { return formatString; } set { formatString = value; ShowValue(); OnPropertyChanged("FormatString"); } }
        public IFormatProvider FormatProvider { get; set; }
        public bool Nullable { get { return nullable; } set { nullable = value; if (!nullable && this.value == null) { this.value = Coerce(0); ShowValue(); } } }
        public string StyleSetName { get; set; }
        public Appearance Appearance { get { return appearance; } set { appearance = value; appearance?.ApplyTo(this); } }
        public TextRenderingMode TextRenderingMode { get; set; }
        /// <summary>
        /// No spin buttons are drawn in this stub for any setting. Only the Up and Down keys step
        /// the value by SpinIncrement. Infragistics shows spin buttons as this property says.
        /// </summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public int SpinIncrement { get; set; } = 1;
        public DefaultableBoolean UseFlatMode { get; set; }
        public event EventHandler ValueChanged;
        public event Infragistics.Win.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name) { PropertyChanged?.Invoke(this, new Infragistics.Win.PropertyChangedEventArgs(name)); }
        public bool IsInEditMode { get { return Focused; } }

        public object Value
        {
            get { return value; }
            set { SetValue(value, true); }
        }

        private void SetValue(object v, bool show)
        {
            object c = Coerce(v);
            bool changed = !Equals(c, value);
            value = c;
            if (show) ShowValue();
            if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private object Coerce(object v)
        {
            if (v == null || v is DBNull || (v is string && ((string)v).Trim().Length == 0)) return nullable ? null : Coerce(0);
            decimal d;
            if (v is string) { if (!decimal.TryParse((string)v, NumberStyles.Any, CultureInfo.CurrentCulture, out d)) return value; }
            else d = Convert.ToDecimal(v, CultureInfo.CurrentCulture);
            if (MinValue != null) { try { d = Math.Max(d, Convert.ToDecimal(MinValue)); } catch (Exception) { } }
            if (MaxValue != null) { try { d = Math.Min(d, Convert.ToDecimal(MaxValue)); } catch (Exception) { } }
            switch (numericType)
            {
                case NumericType.Integer: return (int)Math.Round(d);
                case NumericType.Double: return (double)d;
                default: return d;
            }
        }

        private int Decimals()
        {
            string m = MaskInput;
            if (string.IsNullOrEmpty(m)) return numericType == NumericType.Integer ? 0 : 2;
            int dot = m.IndexOf('.');
            if (dot < 0) return 0;
            int n = 0;
            for (int i = dot + 1; i < m.Length && (m[i] == 'n' || m[i] == '#' || m[i] == '9'); i++) n++;
            return n;
        }

        private void ShowValue()
        {
            updating++;
            try
            {
                if (value == null) Text = "";
                else if (!Focused && !string.IsNullOrEmpty(formatString)) Text = ((IFormattable)value).ToString(formatString, FormatProvider ?? CultureInfo.CurrentCulture);
                else if (value is decimal || value is double) Text = Convert.ToDecimal(value).ToString("N" + Decimals(), CultureInfo.CurrentCulture).Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, Focused ? "" : CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator);
                else Text = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            finally { updating--; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (updating == 0 && Focused) SetValue(Text, false);
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var nf = CultureInfo.CurrentCulture.NumberFormat;
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != nf.NegativeSign
                && !(numericType != NumericType.Integer && (e.KeyChar.ToString() == nf.NumberDecimalSeparator || e.KeyChar == '.' || e.KeyChar == ',')))
                e.Handled = true;
            else if (numericType != NumericType.Integer && (e.KeyChar == '.' || e.KeyChar == ',') && e.KeyChar.ToString() != nf.NumberDecimalSeparator)
            {
                e.Handled = true;
                SelectedText = nf.NumberDecimalSeparator;
            }
            base.OnKeyPress(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && value != null)
            {
                SetValue(Convert.ToDecimal(value) + (e.KeyCode == Keys.Up ? SpinIncrement : -SpinIncrement), true);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); ShowValue(); SelectAll(); }
        protected override void OnLeave(EventArgs e) { SetValue(Text, false); base.OnLeave(e); ShowValue(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Currency editor: a numeric editor of decimals shown with FormatString (default C).</summary>
    public class UltraCurrencyEditor : UltraNumericEditor
    {
        public UltraCurrencyEditor() { NumericType = NumericType.Decimal; FormatString = "C"; }
    }

    /// <summary>Date editor (MaskedTextBox) with an Infragistics date mask (dd.mm.yyyy [hh:mm]);
    /// Value is a DateTime or null, edit mode is the focus.</summary>
    public class UltraDateTimeEditor : MaskedTextBox, ISupportInitialize
    {
        private object value; private string maskInput; private int updating;
        private readonly DateTimeEditor editor = new DateTimeEditor();
        private bool inEditMode;
        private Appearance appearance;
        public UltraDateTimeEditor()
        {
            editor.getControl = () => this;
            editor.getText = () => TextWithPrompts;
            editor.getValue = () => value;
            editor.setValue = v => SetValue(v, true);
            editor.parse = ParseText;
            PromptChar = '_';
            MaskInput = "dd.mm.yyyy";
            dropDownButton = new Button { Text = "\u25BE", Dock = DockStyle.Right, Width = 18, FlatStyle = FlatStyle.Flat, TabStop = false, Cursor = Cursors.Default };
            dropDownButton.FlatAppearance.BorderSize = 0;
            dropDownButton.Click += (s, e) => ShowCalendar();
            Controls.Add(dropDownButton);
        }

        private readonly Button dropDownButton;
        private ToolStripDropDown calendarDropDown;

        /// <summary>Drops down a month calendar; the picked date becomes the value.</summary>
        public void ShowCalendar()
        {
            if (ReadOnly || !Enabled) return;
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            DateTime min = MinDate < new DateTime(1753, 1, 1) ? new DateTime(1753, 1, 1) : MinDate, max = MaxDate > new DateTime(9998, 12, 31) ? new DateTime(9998, 12, 31) : MaxDate;
            if (min <= max) { calendar.MinDate = min; calendar.MaxDate = max; }
            if (value is DateTime) { var d = (DateTime)value; if (d >= calendar.MinDate && d <= calendar.MaxDate) calendar.SetDate(d); }
            calendarDropDown = new ToolStripDropDown { Padding = Padding.Empty };
            calendarDropDown.Items.Add(new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = calendar.Size });
            calendar.DateSelected += (s, e) =>
            {
                var picked = value is DateTime ? e.Start.Date + ((DateTime)value).TimeOfDay : e.Start.Date;
                calendarDropDown.Close();
                SetValue(picked, true);
            };
            calendarDropDown.Show(this, new Point(0, Height));
        }
        public DateTime MinDate { get; set; } = new DateTime(1753, 1, 1);
        public DateTime MaxDate { get; set; } = new DateTime(9998, 12, 31);
        public string MaskInput
        {
            get { return maskInput; }
            set
            {
                if (maskInput == value) return;
                maskInput = value;
                updating++;
                try { Mask = MaskConverter.ToMaskedTextBoxMask(value); } finally { updating--; }
                ShowValue();
            }
        }
        public EmbeddableEditorBase Editor { get { return editor; } }
        public bool IsInEditMode { get { return inEditMode; } }
        public string FormatString { get; set; }
        /// <summary>
        /// NullText is only stored in this stub. An empty value shows as empty text.
        /// </summary>
        public string NullText { get; set; }
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get { return dropDownStyle; } set { dropDownStyle = value; dropDownButton.Visible = value != ButtonDisplayStyle.Never; } }
        private ButtonDisplayStyle dropDownStyle;
        public string StyleSetName { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Appearance Appearance { get { return appearance; } set { appearance = value; appearance?.ApplyTo(this); } }
        public event EventHandler ValueChanged;
        public event CancelEventHandler BeforeEnterEditMode;
        public event EventHandler AfterEnterEditMode;
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        public event EventHandler AfterExitEditMode;

        public object Value { get { return value; } set { SetValue(value, true); } }

        /// <summary>The date of the value (today when empty).</summary>
        public DateTime DateTime
        {
            get { return value is DateTime ? (DateTime)value : DateTime.Today; }
            set { SetValue(value, true); }
        }

        private void SetValue(object v, bool show)
        {
            if (v is DBNull) v = null;
            if (v != null && !(v is DateTime)) { try { v = Convert.ToDateTime(v, CultureInfo.CurrentCulture); } catch (Exception) { v = null; } }
            bool changed = !Equals(v, value);
            value = v;
            if (show) ShowValue();
            if (changed) OnValueChanged(EventArgs.Empty);
        }

        private string TextWithPrompts
        {
            get
            {
                var old = TextMaskFormat;
                TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
                string t = Text;
                TextMaskFormat = old;
                return t;
            }
        }

        private string DotNetFormat
        {
            get
            {
                string m = maskInput ?? "dd.mm.yyyy";
                // Infragistics masks: mm after hh is minutes, otherwise month
                var sb = new StringBuilder();
                bool afterHour = false;
                for (int i = 0; i < m.Length; i++)
                {
                    char c = m[i];
                    if (c == 'h' || c == 'H') { afterHour = true; sb.Append('H'); }
                    else if (c == 'm') sb.Append(afterHour ? 'm' : 'M');
                    else if (c == 'd' || c == 'y' || c == 's') sb.Append(c);
                    else sb.Append('\\').Append(c);
                }
                return sb.ToString();
            }
        }

        private object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Replace(PromptChar.ToString(), "").Trim(' ', '.', ':', '-', '/').Length == 0) return null;
            DateTime d;
            string fmt = DotNetFormat;
            if (DateTime.TryParseExact(text, fmt, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            string date = text.Split(' ')[0];
            string dateFmt = fmt.Split(' ')[0];
            if (DateTime.TryParseExact(date, dateFmt, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            if (DateTime.TryParse(text.Replace(PromptChar, ' ').Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            return null;
        }

        private void ShowValue()
        {
            updating++;
            try
            {
                if (value is DateTime)
                {
                    var old = TextMaskFormat;
                    TextMaskFormat = MaskFormat.IncludeLiterals;
                    Text = string.IsNullOrEmpty(Mask) ? ((DateTime)value).ToString(FormatString ?? "d") : ((DateTime)value).ToString(DotNetFormat, CultureInfo.CurrentCulture);
                    TextMaskFormat = old;
                }
                else Text = "";
            }
            finally { updating--; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (updating > 0 || !inEditMode) return;
            object parsed = ParseText(TextWithPrompts);
            if (parsed != null || TextWithPrompts.Replace(PromptChar.ToString(), "").Trim(' ', '.', ':', '-', '/').Length == 0) SetValue(parsed, false);
        }

        protected virtual void OnValueChanged(EventArgs args) { ValueChanged?.Invoke(this, args); }
        protected virtual void OnBeforeEnterEditMode(CancelEventArgs args) { BeforeEnterEditMode?.Invoke(this, args); }
        protected virtual void OnAfterEnterEditMode(EventArgs args) { AfterEnterEditMode?.Invoke(this, args); }
        protected virtual void OnBeforeExitEditMode(BeforeExitEditModeEventArgs args) { BeforeExitEditMode?.Invoke(this, args); }
        protected virtual void OnAfterExitEditMode(EventArgs args) { AfterExitEditMode?.Invoke(this, args); }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            var ce = new CancelEventArgs();
            OnBeforeEnterEditMode(ce);
            if (ce.Cancel) return;
            inEditMode = true;
            ShowValue();
            OnAfterEnterEditMode(EventArgs.Empty);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (inEditMode)
            {
                var be = new BeforeExitEditModeEventArgs(false, true);
                OnBeforeExitEditMode(be);
                if (be.Cancel) { e.Cancel = true; return; }
                object parsed = ParseText(TextWithPrompts);
                SetValue(parsed, false);
                inEditMode = false;
                ShowValue();
                OnAfterExitEditMode(EventArgs.Empty);
            }
            base.OnValidating(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) { ShowCalendar(); e.Handled = true; }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (inEditMode)
            {
                SetValue(ParseText(TextWithPrompts), false);
                inEditMode = false;
                ShowValue();
                OnAfterExitEditMode(EventArgs.Empty);
            }
            base.OnLeave(e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Check editor (CheckBox).</summary>
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        private Appearance appearance;
        public event CheckEditor.AfterCheckStateChangedHandler AfterCheckStateChanged;
        protected override void OnCheckStateChanged(EventArgs e) { base.OnCheckStateChanged(e); AfterCheckStateChanged?.Invoke(this, e); }
        public bool UseMnemonics { get { return UseMnemonic; } set { UseMnemonic = value; } }
        public new Appearance Appearance { get { return appearance; } set { appearance = value; appearance?.ApplyTo(this); } }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public object Value { get { return Checked; } set { Checked = value is bool && (bool)value; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Option set: a panel of radio buttons built from its value list items.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        private readonly ValueListItemsCollection items = new ValueListItemsCollection();
        private int checkedIndex = -1; private int building;
        public UltraOptionSet() { items.Changed += (s, e) => Build(); }
        public ValueListItemsCollection Items { get { return items; } }
        /// <summary>
        /// These layout settings are stored but not used. Build stacks every button in one column,
        /// using only ItemSpacingVertical. Appearance and ItemAppearance are not applied either.
        /// </summary>
        public int MaxColumnWidth { get; set; }
        public int MinColumnWidth { get; set; }
        public int TextIndentation { get; set; }
        public int ItemSpacingVertical { get; set; }
        public string StyleSetName { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance ItemAppearance { get; set; }
        public event EventHandler ValueChanged;
        public int CheckedIndex
        {
            get { return checkedIndex; }
            set
            {
                if (checkedIndex == value) return;
                checkedIndex = value;
                building++;
                try { for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = (int)Controls[i].Tag == value; }
                finally { building--; }
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public ValueListItem CheckedItem { get { return checkedIndex >= 0 && checkedIndex < items.Count ? items[checkedIndex] : null; } set { CheckedIndex = value == null ? -1 : items.IndexOf(value); } }
        public object Value
        {
            get { return CheckedItem?.DataValue; }
            set { var it = items.FindByDataValue(value); CheckedIndex = it == null ? -1 : items.IndexOf(it); }
        }
        private void Build()
        {
            building++;
            try
            {
                Controls.Clear();
                int y = 0;
                for (int i = 0; i < items.Count; i++)
                {
                    var rb = new RadioButton { Text = items[i].DisplayText, Tag = i, AutoSize = true, Location = new Point(0, y), Checked = i == checkedIndex };
                    int idx = i;
                    rb.CheckedChanged += (s, e) => { if (building == 0 && rb.Checked) CheckedIndex = idx; };
                    Controls.Add(rb);
                    y += rb.PreferredSize.Height + ItemSpacingVertical;
                }
            }
            finally { building--; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Picture box.</summary>
    public class UltraPictureBox : PictureBox, ISupportInitialize
    {
        public UltraPictureBox() { SizeMode = PictureBoxSizeMode.Zoom; }
        public Color BorderShadowColor { get; set; }
        /// <summary>
        /// Anything other than an Image, such as a file path, is cleared to null by the as cast.
        /// </summary>
        public new object Image { get { return base.Image; } set { base.Image = value as Image; } }
        public Appearance Appearance { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
