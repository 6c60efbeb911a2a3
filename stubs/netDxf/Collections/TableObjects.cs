// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Collections;
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Collections
{
    /// <summary>
    /// A table of a document: its entries by name (without regard to case) and, for each
    /// entry, the objects of the document that use it.
    /// </summary>
    public abstract class TableObjects<T> : IEnumerable<T>
        where T : TableObject
    {
        protected readonly DxfDocument document;
        protected Dictionary<string, T> list;
        protected Dictionary<string, List<DxfObject>> references;

        protected TableObjects(DxfDocument document)
            : this(document,
                   new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase),
                   new Dictionary<string, List<DxfObject>>(StringComparer.OrdinalIgnoreCase))
        {
        }

        protected TableObjects(DxfDocument document, Dictionary<string, T> list, Dictionary<string, List<DxfObject>> references)
        {
            if (document == null) throw new ArgumentNullException("document");
            this.document = document;
            this.list = list ?? new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);
            this.references = references ?? new Dictionary<string, List<DxfObject>>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The entry of that name, or null.
        /// </summary>
        public T this[string name]
        {
            get
            {
                T item;
                return name != null && this.list.TryGetValue(name, out item) ? item : null;
            }
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public ICollection<T> Items
        {
            get { return this.list.Values; }
        }

        public ICollection<string> Names
        {
            get { return this.list.Keys; }
        }

        /// <summary>
        /// For each entry name, the objects that use that entry.
        /// </summary>
        public IReadOnlyDictionary<string, List<DxfObject>> References
        {
            get { return this.references; }
        }

        public bool Contains(string name)
        {
            return name != null && this.list.ContainsKey(name);
        }

        /// <summary>
        /// Adds an entry; an entry of the same name already there is returned instead.
        /// </summary>
        public abstract T Add(T item);

        public abstract bool Remove(string name);

        public abstract bool Remove(T item);

        public IEnumerator<T> GetEnumerator()
        {
            return this.list.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
