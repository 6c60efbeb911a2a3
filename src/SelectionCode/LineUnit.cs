/*
 * Two drawable diagram shapes built on DrawUnit, a straight line and an elliptical arc, which draw
 * through GDI+ Graphics or into a DXF drawing. Coordinates are stored unscaled and relative to the
 * parent unit. ActualEndX and ActualEndY add the positive start offsets of every ancestor and
 * multiply by scaleval. Pen width grows in half-step jumps of the scale, and the selected pen's
 * colour and dash replace the normal ones while Selected is set. A line answers clicks within 6
 * pixels of its segment; an arc reports none.
 */
using System;
using System.Drawing;
using MyCommonTools;

namespace SelectionCode
{
    public class LineUnit : DrawUnit 
    {
        /// <summary>
        /// End point, in the same unscaled, parent-relative coordinates as StartX and StartY.
        /// </summary>
        public int EndX = 0;
        public int EndY = 0;
        /// <summary>
        /// Walks from the parent up through every ancestor, summing their StartX and skipping
        /// negative offsets, then adds EndX and scales the total; e.g. parent StartX 20,
        /// grandparent 10, EndX 30, scaleval 1.5 gives (30+30)*1.5 = 90. The base fields pre and
        /// sum serve as scratch for the walk.
        /// </summary>
        public int ActualEndX
        {
            get
            {
                if (parent != null)
                {
                    pre = parent;
                    sum = 0;
                    while (pre != null)
                    {
                        if (pre.StartX > 0)
                        {
                            sum += pre.StartX;
                        }
                        pre = pre.parent;
                    }
                    return (int)(sum*scaleval + EndX * scaleval);
                }
                return (int)(EndX * scaleval);
            }
        }
        /// <summary>
        /// Same walk as ActualEndX, over StartY and EndY.
        /// </summary>
        public int ActualEndY
        {
            get
            {
                if (parent != null)
                {
                    pre = parent;
                    sum = 0;
                    while (pre != null)
                    {
                        if (pre.StartY > 0)
                        {
                            sum += pre.StartY;
                        }
                        pre = pre.parent;
                    }
                    return (int)(sum * scaleval + EndY * scaleval);
                }
                return (int)(EndY * scaleval); 
            }
        }
        public LineUnit(int sx, int sy, int ex, int ey)
        {
            StartX = sx;
            StartY = sy;
            EndX = ex;
            EndY = ey;
        }
        public LineUnit(int sx, int sy, int ex, int ey, Pen normalpen, Pen selectedpen)
        {
            StartX = sx;
            StartY = sy;
            EndX = ex;
            EndY = ey;
            NormalPen = normalpen;
            SelectedPen = selectedpen;
        }
        public void SetEndXY(int x, int y)
        {
            EndX = x;
            EndY = y;
        }
        public void SetLocation(int sx, int sy, int ex, int ey)
        {
            StartX = sx;
            StartY = sy;
            EndX = ex;
            EndY = ey;
        }
        public void SetLocation(Point sp, Point ep)
        {
            SetLocation(sp.X, sp.Y, ep.X, ep.Y);

        }
        /// <summary>
        /// The base drawing runs first. The line is skipped while any scaled end coordinate is
        /// negative or there is no Graphics.
        /// </summary>
        public override void DrawMe(Graphics g)
        {
            base.DrawMe(g);
            if (ActualStartX < 0 || ActualStartY < 0 || ActualEndX < 0 || ActualEndY < 0 || g==null )
            {
                return;
            }
            // Width factor is 1 plus the whole half-steps of scale above 1, times the normal pen's
            // width; scaleval 2.0 with width 1 gives (1+2)*1 = 3, and 1.4 gives 1. Both pens get
            // this width, so selection changes only colour and dash style.
            int t = Convert.ToInt32((1+(int)((scaleval-1)/0.5))*NormalPen.Width);
            Pen np = new Pen(NormalPen.Color, t);
            np.DashStyle = NormalPen.DashStyle;
            Pen sp = new Pen(SelectedPen.Color, t);
            sp.DashStyle = SelectedPen.DashStyle;
            if (Selected)
            {
                g.DrawLine(sp, ActualStartX, ActualStartY, ActualEndX, ActualEndY);
            }
            else
            {
                g.DrawLine(np, ActualStartX, ActualStartY, ActualEndX, ActualEndY);
            }

        }
        /// <summary>
        /// Only the normal pen is exported, so a selected line is written like any other. The cast
        /// truncates where DrawMe's Convert.ToInt32 rounds, so a product of 1.5 gives width 1 here
        /// and 2 on screen.
        /// </summary>
        public override void DrawMeDXF(MyDXF dxf)
        {
            int t = (int)((1 + (int)((scaleval - 1) / 0.5)) * NormalPen.Width);
            Pen np = new Pen(NormalPen.Color, t);
            np.DashStyle = NormalPen.DashStyle;
            dxf.DrawLine(np, ActualStartX, ActualStartY, ActualEndX, ActualEndY);
        }
        /// <summary>
        /// The constructor sets the coordinates; MyCopy then takes the rest over from this unit.
        /// </summary>
        public override DrawUnit MyClone()
        {
            LineUnit temp = new LineUnit(this.StartX, this.StartY, this.EndX, this.EndY);
            temp.MyCopy(this);
            return temp;
        }
        /// <summary>
        /// A hit found by the base test is returned as it is. Otherwise the ends are ordered so
        /// that sx is not above ex, or sy not above ey for a vertical line, before the point is
        /// tested.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult r = base.IsClickedMe(x, y);
            if (r.ItsMe)
            {
                return r;
            }
            int sx, sy, ex, ey;
            if (this.ActualStartX == this.ActualEndX)
            {
                if (this.ActualStartY < this.ActualEndY)
                {
                    sx = this.ActualStartX; sy = this.ActualStartY;
                    ex = this.ActualEndX; ey = this.ActualEndY;
                }
                else
                {
                    sx = this.ActualEndX; sy = this.ActualEndY;
                    ex = this.ActualStartX; ey = this.ActualStartY;
                }
            }
            else
                if (this.ActualStartX < this.ActualEndX)
                {
                    sx = this.ActualStartX; sy = this.ActualStartY;
                    ex = this.ActualEndX; ey = this.ActualEndY;
                }
                else
                {
                    sx = this.ActualEndX; sy = this.ActualEndY;
                    ex = this.ActualStartX; ey = this.ActualStartY;
                }
            // Vertical and horizontal lines use a band 6 px to either side, bounded by the
            // segment's extent along it.
            if (sx == ex)
            {
                if ((x >= sx - 6) && (x <= sx + 6) && (y >= sy) && (y <= ey))
                {
                    r.ItsMe = true;
                    r.ComponentsType = 1;
                    return r;
                }
                else
                {
                    return r;
                }
            }
            else
                if (sy == ey)
                {
                    if ((x >= sx) && (x <= ex) && (y >= sy - 6) && (y <= sy + 6))
                    {
                        r.ItsMe = true;
                        r.ComponentsType = 1;
                        return r;
                    }
                    else
                    {
                        return r;
                    }
                }
            // A sloped line first needs the point inside the segment's span on its steeper axis: y
            // when the slope exceeds 1, else x. Ordering by x can leave sy above ey, hence the two
            // y ranges.
            double d = (double) (ey - sy) / (double) (ex - sx);
            d = Math.Abs(d);
            if (d > 1)
            {
                if (sy > ey)
                {
                    if ((y >= ey) && (y <= sy))
                    {

                    }
                    else
                    {
                        return r;
                    }
                }
                else
                {
                    if ((y >= sy) && (y <= ey))
                    {

                    }
                    else
                    {
                        return r;
                    }
                }
            }
            else
            {
                if ((x >= sx) && (x <= ex))
                {

                }
                else
                {
                    return r;
                }
            }
            double a1;
            double a2;
            // Distance from the click to the line: Heron's formula gives the area s of the
            // triangle formed by both ends and the click, and the height is 2s/a over side a. E.g.
            // ends (0,0) and (30,40) give a = 50; a click at (4,3) gives a1 ≈ 45.22 and a2 = 5, so
            // the height is about 1.4. That is within 6, so the click is a hit.
            double a = Math.Sqrt((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy));
            a1 = Math.Sqrt((ex - x) * (ex - x) + (ey - y) * (ey - y));
            a2 = Math.Sqrt((x - sx) * (x - sx) + (y - sy) * (y - sy));
            double z = (a1 + a2 + a) / 2;
            double s = Math.Sqrt(z * (z - a1) * (z - a2) * (z - a));
            double d2 = 2*s/ a;
            if (d2 > 6)
            {
                return r;
            }
            r.ItsMe = true;
            r.ComponentsType = 1;
            return r;
        }
    }
    /// <summary>
    /// Arc of the ellipse inscribed in the box StartX, StartY, Width, Height. StartAngle and
    /// SweepAngle are in degrees, as Graphics.DrawArc takes them.
    /// </summary>
    class ArcUnit : DrawUnit  
    {
        int StartAngle, SweepAngle;

        public ArcUnit(int x,int y,int w,int h,int startA,int sweepA)
        {
            setArc(x,y,w,h,startA,sweepA);
        }
        public ArcUnit(int x, int y, int w, int h, int startA, int sweepA, Pen normalpen, Pen selectedpen)
        {
            setArc(x, y, w, h, startA, sweepA);
            this.NormalPen = normalpen;
            this.SelectedPen = selectedpen;
        }
        public void setArc(int x,int y,int w,int h,int startA,int sweepA)
        {
            this.StartX = x; this.StartY = y; this.Width = w; this.Height = h; this.StartAngle = startA; this.SweepAngle = sweepA;
        }
        /// <summary>
        /// The guard tests the unscaled box values; the drawing uses their scaled Actual forms and
        /// the same stepped pen width as a line.
        /// </summary>
        public override void DrawMe(Graphics g)
        {
            if (StartX < 0 || StartY < 0 || Width < 0 || Height < 0 || g == null)
            {
                return;
            }
            int t = Convert.ToInt32((1+ (int) ((scaleval-1) / 0.5)) * NormalPen.Width);
            Pen np = new Pen(NormalPen.Color, t);
            np.DashStyle = NormalPen.DashStyle;
            Pen sp = new Pen(SelectedPen.Color, t);
            sp.DashStyle = SelectedPen.DashStyle;
            if (Selected)
            {
                g.DrawArc(sp, ActualStartX, ActualStartY, ActualWidth, ActualHeight, StartAngle, SweepAngle);
            }
            else
            {
                g.DrawArc(np, ActualStartX, ActualStartY, ActualWidth, ActualHeight, StartAngle, SweepAngle);
            }

        }

        /// <summary>
        /// As for a line, only the normal pen goes to the DXF, with a truncated width.
        /// </summary>
        public override void DrawMeDXF(MyCommonTools.MyDXF dxf)
        {
            int t = (int)((1 + (int)((scaleval - 1) / 0.5)) * NormalPen.Width);
            Pen np = new Pen(NormalPen.Color, t);
            np.DashStyle = NormalPen.DashStyle;
            dxf.DrawArc(np, ActualStartX, ActualStartY, ActualWidth, ActualHeight, StartAngle, SweepAngle);
        }

        public override DrawUnit MyClone()
        {
            ArcUnit temp = new ArcUnit(this.StartX, this.StartY, this.Width, this.Height, this.StartAngle, this.SweepAngle);
            temp.MyCopy(this);
            return temp;
        }

        /// <summary>
        /// A new ClickResult is returned without looking at the point.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult r = new ClickResult();
            return r;
        }

    }
}
