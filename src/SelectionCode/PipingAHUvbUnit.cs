/*
 * Draws an AHU valve box in the piping view. The constructor builds an image child from the
 * device's picture file, writes the name, model and height label around the image, and registers
 * eight connection points on the image edges. IsClickedMe tests the image first and then the
 * height label, reporting a different component type for each hit.
 */
using MyCommonTools;
using System.Windows.Forms;
using System.Drawing;
namespace SelectionCode
{
    public class PipingAHUvbUnit : DrawUnit
    {
        private string Name;
        private string Model;

        private string strDrop;
        private string ImageFile;

        private ImageUnit VBImageUnit;
        private TextUnit VBdrop;



        public PipingAHUvbUnit(int x, int y, double scale, AHUvalveBox vb)
        {
            SetStartXY(x, y);
            Scale = scale;
            Name = vb.Name;
            Model = vb.Model;
            // A height of -999999 means no height is set, so the label shows only "H:" and the
            // length unit with no number.
            if (vb.Height == -999999)
            {
                strDrop = "H:" + MyAppConfig.UnitConverter.GetLengthStr();
            }
            else
            {
                strDrop = "H:" + MyAppConfig.UnitConverter.ToCurrentLength(vb.Height) + MyAppConfig.UnitConverter.GetLengthStr();
            }

            // ModelID indexes the device manager's AHU valve-box table, and its PictureFile is
            // appended to the Picture folder under the startup path.
            ImageFile = Application.StartupPath + "\\Picture" + MyAppConfig.deviceDataManager.AHUvbs[vb.ModelID].PictureFile;
            VBImageUnit = new ImageUnit(2, 35, 96, 30, ImageFile);
            AddChild(VBImageUnit);

            // The text and interface points are all placed relative to the image's actual
            // rectangle, so they move with it.
            Rectangle rect = VBImageUnit.GetActualRect();

            
            Font fontName = new System.Drawing.Font("Arial", 6, FontStyle.Bold);
            SolidBrush brushName = new SolidBrush(Color.SaddleBrown);
            AddText(Name, fontName, brushName, 0, rect.Y + rect.Height + 2, 48, 12);

            Font fontModel = new System.Drawing.Font("Arial", 6, FontStyle.Bold);
            SolidBrush brushModel = new SolidBrush(Color.Purple);
            AddText(Model, fontModel, brushModel, 52, rect.Y + rect.Height + 2, 66, 16);


            Font fontDrop = new System.Drawing.Font("Arial", 6, FontStyle.Bold);
            SolidBrush brushDrop = new SolidBrush(Color.Blue);
            // The height label sits 12 pixels above the image and is kept in a field so
            // IsClickedMe can test clicks on it.
            VBdrop = new TextUnit(strDrop, fontDrop, brushDrop, 52, rect.Y-12, 50, 15);

            // Two points sit per side, 2 pixels either side of the midpoint, in the order top,
            // right, bottom, left.
            AddInterfacePoint(rect.X + rect.Width / 2 - 2, rect.Y);
            AddInterfacePoint(rect.X + rect.Width / 2 + 2, rect.Y);
            AddInterfacePoint(rect.X + rect.Width, rect.Y + rect.Height / 2 - 2);
            AddInterfacePoint(rect.X + rect.Width, rect.Y + rect.Height / 2 + 2);
            AddInterfacePoint(rect.X + rect.Width / 2 - 2, rect.Y + rect.Height);
            AddInterfacePoint(rect.X + rect.Width / 2 + 2, rect.Y + rect.Height);
            AddInterfacePoint(rect.X, rect.Y + rect.Height / 2 - 2);
            AddInterfacePoint(rect.X, rect.Y + rect.Height / 2 + 2);
        }
        /// <summary>
        /// The image is tested first, so a click inside both the image and the label counts as an
        /// image click; in both cases the ID reported is the model, not the name.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult result = new ClickResult();
            if (VBImageUnit.IsClickedMe(x, y).ItsMe)
            {
                result.ItsMe = true;
                result.ID = Model;
                result.ComponentsType = ClickResult.ComType.PIPING_AHU_VB;
               
            }
            else if (VBdrop.IsClickedMe(x, y).ItsMe)
            {
                result.ItsMe = true;
                result.ID = Model;
                result.ComponentsType =ClickResult.ComType.PIPING_AHU_VB_DROP;
               
            }
            return result;
        }
    }
}
