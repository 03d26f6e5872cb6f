/*
 * Loads a report header's descriptive data from an XML file or stream. The caller supplies the
 * code name. Both constructors open a reader with DTDs prohibited and no resolver, then hand it to
 * ReadFromXml, which fills the header name, template list and base header from matching elements.
 * Nothing changes the instance after construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Alrato.Ff.Core.Reporting
{
	[Serializable]
	public class HeaderInfo
	{
		/// <summary>Application defined name of the header e.g. Print Charter</summary>
		private readonly string _codeName;
		/// <summary>User defined</summary>
		private string _headerName;
		/// <summary>
		/// Holds one entry per CompatibleTemplates element, in document order, and is never null
		/// once a constructor has run.
		/// </summary>
		private List<string> _compatibleTemplates;
		/// <summary>Base header on which this one is based on</summary>
		private string _basedOn;

		public string CodeName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _codeName; }
		}

		public string HeaderName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _headerName; }
		}

		public List<string> CompatibleTemplates
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _compatibleTemplates; }
		}

		public string BasedOn
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _basedOn; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HeaderInfo(string filePath, string codeName)
		{
			_codeName = codeName;
			// Because DTDs are prohibited, a document that contains one throws XmlException. With
			// no resolver, no external resources are fetched.
			using (var reader = new XmlTextReader(filePath) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
				this.ReadFromXml(reader);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HeaderInfo(Stream stream, string codeName)
		{
			_codeName = codeName;
			using (var reader = new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
				this.ReadFromXml(reader);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReadFromXml(XmlTextReader reader)
		{
			_compatibleTemplates = new List<string>();

			while (!reader.EOF)
			{
				// Elements are matched by name at any depth, whatever their parent.
				// ReadElementString reads the text and moves past the end tag, so Read is only
				// needed for other nodes. If HeaderName or BasedOn repeats, the last one wins, and
				// a missing one stays null. An element with child elements makes ReadElementString
				// throw XmlException.
				if (reader.Name == "HeaderName") _headerName = reader.ReadElementString();
				else if (reader.Name == "CompatibleTemplates") _compatibleTemplates.Add(reader.ReadElementString());
				else if (reader.Name == "BasedOn") _basedOn = reader.ReadElementString();
				else reader.Read();
			}
		}
	}
}
