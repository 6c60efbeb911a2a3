// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.

namespace netDxf.Entities
{
    /// <summary>
    /// A circular arc, drawn counterclockwise from its start angle to its end angle (degrees).
    /// </summary>
    public class Arc : EntityObject
    {
        public Arc(Vector3 center, double radius, double startAngle, double endAngle)
            : base(EntityType.Arc, DxfObjectCode.Arc)
        {
            this.Center = center;
            this.Radius = radius;
            this.StartAngle = startAngle;
            this.EndAngle = endAngle;
        }

        public Vector3 Center { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public double Thickness { get; set; }

        public override object Clone()
        {
            Arc entity = this.CopyCommonTo(new Arc(this.Center, this.Radius, this.StartAngle, this.EndAngle));
            entity.Thickness = this.Thickness;
            return entity;
        }
    }

    /// <summary>
    /// A circle.
    /// </summary>
    public class Circle : EntityObject
    {
        public Circle(Vector3 center, double radius)
            : base(EntityType.Circle, DxfObjectCode.Circle)
        {
            this.Center = center;
            this.Radius = radius;
        }

        public Vector3 Center { get; set; }

        public double Radius { get; set; }

        public double Thickness { get; set; }

        public override object Clone()
        {
            Circle entity = this.CopyCommonTo(new Circle(this.Center, this.Radius));
            entity.Thickness = this.Thickness;
            return entity;
        }
    }
}
