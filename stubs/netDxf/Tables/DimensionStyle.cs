// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;

namespace netDxf.Tables
{
    /// <summary>
    /// A dimension style. Only its name and text style are kept; it is written with the
    /// default values of all other dimension variables.
    /// </summary>
    public class DimensionStyle : TableObject
    {
        private TextStyle textStyle;

        public DimensionStyle(string name)
            : base(name, DxfObjectCode.DimensionStyle)
        {
            this.textStyle = TextStyle.Default;
            this.IsReserved = string.Equals(name, "Standard", StringComparison.OrdinalIgnoreCase);
        }

        public static DimensionStyle Default
        {
            get { return new DimensionStyle("Standard"); }
        }

        public TextStyle TextStyle
        {
            get { return this.textStyle; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.textStyle = value;
            }
        }
    }
}
