using System;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;

using Alrato.Common;
using Alrato.Data;

namespace Alrato.Ff.Core.Entities {


    /// <summary>
    /// Represents a <see cref="Language">language</see> capable of defining
    /// <see cref="Alrato.Common.Entities.Term{}"/> using different <see cref="Culture">
    /// cultures</see>.
    /// </summary>
    public abstract class Language : EntityBase {
        
        #region Object properties

        /// <summary>
        /// Culture name.
        /// </summary>
        /// <value>Culture name.</value>
        [Length(5)]
        public abstract string CultureName { get; set; }
        
        #endregion

        #region Translatable properties
        
        /// <summary>
        /// Description property.
        /// </summary>
        /// <value>Language name in the current culture.</value>
        [Length(50)]
        [Nullable]
        [Translatable]
        [Indexed]
        public virtual string Name {
            // Reads Name in the session's current culture; use GetName for a specific culture.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetTranslatableProperty("Name"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetProperty("Name", value); } }
        #endregion

        #region Not-persistent properties

        /// <summary>
        /// Gets or sets <see cref="Culture">culture</see> referenced by
        /// <see cref="CultureName">culture name</see>.
        /// </summary>
        /// <value><see cref="Culture">Culture.</see></value>
        [NotPersistent]
        public virtual Culture Culture {
            // The lookup uses CultureName, limited to 5 characters, so it only finds a culture
            // whose name fits that length.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Domain.Cultures[CultureName]; }
            // Stores only the culture name, not the culture object.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { CultureName = value.Name; } }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the value of language <see cref="Name">name</see> property for
        /// the specified <see cref="Culture">culture</see>.
        /// </summary>
        /// <param name="c"><see cref="Culture">Culture</see> for which you would
        /// like to get property value.</param>
        /// <returns>Value of <see cref="Name">name</see> property in specified
        /// <see cref="Culture">culture</see>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetName(Culture c) {
            return (string) GetProperty("Name", c); }


        /// <summary>
        /// Sets the value of <see cref="Name">name</see> property for the specified
        /// <see cref="Culture">culture</see>.
        /// </summary>
        /// <param name="c"><see cref="Culture">Culture</see> for which you 
        /// would like to set <see cref="Name">name</see> property value.</param>
        /// <param name="name">The new value of <see cref="Name">name</see> property of the specified
        /// <see cref="Culture">culture</see> to set.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetName(Culture c, string name) {
            // Writes Name for the given culture only, leaving the other translations as they are.
            SetProtectedProperty("Name", c, name); }


        /// <summary>
        /// Called when this instance is created.
        /// </summary>
        /// <param name="culture">The culture of threads <see cref="Session">session</see>.</param>
        /// <param name="names">The names of <see cref="Language">language</see> with corresponding
        /// <see cref="Culture">cultures</see> in which they are defined
        /// (pairs of language name and culture.)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(Culture culture, params object[] names) {
            Culture = culture;

            // Names come in culture/name pairs; an odd trailing item is ignored, and a wrongly
            // typed item fails the cast.
            for (int i = 0; i + 1 < names.Length; i += 2) {
                SetName((Culture) names[i], (string) names[i + 1]);
            } // for
        }


        /// <summary>
        /// Returns <see cref="Name">name</see> of the <see cref="Language">language</see>.
        /// </summary>
        /// <returns><see cref="Name">Name</see> of the <see cref="Language">language</see></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return Name; } 
        #endregion

    } // Language{}

} // namespace Alrato.Ff.Core.Entities{}
