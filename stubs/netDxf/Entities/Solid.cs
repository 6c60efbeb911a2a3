// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.

namespace netDxf.Entities
{
    /// <summary>
    /// A filled triangle or quadrilateral (SOLID). The corners go in the DXF order: first,
    /// second, third, fourth, where the fourth is drawn opposite the first across the third
    /// (a Z-shaped order); a triangle repeats the third corner.
    /// </summary>
    public class Solid : EntityObject
    {
        public Solid(Vector3 firstVertex, Vector3 secondVertex, Vector3 thirdVertex, Vector3 fourthVertex)
            : base(EntityType.Solid, DxfObjectCode.Solid)
        {
            this.FirstVertex = firstVertex;
            this.SecondVertex = secondVertex;
            this.ThirdVertex = thirdVertex;
            this.FourthVertex = fourthVertex;
        }

        public Vector3 FirstVertex { get; set; }

        public Vector3 SecondVertex { get; set; }

        public Vector3 ThirdVertex { get; set; }

        public Vector3 FourthVertex { get; set; }

        public double Thickness { get; set; }

        public override object Clone()
        {
            Solid entity = this.CopyCommonTo(new Solid(this.FirstVertex, this.SecondVertex, this.ThirdVertex, this.FourthVertex));
            entity.Thickness = this.Thickness;
            return entity;
        }
    }
}
