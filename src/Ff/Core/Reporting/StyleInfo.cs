using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Alrato.Ff.Core.Reporting
{
	/// <summary>
	///  StyleInfo for Proper Style to Template
	///  The products may involved different fields, in this case, different styles can be used
	///  to show different column layout in header and body
	/// </summary>
	[Serializable]
	public class StyleInfo
	{
		public string CodeName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _codeName; } }

		public string StyleName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _styleName; } }

		public List<string> CompatibleTemplates { [MethodImpl(MethodImplOptions.NoInlining)] get { return _compatibleTemplates; } }

		private readonly string _codeName;
		private string _styleName;
		private List<string> _compatibleTemplates;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StyleInfo(string filePath, string codeName)
		{
			_codeName = codeName;
			// The reader is disposed, and the file closed, as soon as parsing finishes.
			using (XmlTextReader reader = new XmlTextReader(filePath))
			{
				ReadFromXml(reader);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StyleInfo(Stream stream, string codeName)
        {
            _codeName = codeName;
            // Disposing the reader may also close the caller's stream.
            using (XmlTextReader reader = new XmlTextReader(stream))
            {
                ReadFromXml(reader);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadFromXml(XmlTextReader reader)
        {
            // Disabling the resolver stops the XML reader from fetching external entities or DTDs
            // referenced by the file.
            reader.XmlResolver = null;
            // Reset per read, so each element named CompatibleTemplates adds one entry; a file
            // without them yields an empty list, never null.
            _compatibleTemplates = new List<string>();
            while (!reader.EOF)
            {
                // Matches by element name at any depth; if StyleName occurs more than once, the
                // last value wins, and a missing one leaves StyleName null.
                if (reader.Name == "StyleName")
                {
                    _styleName = reader.ReadElementString();
                }
                else if (reader.Name == "CompatibleTemplates")
                {
                    // ReadElementString moves past the element, so the loop continues at the node
                    // that follows it.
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
