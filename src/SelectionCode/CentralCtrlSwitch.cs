/*
 * Drawing unit for a central-control switch. It holds a switch image child and a bold brown label,
 * plus two interface points where connecting lines attach.
 */
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    public class CentralCtrlSwitch : DrawUnit
    {
        
        private string SwitchStr;
        private string imgFile;
        private ImageUnit SwitchImage;
        public CentralCtrlSwitch(string sw)
        {
            imgFile = Application.StartupPath + "\\Picture\\Switch.jpg";
            SwitchStr = sw;
            SwitchImage = new ImageUnit(5, 20, 60, 40, imgFile);
            this.AddChild(SwitchImage);
            Rectangle img=SwitchImage.GetActualRect();
            Font f = new Font("Arial", 10, FontStyle.Bold);
            AddText(SwitchStr, f, Brushes.SaddleBrown, 0, 30, 190, 15);
            // Both points sit at the horizontal middle of the image's actual rect, on its top and
            // bottom edges. A rect of X=5, Y=20, W=60, H=40 gives (35,20) and (35,60).
            AddInterfacePoint(img.X + img.Width / 2, img.Y);
            AddInterfacePoint(img.X + img.Width / 2, img.Y + img.Height);
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            return base.IsClickedMe(x, y);
        }
    }
}
