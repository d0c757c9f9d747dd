using System.Collections.Generic;

namespace MineSched.Util
{
    /// <summary>
    /// Settings kept per key. Reading a key never stored gives default values without storing
    /// them; Ensure stores them.
    /// </summary>
    public class ValueStore<KeyT, ValueT> : Dictionary<KeyT, ValueT>
        where ValueT : new()
    {
        /// <summary>
        /// The stored value, or the default (null for classes) when there is none.
        /// </summary>
        public new ValueT this[KeyT key]
        {
            get
            {
                ValueT value;
                return key != null && TryGetValue(key, out value) ? value : default(ValueT);
            }
            set
            {
                base[key] = value;
            }
        }

        /// <summary>
        /// The stored value, or a new one with default settings that is not stored.
        /// </summary>
        public ValueT Get(KeyT key)
        {
            ValueT value;
            return key != null && TryGetValue(key, out value) ? value : new ValueT();
        }

        /// <summary>
        /// The stored value, storing a new one first when there is none.
        /// </summary>
        public ValueT Ensure(KeyT key)
        {
            ValueT value;
            if (!TryGetValue(key, out value))
            {
                value = new ValueT();
                base[key] = value;
            }

            return value;
        }
    }
}
