// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Drawing;

namespace netDxf
{
    /// <summary>
    /// An AutoCAD Color Index (group code 62), optionally with the exact RGB colour it was made
    /// from (group code 420, written for DXF versions that have it: AutoCAD 2004 and later).
    /// </summary>
    public class AciColor
    {
        private static readonly int[] Palette = BuildPalette();

        private readonly short index;
        private readonly int trueColor; // 0xRRGGBB, or -1 for none

        /// <param name="index">0 (ByBlock), 1 to 255, or 256 (ByLayer).</param>
        public AciColor(short index)
            : this(index, -1)
        {
        }

        /// <summary>
        /// Takes the nearest colour index of the standard palette and keeps the exact colour as
        /// a true colour. Black and white both become index 7, which draws black on a white
        /// background and white on a black one, without a true colour.
        /// </summary>
        public AciColor(Color color)
        {
            int rgb = (color.R << 16) | (color.G << 8) | color.B;
            if (rgb == 0 || rgb == 0xFFFFFF)
            {
                this.index = 7;
                this.trueColor = -1;
                return;
            }
            this.index = NearestIndex(color.R, color.G, color.B);
            this.trueColor = Palette[this.index] == rgb ? -1 : rgb;
        }

        internal AciColor(short index, int trueColor)
        {
            if (index < 0 || index > 256)
                throw new ArgumentOutOfRangeException("index", index, "A colour index runs from 0 to 256.");
            this.index = index;
            this.trueColor = trueColor;
        }

        public static AciColor ByLayer
        {
            get { return new AciColor(256); }
        }

        public static AciColor Default
        {
            get { return new AciColor(7); }
        }

        public short Index
        {
            get { return this.index; }
        }

        /// <summary>
        /// True when an exact RGB colour is kept beside the index.
        /// </summary>
        public bool UseTrueColor
        {
            get { return this.trueColor >= 0; }
        }

        internal int TrueColor
        {
            get { return this.trueColor; }
        }

        public bool IsByLayer
        {
            get { return this.index == 256; }
        }

        public bool IsByBlock
        {
            get { return this.index == 0; }
        }

        public override string ToString()
        {
            if (this.index == 256) return "ByLayer";
            if (this.index == 0) return "ByBlock";
            return this.UseTrueColor ? this.index + " (#" + this.trueColor.ToString("X6") + ")" : this.index.ToString();
        }

        private static short NearestIndex(int r, int g, int b)
        {
            short best = 7;
            long bestDistance = long.MaxValue;
            for (short i = 1; i < 256; i++)
            {
                int p = Palette[i];
                long dr = ((p >> 16) & 0xFF) - r;
                long dg = ((p >> 8) & 0xFF) - g;
                long db = (p & 0xFF) - b;
                long d = dr * dr + dg * dg + db * db;
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = i;
                }
            }
            return best;
        }

        // The standard 256-colour palette: 1-9 fixed colours; 10-249 24 hues 15 degrees apart,
        // each at five brightnesses in full and half saturation; 250-255 greys.
        private static int[] BuildPalette()
        {
            int[] p = new int[256];
            int[] fixedColors = { 0x000000, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
            Array.Copy(fixedColors, p, fixedColors.Length);
            double[] brightness = { 255, 165, 127, 76, 38 };
            for (int i = 10; i < 250; i++)
            {
                double hue = (i / 10 - 1) * 15.0;
                double v = brightness[(i % 10) / 2];
                bool half = i % 2 == 1;
                double[] c = HueToRgb(hue);
                int[] ch = new int[3];
                for (int k = 0; k < 3; k++)
                {
                    double f = half ? 0.5 + 0.5 * c[k] : c[k];
                    ch[k] = (int)(v * f);
                }
                p[i] = (ch[0] << 16) | (ch[1] << 8) | ch[2];
            }
            int[] greys = { 51, 91, 132, 173, 214, 255 };
            for (int i = 0; i < 6; i++)
                p[250 + i] = (greys[i] << 16) | (greys[i] << 8) | greys[i];
            return p;
        }

        private static double[] HueToRgb(double hue)
        {
            double h = hue / 60.0;
            int sector = (int)Math.Floor(h) % 6;
            double f = h - Math.Floor(h);
            switch (sector)
            {
                case 0: return new[] { 1.0, f, 0.0 };
                case 1: return new[] { 1.0 - f, 1.0, 0.0 };
                case 2: return new[] { 0.0, 1.0, f };
                case 3: return new[] { 0.0, 1.0 - f, 1.0 };
                case 4: return new[] { f, 0.0, 1.0 };
                default: return new[] { 1.0, 0.0, 1.0 - f };
            }
        }
    }
}
