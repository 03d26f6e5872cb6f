/*
 * Base for every plugin-facing entity wrapper, pairing the entity with the context used to wrap
 * its related entities; subclasses hide Source with a cast to their own entity type, which throws
 * InvalidCastException on a mismatch.
 */
using DataObjects.NET;

using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel {
    public class EntityWrapper {
        private EntityWrapperContext context;
        private EntityBase source;

        internal EntityWrapperContext Context {
            get { return context; }
            private set { context = value; }
        }

        internal EntityBase Source {
            get { return source; }
            private set { source = value; }
        }

        public EntityWrapper(EntityWrapperContext context, EntityBase source) {
            Context = context;
            Source = source;
        }
    }
}
