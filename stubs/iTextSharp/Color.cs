// Adapter for iTextSharp.LGPLv2.Core: the report code is written against iTextSharp 4.x, where the
// colour class is iTextSharp.text.Color; the package names it BaseColor. Only the constructor and
// the constants the code uses.
namespace iTextSharp.text
{
    public class Color : BaseColor
    {
        public static readonly Color BLACK = new Color(0, 0, 0);
        public static readonly Color BLUE = new Color(0, 0, 255);
        public static readonly Color GRAY = new Color(128, 128, 128);
        public static readonly Color LIGHT_GRAY = new Color(192, 192, 192);
        public static readonly Color WHITE = new Color(255, 255, 255);

        public Color(int red, int green, int blue) : base(red, green, blue)
        {
        }
    }
}
