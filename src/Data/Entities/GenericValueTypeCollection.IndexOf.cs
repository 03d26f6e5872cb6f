namespace Alrato.Data.Entities {
    using System.Runtime.CompilerServices;
    
    public partial class GenericValueTypeCollection<T> {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(T item) {
            // Position of the first entry equal to item (Equals of the stored value), -1 if none.
            for (int i = 0; i < this.c.Count; i++) {
                if (object.Equals(this.c[i].Value, item)) {
                    return i;
                }
            }
            return -1;
        }
    }
}
