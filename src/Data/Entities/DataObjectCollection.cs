/*
 * Gives the untyped DataObjects.NET collection a typed face for items of T. The constructor checks
 * the declared item type once, and the casts from List to T in the indexer and the enumerator
 * depend on that check.
 */
namespace Alrato.Data.Entities {
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Collections.Generic;
    using DataObjects.NET;
    using DataObjects.NET.Attributes;
    
    public abstract class DataObjectCollection<T> : DataObjects.NET.DataObjectCollection, IEnumerable<T>, IEnumerable
        where T : IDataObject {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DataObjectCollection(System.Type itemType) : 
                base(itemType) {
            // Проверка
            if (!typeof(T).IsAssignableFrom(itemType))
            {
                // Thrown when itemType neither derives from nor implements T. The base constructor
                // has already run with itemType by the time this check fails.
                throw new System.InvalidOperationException("The DataObjectCollection of type " + typeof(T).FullName + " cannot be used with " + itemType.FullName + " items.");
            }
        }
        
        [TransactionalAttribute(TransactionMode.Disabled)]
        public T this[int index] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((T)(this.List[index]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.List[index] = value;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int Add(T item) {
            return this.List.Add(item);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual new IEnumerator<T> GetEnumerator() {
            // The enumerator is declared with new, so callers holding the base collection type
            // still get the untyped base enumerator, not this one.
            foreach (DataObjects.NET.IDataObject obj in this.List) {
                yield return ((T)(obj));
            }
        }
    }
}
