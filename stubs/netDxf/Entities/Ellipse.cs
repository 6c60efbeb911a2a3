// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;

namespace netDxf.Entities
{
    /// <summary>
    /// An ellipse or elliptical arc. Its first axis lies along the direction given by
    /// <see cref="Rotation"/> (degrees from the X axis), the second axis across it; either may be
    /// the longer one. An arc runs counterclockwise from <see cref="StartAngle"/> to
    /// <see cref="EndAngle"/>, angles in degrees measured at the centre from the first axis
    /// (the real angles to the end points, as Graphics.DrawArc uses them, not the ellipse
    /// parameters). Start 0 and end 360 (or any equal angles) give the whole ellipse.
    /// </summary>
    public class Ellipse : EntityObject
    {
        /// <param name="center">Centre.</param>
        /// <param name="majorAxis">Full length (not half) of the axis along the X axis.</param>
        /// <param name="minorAxis">Full length of the axis along the Y axis.</param>
        /// <param name="startAngle">Angle of the arc's start, degrees counterclockwise.</param>
        /// <param name="endAngle">Angle of the arc's end, degrees counterclockwise.</param>
        public Ellipse(Vector2 center, double majorAxis, double minorAxis, double startAngle, double endAngle)
            : this(new Vector3(center.X, center.Y, 0.0), majorAxis, minorAxis, startAngle, endAngle)
        {
        }

        public Ellipse(Vector3 center, double majorAxis, double minorAxis, double startAngle, double endAngle)
            : base(EntityType.Ellipse, DxfObjectCode.Ellipse)
        {
            this.Center = center;
            this.MajorAxis = majorAxis;
            this.MinorAxis = minorAxis;
            this.StartAngle = startAngle;
            this.EndAngle = endAngle;
        }

        public Vector3 Center { get; set; }

        /// <summary>
        /// Full length of the first axis (along <see cref="Rotation"/>).
        /// </summary>
        public double MajorAxis { get; set; }

        /// <summary>
        /// Full length of the second axis.
        /// </summary>
        public double MinorAxis { get; set; }

        /// <summary>
        /// Direction of the first axis, degrees counterclockwise from the X axis.
        /// </summary>
        public double Rotation { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public bool IsFullEllipse
        {
            get
            {
                double d = Math.Abs(this.EndAngle - this.StartAngle) % 360.0;
                return d < 1e-9 || 360.0 - d < 1e-9;
            }
        }

        public override object Clone()
        {
            Ellipse entity = this.CopyCommonTo(new Ellipse(this.Center, this.MajorAxis, this.MinorAxis, this.StartAngle, this.EndAngle));
            entity.Rotation = this.Rotation;
            return entity;
        }
    }
}
