// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;

namespace netDxf.Tables
{
    /// <summary>
    /// A text style: a font and default text properties.
    /// </summary>
    public class TextStyle : TableObject
    {
        private string font;

        /// <summary>
        /// A style named after a font: "Standard" uses the shape font txt; a name that is a font
        /// file (ending .ttf, .ttc, .otf or .shx) uses that file; any other name is taken as the
        /// family name of a TrueType font (e.g. "Arial"), written as the file name + ".ttf" and,
        /// for AutoCAD, as the family name in the style's ACAD extended data.
        /// </summary>
        public TextStyle(string name)
            : this(name, DefaultFont(name))
        {
        }

        public TextStyle(string name, string font)
            : base(name, DxfObjectCode.TextStyle)
        {
            this.font = string.IsNullOrEmpty(font) ? "txt" : font;
            this.WidthFactor = 1.0;
            this.IsReserved = string.Equals(name, "Standard", StringComparison.OrdinalIgnoreCase);
            if (!IsFontFile(name) && !string.Equals(name, "Standard", StringComparison.OrdinalIgnoreCase)
                && string.Equals(this.font, name + ".ttf", StringComparison.OrdinalIgnoreCase))
                this.FontFamilyName = name;
        }

        public static TextStyle Default
        {
            get { return new TextStyle("Standard", "txt"); }
        }

        /// <summary>
        /// Primary font file (group code 3).
        /// </summary>
        public string Font
        {
            get { return this.font; }
            set { this.font = string.IsNullOrEmpty(value) ? "txt" : value; }
        }

        /// <summary>
        /// TrueType family name written in the ACAD extended data, or null.
        /// </summary>
        public string FontFamilyName { get; set; }

        /// <summary>
        /// Fixed text height; 0 lets each text choose its height.
        /// </summary>
        public double Height { get; set; }

        public double WidthFactor { get; set; }

        public double ObliqueAngle { get; set; }

        private static string DefaultFont(string name)
        {
            if (string.Equals(name, "Standard", StringComparison.OrdinalIgnoreCase)) return "txt";
            return IsFontFile(name) ? name : name + ".ttf";
        }

        private static bool IsFontFile(string name)
        {
            string n = (name ?? string.Empty).ToLowerInvariant();
            return n.EndsWith(".ttf") || n.EndsWith(".ttc") || n.EndsWith(".otf") || n.EndsWith(".shx");
        }
    }
}
