using System;
using System.Linq;
using Alrato.Ff.Core.Exceptions;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Represents the base of document-related options structure.
    /// </summary>
    public abstract class DocumentOptions : OwnedEntity, IBasedOnSupport
    {
        /// <summary>
        /// Gets the reference to the basesd on option set.
        /// </summary>
        /// <value>The based on.</value>
        [BlockDeletion, DataObjects.NET.Attributes.Nullable]
        public abstract DocumentOptions BasedOn { get; }
        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        [DataObjects.NET.Attributes.Nullable(true)]
        public abstract Language Language { get; set; }
        /// <summary>
        /// Gets or sets the preferred send method.
        /// </summary>
        /// <value>The preferred send method.</value>
        [DataObjects.NET.Attributes.Nullable(true)]
        public abstract string PreferredSendMethod { get; set; }

        #region IBasedOnSupport Members

        /// <summary>
        /// Gets the reference to the basesd on option set.
        /// </summary>
        /// <value>The based on.</value>
        IBasedOnSupport IBasedOnSupport.BasedOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.BasedOn; }
        }

        #endregion

        /// <summary>
        /// Performed right after creation.
        /// </summary>
        /// <param name="owner">Owner key.</param>
        /// <param name="basedOn">Based on option set.</param>
        /// <remarks>Called from DataObject constructor, so all base class fields are ready.
        /// Fields are not ready only in derived classes.</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjects.NET.DataObject owner, DocumentOptions basedOn)
        {
            // Runs the owner setup before BasedOn is stored. BasedOn has no setter, so it can only
            // be set here via the protected setter.
            OnCreate(owner);
            SetProtectedProperty("BasedOn", basedOn);
        }

        /// <summary>
        /// Gets the actual language.
        /// </summary>
        /// <value>The language resolved.</value>
        [DataObjects.NET.Attributes.NotPersistent]
        public virtual Language LanguageResolved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Falls back along BasedOn until some option set has a language. It is null if
                // none has one.
                return Resolve<Language>(o => o.Language);
            }
        }

        /// <summary>
        /// Gets the actual send method.
        /// </summary>
        /// <value>The send method.</value>
        [DataObjects.NET.Attributes.NotPersistent]
        public virtual string PreferredSendMethodResolved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null send method falls back to the based-on chain. The chain is not searched
                // when the value is set on this instance.
                return Resolve<string>(o => o.PreferredSendMethod);
            }
        }

        /// <summary>
        /// Resolves a property based on this option set and its based on chain.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyHandler">Specifies which property to resolve.</param>
        /// <returns>Resolved value.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T Resolve<T>(GetTypeMemberValueHandler<T, DocumentOptions> propertyHandler)
        {
            // A chain link that is not a DocumentOptions ends resolution, because FallbackHelper
            // casts each BasedOn to this type.
            return FallbackHelper.Get<T, DocumentOptions>(this, propertyHandler);
        }
    }
}
