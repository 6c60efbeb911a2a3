// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System.Collections.Generic;

namespace netDxf.Tables
{
    /// <summary>
    /// A simple line type: a repeated pattern of dashes (positive lengths), gaps (negative
    /// lengths) and dots (zero), in drawing units before the line type scale.
    /// </summary>
    public class LineType : TableObject
    {
        private string description;
        private List<double> segments;

        public LineType(string name)
            : this(name, string.Empty)
        {
        }

        public LineType(string name, string description)
            : base(name, DxfObjectCode.LineType)
        {
            this.description = description ?? string.Empty;
            this.segments = new List<double>();
            this.IsReserved = IsReservedName(name);
        }

        public static LineType ByLayer
        {
            get { return new LineType("ByLayer"); }
        }

        public static LineType ByBlock
        {
            get { return new LineType("ByBlock"); }
        }

        public static LineType Continuous
        {
            get { return new LineType("Continuous", "Solid line"); }
        }

        /// <summary>
        /// The usual DASHED pattern: __ __ __
        /// </summary>
        public static LineType Dashed
        {
            get
            {
                LineType result = new LineType("DASHED", "Dashed __ __ __ __ __ __ __ __ __ __ __ __ __ _");
                result.Segments.AddRange(new[] { 0.5, -0.25 });
                return result;
            }
        }

        /// <summary>
        /// The usual DASHDOT pattern: __ . __ .
        /// </summary>
        public static LineType DashDot
        {
            get
            {
                LineType result = new LineType("DASHDOT", "Dash dot __ . __ . __ . __ . __ . __ . __ . __");
                result.Segments.AddRange(new[] { 0.5, -0.25, 0.0, -0.25 });
                return result;
            }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value ?? string.Empty; }
        }

        public List<double> Segments
        {
            get { return this.segments; }
            set { this.segments = value ?? new List<double>(); }
        }

        /// <summary>
        /// Length of one repetition of the pattern.
        /// </summary>
        public double Length()
        {
            double total = 0.0;
            foreach (double s in this.segments)
                total += System.Math.Abs(s);
            return total;
        }

        internal static bool IsReservedName(string name)
        {
            return string.Equals(name, "ByLayer", System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "ByBlock", System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Continuous", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
