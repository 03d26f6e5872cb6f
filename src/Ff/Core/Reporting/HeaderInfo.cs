/*
 * Reads a header description from XML, given as a file path or a stream, into read-only
 * properties, while the code name comes from the caller and not from the XML. Both constructors
 * set the code name, open an XmlTextReader with no resolver and pass it to ReadFromXml, which
 * scans the input once to fill the other fields before the reader is disposed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Reporting
{
    [Serializable]
    public class HeaderInfo
    {
        private readonly string _codeName;
        public string CodeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _codeName; }
        }

        private string _headerName;
        public string HeaderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _headerName; }
        }

        private List<string> _compatibleTemplates;
        public List<string> CompatibleTemplates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _compatibleTemplates; }
        }

        private string _basedOn;
        public string BasedOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _basedOn; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HeaderInfo(string filePath, string codeName)
        {
            _codeName = codeName;

            using (XmlTextReader reader = new XmlTextReader(filePath))
            {
                // With no resolver, external resources that the XML refers to are not fetched.
                reader.XmlResolver = null;
                this.ReadFromXml(reader);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HeaderInfo(Stream stream, string codeName)
        {
            _codeName = codeName;

            using (XmlTextReader reader = new XmlTextReader(stream))
            {
                reader.XmlResolver = null;
                ReadFromXml(reader);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadFromXml(XmlTextReader reader)
        {
            // The scan matches element names at any depth. ReadElementString consumes a whole
            // element, so only unmatched nodes need Read to move on. A repeated HeaderName or
            // BasedOn keeps its last value, and each CompatibleTemplates element adds one entry. A
            // missing name stays null, while the template list is always created, even if it stays
            // empty.
            _compatibleTemplates = new List<string>();
            while (!reader.EOF)
            {
                if(reader.Name == "HeaderName")
                {
                    _headerName = reader.ReadElementString();
                }
                else if(reader.Name == "CompatibleTemplates")
                {
                    _compatibleTemplates.Add(reader.ReadElementString());
                }
                else if (reader.Name == "BasedOn")
                {
                    _basedOn = reader.ReadElementString();
                }
                else
                {
                    reader.Read();
                }
            }
        }
    }
}
