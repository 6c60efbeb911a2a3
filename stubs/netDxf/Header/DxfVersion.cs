// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.

namespace netDxf.Header
{
    /// <summary>
    /// The DXF versions this library writes ($ACADVER). All three are written with the same
    /// records; AutoCAD 2004 and later add true colours, and AutoCAD 2007 and later are written
    /// in UTF-8 while the older ones are ASCII with \U+XXXX escapes.
    /// </summary>
    public enum DxfVersion
    {
        /// <summary>AC1015.</summary>
        AutoCad2000,
        /// <summary>AC1018.</summary>
        AutoCad2004,
        /// <summary>AC1021.</summary>
        AutoCad2007
    }

    /// <summary>
    /// The header variables of a document that this library keeps.
    /// </summary>
    public class HeaderVariables
    {
        public HeaderVariables()
        {
            this.AcadVer = DxfVersion.AutoCad2000;
        }

        /// <summary>
        /// The version written as $ACADVER; loading a file sets the nearest one it knows.
        /// </summary>
        public DxfVersion AcadVer { get; set; }

        internal static string ToCode(DxfVersion version)
        {
            switch (version)
            {
                case DxfVersion.AutoCad2004: return "AC1018";
                case DxfVersion.AutoCad2007: return "AC1021";
                default: return "AC1015";
            }
        }

        internal static DxfVersion FromCode(string code)
        {
            if (string.CompareOrdinal(code, "AC1021") >= 0) return DxfVersion.AutoCad2007;
            if (string.CompareOrdinal(code, "AC1018") >= 0) return DxfVersion.AutoCad2004;
            return DxfVersion.AutoCad2000;
        }
    }
}
