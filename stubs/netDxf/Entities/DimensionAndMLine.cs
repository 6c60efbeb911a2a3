// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.

namespace netDxf.Entities
{
    /// <summary>
    /// A dimension. Present as a type only: loading skips DIMENSION entities, so
    /// <see cref="DxfDocument.Dimensions"/> is always empty, and none can be made outside this
    /// library.
    /// </summary>
    public abstract class Dimension : EntityObject
    {
        internal Dimension()
            : base(EntityType.Dimension, DxfObjectCode.Dimension)
        {
        }
    }

    /// <summary>
    /// A multiline. Present as a type only: loading skips MLINE entities, so
    /// <see cref="DxfDocument.MLines"/> is always empty, and none can be made outside this
    /// library.
    /// </summary>
    public sealed class MLine : EntityObject
    {
        internal MLine()
            : base(EntityType.MLine, DxfObjectCode.MLine)
        {
        }

        public override object Clone()
        {
            return this.CopyCommonTo(new MLine());
        }
    }
}
