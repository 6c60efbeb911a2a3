// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.IO;

namespace netDxf.Objects
{
    /// <summary>
    /// Units of an image's resolution (IMAGEDEF group code 281).
    /// </summary>
    public enum ResolutionUnits
    {
        NoUnits = 0,
        Centimeters = 2,
        Inches = 5
    }

    /// <summary>
    /// A picture file that <see cref="Entities.Image"/> entities show (IMAGEDEF). The file is
    /// read when the definition is made, for its size in pixels and its resolution; the DXF file
    /// keeps the path as given.
    /// </summary>
    public class ImageDef : DxfObject
    {
        private readonly string fileName;
        private readonly int width;
        private readonly int height;
        private readonly float horizontalResolution;
        private readonly float verticalResolution;
        private readonly ResolutionUnits resolutionUnits;

        /// <param name="fileName">Picture file (any kind System.Drawing reads).</param>
        /// <param name="units">Units of the resolution; with Centimeters or Inches a pixel's
        /// default size is given in those units from the file's dots per inch.</param>
        public ImageDef(string fileName, ResolutionUnits units)
            : base(DxfObjectCode.ImageDef)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
            this.fileName = fileName;
            this.resolutionUnits = units;

            float dpiX, dpiY;
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                using (System.Drawing.Image picture = System.Drawing.Image.FromStream(stream, false, false))
                {
                    this.width = picture.Width;
                    this.height = picture.Height;
                    dpiX = picture.HorizontalResolution;
                    dpiY = picture.VerticalResolution;
                }
            }
            catch (Exception e) when (!(e is FileNotFoundException) && !(e is DirectoryNotFoundException))
            {
                throw new ArgumentException("The picture " + fileName + " cannot be read: " + e.Message, "fileName", e);
            }
            if (dpiX <= 0) dpiX = 96;
            if (dpiY <= 0) dpiY = 96;

            switch (units)
            {
                case ResolutionUnits.Centimeters:
                    this.horizontalResolution = dpiX / 2.54f;
                    this.verticalResolution = dpiY / 2.54f;
                    break;
                case ResolutionUnits.Inches:
                    this.horizontalResolution = dpiX;
                    this.verticalResolution = dpiY;
                    break;
                default:
                    this.horizontalResolution = 1f;
                    this.verticalResolution = 1f;
                    break;
            }
        }

        internal ImageDef(string fileName, int width, int height, float horizontalResolution, float verticalResolution, ResolutionUnits units)
            : base(DxfObjectCode.ImageDef)
        {
            this.fileName = fileName;
            this.width = width;
            this.height = height;
            this.horizontalResolution = horizontalResolution;
            this.verticalResolution = verticalResolution;
            this.resolutionUnits = units;
        }

        public string FileName
        {
            get { return this.fileName; }
        }

        /// <summary>
        /// Width in pixels.
        /// </summary>
        public int Width
        {
            get { return this.width; }
        }

        /// <summary>
        /// Height in pixels.
        /// </summary>
        public int Height
        {
            get { return this.height; }
        }

        /// <summary>
        /// Pixels per resolution unit across.
        /// </summary>
        public float HorizontalResolution
        {
            get { return this.horizontalResolution; }
        }

        /// <summary>
        /// Pixels per resolution unit down.
        /// </summary>
        public float VerticalResolution
        {
            get { return this.verticalResolution; }
        }

        public ResolutionUnits ResolutionUnits
        {
            get { return this.resolutionUnits; }
        }

        public override string ToString()
        {
            return this.fileName;
        }
    }
}
