using System.Drawing;
using System.Windows.Forms;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Branch joint fed from above: the root branch of the indoor tree and every left child
    /// branch. Its interface points come in pairs 4 units apart: 0,1 on the top edge (the pipe
    /// in), 2,3 on the right edge (to the right child) and 4,5 on the bottom edge (to the left
    /// child), the order PipingNode relies on.
    /// </summary>
    public class UpRightBranch : PipingBranchUnit
    {
        private ImageUnit BranchImg;
        private Rectangle rect;

        public UpRightBranch(int x, int y, double scale, BranchPipeData branch)
            : base()
        {
            Direction = BranchDirection_UpRight;
            Model = (branch != null) ? branch.Model : "";

            SetStartXY(x, y);
            Scale = scale;
            // Same box as LeftDownBranch, so a chain of both kinds lines up on x 48..52.
            BranchImg = new ImageUnit(32, 46, 46, 12, Application.StartupPath + "\\Picture\\System\\BranchPipe\\UpRight.png");
            AddChild(BranchImg);
            rect = ImageRect(BranchImg);

            Pen penBranch0 = new Pen(Color.LightBlue);
            Pen penBranch = new Pen(Color.Black);
            // The frame clears the picture by 4 units above and below.
            rect.Y -= 4;
            rect.Height += 8;
            AddLine(rect.X, rect.Y, rect.X + rect.Width, rect.Y, penBranch0, penBranch);
            AddLine(rect.X + rect.Width, rect.Y, rect.X + rect.Width, rect.Y + rect.Height, penBranch0, penBranch);
            AddLine(rect.X + rect.Width, rect.Y + rect.Height, rect.X, rect.Y + rect.Height, penBranch0, penBranch);
            AddLine(rect.X, rect.Y + rect.Height, rect.X, rect.Y, penBranch0, penBranch);

            // The label goes above and to the right: clear of the pipe coming in from above, and
            // of the label of the pipe leaving to the right, which sits below that pipe.
            AddText(Model, new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 54, rect.Y - 24, 100, 20);

            AddInterfacePoint(48, rect.Y);
            AddInterfacePoint(52, rect.Y);
            AddInterfacePoint(rect.X + rect.Width, 48);
            AddInterfacePoint(rect.X + rect.Width, 52);
            AddInterfacePoint(48, rect.Y + rect.Height);
            AddInterfacePoint(52, rect.Y + rect.Height);
        }

        /// <summary>
        /// Only the picture counts as the branch; the frame and label do not.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            return BranchImg.IsClickedMe(x, y);
        }
    }
}
