/*
 * Drawing units for piping branch joints. PipingBranchUnit carries the model text, the direction
 * code and the pens. LeftUpBranch places the left-up branch image with a frame around it and the
 * model label below. It adds six interface points where pipes connect and limits click hits to the
 * image itself.
 */
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    public class PipingBranchUnit : DrawUnit
    {
        /// <summary>
        /// Direction codes stored in Direction; LeftUpBranch sets 1.
        /// </summary>
        public const int BranchDirection_LeftUp=1;
        public const int BranchDirection_LeftDown = 2;
        public const int BranchDirection_UpRight=3;
        public string Model;
        public int Direction;
        protected Pen normalpen, selectedpen;

        public PipingBranchUnit()
        {
            normalpen=new Pen(Color.Blue, 1f);
            selectedpen=new Pen(Color.Black, 2f);
        }
    }


    public class LeftUpBranch : PipingBranchUnit
    {
        ImageUnit BranchImg;
        Rectangle rect;
        public LeftUpBranch(int x, int y,double scale,GatherPipeData branch)
        {
            Direction = BranchDirection_LeftUp;
            // A null branch leaves an empty model label.
            if (branch != null)
                Model = branch.Model;
            else
                Model = "";
            this.SetStartXY(x,y);
            Scale = scale;
            // SetStartXY and Scale are set first, so the image's actual rect reflects this origin
            // and scale.
            BranchImg = new ImageUnit(28, 40, 46, 12, Application.StartupPath + "\\Picture\\System\\BranchPipe\\LeftUp.png");
            this.AddChild(BranchImg);

            Rectangle ImgRect=BranchImg.GetActualRect();

            Pen p1=new Pen(Color.LightBlue);
            Pen p2=new Pen(Color.Black);
            // Grows the frame 4 px above and below the image. An actual rect of X=28, Y=40, W=46,
            // H=12 becomes Y=36, H=20, and the four lines box (28,36) to (74,56).
            ImgRect.Y -= 4;
            ImgRect.Height += 8;
            this.AddLine(ImgRect.X, ImgRect.Y, ImgRect.X + ImgRect.Width, ImgRect.Y,p1,p2);
            this.AddLine(ImgRect.X + ImgRect.Width, ImgRect.Y, ImgRect.X + ImgRect.Width, ImgRect.Y +ImgRect.Height,p1,p2);
            this.AddLine(ImgRect.X + ImgRect.Width, ImgRect.Y + ImgRect.Height, ImgRect.X , ImgRect.Y + ImgRect.Height, p1, p2);
            this.AddLine(ImgRect.X, ImgRect.Y + ImgRect.Height, ImgRect.X, ImgRect.Y, p1, p2);
            Font f = new Font("Arial", 10, FontStyle.Bold);

            // The label goes 2 px under the frame: y = 58 for the rect above.
            this.AddText(Model, f, Brushes.Black, 0, ImgRect.Y + ImgRect.Height +2,100,20);
            // Two points on the frame top, two on its left side and two on its right side. With
            // the rect above, these are (48,36), (52,36), (28,48), (28,52), (74,48) and (74,52).
            AddInterfacePoint(48, ImgRect.Y);
            AddInterfacePoint(52, ImgRect.Y);
            AddInterfacePoint(ImgRect.X, 48);
            AddInterfacePoint(ImgRect.X, 52);
            AddInterfacePoint(ImgRect.X+ImgRect.Width, 48);
            AddInterfacePoint(ImgRect.X+ImgRect.Width, 52);
        }





        /// <summary>
        /// Only the image counts as a hit; the frame, label and empty area around it do not.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            return BranchImg.IsClickedMe(x, y);
        }


    }
}
