// Stand-in for Infragistics.Win.UltraWinToolTip (tooltip manager over a WinForms ToolTip),
// Infragistics.Win.UltraWinSpellChecker / SpellChecker (spell checker component: settings are
// kept, no checking is done) and Infragistics.Win.AppStyling (style library loading and inbox
// control styling: accepted, no effect), written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        private string text; private string title; private bool enabled = true;
        internal UltraToolTipManager manager; internal Control control;
        public UltraToolTipInfo() { }
        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            text = toolTipText; ToolTipImage = toolTipImage; title = toolTipTitle; this.enabled = enabled != DefaultableBoolean.False;
        }
        public string ToolTipText { get { return text; } set { text = value; manager?.Apply(control, this); } }
        public string ToolTipTitle { get { return title; } set { title = value; manager?.Apply(control, this); } }
        public ToolTipImage ToolTipImage { get; set; }
        public DefaultableBoolean Enabled { get { return enabled ? DefaultableBoolean.True : DefaultableBoolean.False; } set { enabled = value != DefaultableBoolean.False; manager?.Apply(control, this); } }
        internal bool IsEnabled { get { return enabled; } }
        public Appearance Appearance { get; set; }
    }

    /// <summary>Shows the tooltips set for controls.</summary>
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> infos = new Dictionary<Control, UltraToolTipInfo>();
        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) { container?.Add(this); }
        public Control ContainingControl { get; set; }
        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
        public bool Enabled { get { return toolTip.Active; } set { toolTip.Active = value; } }
        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            if (control == null) return;
            if (info == null) { infos.Remove(control); toolTip.SetToolTip(control, null); return; }
            info.manager = this; info.control = control;
            infos[control] = info;
            Apply(control, info);
        }
        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (!infos.TryGetValue(control, out info)) { info = new UltraToolTipInfo(); SetUltraToolTip(control, info); }
            return info;
        }
        internal void Apply(Control control, UltraToolTipInfo info)
        {
            if (control == null) return;
            string text = info.IsEnabled ? info.ToolTipText : null;
            // A plain ToolTip has one text, so the title goes on a line above it; Infragistics
            // shows the title as a separate header, and ToolTipImage and Appearance have no effect
            // here.
            if (!string.IsNullOrEmpty(info.ToolTipTitle) && !string.IsNullOrEmpty(text)) text = info.ToolTipTitle + Environment.NewLine + text;
            toolTip.SetToolTip(control, text);
        }
        /// <summary>The text currently set as tooltip of a control.</summary>
        public string GetToolTipText(Control control) { return toolTip.GetToolTip(control); }
        protected override void Dispose(bool disposing) { if (disposing) toolTip.Dispose(); base.Dispose(disposing); }
    }
}

namespace Infragistics.Win.UltraWinSpellChecker
{
    public enum SpellCheckingMode { AsYouType, ManualCheck }
    public enum LanguageType { English, Dutch, French, German, Spanish, Italian, Portuguese, Norwegian, Danish, Swedish, Finnish, Generic }

    public class SpellOptions
    {
        public bool CheckCompoundWords { get; set; }
        public bool CheckHyphenatedText { get; set; }
        public LanguageType LanguageParser { get; set; }
        public bool AllowCapitalizedWords { get; set; }
        public bool IgnoreWordsWithDigits { get; set; }
    }

    /// <summary>Spell checker component: its settings are kept; no checking is done.</summary>
    public class UltraSpellChecker : Component, ISupportInitialize
    {
        public UltraSpellChecker() { }
        public UltraSpellChecker(IContainer container) { container?.Add(this); }
        public SpellOptions SpellOptions { get; } = new SpellOptions();
        public string Dictionary { get; set; }
        public string UserDictionary { get; set; }
        public Control ContainingControl { get; set; }
        public SpellCheckingMode Mode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.SpellChecker
{
    /// <summary>Interface of spell checkers hosted by editors.</summary>
    public interface ISpellChecker { }
}

namespace Infragistics.Win.AppStyling
{
    /// <summary>Application style library loading: accepted, the WinForms look is kept.</summary>
    public static class StyleManager
    {
        public static bool IsLoaded { get; private set; }
        public static void Load(Stream stream) { if (stream == null) throw new ArgumentNullException("stream"); IsLoaded = true; }
        public static void Load(string fileName) { if (!File.Exists(fileName)) throw new FileNotFoundException(fileName); IsLoaded = true; }
        public static void Reset() { IsLoaded = false; }
    }
}

namespace Infragistics.Win.AppStyling.Runtime
{
    public class InboxControlStyleSettings
    {
        public InboxControlStyleSettings() { }
        public InboxControlStyleSettings(DefaultableBoolean enabled) { Enabled = enabled; }
        public DefaultableBoolean Enabled { get; set; }
        public string StyleSetName { get; set; }
    }

    /// <summary>Styling of plain WinForms controls: settings are kept, no effect.</summary>
    public class InboxControlStyler : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, InboxControlStyleSettings> settings = new Dictionary<Control, InboxControlStyleSettings>();
        public InboxControlStyler() { }
        public InboxControlStyler(IContainer container) { container?.Add(this); }
        public void SetStyleSettings(Control control, InboxControlStyleSettings s) { if (control != null) settings[control] = s; }
        public InboxControlStyleSettings GetStyleSettings(Control control) { InboxControlStyleSettings s; return settings.TryGetValue(control, out s) ? s : null; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
