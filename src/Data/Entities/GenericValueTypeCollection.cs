/*
 * Wraps a DataObjects.NET ValueTypeCollection as a typed list of T, storing each value in an
 * entry's Value and casting it back on the way out. The untyped IList and ICollection members cast
 * their argument to T and hand off to the typed members. Mutating members call Changed, which
 * notifies the collection's owner through IValueTypeCollectionEvents when the owner implements it.
 * StringStructCollection fixes T to StringStruct and adds nothing else.
 */
namespace Alrato.Data.Entities {
    using System.Runtime.CompilerServices;
    using System.Collections;
    using DataObjects.NET;
    using System.Collections.Generic;
    
    public partial class GenericValueTypeCollection<T> : IEnumerable<T>, ICollection<T>, IList<T>, IEnumerable, ICollection, IList {
        
        /// <summary>
        /// Базовый объект без обобщения
        /// </summary>
        protected ValueTypeCollection c;
        
        /// <summary>
        /// No copy is kept: every read and write goes straight to the passed collection, so edits
        /// made through either object are seen by both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GenericValueTypeCollection(ValueTypeCollection collection) {
            this.c = collection;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Add(object value) {
            // Returns the position reported by the underlying collection's Add.
            int result = this.c.Add(value);
            Changed();
            return result;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(object value) {
            // An argument that cannot be cast to T makes this throw instead of returning false;
            // the same holds for IndexOf, Insert and Remove below.
            return this.Contains(((T)(value)));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(object value) {
            return this.IndexOf(((T)(value)));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, object value) {
            this.Insert(index, ((T)(value)));
        }
        
        public bool IsFixedSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return false;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(object value) {
            this.Remove(((T)(value)));
        }
        
        object IList.this[int index] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this[index] = ((T)(value));
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(System.Array array, int index) {
            // The cast needs an actual T[]; an array of any other element type throws
            // InvalidCastException.
            this.CopyTo(((T[])(array)), index);
        }

        public bool IsSynchronized {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return false;
            }
        }
        
        public object SyncRoot {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, T item) {
            // Appends to grow by one slot, then shifts values right from the end down to index and
            // writes item there. Example: [a,b,c] with Insert(1,x) appends to [a,b,c,x], the loop
            // copies c to slot 3 and b to slot 2 giving [a,b,b,c], and slot 1 becomes x, giving
            // [a,x,b,c].
            this.c.Add(item);
            for (int i = (this.c.Count - 1); (i > index); i = (i - 1)) {
                this.c[i].Value = this.c[(i - 1)].Value;
            }
            this.c[index].Value = item;
            Changed();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index) {
            this.c.RemoveAt(index);
            Changed();
        }
        
        public T this[int index] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Indexes outside 0 to Count-1 raise IndexOutOfRangeException here, before the
                // underlying collection is touched.
                if (((index < 0) 
                            || (index >= this.c.Count))) {
                    throw new System.IndexOutOfRangeException();
                }
                return ((T)(this.c[index].Value));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (((index < 0) 
                            || (index >= this.c.Count))) {
                    throw new System.IndexOutOfRangeException();
                }
                // Edits the existing entry's Value in place instead of replacing the entry.
                this.c[index].Value = value;
                Changed();
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(T item) {
            this.c.Add(item);
            Changed();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear() {
            this.c.Clear();
            Changed();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(T item) {
            return (this.IndexOf(item) >= 0);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(T[] array, int arrayIndex) {
            // Copies Count values starting at arrayIndex; if the array lacks room, the assignment
            // throws IndexOutOfRangeException partway through.
            for (int i = 0; (i < this.c.Count); i = (i + 1)) {
                array[(arrayIndex + i)] = ((T)(this.c[i].Value));
            }
        }
        
        public int Count {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.c.Count;
            }
        }
        
        public bool IsReadOnly {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return false;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(T item) {
            // Only the first match found by IndexOf is removed.
            int idx = this.IndexOf(item);
            if ((idx >= 0)) {
                this.RemoveAt(idx);
                Changed();
                return true;
            }
            return false;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<T> GetEnumerator() {
            foreach (DataObjects.NET.ValueTypeCollectionEntry item in this.c) {
                yield return ((T)(item.Value));
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        
        /// <summary>
        /// Вызвать событие обновления объекта об изменении данных в коллекции
        /// (если он это событие поддерживает).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Changed() {
            // Owners that do not implement the interface get no notification. The changed
            // collection c is passed so the owner can see which collection changed.
            if ((this.c.Owner is IValueTypeCollectionEvents)) {
                ((IValueTypeCollectionEvents)(this.c.Owner)).OnValueTypeCollectionChanged(this.c);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(IEnumerable<T> items) {
            // Boxes each item into an object list so the whole batch reaches the underlying
            // AddRange in one call, followed by a single Changed notification instead of one per
            // item.
            List<object> list = new List<object>();
            object obj;
            foreach (T item in items) {
                obj = item;
                list.Add(obj);
            }
            this.c.AddRange(list.ToArray());
            Changed();
        }
    }
    
    public class StringStructCollection : GenericValueTypeCollection<StringStruct> {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StringStructCollection(ValueTypeCollection collection) : 
                base(collection) {
        }
    }
}
