/*
 * Draws a string either at a free position, where its size is measured at draw time, or centred in
 * a fixed rectangle. The inRect flag picks the mode, and every constructor and SetString overload
 * that takes a position sets it. The font size is multiplied by scaleval on each screen or DXF
 * draw, and clicks are tested against the actual rectangle.
 */
using System;
using System.Drawing;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// 文本图元对象
    /// </summary>
    public class TextUnit : DrawUnit
    {
        protected string StrInfo;
        protected Font StrFont;
        private bool inRect; //在矩形区域内显示，满足中心对齐

        public TextUnit(string info, Font font, Brush brush, int x, int y)
        {
            StrInfo = info;
            StrFont = font;
            MyBrush = brush;
            StartX = x;
            StartY = y;
            inRect = false;
        }

        public TextUnit(string info, Font font, Brush brush, int x, int y, int w, int h)
        {
            StrInfo = info;
            StrFont = font;
            MyBrush = brush;
            StartX = x;
            StartY = y;
            Width = w;
            Height = h;
            inRect = true;
        }

        public void SetString(string info)
        {
            StrInfo = info;
        }

        public void SetString(string info, int x, int y)
        {
            StrInfo = info;
            StartX = x;
            StartY = y;
            inRect = false;
        }

        public void SetString(string info, int x, int y, int w, int h)
        {
            // This call switches to free mode first, so inRect must be set back to true after it.
            SetString(info, x, y);
            Width = w;
            Height = h;
            inRect = true;
        }

        public void SetBrushAndFont(Brush brush, Font font)
        {
            MyBrush = brush;
            StrFont = font;
        }       

        public override void DrawMe(Graphics g)
        {
            // Blank or whitespace-only text draws nothing, and Width and Height keep their values
            // from any earlier measurement.
            if (StrInfo.Trim().Length == 0)   //没有内容退出
                return;

            // A size 10 font drawn at scale 1.5 becomes 15 points.
            Font f = new Font(StrFont.Name ,(float)(StrFont.Size*scaleval), StrFont.Style);

            if (!inRect)
            {
                SizeF sf = g.MeasureString(StrInfo, f);
                // The measured size is divided by scaleval to store it unscaled; 60 pixels
                // measured at scale 2 stores 30.
                Width = (int)(sf.Width / scaleval);
                Height = (int)(sf.Height / scaleval);
                g.DrawString(StrInfo, f, MyBrush, ActualStartX, ActualStartY);
            }
            else
            {
                StringFormat sfm = new StringFormat();
                sfm.LineAlignment = StringAlignment.Center; //垂直居中对齐
                sfm.Alignment = StringAlignment.Center;     //水平居中对齐
                g.DrawString(StrInfo, f, MyBrush, new RectangleF(ActualStartX, ActualStartY, ActualWidth, ActualHeight), sfm);
            }
        }

        /// <summary>
        /// 将图元绘制到DXF文件上
        /// </summary>
        /// <param name="dxf"></param>
        public override void DrawMeDXF(MyDXF dxf)
        {
            Font f = new Font(StrFont.Name, (float)(StrFont.Size * scaleval), StrFont.Style);
            // Unlike DrawMe, this has no blank-text check; the DXF writer receives the mode flag
            // and rectangle and lays out the text itself.
            dxf.DrawText(StrInfo, f, MyBrush, ActualStartX, ActualStartY, inRect, ActualWidth, ActualHeight);
        }

        public override DrawUnit MyClone()
        {
            TextUnit t = new TextUnit(StrInfo, StrFont, MyBrush, StartX, StartY, Width, Height);
            t.MyCopy(this);
            return t;
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();

            // Edges count as hits; in free mode the box is the size last measured by DrawMe.
            if (x >= ActualStartX  && x <= ActualStartX + ActualWidth
                && y >= ActualStartY && y <= ActualStartY + ActualHeight)
            {
                cr.ItsMe = true;
            }

            return cr;
        }
    }
}
