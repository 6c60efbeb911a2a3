using System;
using System.Drawing;

namespace SelectionCode
{
    /// <summary>
    /// Two straight parallel tubes running down, placed as RefPipeHorizontal places its two:
    /// pipe[0] joins p1 to p3 and pipe[1] joins p2 to p4; the diameter and length label sits
    /// beside them.
    /// </summary>
    public class RefPipeVertical : RefPipeHorizontal
    {
        public override void DrawMe(Graphics g)
        {
            Font font = new Font("Arial", (float)(9 * Scale), FontStyle.Bold);
            // The label starts 4 units right of the right-hand tube; SetStrXY centres it on the
            // run's height because both x values are equal.
            int x = Math.Max(p2.X, p4.X) + 4;
            pipe.SetStrXY(x, Math.Min(p1.Y, p2.Y), x, Math.Max(p3.Y, p4.Y), g);
            pipe.SetBrushAndFont(font, Color.Black, Color.DarkRed);
            pipe.DrawMe(g);
        }

        /// <summary>
        /// A hit is anything in the band between the two tubes (widened by the line tolerance) or
        /// on the length label.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult res = new ClickResult();
            LineUnit l1 = pipe[0];
            LineUnit l2 = pipe[1];
            int left = Math.Min(Math.Min(l1.ActualStartX, l1.ActualEndX), Math.Min(l2.ActualStartX, l2.ActualEndX)) - DrawValue.LineFocus;
            int right = Math.Max(Math.Max(l1.ActualStartX, l1.ActualEndX), Math.Max(l2.ActualStartX, l2.ActualEndX)) + DrawValue.LineFocus;
            int top = Math.Min(Math.Min(l1.ActualStartY, l1.ActualEndY), Math.Min(l2.ActualStartY, l2.ActualEndY));
            int bottom = Math.Max(Math.Max(l1.ActualStartY, l1.ActualEndY), Math.Max(l2.ActualStartY, l2.ActualEndY));
            if ((x >= left && x <= right && y >= top && y <= bottom) || pipe.IsClickedLength(x, y))
            {
                res.ItsMe = true;
                res.ID = "RefPipeVertical";
                res.ComponentsType = ClickResult.ComType.REFPIPE;
            }
            return res;
        }
    }
}
