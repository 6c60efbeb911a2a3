/*
 * Draws a pipe that turns a rounded corner as two parallel runs, outer and inner. Each run is a
 * horizontal line, a vertical line and an arc, all held in a CableUnit. SetLocation places the
 * parts from four points, DrawMe puts the label above the outer horizontal run, and IsClickedMe
 * hit-tests the area between the runs plus the length label.
 */
using System.Drawing;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// 管线包含两根铜管,四个点
    /// </summary>
    public class RefPipeRightDown : RefrigerantPipe
    {

        private ArcUnit ExteralArc;
        private ArcUnit InteralArc;
        public RefPipeRightDown()
        {

            // These four lines follow the CableUnit's two text children, so pipe[0] to pipe[3]
            // reach them in this order.
            pipe.AddLine(0, 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddLine(0, 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddLine(0, 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddLine(0, 0, 0, 0, NormalPen, SelectedPen);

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

            if (pipe.GetLinesCount() != 4)
            {
                return;
            }

            // Each straight part stops short of the corner by the arc radius, 8 for the 16-wide
            // outer arc and 6 for the 12-wide inner arc, and each arc sweeps 100 degrees from 175
            // to bridge that gap.
            pipe[0].SetLocation(p3.X + 8, p1.Y, p1.X, p1.Y);
            pipe[1].SetLocation(p4.X + 6, p2.Y, p2.X, p2.Y);
            pipe[2].SetLocation(p3.X, p1.Y + 8, p3.X, p3.Y);
            pipe[3].SetLocation(p4.X, p2.Y + 6, p4.X, p4.Y);

            ExteralArc.setArc(p3.X, p1.Y, 16, 16, 175, 100);
            InteralArc.setArc(p4.X, p2.Y, 12, 12, 175, 100);
        }

 

        public override void DrawMe(Graphics g)
        {
            Font strFont = new Font("Arial", (float)(9 * Scale), FontStyle.Bold);
            SizeF size = g.MeasureString("123", this.strFont);

            // Both ends share one y, so SetStrXY takes its horizontal branch and centres the label
            // between p3.X and p1.X, raised by the height of "123" plus 8 scaled units.
            pipe.SetStrXY(p3.X, (int)(p1.Y - size.Height - 8 * Scale), p1.X, (int)(p1.Y - size.Height - 8 * Scale), g);
            pipe.SetBrushAndFont(strFont, Color.Black, Color.DarkRed);

            pipe.DrawMe(g);
        }

        public override void DrawMeDXF(MyDXF dxf)
        {
            pipe.DrawMeDXF(dxf);
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();
            LineUnit line1 = pipe[0];
            LineUnit line2 = pipe[1];
            LineUnit line3 = pipe[2];
            LineUnit line4 = pipe[3];

            // The first test covers the band between the two horizontal runs and the second covers
            // the band between the two vertical runs, both in screen coordinates; a click on the
            // length label also counts as a hit.
            if ( (x >= line3.ActualStartX) && (x <= line1.ActualEndX) &&
                    (y >= line1.ActualStartY) && (y <= line2.ActualStartY) )
            {
                cr.ItsMe = true;
            }
            else if ( (x >= line3.ActualEndX) && (x <= line4.ActualEndX) &&
                     (y >= line2.ActualStartY) && (y <= line3.ActualEndY) )
            {
                cr.ItsMe = true;
            }
            else if (pipe.IsClickedLength(x, y))
            {
                cr.ItsMe = true;
            }

            if (cr.ItsMe)
            {
                cr.ID = "RefPipeRightDown";
                cr.ComponentsType = (int)ClickResult.PIPE_FLAG.MAIN_PIPE;
            }
            return cr;

        }
    }//class
}
