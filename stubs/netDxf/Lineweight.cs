// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.

namespace netDxf
{
    /// <summary>
    /// Line weight in hundredths of a millimetre (DXF group code 370), or one of the special
    /// values ByLayer (-1), ByBlock (-2) and Default (-3).
    /// </summary>
    public class Lineweight
    {
        private readonly short value;

        /// <param name="weight">Hundredths of a millimetre: 0, 5, 9, 13, 15, 18, 20, 25, 30, 35,
        /// 40, 50, 53, 60, 70, 80, 90, 100, 106, 120, 140, 158, 200, 211; or -1, -2, -3.</param>
        public Lineweight(short weight)
        {
            this.value = weight;
        }

        public Lineweight(int weight)
            : this(checked((short)weight))
        {
        }

        public static Lineweight ByLayer
        {
            get { return new Lineweight(-1); }
        }

        public static Lineweight Default
        {
            get { return new Lineweight(-3); }
        }

        public short Value
        {
            get { return this.value; }
        }

        public override string ToString()
        {
            return this.value.ToString();
        }
    }
}
