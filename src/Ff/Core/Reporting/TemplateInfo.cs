/*
 * Reads a template's name and the name it is based on from an XML file or stream, and keeps them
 * with the caller's code name. Both constructors hand a new reader to one parser, which walks
 * every node; if an element repeats, its last value wins.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Alrato.Ff.Core.Reporting
{
	/// <summary>
	/// Extra Template Information
	/// </summary>
	[Serializable]
	public class TemplateInfo
	{
		public string CodeName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _codeName; } }

		public string TemplateName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _templateName; } }

		public string BasedOn { [MethodImpl(MethodImplOptions.NoInlining)] get { return _basedOn; } }

		private readonly string _codeName;
		private string _templateName;
		/// <summary>
		/// Both fields stay null when the XML has no matching element.
		/// </summary>
		private string _basedOn;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TemplateInfo(string filePath, string codeName)
		{
			_codeName = codeName;
			using (XmlTextReader reader = new XmlTextReader(filePath))
			{
				ReadFromXml(reader);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public TemplateInfo(System.IO.Stream stream, string codeName)
        {
            _codeName = codeName;
            using (XmlTextReader reader = new XmlTextReader(stream))
            {
                ReadFromXml(reader);
            }
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadFromXml(XmlTextReader reader)
		{
			// With no resolver set, the reader does not fetch external resources such as DTDs.
			reader.XmlResolver = null;
			while (!reader.EOF)
			{
				if (reader.Name == "TemplateName")
				{
					// ReadElementString leaves the reader on the following node, so no extra Read
					// is needed.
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
