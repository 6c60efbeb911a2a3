using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MyCommonTools
{
    public static class ShowPicture
    {
        /// <summary>
        /// Reads a picture through a file stream, so the program's backslash paths are found on every
        /// system; a missing or unreadable file gives null.
        /// </summary>
        public static Image LoadImage(string file)
        {
            try
            {
                using (FileStream fs = File.OpenRead(file))
                using (Image img = Image.FromStream(fs))
                {
                    return new Bitmap(img);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Shows the picture in the panel, scaled to fit it.
        /// </summary>
        public static void EmbeddedShow(Panel panel, string file)
        {
            panel.BackgroundImage = LoadImage(file);
            panel.BackgroundImageLayout = ImageLayout.Zoom;
        }
    }
}
