// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;

namespace netDxf.Tables
{
    /// <summary>
    /// A layer: entities on it whose colour, line type or line weight is ByLayer take the
    /// layer's.
    /// </summary>
    public class Layer : TableObject
    {
        private AciColor color = AciColor.Default;
        private LineType lineType = LineType.Continuous;
        private Lineweight lineweight = Lineweight.Default;

        public Layer(string name)
            : base(name, DxfObjectCode.Layer)
        {
            this.IsReserved = name == "0";
            this.IsVisible = true;
        }

        /// <summary>
        /// The layer 0 every document has.
        /// </summary>
        public static Layer Default
        {
            get { return new Layer("0"); }
        }

        /// <summary>
        /// Colour of the layer; ByLayer and ByBlock are not allowed and give colour 7.
        /// </summary>
        public AciColor Color
        {
            get { return this.color; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.color = value.IsByLayer || value.IsByBlock ? AciColor.Default : value;
            }
        }

        public LineType LineType
        {
            get { return this.lineType; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.lineType = value;
            }
        }

        public Lineweight Lineweight
        {
            get { return this.lineweight; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.lineweight = value;
            }
        }

        /// <summary>
        /// A layer that is not visible is written switched off (negative colour).
        /// </summary>
        public bool IsVisible { get; set; }
    }
}
