using System.Collections.Generic;
using System.Linq;
using netDxf;
using netDxf.Collections;
using netDxf.Blocks;
using netDxf.Entities;

namespace netDxf.Collections
{
    /// <summary>
    /// Represents the block collection.
    /// </summary>
    public sealed class BlockRecords : TableObjects<Block>
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <c>BlockRecords</c> class.
        /// </summary>
        /// <param name="document">Owner document.</param>
        internal BlockRecords(DxfDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <c>BlockRecords</c> class.
        /// </summary>
        /// <param name="document">Owner document.</param>
        /// <param name="list">List of blocks to add to the document.</param>
        /// <param name="references">List with the entities names that reference each block.</param>
        internal BlockRecords(DxfDocument document, Dictionary<string, Block> list, Dictionary<string, List<DxfObject>> references)
            : base(document, list, references)
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Adds a block to the document.
        /// </summary>
        /// <param name="block"><see cref="Block">Block</see> to add.</param>
        /// <returns>Returns the added block; if there is already a block with the same name, it will return the existing one.</returns>
        public override Block Add(Block block)
        {
            Block blockExist;

            // Names are unique keys. An existing block of the same name is returned, and the
            // argument's entities and attributes are not registered, so callers must use the
            // returned block.
            if (this.list.TryGetValue(block.Name, out blockExist))
                return blockExist;

            // The block takes handles from the document counter, and the updated count is stored
            // back.
            this.document.NumHandles = block.AsignHandle(this.document.NumHandles);

            this.list.Add(block.Name, block);
            this.references.Add(block.Name, new List<DxfObject>());

            // The layer is replaced by the document's instance of that name, and the block is
            // recorded as using it.
            block.Layer = this.document.Layers.Add(block.Layer);
            this.document.Layers.References[block.Layer.Name].Add(block);

            // Entities are added with the flag set to true. Remove passes the same flag, so the
            // two operations stay symmetric.
            foreach (EntityObject entity in block.Entities)
            {
                this.document.AddEntity(entity, true);
            }

            // Each attribute definition's layer, line type and text style are replaced by the
            // document's instances and record the attribute as a user. Remove undoes exactly these
            // three references.
            foreach (AttributeDefinition att in block.Attributes.Values)
            {
                att.Layer = this.document.Layers.Add(att.Layer);
                this.document.Layers.References[att.Layer.Name].Add(att);
                att.LineType = this.document.LineTypes.Add(att.LineType);
                this.document.LineTypes.References[att.LineType.Name].Add(att);
                att.Style = this.document.TextStyles.Add(att.Style);
                this.document.TextStyles.References[att.Style.Name].Add(att);
            }

            return block;
        }
        
        /// <summary>
        /// Removes a block from the document.
        /// </summary>
        /// <param name="name">Block name to remove from the document.</param>
        /// <returns>True if the block has been successfully removed, or false otherwise.</returns>
        /// <remarks>
        /// Reserved or referred (referred by one or more objects) blocks cannot be removed.
        /// </remarks>
        public override bool Remove(string name)
        {
            Block block = this[name];
            if (block == null) return false;
            if (block.IsReserved) return false;
            // A block still referenced by any object is kept.
            if (this.references[block.Name].Count != 0) return false;

            // Reverses Add: the block layer reference, then the entities, then the attribute
            // references, and finally the table entries.
            this.document.Layers.References[block.Layer.Name].Remove(block);
            foreach (EntityObject entity in block.Entities)
            {
                this.document.RemoveEntity(entity, true);
            }

            foreach (AttributeDefinition att in block.Attributes.Values)
            {
                this.document.Layers.References[att.Layer.Name].Remove(att);
                this.document.LineTypes.References[att.LineType.Name].Remove(att);
                this.document.TextStyles.References[att.Style.Name].Remove(att);
            }

            this.references.Remove(block.Name);
            return this.list.Remove(block.Name);
        }

        /// <summary>
        /// Removes a block from the document.
        /// </summary>
        /// <param name="block"><see cref="Block">Block</see> to remove from the document.</param>
        /// <returns>Returns <c>true</c> if the block has been successfully removed, or <c>false</c> otherwise.</returns>
        /// <remarks>
        /// Reserved or referred (referred by one or more objects) blocks cannot be removed.<br />
        /// Overload <see cref="TableObjects{T}.Remove(string)">TableObjects.Remove(string name)</see>.
        /// </remarks>
        public override bool Remove(Block block)
        {
            return this.Remove(block.Name);
        }

        #endregion
    }
}
