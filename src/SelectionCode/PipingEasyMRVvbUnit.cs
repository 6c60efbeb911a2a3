/*
 * Builds a valve box symbol for the piping drawing: an image fitted into a 96x30 box at (2,35),
 * name and model captions below it, a height label above it, and eight connection points around
 * it. All positions come from the fitted image rectangle, so captions and points follow the
 * picture's real aspect ratio rather than the nominal box.
 */
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    //MR.VB valve box
    public class PipingEasyMRVvbUnit : DrawUnit
    {
        private string Name;
        private string Model;
        private string strDrop;
        private string ImageFile;

        private ImageUnit VBImageUnit;

        private TextUnit VBdrop;

        public PipingEasyMRVvbUnit(int x, int y,double scale,EasyMRVvalveBox vb)
        {
            SetStartXY(x, y);
            this.Scale = scale;
            Name = vb.Name;
            Model = vb.Model;
            // When Height equals -999999.0 the label shows only the length unit; otherwise the
            // height is converted to the current length unit before formatting.
            if (vb.Height == -999999.0)
            {
                strDrop = "H:" +MyAppConfig.UnitConverter.GetLengthStr();
            }
            else
            {
                strDrop = "H:" + MyAppConfig.UnitConverter.ToCurrentLength(vb.Height).ToString() + MyAppConfig.UnitConverter.GetLengthStr();
            }
            // The picture path comes from the device data entry at vb.ModelID and is appended
            // directly after \Picture with no separator added.
            ImageFile = Application.StartupPath + "\\Picture" + MyAppConfig.deviceDataManager.EasyMRVvbs[vb.ModelID].PictureFile;
            VBImageUnit = new ImageUnit(2, 35, 96, 30, ImageFile);
            AddChild(VBImageUnit);
            Rectangle actualRect = VBImageUnit.GetActualRect();

            Font fo = new Font("Arial", 8, FontStyle.Bold);
            SolidBrush stringBrush = new SolidBrush(Color.SaddleBrown);
            AddText(Name, fo, stringBrush, 0, actualRect.Y + actualRect.Height+2
                , 48, 12);

            fo = new Font("Arial", 8, FontStyle.Bold);
            stringBrush = new SolidBrush(Color.Purple);
            AddText(Model, fo, stringBrush, 52, actualRect.Y + actualRect.Height+2
                , 16+50, 12+4);

            fo = new Font("Arial", 7, FontStyle.Bold);
            stringBrush = new SolidBrush(Color.Red);
            // Held in its own field so IsClickedMe can hit-test the height label separately from
            // the image.
            VBdrop = new TextUnit(strDrop, fo, stringBrush, 52, actualRect.Y -12
               , 50, 15);

            // Two points per side of the fitted image, each 2 px either side of that side's
            // midpoint, in the order top, right, bottom, left. For example, a 60x30 image at
            // (20,35) gives top points at x 48 and 52, y 35.
            AddInterfacePoint(actualRect.X + actualRect.Width / 2-2, actualRect.Y);
            AddInterfacePoint(actualRect.X + actualRect.Width / 2+2, actualRect.Y);
            AddInterfacePoint(actualRect.X + actualRect.Width, actualRect.Y + actualRect.Height / 2-2);
            AddInterfacePoint(actualRect.X + actualRect.Width, actualRect.Y + actualRect.Height / 2+2);
            AddInterfacePoint(actualRect.X + actualRect.Width / 2-2, actualRect.Y + actualRect.Height);
            AddInterfacePoint(actualRect.X + actualRect.Width / 2+2, actualRect.Y + actualRect.Height);
            AddInterfacePoint(actualRect.X, actualRect.Y + actualRect.Height / 2-2);
            AddInterfacePoint(actualRect.X, actualRect.Y + actualRect.Height / 2+2);
        }

        /// <summary>
        /// The image is tested first, so a click that hits both the image and the height label
        /// counts as the image; either hit reports Model as the ID.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();
            ClickResult cr1;
            cr1 = VBImageUnit.IsClickedMe(x, y);
            if (cr1.ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = Model;
                cr.ComponentsType = 61;//vb
            }
            else
            {
                cr1 = VBdrop.IsClickedMe(x, y);
                if (cr1.ItsMe)
                {
                    cr.ItsMe = true;
                    cr.ID = Model;
                    cr.ComponentsType = 62;//VBdrop
                }
            }
            return cr;
        }
    }
}
