// Stand-in for PerpetuumSoft.Framework (SharpShooter Reports support library): drawing values,
// text formats, localisation files and the object pointers that carry report data sources.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace PerpetuumSoft.Framework.Drawing
{
    /// <summary>Length units. The internal unit is the document unit: 1/300 inch.</summary>
    public enum Unit
    {
        InternalUnit,
        Centimeter,
        Millimeter,
        Inch,
        Point,
        Pixel
    }

    public static class UnitConverter
    {
        /// <summary>How many internal units (1/300 inch) one unit is.</summary>
        public static double InternalUnitsPer(Unit unit)
        {
            switch (unit)
            {
                case Unit.InternalUnit: return 1.0;
                case Unit.Centimeter: return 300.0 / 2.54;
                case Unit.Millimeter: return 30.0 / 2.54;
                case Unit.Inch: return 300.0;
                case Unit.Point: return 300.0 / 72.0;
                case Unit.Pixel: return 300.0 / 96.0;
                default: throw new ArgumentOutOfRangeException("unit");
            }
        }

        public static double Convert(double value, Unit from, Unit to)
        {
            return value * InternalUnitsPer(from) / InternalUnitsPer(to);
        }
    }

    /// <summary>A point or a size (X = horizontal, Y = vertical), in internal units unless said otherwise.</summary>
    [Serializable]
    public struct Vector
    {
        private double x;
        private double y;

        public Vector(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X { get { return x; } set { x = value; } }
        public double Y { get { return y; } set { y = value; } }

        public Vector Add(Vector other)
        {
            return new Vector(x + other.x, y + other.y);
        }

        public Vector ConvertUnits(Unit from, Unit to)
        {
            return new Vector(UnitConverter.Convert(x, from, to), UnitConverter.Convert(y, from, to));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0};{1}", x, y);
        }
    }

    /// <summary>Page margins in internal units.</summary>
    [Serializable]
    public class Margins
    {
        public Margins()
        {
        }

        public Margins(double left, double right, double top, double bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }

        public Margins Clone()
        {
            return new Margins(Left, Right, Top, Bottom);
        }
    }

    /// <summary>Describes a font by name, size in points and style.</summary>
    [Serializable]
    public class FontDescriptor
    {
        public FontDescriptor()
            : this("Arial", 10f, FontStyle.Regular)
        {
        }

        public FontDescriptor(string name, float size, FontStyle style)
        {
            Name = name;
            Size = size;
            Style = style;
        }

        public string Name { get; set; }
        public float Size { get; set; }
        public FontStyle Style { get; set; }

        public bool Bold
        {
            get { return (Style & FontStyle.Bold) != 0; }
        }

        public Font GetFont()
        {
            return new Font(Name, Size, Style, GraphicsUnit.Point);
        }

        public FontDescriptor Clone()
        {
            return new FontDescriptor(Name, Size, Style);
        }
    }
}

namespace PerpetuumSoft.Framework.Text
{
    public enum TextFormatStyle
    {
        General,
        Number,
        Currency,
        Percent,
        Date,
        Time,
        Custom
    }

    /// <summary>How a value is turned into text on a report.</summary>
    [Serializable]
    public class TextFormat
    {
        public TextFormatStyle FormatStyle { get; set; }
        public string FormatMask { get; set; }
        public bool UseCultureSettings { get; set; }
        public bool UseGroupSeparator { get; set; }

        /// <summary>Formats a value with the mask (a .NET format string) or the style's default.</summary>
        public string FormatValue(object value)
        {
            if (value == null)
                return string.Empty;
            var formattable = value as IFormattable;
            if (formattable == null)
                return value.ToString();
            string mask = FormatMask;
            if (string.IsNullOrEmpty(mask))
            {
                switch (FormatStyle)
                {
                    case TextFormatStyle.Currency: mask = "C"; break;
                    case TextFormatStyle.Number: mask = UseGroupSeparator ? "N" : "F"; break;
                    case TextFormatStyle.Percent: mask = "P"; break;
                    case TextFormatStyle.Date: mask = "d"; break;
                    case TextFormatStyle.Time: mask = "t"; break;
                    default: mask = null; break;
                }
            }
            IFormatProvider provider = UseCultureSettings || FormatStyle == TextFormatStyle.Currency
                ? CultureInfo.CurrentCulture
                : CultureInfo.InvariantCulture;
            return formattable.ToString(mask, provider);
        }
    }
}

namespace PerpetuumSoft.Framework.Localization
{
    /// <summary>A file of translated captions (key/value pairs) for the report user interface.</summary>
    public class LocalizationFile
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public string LanguageName { get; set; }

        public IDictionary<string, string> Strings
        {
            get { return strings; }
        }

        /// <summary>
        /// Reads the file: every element with a name/key attribute (or an element name) and text
        /// becomes one entry; a "language"/"name" attribute of the root names the language.
        /// </summary>
        public void Read(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            var doc = new XmlDocument();
            doc.Load(reader);
            if (doc.DocumentElement == null)
                return;
            var root = doc.DocumentElement;
            LanguageName = root.GetAttribute("Language");
            if (string.IsNullOrEmpty(LanguageName))
                LanguageName = root.GetAttribute("Name");
            foreach (XmlNode node in root.SelectNodes("//*"))
            {
                var element = node as XmlElement;
                if (element == null || element == root || element.HasChildNodes && element.FirstChild.NodeType == XmlNodeType.Element)
                    continue;
                string key = element.GetAttribute("Key");
                if (string.IsNullOrEmpty(key))
                    key = element.GetAttribute("Name");
                if (string.IsNullOrEmpty(key))
                    key = element.LocalName;
                string value = element.HasAttribute("Value") ? element.GetAttribute("Value") : element.InnerText;
                strings[key] = value;
            }
        }
    }

    /// <summary>The set of localisation files of one language.</summary>
    public class Language
    {
        private readonly List<LocalizationFile> files = new List<LocalizationFile>();

        public static Language CurrentLanguage { get; set; }

        public IList<LocalizationFile> Files
        {
            get { return files; }
        }

        public void AddLocalizationFile(LocalizationFile file)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            files.Add(file);
        }

        /// <summary>Returns the translation of key, or null when no file has it.</summary>
        public string GetString(string key)
        {
            for (int i = files.Count - 1; i >= 0; i--)
            {
                string value;
                if (files[i].Strings.TryGetValue(key, out value))
                    return value;
            }
            return null;
        }
    }
}

namespace PerpetuumSoft.Framework.ComponentModel
{
    /// <summary>A named pointer to an object handed to a report as data.</summary>
    public class ObjectPointer
    {
        public ObjectPointer(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; set; }
    }
}
