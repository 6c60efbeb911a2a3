// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Globalization;

namespace netDxf
{
    /// <summary>
    /// Base of everything that is written to a DXF file with a handle of its own.
    /// </summary>
    public abstract class DxfObject
    {
        private readonly string codeName;
        private string handle;

        protected DxfObject(string codeName)
        {
            this.codeName = codeName;
        }

        /// <summary>
        /// The DXF record name (group code 0), e.g. LINE or LAYER.
        /// </summary>
        public string CodeName
        {
            get { return this.codeName; }
        }

        /// <summary>
        /// Hexadecimal handle; given when the object is added to a document and again, for
        /// every object written, when the document is saved.
        /// </summary>
        public string Handle
        {
            get { return this.handle; }
            internal set { this.handle = value; }
        }

        /// <summary>
        /// Takes handle number <paramref name="entityNumber"/> and returns the next free number.
        /// </summary>
        internal virtual int AsignHandle(int entityNumber)
        {
            this.handle = ToHandle(entityNumber);
            return entityNumber + 1;
        }

        internal static string ToHandle(int number)
        {
            return Convert.ToString(number, 16).ToUpper(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// DXF record names.
    /// </summary>
    public static class DxfObjectCode
    {
        public const string Line = "LINE";
        public const string Arc = "ARC";
        public const string Circle = "CIRCLE";
        public const string Ellipse = "ELLIPSE";
        public const string MText = "MTEXT";
        public const string Image = "IMAGE";
        public const string Insert = "INSERT";
        public const string LightWeightPolyline = "LWPOLYLINE";
        public const string Solid = "SOLID";
        public const string Spline = "SPLINE";
        public const string Dimension = "DIMENSION";
        public const string MLine = "MLINE";
        public const string AttributeDefinition = "ATTDEF";
        public const string Layer = "LAYER";
        public const string LineType = "LTYPE";
        public const string TextStyle = "STYLE";
        public const string DimensionStyle = "DIMSTYLE";
        public const string ApplicationRegistry = "APPID";
        public const string Block = "BLOCK";
        public const string ImageDef = "IMAGEDEF";
    }
}
