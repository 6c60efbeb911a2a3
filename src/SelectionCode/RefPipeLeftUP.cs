/*
 * Draws a refrigerant pipe pair that turns from a vertical run into a horizontal one. It uses four
 * lines and two corner arcs that SetLocation positions from four points, with the inner pipe on
 * p1/p3 and the outer pipe on p2/p4. DrawMe and DrawMeDXF hand drawing to the pipe unit.
 * IsClickedMe tests the two runs and the pipe's own length check.
 */
using System.Drawing;

namespace SelectionCode
{
    public class RefPipeLeftUp : RefrigerantPipe
    {
        private ArcUnit ExteralArc;
        private ArcUnit InteralArc;
        public RefPipeLeftUp()
        {
            // Four placeholder lines and two arcs; SetLocation later gives them real coordinates.
            pipe.AddLine(0, 0, 0, 0,NormalPen,SelectedPen);
            pipe.AddLine(0, 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddLine(0, 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddLine(0, 0, 0, 0, NormalPen, SelectedPen);
            ExteralArc = new ArcUnit(0, 0, 0, 0, 0, 0, NormalPen, SelectedPen);
            InteralArc = new ArcUnit(0, 0, 0, 0, 0, 0, NormalPen, SelectedPen);
            pipe.AddChild(ExteralArc);
            pipe.AddChild(InteralArc);
        }

        /// <summary>
        /// Stores the points first, so DrawMe can use them even if the geometry step below returns
        /// early.
        /// </summary>
        public override void SetLocation(System.Drawing.Point p1, System.Drawing.Point p2, System.Drawing.Point p3, System.Drawing.Point p4)
        {
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.p4 = p4;
            if (pipe.GetLinesCount() != 4)
                return;
            pipe[0].SetLocation(p1.X, p1.Y, p1.X, p3.Y - 6);
            pipe[1].SetLocation(p2.X, p2.Y, p2.X, p4.Y - 8);
            pipe[2].SetLocation(p3.X, p3.Y, p1.X - 6, p3.Y);
            pipe[3].SetLocation(p4.X, p4.Y, p2.X - 8, p4.Y);
            // The outer arc's 16x16 box starts at (84,64) for those points and fills the 8 px gap
            // at the corner. The inner arc uses a 12x12 box for its 6 px gap.
            ExteralArc.setArc(p2.X-16, p4.Y - 16, 16, 16, 355, 100);
            InteralArc.setArc(p1.X-12, p3.Y - 12, 12, 12, 355, 100);

            
        }

        public override void DrawMe(System.Drawing.Graphics g)
        {
            // The label font scales with Scale: 9 pt at 1, 13.5 pt at 1.5.
            Font f = new Font("Arial", (float)(9 * Scale), FontStyle.Bold);
            SizeF sz = g.MeasureString("123", strFont);
            // The label text goes 2 px right of the outer vertical run, between p2 and p4 heights.
            pipe.SetStrXY(p2.X + 2, p2.Y, p2.X+2, p4.Y, g);
            pipe.SetBrushAndFont(f, Color.Black, Color.DarkRed);
            pipe.DrawMe(g);
        }


        public override void DrawMeDXF(MyCommonTools.MyDXF dxf)
        {
            pipe.DrawMeDXF(dxf);
        }


        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult r = new ClickResult();
            LineUnit up = pipe[0];
            LineUnit down = pipe[1];
            LineUnit Row1Left = pipe[2];
            LineUnit Row2Left = pipe[3];
            // A hit is any point in the box between the two vertical runs or in the band between
            // the two horizontal runs. Failing both, the pipe's own length check decides.
            if ((x >= up.ActualStartX && x <= down.ActualStartX && y >= down.ActualStartY && y <= Row2Left.ActualEndY) ||
                (x >= Row2Left.ActualStartX && x <= Row2Left.ActualEndX && y >= Row1Left.ActualStartY && y <= Row2Left.ActualStartY) ||
                pipe.IsClickedLength(x,y))
            {
                r.ItsMe = true;
                r.ID = "RefPipeLeftUp";
                r.ComponentsType = 0;
            }
            return r;
        }
    }


}
