// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using netDxf.Objects;

namespace netDxf.Entities
{
    /// <summary>
    /// A raster image placed in the drawing: the picture file of its <see cref="ImageDef"/>
    /// stretched over Width x Height drawing units from its lower-left corner.
    /// </summary>
    public class Image : EntityObject
    {
        private ImageDef definition;

        /// <param name="imageDef">The picture.</param>
        /// <param name="position">Lower-left corner.</param>
        public Image(ImageDef imageDef, Vector3 position)
            : base(EntityType.Image, DxfObjectCode.Image)
        {
            if (imageDef == null) throw new ArgumentNullException("imageDef");
            this.definition = imageDef;
            this.Position = position;
            this.Width = imageDef.Width;
            this.Height = imageDef.Height;
        }

        public ImageDef Definition
        {
            get { return this.definition; }
            internal set { this.definition = value; }
        }

        /// <summary>
        /// Lower-left corner.
        /// </summary>
        public Vector3 Position { get; set; }

        /// <summary>
        /// Width in drawing units (by default the width in pixels).
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Height in drawing units (by default the height in pixels).
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Degrees counterclockwise about the lower-left corner.
        /// </summary>
        public double Rotation { get; set; }

        public override object Clone()
        {
            Image entity = this.CopyCommonTo(new Image(this.definition, this.Position));
            entity.Width = this.Width;
            entity.Height = this.Height;
            entity.Rotation = this.Rotation;
            return entity;
        }
    }
}
