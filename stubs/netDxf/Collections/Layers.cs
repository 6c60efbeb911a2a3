// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Collections
{
    /// <summary>
    /// The layers of a document.
    /// </summary>
    public sealed class Layers : TableObjects<Layer>
    {
        internal Layers(DxfDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Adds a layer, and its line type to the document's line types; a layer of the same
        /// name already there is returned instead.
        /// </summary>
        public override Layer Add(Layer layer)
        {
            if (layer == null) throw new ArgumentNullException("layer");
            Layer existing;
            if (this.list.TryGetValue(layer.Name, out existing))
                return existing;

            this.document.NumHandles = layer.AsignHandle(this.document.NumHandles);
            this.list.Add(layer.Name, layer);
            this.references.Add(layer.Name, new List<DxfObject>());

            layer.LineType = this.document.LineTypes.Add(layer.LineType);
            this.document.LineTypes.References[layer.LineType.Name].Add(layer);
            return layer;
        }

        /// <summary>
        /// Removes a layer that is neither reserved (layer 0) nor used.
        /// </summary>
        public override bool Remove(string name)
        {
            Layer layer = this[name];
            if (layer == null || layer.IsReserved) return false;
            if (this.references[layer.Name].Count != 0) return false;

            this.document.LineTypes.References[layer.LineType.Name].Remove(layer);
            this.references.Remove(layer.Name);
            return this.list.Remove(layer.Name);
        }

        public override bool Remove(Layer layer)
        {
            return layer != null && this.Remove(layer.Name);
        }
    }

    /// <summary>
    /// The line types of a document.
    /// </summary>
    public sealed class LineTypes : TableObjects<LineType>
    {
        internal LineTypes(DxfDocument document)
            : base(document)
        {
        }

        public override LineType Add(LineType lineType)
        {
            if (lineType == null) throw new ArgumentNullException("lineType");
            LineType existing;
            if (this.list.TryGetValue(lineType.Name, out existing))
                return existing;

            this.document.NumHandles = lineType.AsignHandle(this.document.NumHandles);
            this.list.Add(lineType.Name, lineType);
            this.references.Add(lineType.Name, new List<DxfObject>());
            return lineType;
        }

        /// <summary>
        /// Removes a line type that is neither reserved (ByLayer, ByBlock, Continuous) nor used.
        /// </summary>
        public override bool Remove(string name)
        {
            LineType lineType = this[name];
            if (lineType == null || lineType.IsReserved) return false;
            if (this.references[lineType.Name].Count != 0) return false;
            this.references.Remove(lineType.Name);
            return this.list.Remove(lineType.Name);
        }

        public override bool Remove(LineType lineType)
        {
            return lineType != null && this.Remove(lineType.Name);
        }
    }

    /// <summary>
    /// The text styles of a document.
    /// </summary>
    public sealed class TextStyles : TableObjects<TextStyle>
    {
        internal TextStyles(DxfDocument document)
            : base(document)
        {
        }

        public override TextStyle Add(TextStyle style)
        {
            if (style == null) throw new ArgumentNullException("style");
            TextStyle existing;
            if (this.list.TryGetValue(style.Name, out existing))
                return existing;

            this.document.NumHandles = style.AsignHandle(this.document.NumHandles);
            this.list.Add(style.Name, style);
            this.references.Add(style.Name, new List<DxfObject>());
            return style;
        }

        /// <summary>
        /// Removes a text style that is neither reserved (Standard) nor used.
        /// </summary>
        public override bool Remove(string name)
        {
            TextStyle style = this[name];
            if (style == null || style.IsReserved) return false;
            if (this.references[style.Name].Count != 0) return false;
            this.references.Remove(style.Name);
            return this.list.Remove(style.Name);
        }

        public override bool Remove(TextStyle style)
        {
            return style != null && this.Remove(style.Name);
        }
    }
}
