/*
 * Draws a two-line refrigerant pipe that runs horizontally, then turns down at a rounded corner.
 * The constructor creates four placeholder lines and two arcs, SetLocation places them from four
 * points, and DrawMe and DrawMeDXF render them. IsClickedMe hit-tests the pipe, and both it and
 * SetLocation rely on the order of the lines.
 */
using System.Drawing;
using System.Data.SQLite;
using MyCommonTools;

namespace SelectionCode
{
    public class RefPipeLeftDown : RefrigerantPipe
    {
       
        ArcUnit ExteralArc;
        ArcUnit InteralArc;

        public RefPipeLeftDown()
        {
            pipe.AddLine(0 , 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddLine(0 , 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddLine(0 , 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddLine(0 , 0, 0, 0, NormalPen, SelectedPen);
            ExteralArc = new ArcUnit(0, 0, 0, 0, 0, 0, NormalPen, SelectedPen);
            InteralArc = new ArcUnit(0, 0, 0, 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddChild(ExteralArc);
            pipe.AddChild(InteralArc);
        }

        public override void SetLocation(Point p1, Point p2, Point p3, Point p4)
        {
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.p4 = p4;

            // Nothing is positioned unless the pipe holds exactly four lines.
            if (pipe.GetLinesCount() != 4) return;
            // Each horizontal stops at its arc box's centre x (p4.X - 8, p3.X - 6), and each
            // vertical starts at the box's centre height (p1.Y + 8, p2.Y + 6). The 16 and 12 pixel
            // arc boxes end at the vertical's x and fill the corners.
            pipe[0].SetLocation(p1.X,p1.Y, p4.X - 8, p1.Y);
            pipe[1].SetLocation(p2.X,p2.Y, p3.X - 6, p2.Y);
            pipe[2].SetLocation(p3.X,p2.Y + 6, p3.X, p3.Y);
            pipe[3].SetLocation(p4.X,p1.Y + 8, p4.X, p4.Y);
            ExteralArc.setArc(p4.X - 16, p1.Y, 16, 16, 90 + 175, 100);
            InteralArc.setArc(p3.X - 12, p2.Y, 12, 12, 90 + 175,100);
        }

        public override void DrawMe(Graphics g)
        {
            // The label font size scales with the drawing, so a Scale of 1.5 gives 13.5.
            Font f = new Font("Arial", (float)(9 * Scale), FontStyle.Bold);
            SizeF s = g.MeasureString("123", f);
            pipe.SetStrXY(p4.X + 2, p2.Y + 12, p4.X + 2, p3.Y, g);

            pipe.SetBrushAndFont(f, Color.Black, Color.DarkRed);
            pipe.DrawMe(g);
        }

        public override void DrawMeDXF(MyDXF dxf)
        {
            pipe.DrawMeDXF(dxf);
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult result = new ClickResult();
            LineUnit l1 = pipe[0];
            LineUnit l2 = pipe[1];
            LineUnit l3 = pipe[2];
            LineUnit l4 = pipe[3];

            if ((x >= l1.ActualStartX && x <= l4.ActualStartX && y >= l1.ActualStartY && y <= l2.ActualStartY)
                || (x >= l3.ActualStartX && x <= l4.ActualStartX && y >= l2.ActualStartY && y <= l3.ActualEndY)
                || pipe.IsClickedLength(x , y))
            {
                result.ItsMe = true; result.ID = "RefPipeLeftDown";
                result.ComponentsType = 0;
            }

            return result;
        }


    }//Class RefPipeLeftDown end

}
