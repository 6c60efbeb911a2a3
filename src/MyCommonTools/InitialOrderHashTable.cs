using System.Collections;

namespace MyCommonTools
{
    /// <summary>
    /// A Hashtable that remembers the order in which its keys were added: Keys (an ArrayList,
    /// live) and Values come in that order, and this[int] gives the value of the n-th key. A
    /// missing key reads as null; adding a key twice throws, as in a Hashtable.
    /// </summary>
    public class InitialOrderHashTable : Hashtable
    {
        private ArrayList orderedKeys = new ArrayList();

        public InitialOrderHashTable() : base() { }

        public override void Add(object key, object value)
        {
            base.Add(key, value);
            orderedKeys.Add(key);
        }

        public override object this[object key]
        {
            get { return base[key]; }
            set
            {
                // A new key goes to the end; an existing one keeps its place.
                if (!base.ContainsKey(key))
                {
                    orderedKeys.Add(key);
                }
                base[key] = value;
            }
        }

        /// <summary>
        /// The value of the key at that position in insertion order.
        /// </summary>
        public object this[int index]
        {
            get { return base[orderedKeys[index]]; }
        }

        public override void Remove(object key)
        {
            if (base.ContainsKey(key))
            {
                base.Remove(key);
                orderedKeys.Remove(key);
            }
        }

        public override void Clear()
        {
            base.Clear();
            orderedKeys.Clear();
        }

        /// <summary>
        /// The keys in insertion order. It is the table's own list, so it follows Add and Remove
        /// (callers remove entries while they walk it by index).
        /// </summary>
        public new ArrayList Keys
        {
            get { return orderedKeys; }
        }

        public new ArrayList Values
        {
            get
            {
                ArrayList values = new ArrayList(orderedKeys.Count);
                foreach (object key in orderedKeys)
                {
                    values.Add(base[key]);
                }
                return values;
            }
        }

        /// <summary>
        /// Position of the key in insertion order, -1 when it is not there.
        /// </summary>
        public int IndexOf(object key)
        {
            return orderedKeys.IndexOf(key);
        }

        public override object Clone()
        {
            InitialOrderHashTable copy = new InitialOrderHashTable();
            foreach (object key in orderedKeys)
            {
                copy.Add(key, base[key]);
            }
            return copy;
        }
    }
}
