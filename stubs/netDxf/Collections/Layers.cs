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
    }
}
