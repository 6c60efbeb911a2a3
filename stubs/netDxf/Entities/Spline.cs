// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System.Collections.Generic;

namespace netDxf.Entities
{
    /// <summary>
    /// A NURBS curve given by its degree, knots, control points and (for a rational curve)
    /// weights; fit points and end tangents are kept as read.
    /// </summary>
    public class Spline : EntityObject
    {
        public Spline()
            : this(new List<Vector3>(), new List<double>(), 3)
        {
        }

        public Spline(List<Vector3> controlPoints, List<double> knots, short degree)
            : base(EntityType.Spline, DxfObjectCode.Spline)
        {
            this.ControlPoints = controlPoints ?? new List<Vector3>();
            this.Knots = knots ?? new List<double>();
            this.Degree = degree;
            this.Weights = new List<double>();
            this.FitPoints = new List<Vector3>();
            this.KnotTolerance = 1e-10;
            this.ControlPointTolerance = 1e-10;
            this.FitTolerance = 1e-10;
        }

        public short Degree { get; set; }

        /// <summary>
        /// DXF spline flags: 1 closed, 2 periodic, 4 rational, 8 planar, 16 linear.
        /// </summary>
        public short Flags { get; set; }

        public List<double> Knots { get; set; }

        public List<Vector3> ControlPoints { get; set; }

        /// <summary>
        /// One weight per control point, or empty when all are 1.
        /// </summary>
        public List<double> Weights { get; set; }

        public List<Vector3> FitPoints { get; set; }

        public Vector3? StartTangent { get; set; }

        public Vector3? EndTangent { get; set; }

        public double KnotTolerance { get; set; }

        public double ControlPointTolerance { get; set; }

        public double FitTolerance { get; set; }

        public override object Clone()
        {
            Spline entity = this.CopyCommonTo(new Spline(new List<Vector3>(this.ControlPoints), new List<double>(this.Knots), this.Degree));
            entity.Flags = this.Flags;
            entity.Weights = new List<double>(this.Weights);
            entity.FitPoints = new List<Vector3>(this.FitPoints);
            entity.StartTangent = this.StartTangent;
            entity.EndTangent = this.EndTangent;
            entity.KnotTolerance = this.KnotTolerance;
            entity.ControlPointTolerance = this.ControlPointTolerance;
            entity.FitTolerance = this.FitTolerance;
            return entity;
        }
    }
}
