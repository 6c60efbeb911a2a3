// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System.Collections.Generic;

namespace netDxf.Entities
{
    /// <summary>
    /// A vertex of a <see cref="Polyline"/>.
    /// </summary>
    public class PolylineVertex
    {
        public PolylineVertex(double x, double y)
            : this(new Vector2(x, y), 0.0)
        {
        }

        public PolylineVertex(Vector2 location, double bulge)
        {
            this.Location = location;
            this.Bulge = bulge;
        }

        public Vector2 Location { get; set; }

        /// <summary>
        /// Tangent of a quarter of the included angle of the arc to the next vertex; 0 for a
        /// straight segment, negative for clockwise.
        /// </summary>
        public double Bulge { get; set; }

        public double BeginWidth { get; set; }

        public double EndWidth { get; set; }

        public PolylineVertex Clone()
        {
            return new PolylineVertex(this.Location, this.Bulge) { BeginWidth = this.BeginWidth, EndWidth = this.EndWidth };
        }
    }

    /// <summary>
    /// A flat polyline of straight and arc segments (written as LWPOLYLINE). Loading reads both
    /// LWPOLYLINE and flat (2D) POLYLINE entities into it.
    /// </summary>
    public class Polyline : EntityObject
    {
        private List<PolylineVertex> vertexes;

        public Polyline()
            : this(new List<PolylineVertex>(), false)
        {
        }

        public Polyline(List<PolylineVertex> vertexes, bool isClosed)
            : base(EntityType.LightWeightPolyline, DxfObjectCode.LightWeightPolyline)
        {
            this.vertexes = vertexes ?? new List<PolylineVertex>();
            this.IsClosed = isClosed;
        }

        public List<PolylineVertex> Vertexes
        {
            get { return this.vertexes; }
            set { this.vertexes = value ?? new List<PolylineVertex>(); }
        }

        public bool IsClosed { get; set; }

        /// <summary>
        /// Height of the polyline's plane along its normal.
        /// </summary>
        public double Elevation { get; set; }

        public double Thickness { get; set; }

        public override object Clone()
        {
            List<PolylineVertex> copies = new List<PolylineVertex>();
            foreach (PolylineVertex v in this.vertexes)
                copies.Add(v.Clone());
            Polyline entity = this.CopyCommonTo(new Polyline(copies, this.IsClosed));
            entity.Elevation = this.Elevation;
            entity.Thickness = this.Thickness;
            return entity;
        }
    }
}
