/*
 * Draws a zigzag path into a CableUnit. SetSnakeData stores the start and end points, direction,
 * margins and row height. AddLines turns them into line segments, and DrawMe passes the current
 * scale to the cable and draws it. AddLines relies on SetSnakeData having been called first.
 */
using System.Drawing;

namespace SelectionCode
{
    public class SnakePure : DrawUnit
    {
        private CableUnit lines;
        private int MarginLeft;
        private int MarginRight;
        private Point SnakeStart;
        private Point SnakeEnd;
        private bool StartLeftToRight;
        private int RowHeight;
        private bool EndLeftToRight = true;

        public SnakePure(CableUnit cable, Pen normal, Pen selected)
        {
            lines = cable;
            NormalPen = normal;
            SelectedPen = selected;
        }
        public void SetSnakeData(Point start, Point end, bool lefttoright, int leftmargin, int rightmargin, int rowheight)
        {
            SnakeStart = start;
            SnakeEnd = end;
            StartLeftToRight = lefttoright;
            MarginLeft = leftmargin;
            MarginRight = rightmargin;
            RowHeight = rowheight;
        }

        public void AddLines()
        {
            int x1 = -1, y1 = -1, x2 = -1, y2 = -1;
            x1 = SnakeStart.X;
            y1 = SnakeStart.Y;

            bool LeftToRight = StartLeftToRight;
            // Each pass while y1 is above the end row draws a run to the right or left margin,
            // drops by RowHeight, then flips direction. For example, start (0,0), end (50,40), row
            // height 20, left-to-right, margins 10 and 200 give (0,0)-(200,0), (200,0)-(200,20),
            // (200,20)-(10,20), (10,20)-(10,40) and (10,40)-(50,40). The final segment is drawn
            // only when a drop lands exactly on the end row.
            while (y1 <= SnakeEnd.Y)
            {
                if (y1 < SnakeEnd.Y)
                {
                    if (LeftToRight)
                    {
                        x2 = MarginRight;
                        y2 = y1;
                    }
                    else
                    {
                        x2 = MarginLeft;
                        y2 = y1;

                    }
                    lines.AddLine(x1, y1, x2, y2, NormalPen, SelectedPen);
                    x1 = x2;
                    y1 = y2;

                    x2 = x1;
                    y2 = y2 + RowHeight;
                    lines.AddLine(x1, y1, x2, y2, NormalPen, SelectedPen);
                    x1 = x2;
                    y1 = y2;

                    LeftToRight = !LeftToRight;
                }
                else
                {
                    lines.AddLine(x1, y1, SnakeEnd.X, SnakeEnd.Y, NormalPen, SelectedPen);
                    x1 = SnakeEnd.X;
                    // Setting y1 one past the end row stops the loop after the final segment.
                    y1 = SnakeEnd.Y + 1;
                    EndLeftToRight = LeftToRight;
                }
            }
        }

        public override void DrawMe(Graphics g)
        {
            lines.Scale = Scale;
            lines.DrawMe(g);
        }

        public bool GetLastDirection()
        {
            // The direction comes from row-count parity, not from the drawn path. With integer
            // division, 40 / 20 gives 2 rows, which is even, so the start direction is returned.
            int rowCount = (SnakeEnd.Y - SnakeStart.Y) / RowHeight;
            if (rowCount % 2 == 0)
            {
                return StartLeftToRight;
            }
            else
            {
                return !StartLeftToRight;
            }
        }
    }
}
