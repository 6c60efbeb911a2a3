/*
 * A square drawing unit: the constructor draws a 50 by 50 outline at offset (25, 25) through the
 * base DrawUnit line list, adds interface points, and stores the scaled rectangle that DrawMe
 * fills when selected and IsClickedMe tests against.
 */
using System.Drawing;
using MyCommonTools;

namespace SelectionCode
{
    public class PipingTempUnit : DrawUnit
    {
        private Rectangle rect;
        public PipingTempUnit(int x, int y, double scale)
        {
            this.SetStartXY(x, y);
            this.Scale = scale;

            int X = 25, Y = 25, W = 50, H = 50;
            this.AddLine(X, Y, X + W, Y, this.NormalPen, this.SelectedPen);
            this.AddLine(X + W, Y, X + W, Y + H, this.NormalPen, this.SelectedPen);
            this.AddLine(X, Y + H, X + W, Y + H, this.NormalPen, this.SelectedPen);
            this.AddLine(X, Y, X, Y + H, this.NormalPen, this.SelectedPen);

            // The points land at (48, 25), (52, 25), (25, 48) and (25, 52), a pair beside the
            // midpoint of the top edge and a pair beside the midpoint of the left edge.
            this.AddInterfacePoint(X + W / 2 - 2, (100 - H) / 2);
            this.AddInterfacePoint(X + W / 2 + 2, (100 - H) / 2);
            this.AddInterfacePoint((100 - W) / 2, Y + H / 2 - 2);
            this.AddInterfacePoint((100 - W) / 2, Y + H / 2 + 2);

            // With Scale 2 the rectangle is (ActualStartX + 50, ActualStartY + 50, 100, 100).
            rect = new Rectangle(ActualStartX + (int)(X * Scale), ActualStartY + (int)(Y * Scale), 
                (int)(W * Scale), (int)(H * Scale));
        }
        public override void DrawMe(Graphics g)
        {
            base.DrawMe(g);
            if (this.Selected)
            {
                g.FillRectangle(Brushes.YellowGreen, rect);
            }
        }
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult res = new ClickResult();
            // All four bounds are inclusive.
            if (x >= rect.X && x <= rect.X + rect.Width
                && y >= rect.Y && y <= rect.Y + rect.Height)
            {
                res.ItsMe = true;
                res.ID = "None";
                res.ComponentsType = 29;
            }
            return res;
        }
    }
}
