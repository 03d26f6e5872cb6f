using DataObjects.NET;
using DataObjects.NET.Attributes;

using Infragistics.Win.UltraWinGrid;

using Alrato.Common;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Interfaces;
using Alrato.Ff.Core.Permissions;
using Alrato.Reporting;
using Alrato.Reporting.Engines;
using Alrato.Resources.Objects;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Layout type for quotes. Everything is inherited from SalesDocumentLayout.
    /// </summary>
    public abstract class QuoteLayout : SalesDocumentLayout
    {
    }
}
