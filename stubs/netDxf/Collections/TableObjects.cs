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

        /// <summary>
        /// For each entry name, the objects that use that entry.
        /// </summary>
        public IReadOnlyDictionary<string, List<DxfObject>> References
        {
            get { return this.references; }
        }

        /// <summary>
        /// Adds an entry; an entry of the same name already there is returned instead.
        /// </summary>
        public abstract T Add(T item);

        /// <summary>
        /// Removes an entry that is neither reserved nor used.
        /// </summary>
        public virtual bool Remove(string name)
        {
            T item = this[name];
            if (item == null || item.IsReserved || this.references[item.Name].Count != 0) return false;
            this.references.Remove(item.Name);
            return this.list.Remove(item.Name);
        }

        public virtual bool Remove(T item)
        {
            return item != null && this.Remove(item.Name);
        }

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
