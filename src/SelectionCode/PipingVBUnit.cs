/*
 * Builds a valve-box drawing element from a project valve box: a picture, name and model labels
 * below it, a height label above it, and eight connection points. IsClickedMe separates clicks on
 * the picture (type 26) from clicks on the height label (type 27), and reports the model as the ID
 * in both cases.
 */
using System.Windows.Forms;
using System.Drawing;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// 阀门箱图元对象
    /// </summary>
    public class PipingVBunit : DrawUnit
    {
        private string Name;
        private string Model;
        private string strDrop;
        private string ImageFile;

        private ImageUnit VBImageUnit;
        private TextUnit VBdrop;   //阀门箱高度标注

        public PipingVBunit(int x, int y, double scale, ProjectValveBox vb)
        {
            SetStartXY(x, y);
            Scale = scale;

            Name = vb.Name;
            Model = vb.Model;
            // -999999 marks an unknown height, so the label shows only "H:" and the length unit;
            // otherwise the height is first converted to the current length unit.
            if (vb.Height == -999999d)
            {
                strDrop = "H:" + MyAppConfig.UnitConverter.GetLengthStr();
            }
            else
                strDrop = "H:" + MyAppConfig.UnitConverter.ToCurrentLength(vb.Height).ToString() + MyAppConfig.UnitConverter.GetLengthStr();

            // The picture path comes from the device data entry keyed by ModelID, appended to
            // "\\Picture" without a separator.
            ImageFile = Application.StartupPath + "\\Picture" + MyAppConfig.deviceDataManager.ValveBoxes[vb.ModelID].Picture;
            VBImageUnit = new ImageUnit(2, 35, 96, 30, ImageFile);
            AddChild(VBImageUnit);
            Rectangle rect = VBImageUnit.GetActualRect();

            Font font_name = new Font("Arial", 6, FontStyle.Bold);
            SolidBrush brush_name = new SolidBrush(Color.SaddleBrown);
            AddText(Name, font_name, brush_name, 0, rect.Y + rect.Height + 2, 48, 12);

            Font font_model = new Font("Arial", 6, FontStyle.Bold);
            SolidBrush brush_model = new SolidBrush(Color.Purple);
            AddText(Model, font_model, brush_model, 52, rect.Y + rect.Height + 2, 66, 16);

            Font font_drop = new Font("Arial", 6, FontStyle.Bold);
            SolidBrush brush_drop = new SolidBrush(Color.Blue);
            VBdrop = new TextUnit(strDrop, font_drop, brush_drop, 52, rect.Y - 12, 50, 15);
            AddChild(VBdrop);

            // Two points 4 units apart straddle the midpoint of each edge, in the order top,
            // right, bottom, left; with rect X 2, Y 35, 96 by 30 the top pair is (48, 35) and (52,
            // 35).
            AddInterfacePoint(rect.X + rect.Width / 2 - 2, rect.Y);
            AddInterfacePoint(rect.X + rect.Width / 2 + 2, rect.Y);
            AddInterfacePoint(rect.X + rect.Width, rect.Y + rect.Height / 2 - 2);
            AddInterfacePoint(rect.X + rect.Width, rect.Y + rect.Height / 2 + 2);
            AddInterfacePoint(rect.X + rect.Width / 2 - 2, rect.Y + rect.Height);
            AddInterfacePoint(rect.X + rect.Width / 2 + 2, rect.Y + rect.Height);
            AddInterfacePoint(rect.X, rect.Y + rect.Height / 2 - 2);
            AddInterfacePoint(rect.X, rect.Y + rect.Height / 2 + 2);
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();
            // The picture is tested first, so a click inside both areas picks type 26; a miss on
            // both returns the fresh ClickResult unchanged.
            if (VBImageUnit.IsClickedMe(x, y).ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = Model;
                cr.ComponentsType = 26;
            }
            else if (VBdrop.IsClickedMe(x, y).ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = Model;
                cr.ComponentsType = 27;
            }
            return cr;           
        }
    }
}
