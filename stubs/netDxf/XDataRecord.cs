// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.

namespace netDxf
{
    /// <summary>
    /// One item of extended data: a group code from 1000 to 1071 and its value. The record
    /// 1001 (application name) is written from the owning <see cref="XData"/>, not stored here.
    /// </summary>
    public class XDataRecord
    {
        public int Code { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return this.Code + " - " + this.Value;
        }
    }
}
