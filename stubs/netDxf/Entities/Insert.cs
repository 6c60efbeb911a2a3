// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using netDxf.Blocks;

namespace netDxf.Entities
{
    /// <summary>
    /// A reference to a block: the block's entities drawn with its base point at
    /// <see cref="Position"/>, scaled and then rotated.
    /// </summary>
    public class Insert : EntityObject
    {
        private Block block;

        public Insert(Block block, Vector2 position)
            : this(block, new Vector3(position.X, position.Y, 0.0))
        {
        }

        public Insert(Block block, Vector3 position)
            : base(EntityType.Insert, DxfObjectCode.Insert)
        {
            if (block == null) throw new ArgumentNullException("block");
            this.block = block;
            this.Position = position;
            this.Scale = new Vector3(1.0, 1.0, 1.0);
        }

        /// <summary>
        /// The block; when the insert is added to a document that already has a block of the
        /// same name, that block takes its place.
        /// </summary>
        public Block Block
        {
            get { return this.block; }
            internal set { this.block = value; }
        }

        public Vector3 Position { get; set; }

        /// <summary>
        /// Scale along X, Y and Z. A Z scale of 0 (a flat block) is written as 1.
        /// </summary>
        public Vector3 Scale { get; set; }

        /// <summary>
        /// Degrees counterclockwise.
        /// </summary>
        public double Rotation { get; set; }

        public override object Clone()
        {
            Insert entity = this.CopyCommonTo(new Insert(this.block, this.Position));
            entity.Scale = this.Scale;
            entity.Rotation = this.Rotation;
            return entity;
        }
    }
}
