using System.Drawing;

namespace SelectionCode
{
    /// <summary>
    /// Base of the power terminal symbols (Power3pDown, Power3pUp): terminal names, circles for
    /// the screw terminals and the kind of supply.
    /// </summary>
    public class PowerConnection : DrawUnit
    {
        // Terminal names printed in the cells of a three-phase block.
        public const string L1 = "L1";
        public const string L2 = "L2";
        public const string L3 = "L3";
        public const string N = "N";

        /// <summary>
        /// 1 for a block fed from above (Power3pDown), 3 for one fed from below (Power3pUp).
        /// </summary>
        public int PowerType { get; set; }

        public PowerConnection()
            : base()
        {
            PowerType = 0;
        }

        /// <summary>
        /// A circle inside the square (x, y, size, size), drawn as a full arc so it scales, is
        /// selected and goes to DXF like any other arc.
        /// </summary>
        public void AddCircle(int x, int y, int size, Pen normalpen, Pen selectedpen)
        {
            AddChild(new ArcUnit(x, y, size, size, 0, 360, normalpen, selectedpen));
        }
    }
}
