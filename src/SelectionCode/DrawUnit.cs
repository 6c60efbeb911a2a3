using System;
using System.Collections.Generic;
using System.Drawing;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Base of every diagram element. A unit has a start point in its parent's space, children
    /// (lines, texts, images) placed relative to it and interface points where pipes and cables
    /// attach. Coordinates are unscaled; the Actual* values are screen pixels at the scale of the
    /// top-most ancestor.
    /// </summary>
    public class DrawUnit
    {
        public int StartX { get; set; }
        public int StartY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public double Scale { get; set; }
        public bool Selected { get; set; }

        public Pen NormalPen { get; set; }
        public Pen SelectedPen { get; set; }
        public Brush MyBrush { get; set; }

        public DrawUnit parent;
        protected List<DrawUnit> children;
        // Interface points relative to this unit's start point, in the order they were added.
        protected List<Point> interfacePoints;

        // Working fields of the ancestor walk in LineUnit.ActualEndX/Y.
        protected DrawUnit pre;
        protected int sum;

        public DrawUnit()
        {
            StartX = 0;
            StartY = 0;
            Width = 0;
            Height = 0;
            Scale = 1.0;
            Selected = false;
            NormalPen = new Pen(Color.Black, 1);
            SelectedPen = new Pen(Color.Red, 1);
            MyBrush = Brushes.Black;
            parent = null;
            children = new List<DrawUnit>();
            interfacePoints = new List<Point>();
        }

        /// <summary>
        /// The scale in force for this unit: the top-most ancestor's, so one Scale on the root
        /// zooms the whole group.
        /// </summary>
        public double scaleval
        {
            get
            {
                DrawUnit top = this;
                while (top.parent != null)
                {
                    top = top.parent;
                }
                return top.Scale;
            }
        }

        /// <summary>
        /// Sum of the positive start offsets of all ancestors; zero or negative offsets are
        /// skipped, the same rule LineUnit uses for its end point.
        /// </summary>
        private int AncestorOffsetX()
        {
            int s = 0;
            for (DrawUnit p = parent; p != null; p = p.parent)
            {
                if (p.StartX > 0)
                {
                    s += p.StartX;
                }
            }
            return s;
        }

        private int AncestorOffsetY()
        {
            int s = 0;
            for (DrawUnit p = parent; p != null; p = p.parent)
            {
                if (p.StartY > 0)
                {
                    s += p.StartY;
                }
            }
            return s;
        }

        public int ActualStartX
        {
            get { return (int)((AncestorOffsetX() + StartX) * scaleval); }
        }

        public int ActualStartY
        {
            get { return (int)((AncestorOffsetY() + StartY) * scaleval); }
        }

        public int ActualWidth
        {
            get { return (int)(Width * scaleval); }
        }

        public int ActualHeight
        {
            get { return (int)(Height * scaleval); }
        }

        public void SetStartXY(int x, int y)
        {
            StartX = x;
            StartY = y;
        }

        /// <summary>
        /// Selection spreads to every child, so lines take their selected pen and images their
        /// highlight.
        /// </summary>
        public void SetSelected(bool sel)
        {
            Selected = sel;
            foreach (DrawUnit child in children)
            {
                child.SetSelected(sel);
            }
        }

        public void AddChild(DrawUnit child)
        {
            if (child == null)
            {
                return;
            }
            child.parent = this;
            child.Selected = Selected;
            children.Add(child);
        }

        /// <summary>
        /// The four-argument form draws with this unit's own pens.
        /// </summary>
        public void AddLine(int sx, int sy, int ex, int ey)
        {
            AddChild(new LineUnit(sx, sy, ex, ey, NormalPen, SelectedPen));
        }

        public void AddLine(int sx, int sy, int ex, int ey, Pen normalpen, Pen selectedpen)
        {
            AddChild(new LineUnit(sx, sy, ex, ey, normalpen, selectedpen));
        }

        public void AddText(string info, Font font, Brush brush, int x, int y)
        {
            AddChild(new TextUnit(info ?? "", font, brush, x, y));
        }

        /// <summary>
        /// Text centred in the box (x, y, w, h).
        /// </summary>
        public void AddText(string info, Font font, Brush brush, int x, int y, int w, int h)
        {
            AddChild(new TextUnit(info ?? "", font, brush, x, y, w, h));
        }

        public void AddInterfacePoint(int x, int y)
        {
            interfacePoints.Add(new Point(x, y));
        }

        public List<Point> GetInterfaceXY()
        {
            return GetInterfaceXY(true);
        }

        /// <summary>
        /// Interface points in unscaled drawing coordinates, which is what pipe and cable lines
        /// take. With absolute the ancestors' offsets are added too; for a unit without a parent
        /// both forms are the same.
        /// </summary>
        public List<Point> GetInterfaceXY(bool absolute)
        {
            int ox = StartX;
            int oy = StartY;
            if (absolute)
            {
                ox += AncestorOffsetX();
                oy += AncestorOffsetY();
            }
            List<Point> res = new List<Point>();
            foreach (Point p in interfacePoints)
            {
                res.Add(new Point(p.X + ox, p.Y + oy));
            }
            return res;
        }

        public Point GetInterfacePoint(int index, bool absolute)
        {
            return GetInterfaceXY(absolute)[index];
        }

        /// <summary>
        /// Draws the children in the order they were added; subclasses draw their own marks
        /// around this.
        /// </summary>
        public virtual void DrawMe(Graphics g)
        {
            foreach (DrawUnit child in children)
            {
                child.DrawMe(g);
            }
        }

        public virtual void DrawMeDXF(MyDXF dxf)
        {
            foreach (DrawUnit child in children)
            {
                child.DrawMeDXF(dxf);
            }
        }

        /// <summary>
        /// The first child that reports a hit decides; a unit with no children is never hit here.
        /// </summary>
        public virtual ClickResult IsClickedMe(int x, int y)
        {
            foreach (DrawUnit child in children)
            {
                ClickResult cr = child.IsClickedMe(x, y);
                if (cr.ItsMe)
                {
                    return cr;
                }
            }
            return new ClickResult();
        }

        /// <summary>
        /// Releases what the children hold (ImageUnit keeps its picture file open) and empties
        /// the unit, so it can be filled again or dropped.
        /// </summary>
        public virtual void Clear()
        {
            foreach (DrawUnit child in children)
            {
                child.Clear();
            }
            children.Clear();
            interfacePoints.Clear();
        }

        /// <summary>
        /// Where the picture of img is drawn; when its file is missing or unreadable (ImageUnit
        /// then holds no picture and cannot fit one), the image's own box, so the rest of the
        /// drawing still has a place.
        /// </summary>
        protected static Rectangle ImageRect(ImageUnit img)
        {
            try
            {
                return img.GetActualRect();
            }
            catch (NullReferenceException)
            {
                return new Rectangle(img.StartX, img.StartY, img.Width, img.Height);
            }
        }

        public virtual DrawUnit MyClone()
        {
            DrawUnit d = new DrawUnit();
            d.MyCopy(this);
            return d;
        }

        /// <summary>
        /// Copies the common state of src into this unit, children as clones.
        /// </summary>
        public void MyCopy(DrawUnit src)
        {
            StartX = src.StartX;
            StartY = src.StartY;
            Width = src.Width;
            Height = src.Height;
            Scale = src.Scale;
            Selected = src.Selected;
            NormalPen = src.NormalPen;
            SelectedPen = src.SelectedPen;
            MyBrush = src.MyBrush;
            interfacePoints = new List<Point>(src.interfacePoints);
            children = new List<DrawUnit>();
            foreach (DrawUnit child in src.children)
            {
                AddChild(child.MyClone());
            }
        }
    }
}
