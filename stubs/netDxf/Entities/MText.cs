// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// Which point of the text box the position of an <see cref="MText"/> gives.
    /// </summary>
    public enum MTextAttachmentPoint
    {
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 3,
        MiddleLeft = 4,
        MiddleCenter = 5,
        MiddleRight = 6,
        BottomLeft = 7,
        BottomCenter = 8,
        BottomRight = 9
    }

    /// <summary>
    /// Multiline text. The value is written as given, in the MTEXT format: a space may break the
    /// line when the text is wider than <see cref="RectangleWidth"/>, \P starts a new paragraph
    /// (a line break in the value is written as \P).
    /// </summary>
    public class MText : EntityObject
    {
        private TextStyle style;

        /// <param name="text">The text.</param>
        /// <param name="position">Position of the attachment point.</param>
        /// <param name="height">Height of the capital letters.</param>
        /// <param name="rectangleWidth">Width of the text box; 0 for no wrapping.</param>
        public MText(string text, Vector2 position, double height, double rectangleWidth)
            : this(text, new Vector3(position.X, position.Y, 0.0), height, rectangleWidth)
        {
        }

        public MText(string text, Vector3 position, double height, double rectangleWidth)
            : base(EntityType.MText, DxfObjectCode.MText)
        {
            this.Value = text ?? string.Empty;
            this.Position = position;
            this.Height = height;
            this.RectangleWidth = rectangleWidth;
            this.AttachmentPoint = MTextAttachmentPoint.TopLeft;
            this.style = TextStyle.Default;
            this.LineSpacingFactor = 1.0;
            this.LineSpacingStyle = MTextLineSpacingStyle.AtLeast;
        }

        public string Value { get; set; }

        public Vector3 Position { get; set; }

        public double Height { get; set; }

        public double RectangleWidth { get; set; }

        public MTextAttachmentPoint AttachmentPoint { get; set; }

        public TextStyle Style
        {
            get { return this.style; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.style = value;
            }
        }

        /// <summary>
        /// Degrees counterclockwise from the X axis.
        /// </summary>
        public double Rotation { get; set; }

        /// <summary>
        /// 0.25 to 4.0 times the normal line spacing.
        /// </summary>
        public double LineSpacingFactor { get; set; }

        public MTextLineSpacingStyle LineSpacingStyle { get; set; }

        public override object Clone()
        {
            MText entity = this.CopyCommonTo(new MText(this.Value, this.Position, this.Height, this.RectangleWidth));
            entity.AttachmentPoint = this.AttachmentPoint;
            entity.style = this.style;
            entity.Rotation = this.Rotation;
            entity.LineSpacingFactor = this.LineSpacingFactor;
            entity.LineSpacingStyle = this.LineSpacingStyle;
            return entity;
        }
    }
}
