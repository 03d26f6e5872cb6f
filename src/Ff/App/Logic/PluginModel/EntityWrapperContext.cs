/*
 * Maps core entities to plugin wrapper objects and back. Get finds a wrapper class by naming
 * convention, builds it once for each entity and caches it, so every wrapper created through one
 * context shares it. Resolve returns the entity held inside a wrapper.
 */
using System;
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class EntityWrapperContext
    {
        /// <summary>
        /// The cache lives as long as the context and grows with every entity wrapped through it.
        /// </summary>
        readonly Dictionary<EntityBase, object> cache = new Dictionary<EntityBase, object>();

        public TInterface Get<TInterface>(EntityBase source) where TInterface : class
        {
            if (source == null)
                return default(TInterface);

            object entry;
            // A cached wrapper is returned for any requested interface, so asking again with an
            // interface it does not implement throws InvalidCastException.
            if (cache.TryGetValue(source, out entry))
                return (TInterface)entry;

            Type type = source.GetType();
            Type wrapperType = null;
            while (type != null)
            {
                // Wrappers are found by name convention, "<EntityTypeName>Wrapper" in this
                // namespace, walking up base types until one matches; a CompanyProfile has the
                // CompanyWrapper.
                string name = type == typeof(CompanyProfile) ? "Company" : type.Name;
                // Without an assembly name, Type.GetType searches only the calling assembly and
                // mscorlib. Passing false returns null instead of throwing, so the loop moves on
                // to the base type.
                wrapperType = Type.GetType("Alrato.Ff.App.Logic.PluginModel." + name + "Wrapper", false);
                if (wrapperType != null)
                    break;
                type = type.BaseType;
            }

            // Fails when no base type has a wrapper, or when the wrapper found does not implement
            // the requested interface.
            if (wrapperType == null || !typeof(TInterface).IsAssignableFrom(wrapperType))
            {
                throw new NotImplementedException("Type " + source.GetType().FullName + " not supported by Plugin API");
            }

            // Takes the first public constructor and calls it with the context and the entity, so
            // each wrapper class needs exactly that constructor.
            var constructor = wrapperType.GetConstructors()[0];
            entry = constructor.Invoke(new object[] { this, source });
            // The entry is cached only after construction succeeds, so a failing constructor
            // leaves no entry behind.
            cache.Add(source, entry);
            return (TInterface)entry;
        }

        public T Resolve<T>(IEntity entity) where T : EntityBase
        {
            if (entity == null) return default(T);
            if (entity is EntityWrapper)
            {
                // The cast throws if the wrapped entity is not of type T.
                return (T)((EntityWrapper)entity).Source;
            }
            throw new NotSupportedException("Unknown object type");
        }
    }
}
