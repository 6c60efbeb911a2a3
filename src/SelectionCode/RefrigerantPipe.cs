/*
 * Draws a refrigerant pipe whose shape depends on a direction code. RefrigerantPipe holds an inner
 * refpipe instance of a direction-specific subclass, created by the Direction setter, and forwards
 * location, drawing, DXF output and click tests to it. Before drawing it copies its scale,
 * diameter, length and selection onto the inner pipe and its CableUnit. Direction must therefore
 * be set before SetLocation or drawing; until then those calls do nothing and click tests return
 * an empty result. RefPipeHorizontal lays out two lines, p1 to p3 and p2 to p4, with the length
 * label placed below p1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelectionCode
{
    public class RefrigerantPipe : DrawUnit
    {
        public const int Vertical = 1;
        public const int Horizontal = 2;
        public const int LeftDown = 3;
        public const int LeftUp = 4;
        public const int RightDown = 5;
        private int direction;
        protected RefrigerantPipe refpipe;
        public String PipeDia;
        private double len;
        
        protected Font strFont;
        protected SolidBrush DiaBrush;
        protected SolidBrush lenBrush;
        protected CableUnit pipe;
        protected Point p1;
        protected Point p2;
        protected Point p3;
        protected Point p4;
        public bool ShowDiaString;
        /// <summary>
        /// Each set builds a new inner pipe, dropping any location set before, so SetLocation has
        /// to be called again afterwards. For a code with no case the previous refpipe is kept, and
        /// if none exists the Scale assignment throws NullReferenceException.
        /// </summary>
        public int Direction
        {
            set
            {
                switch (value)
                {
                    case Horizontal:
                        refpipe = new RefPipeHorizontal();
                        refpipe.direction = Horizontal;
                        break;
                    case Vertical:
                        refpipe = new RefPipeVertical();

                        break;
                    case LeftDown:
                        refpipe = new RefPipeLeftDown();
                        break;
                    case LeftUp:
                        refpipe = new RefPipeLeftUp();
                        break;
                    case RightDown:
                        refpipe = new RefPipeRightDown();
                        break;
                }
                this.direction = value;
                refpipe.Scale = Scale;
            }
            get
            {
                return this.direction;
            }

        }
        /// <summary>
        /// The setter forwards the length to the inner pipe when one exists; the constructor sets
        /// -999999 before any inner pipe is built, marking the length as unknown.
        /// </summary>
        public double Length {
            get
            {
                return len;
            }
            set
            {
                len = value;
                if (refpipe != null)
                {
                    refpipe.Length = len;
                }
            }
        }

        /// <summary>
        /// Subclass constructors run this first, so each inner pipe also owns its own CableUnit
        /// child and pens before adding its lines.
        /// </summary>
        public RefrigerantPipe()
        {
            ShowDiaString = true;
            PipeDia = "";
            this.Length = -999999;
            SetBrushAndFont(new Font("Arial", 6, FontStyle.Bold), Color.Blue, Color.DarkRed);
            pipe = new CableUnit();
            pipe.ID = PipeDia;
            pipe.Length = Length;
            this.AddChild(pipe);
        }
        
        /// <summary>
        /// The pens are fixed at blue 1 pixel for normal and red 2 pixels for selected whatever
        /// colors are passed; diaColor and lenColor only set the two text brushes.
        /// </summary>
        public void SetBrushAndFont(Font strFont,Color diaColor,Color lenColor)
        {
            this.strFont = strFont;
            this.NormalPen = new Pen(System.Drawing.Color.Blue, 1);
            SelectedPen = new Pen(Color.Red, 2);
            this.DiaBrush = new SolidBrush(diaColor);
            this.lenBrush = new SolidBrush(lenColor);
        }
        public virtual void SetLocation(Point p1,Point p2,Point p3,Point p4)
        {
            if (refpipe != null)
            {
                refpipe.SetLocation(p1, p2, p3, p4);
            }
            
        }

        /// <summary>
        /// The inner pipe is a separate object, so its scale, diameter, selection and cable length
        /// are refreshed from this wrapper on every draw rather than kept in sync elsewhere.
        /// </summary>
        public virtual void DrawMe(Graphics g)
        {
            if (refpipe != null)
            {
                refpipe.Scale = this.Scale;
                refpipe.PipeDia = this.PipeDia;
                refpipe.pipe.ID = this.PipeDia;
                refpipe.Selected = this.Selected;
                refpipe.pipe.Length = this.Length;
                refpipe.pipe.SetSelected(Selected);
                refpipe.DrawMe(g);
            }
        }
        public virtual void DrawMeDXF(MyCommonTools.MyDXF dxf)
        {
            if (refpipe != null)
            {
                refpipe.DrawMeDXF(dxf);
            }
        }

        /// <summary>
        /// Behaves the same as IsClickedMe below: both forward to the inner pipe or return an empty
        /// ClickResult.
        /// </summary>
        public virtual ClickResult IsClickMe(int x,int y)
        {
            if (refpipe != null)
            {
                return refpipe.IsClickedMe(x,y);
            }
            return new ClickResult();
        
        }
        /// <summary>
        /// Returns the inner cable's line objects themselves in a new list; the list is empty until
        /// a direction has been set.
        /// </summary>
        public List<LineUnit> GetAllLines()
        {
            List<LineUnit> all = new List<LineUnit>();
            if (refpipe != null)
            {
                for (int i = 0; i < refpipe.pipe.GetLinesCount(); i++)
                {
                    all.Add(refpipe.pipe[i]);
                }
            }
            return all;
        }
        public virtual ClickResult IsClickedMe(int x, int y)
        {
            if (refpipe != null)
            {
                return refpipe.IsClickedMe(x, y);
            }
            return new ClickResult();
        }
    }
    
    public class RefPipeHorizontal : RefrigerantPipe
    {
        /// <summary>
        /// Two zero-length lines are added as placeholders; SetLocation later moves them, and the
        /// pens come from the base constructor, which has already run.
        /// </summary>
        public RefPipeHorizontal():base()
        {
            this.pipe.AddLine(0,0,0,0, NormalPen, SelectedPen);
            this.pipe.AddLine(0, 0, 0, 0, NormalPen, SelectedPen);
        }
        public override void  SetLocation(Point p1, Point p2, Point p3, Point p4)
        {
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.p4 = p4;
            // The early return leaves the points stored but the lines unmoved if the cable does
            // not hold exactly two lines.
            if (pipe.GetLinesCount() != 2)
                return;
            pipe[0].SetLocation(p1,p3);
            pipe[1].SetLocation(p2,p4);
        }

        public override void DrawMe(Graphics g)
        {
            // The font scales with Scale, 9 points at scale 1, and the label line sits the height
            // of "123" minus 4 pixels below p1, spanning from p1.X to p3.X.
            Font font = new Font("Arial", (float)(9 * Scale), FontStyle.Bold);
            SizeF size = g.MeasureString("123", font);
            pipe.SetStrXY(p1.X, p1.Y + (int) size.Height - 4, p3.X, p1.Y + (int) size.Height - 4, g);
            pipe.SetBrushAndFont(font, Color.Black, Color.DarkRed);
            pipe.DrawMe(g);
        }
        public override void DrawMeDXF(MyCommonTools.MyDXF dxf)
        {
            pipe.DrawMeDXF(dxf);
        }
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult res = new ClickResult();
            LineUnit l1 = pipe[0];
            LineUnit l2 = pipe[1];
            if (x >= l1.ActualStartX && x <= l1.ActualEndX && y >= l1.ActualStartY && y <= l2.ActualEndY||pipe.IsClickedLength(x,y))
            {
                res.ItsMe = true;
                res.ID = "RefPipeHorizontal";
                res.ComponentsType = ClickResult.ComType.REFPIPE;
            }
            return res;
        }
    }
}
