using System;
using DataObjects.NET;
using System.Linq;
using Alrato.Data.Entities;
using DataObjects.NET.Attributes;
using DataObjects.NET.Modelling;
using Alrato.Data.Entities.Attributes;
using Alrato.Ff.Core.Entities.Attributes;
using Alrato.Ff.Core.JobManagement;
using Alrato.Ff.Core.XmlConversion;
using Alrato.Ff.Core.EmailSupport.Templates;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Base options for document.
    /// </summary>
	public abstract class DocumentOptions : OwnedEntity, IBasedOnSupport
	{

		/// <summary>
		/// If null, system should try to resolve the value from <see cref="CompanyProfile"/>.
		/// </summary>
		[BlockDeletion]
		[Nullable]
		public abstract DocumentOptions BasedOn
		{
			get;
		}

		/// <summary>
		/// Specifies language to use.
		/// </summary>
		/// <remarks>If <b>null</b>, system will try to resolve a language via various fallbacks.</remarks>
		[Nullable(true)]
		public abstract Language Language
		{
			get;
			set;
		}

		/// <summary>
		/// Specifies preferred send method.
		/// </summary>
		[Nullable(true)]
		public abstract string PreferredSendMethod
		{
			get;
			set;
		}

		/// <summary>
		/// Explicit implementation so the generic fallback walk can follow BasedOn without knowing
		/// the concrete options type; the cast assumes every DocumentOptions implements
		/// IBasedOnSupport, which it does by declaration.
		/// </summary>
		IBasedOnSupport IBasedOnSupport.BasedOn
		{
			get
			{
				return (IBasedOnSupport) BasedOn;
			}
		}

		#region Callbacks		

		/// <summary>
		/// Owner is set before BasedOn; BasedOn has no public setter, so this callback is the only
		/// place the fallback parent is assigned, and null leaves resolution to the company
		/// profile.
		/// </summary>
		protected virtual void OnCreate (DataObject owner, DocumentOptions basedOn)
		{
			OnCreate (owner);
			SetProtectedProperty ("BasedOn", basedOn);
		}

		#endregion

		#region Fallback

		/// <summary>
		/// Gets the language considering fallbacks.
		/// </summary>
		[NotPersistent]
		public virtual Language LanguageResolved
		{
			get
			{
				return Resolve (p => p.Language);
			}
		}

		/// <summary>
		/// Gets the preferred send method considering fallbacks.
		/// </summary>
		[NotPersistent]
		public virtual string PreferredSendMethodResolved
		{
			get
			{
				return Resolve (p => p.PreferredSendMethod);
			}
		}

		/// <summary>
		/// Fallback lookup: the handler is evaluated on this options object and, per
		/// FallbackHelper, on its BasedOn chain until a value is found.
		/// </summary>
		public virtual T Resolve <T> (GetTypeMemberValueHandler <T, DocumentOptions> propertyHandler)
		{
			return FallbackHelper.Get <T, DocumentOptions> (this, propertyHandler);
		}

		#endregion
	}
}
