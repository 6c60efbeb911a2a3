// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;

namespace netDxf.Tables
{
    /// <summary>
    /// A registered application name (APPID), the owner of extended data.
    /// </summary>
    public class ApplicationRegistry : TableObject
    {
        public ApplicationRegistry(string name)
            : base(name, DxfObjectCode.ApplicationRegistry)
        {
            this.IsReserved = string.Equals(name, "ACAD", StringComparison.OrdinalIgnoreCase);
        }
    }
}
