namespace Alrato.Ff.Core.Entities {
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using DataObjects.NET.Indexing;
	using Alrato.Data.Remoting;
	using Alrato.Ff.Core.Services;
	using Alrato.Data.Providers;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;
	using Alrato.Data.Queryables;
	using Alrato.Data.Linq.Queryables;
	using PerpetuumSoft.Reporting.DOM;
	/// <summary>Doc comment for <see cref="DeliveryNoteLayout"/></summary>
	public abstract class DeliveryNoteLayout : ItemsDocumentLayout{
	}
}
