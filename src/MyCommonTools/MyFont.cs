using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace MyCommonTools
{
    /// <summary>
    /// Fonts of the PDF/RTF reports: Arial from the system fonts folder with Identity-H encoding, so
    /// that the text of any language file can be shown.
    /// </summary>
    public static class MyFont
    {
        private static BaseFont arial;
        private static readonly object fontLock = new object();

        /// <summary>
        /// style takes the iTextSharp.text.Font constants (NORMAL, BOLD, ITALIC, ...).
        /// </summary>
        public static Font GetFont(float size, int style, BaseColor color)
        {
            return new Font(GetBaseFont(), size, style, color);
        }

        /// <summary>
        /// The base font is read once; a report asks for a font for almost every cell.
        /// </summary>
        private static BaseFont GetBaseFont()
        {
            lock (fontLock)
            {
                if (arial == null)
                {
                    string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "ARIAL.TTF");
                    if (File.Exists(file))
                    {
                        arial = BaseFont.CreateFont(file, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                    }
                    else
                    {
                        // Without Arial the report is still written, in the built-in Helvetica,
                        // which has Latin characters only.
                        arial = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                    }
                }
                return arial;
            }
        }
    }
}
