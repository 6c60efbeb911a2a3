/*
 * Draws a branch-pipe symbol from a picture file, adds a rectangular outline around it, the model
 * name as a text label above it, and six connection points on its edges. Hit testing is passed to
 * the picture alone.
 */
using System.Drawing;
using System.Windows.Forms;

using MyCommonTools;
using static MyCommonTools.MyAppConfig;

namespace SelectionCode
{
    public class LeftDownBranch : PipingBranchUnit
    {
        private ImageUnit BranchImg;
        private Rectangle rect;

        public LeftDownBranch(int x, int y, double scale, BranchPipeData branch)
            : base()
        {
            Direction = GeneralDef.BranchPipeReduceDirection.Down;

            // A null branch leaves Model as an empty string, so AddText below always receives a
            // string.
            if (branch != null)
            {
                Model = branch.Model;
            }
            else
            {
                Model = "";
            }

            SetStartXY(x, y);
            Scale = scale;
            BranchImg = new ImageUnit(32, 46, 46, 12, Application.StartupPath + "\\Picture\\System\\BranchPipe\\LeftDown.png");
            AddChild(BranchImg);
            // The outline is based on the picture's actual rectangle, then grown by 4 above and 4
            // below (Y - 4, Height + 8). That gives a vertical margin only.
            rect = BranchImg.GetActualRect();

            Pen penBranch0 = new Pen(Color.LightBlue);
            Pen penBranch = new Pen(Color.Black);


            rect.Y -= 4;
            rect.Height += 8;


            // Four lines trace the outline as a closed rectangle: top, right, bottom, left. Each
            // line gets LightBlue as its first pen and Black as its second.
            AddLine(rect.X, rect.Y, rect.X + rect.Width, rect.Y, penBranch0, penBranch);
            AddLine(rect.X + rect.Width, rect.Y, rect.X + rect.Width, rect.Y + rect.Height, penBranch0, penBranch);
            AddLine(rect.X + rect.Width, rect.Y + rect.Height, rect.X, rect.Y + rect.Height, penBranch0, penBranch);
            AddLine(rect.X, rect.Y + rect.Height, rect.X, rect.Y, penBranch0, penBranch);

            // The label sits 24 above the enlarged outline's top edge, at x 0 with a 100 by 20
            // box.
            AddText(Model, new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 0, rect.Y - 24, 100, 20);

            // Connection points come in pairs 4 apart, on the left edge and the right edge at 48
            // and 52, and on the bottom edge at x 48 and 52.
            AddInterfacePoint(rect.X, 48);
            AddInterfacePoint(rect.X, 52);
            AddInterfacePoint(rect.X + rect.Width, 48);
            AddInterfacePoint(rect.X + rect.Width, 52);
            AddInterfacePoint(48, rect.Y + rect.Height);
            AddInterfacePoint(52, rect.Y + rect.Height);

        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            // Only the picture's own hit test decides, so clicks on the outline margin or the
            // label are judged by the picture unit, not by this shape.
            return BranchImg.IsClickedMe(x, y);
        }

    }
}
