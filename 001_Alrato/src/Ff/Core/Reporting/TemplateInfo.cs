/*
 * Reads a template description from an XML file or stream, keeping its display name and the name
 * of the template it is based on. The caller also supplies a code name. It works like StyleInfo,
 * scanning every node and taking text only from the two named elements.
 */
using System;
using System.Xml;
using System.IO;
namespace Alrato.Ff.Core.Reporting
{
    [Serializable]
    public class TemplateInfo
    {
        readonly string _codeName;

        public string CodeName
        {
            get { return _codeName; }
           
        }

        string _templateName;

        public string TemplateName
        {
            get { return _templateName; }
           
        }
                
        string _basedOn;

        public string BasedOn
        {
            get { return _basedOn; }            
        }

        public TemplateInfo(string filePath, string codeName)
        {
            _codeName = codeName;
            using (XmlTextReader reader = new XmlTextReader(filePath))
            {
                ReadFromXml(reader);
            }
        }
        
        public TemplateInfo(Stream stream, string codeName)
        {
            _codeName = codeName;
            using (XmlTextReader reader = new XmlTextReader(stream))
            {
                ReadFromXml(reader);
            }
        }

        void ReadFromXml(XmlTextReader reader)
        {            
            reader.XmlResolver = null;
            // Any node other than the two named elements is stepped over one node at a time.
            // Repeated elements overwrite earlier values, and an absent BasedOn stays null.
            while (!reader.EOF)
            {
                if (reader.Name == "TemplateName")
                {                    
                    _templateName = reader.ReadElementString();                    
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
