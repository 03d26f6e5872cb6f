/*
 * Reads a style description from an XML file or stream: the style name and the list of templates
 * the style may be used with. The caller also supplies a code name. Both constructors read the
 * whole document immediately and then close the reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Alrato.Ff.Core.Reporting
{
    [Serializable]
    public class StyleInfo
    {
        readonly string _codeName;

        public string CodeName
        {
            get { return _codeName; }
            
        }

        string _styleName;

        public string StyleName
        {
            get { return _styleName; }            
        }

        List<string> _compatibleTemplates;

        public List<string> CompatibleTemplates
        {
            get { return _compatibleTemplates; }
        }

        public StyleInfo(string filePath,string codeName)
        {
            _codeName = codeName;
            using (XmlTextReader reader = new XmlTextReader(filePath))
            {
                ReadFromXml(reader);
            }
        }
        
        public StyleInfo(Stream stream, string codeName)
        {
            _codeName = codeName;
            using (XmlTextReader reader = new XmlTextReader(stream))
            {
                ReadFromXml(reader);
            }
        }

        void ReadFromXml(XmlTextReader reader)
        {
            // Setting the resolver to null stops the reader from loading external resources such
            // as DTDs.
            reader.XmlResolver = null;
            _compatibleTemplates = new List<string>();
            while (!reader.EOF)
            {
                if (reader.Name == "StyleName")
                {                    
                    // ReadElementString already moves past the end tag, so the loop must not call
                    // Read again here. If several StyleName elements occur, the last one wins; if
                    // none occurs, the name stays null.
                    _styleName = reader.ReadElementString();                    
                }
                else if (reader.Name == "CompatibleTemplates")
                {
                    // Each CompatibleTemplates element adds one entry, in document order, and
                    // duplicates are kept.
                    _compatibleTemplates.Add(reader.ReadElementString());
                }
                else
                {
                    reader.Read();
                }
            }
        }
    }
}
