// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;

namespace netDxf.Tables
{
    /// <summary>
    /// A named entry of a DXF table (layer, line type, text style, ...) or a block. Names are
    /// compared without regard to case, as DXF readers do.
    /// </summary>
    public abstract class TableObject : DxfObject
    {
        private readonly string name;

        protected TableObject(string name, string codeName)
            : base(codeName)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name", "A table entry needs a name.");
            this.name = name;
        }

        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Reserved entries (layer 0, line types ByLayer/ByBlock/Continuous, text style and
        /// dimension style Standard, application ACAD) cannot be removed from a document.
        /// </summary>
        public bool IsReserved { get; internal set; }

        public override string ToString()
        {
            return this.name;
        }
    }
}
