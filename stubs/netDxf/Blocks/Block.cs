// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Collections.Generic;
using netDxf.Entities;
using netDxf.Tables;

namespace netDxf.Blocks
{
    /// <summary>
    /// A block definition: entities drawn wherever an <see cref="Insert"/> places the block.
    /// </summary>
    public class Block : TableObject
    {
        private Layer layer;
        private List<EntityObject> entities;
        private Dictionary<string, AttributeDefinition> attributes;

        public Block(string name)
            : base(name, DxfObjectCode.Block)
        {
            this.layer = Layer.Default;
            this.entities = new List<EntityObject>();
            this.attributes = new Dictionary<string, AttributeDefinition>(StringComparer.OrdinalIgnoreCase);
            this.BasePoint = Vector3.Zero;
        }

        /// <summary>
        /// The point of the block that an insert places at its position.
        /// </summary>
        public Vector3 BasePoint { get; set; }

        public Layer Layer
        {
            get { return this.layer; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.layer = value;
            }
        }

        public List<EntityObject> Entities
        {
            get { return this.entities; }
            set { this.entities = value ?? new List<EntityObject>(); }
        }

        /// <summary>
        /// Attribute definitions of the block by tag.
        /// </summary>
        public Dictionary<string, AttributeDefinition> Attributes
        {
            get { return this.attributes; }
            set { this.attributes = value ?? new Dictionary<string, AttributeDefinition>(StringComparer.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Handle of the block's BLOCK_RECORD table entry.
        /// </summary>
        internal string RecordHandle { get; set; }

        /// <summary>
        /// Handle of the ENDBLK record that closes the definition.
        /// </summary>
        internal string EndHandle { get; set; }

        /// <summary>
        /// A block takes three handles: its table record, its BLOCK and its ENDBLK.
        /// </summary>
        internal override int AsignHandle(int entityNumber)
        {
            this.RecordHandle = ToHandle(entityNumber);
            this.Handle = ToHandle(entityNumber + 1);
            this.EndHandle = ToHandle(entityNumber + 2);
            return entityNumber + 3;
        }
    }
}
