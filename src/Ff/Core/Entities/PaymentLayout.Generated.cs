namespace Alrato.Ff.Core.Entities {
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;
	using PerpetuumSoft.Reporting.DOM;
	/// <summary>Doc comment for <see cref="PaymentLayout"/></summary>
	public abstract class PaymentLayout : DocumentLayout{
	}
}
