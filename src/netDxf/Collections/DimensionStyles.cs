using System.Collections.Generic;
using System.Linq;
using netDxf;
using netDxf.Collections;
using netDxf.Tables;
using netDxf.Objects;
using netDxf.Blocks;
using netDxf.Entities;

namespace netDxf.Collections
{
    /// <summary>
    /// Represents the dimension style collection.
    /// </summary>
    public sealed class DimensionStyles : TableObjects<DimensionStyle>
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <c>DimensionStyles</c> class.
        /// </summary>
        /// <param name="document">Owner document.</param>
        internal DimensionStyles(DxfDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <c>DimensionStyles</c> class.
        /// </summary>
        /// <param name="document">Owner document.</param>
        /// <param name="list">List of dimension styles to add to the document.</param>
        /// <param name="references">List with the entities names that reference each dimension style.</param>
        internal DimensionStyles(DxfDocument document, Dictionary<string, DimensionStyle> list, Dictionary<string, List<DxfObject>> references)
            : base(document, list, references)
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Adds a dimension style to the document.
        /// </summary>
        /// <param name="style"><see cref="DimensionStyle">DimensionStyle</see> to add.</param>
        /// <returns>Returns the added dimension style; if there is already a dimension style with the same name, it will return the existing one.</returns>
        public override DimensionStyle Add(DimensionStyle style)
        {
            DimensionStyle dimStyleExist;

            // Names are the keys, so a style whose name is already present is not added. The
            // stored instance is returned instead and the argument stays unregistered, so callers
            // must use the returned object.
            if (this.list.TryGetValue(style.Name, out dimStyleExist))
                return dimStyleExist;

            // AsignHandle takes the document's current handle count and returns the value stored
            // back, so objects added later get distinct handles.
            this.document.NumHandles = style.AsignHandle(this.document.NumHandles);
            this.list.Add(style.Name, style);
            this.references.Add(style.Name, new List<DxfObject>());

            // The text style is replaced by the document's instance of that name, and this
            // dimension style is recorded as one of its users.
            style.TextStyle = this.document.TextStyles.Add(style.TextStyle);
            this.document.TextStyles.References[style.TextStyle.Name].Add(style);

            return style;
        }

        /// <summary>
        /// Removes a dimension style from the document.
        /// </summary>
        /// <param name="name"><see cref="DimensionStyle">DimensionStyle</see> name to remove from the document.</param>
        /// <returns>True if the dimension style has been successfully removed, or false otherwise.</returns>
        /// <remarks>
        /// Reserved or referred (referred by one or more objects) dimension styles cannot be removed.
        /// </remarks>
        public override bool Remove(string name)
        {
            DimensionStyle dimStyle = this[name];
            if (dimStyle == null) return false;
            if (dimStyle.IsReserved) return false;
            // A style still referenced by any object is kept, so removal cannot leave objects
            // pointing at a style the document no longer holds.
            if (this.references[dimStyle.Name].Count != 0) return false;

            // Undoes the text style reference made in Add before the style's own entries are
            // dropped.
            this.document.TextStyles.References[dimStyle.TextStyle.Name].Remove(dimStyle);
            this.references.Remove(dimStyle.Name);
            return this.list.Remove(dimStyle.Name);
        }

        /// <summary>
        /// Removes a dimension style from the document.
        /// </summary>
        /// <param name="style"><see cref="DimensionStyle">DimensionStyle</see> to remove from the document.</param>
        /// <returns>Returns <c>true</c> if the dimension style has been successfully removed, or <c>false</c> otherwise.</returns>
        /// <remarks>
        /// Reserved or referred (referred by one or more objects) dimension styles cannot be removed.<br />
        /// Overload <see cref="TableObjects{T}.Remove(string)">TableObjects.Remove(string name)</see>.
        /// </remarks>
        public override bool Remove(DimensionStyle style)
        {
            return this.Remove(style.Name);
        }

        #endregion
    }
}
