/*
 * Declares an empty abstract sales-document layout that takes all its flags and resolution from
 * ItemsDocumentLayout.
 */
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Util;
using System.Xml.Serialization;
using Alrato.Ff.Core.Entities.Reporting;

namespace Alrato.Ff.Core.Entities
{
	public abstract class SalesDocumentLayout : ItemsDocumentLayout
	{
	}
}
