/*
 * Draws a picture file scaled to fit inside its box while keeping the image's aspect ratio,
 * centring it along the axis that has room to spare. DrawMe computes the fitted rectangle and
 * stores it in four fields. Hit testing and DXF output then read those stored values, so both
 * depend on DrawMe having run at least once. For DXF output, a drawing file with the same base
 * name and a .dxf extension is preferred over the raster picture.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;

namespace SelectionCode
{
    public class ImageUnit: DrawUnit
    {
        /// <summary>
        /// Null when the file did not exist at construction or after Clear; DrawMe and DrawMeDXF
        /// then return without output.
        /// </summary>
        private Image imageToBeShown;
        private string fileName;
        private Brush selectedBrush;
        /// <summary>
        /// Set by DrawMe from the fitted rectangle; the -1 given in the constructor makes
        /// IsClickedMe miss until the first draw.
        /// </summary>
        private int ActualAbsSX;
        private int ActualAbsSY;
        private int ActualImageAbsWidth;
        private int ActualImageAbsHeight;
        public ImageUnit(int sx,int sy,int w,int h,string fn)
        {
            fileName = fn;
            StartX = sx;
            StartY = sy;
            Width = w;
            Height = h;
            selectedBrush = Brushes.LightSkyBlue;
            SetImage(fn);
            ActualAbsSX = -1;//这四个成员变量只作为读取 画图函数 得到的计算结果
            ActualAbsSY = -1;
            ActualImageAbsWidth = -1;
            ActualImageAbsHeight = -1;
        }
        private void SetImage(string imageFileName)
        {
            if (File.Exists(imageFileName))
            {
                imageToBeShown = MyCommonTools.ShowPicture.LoadImage(imageFileName);
            }
            else
            {
                imageToBeShown = null;
            }
        }
        public Rectangle GetActualRect()//图片画出时，所占的实际区域
        {
            return GetActualRect(StartX, StartY, Width, Height);
        }
        /// <summary>
        /// Fits the image into a w by h box. Example from DrawMe, where w and h are ActualWidth and
        /// ActualHeight: a 96x30 box (ratio 3.2) at (2,35) with a 100x50 image (ratio 2) takes the
        /// middle branch, giving width (int)(30*2)=60, height 30 and X = 2+(96-60)/2 = 20. An image
        /// wider than the box ratio fills the width and is centred vertically instead.
        /// </summary>
        private Rectangle GetActualRect(int sx,int sy,int w,int h)
        {
            Rectangle actualRect = new Rectangle();
            // Only exactly equal float ratios use the box unchanged; nearly equal ratios go to a
            // branch below and may lose a pixel to int truncation.
            if (((float)w / (float)h) == ((float)imageToBeShown.Width / (float)imageToBeShown.Height))
            {
                actualRect.Width = w;
                actualRect.Height = h;
                actualRect.X = sx;
                actualRect.Y = sy;
            }
            else if (((float)ActualWidth / (float)ActualHeight) > ((float)imageToBeShown.Width / (float)imageToBeShown.Height))
            {
                actualRect.Width = (int)(h * ((float)imageToBeShown.Width / (float)imageToBeShown.Height));
                actualRect.Height = h;
                actualRect.X = sx + (w - actualRect.Width) / 2;
                actualRect.Y = sy;
            }
            else
            {
                actualRect.Width = w;
                actualRect.Height = (int)(w * ((float)imageToBeShown.Height / (float)imageToBeShown.Width));
                actualRect.X = sx;
                actualRect.Y = sy + (h - actualRect.Height) / 2;
            }
            return actualRect;
        }
        public override void DrawMe(Graphics g)
        {
            if (imageToBeShown == null)
            {
                return;
            }
            Rectangle ar = GetActualRect(ActualStartX,ActualStartY,ActualWidth,ActualHeight);
            ActualImageAbsWidth = ar.Width;
            ActualImageAbsHeight = ar.Height;
            ActualAbsSX = ar.X;
            ActualAbsSY = ar.Y;
            // The highlight fills the whole box, not just the fitted image, and is painted first
            // so the image lies on top of it.
            if (Selected == true)
            {
                g.FillRectangle(selectedBrush, ActualStartX, ActualStartY, ActualWidth, ActualHeight);
            }
            g.DrawImage(imageToBeShown, ActualAbsSX, ActualAbsSY, ActualImageAbsWidth, ActualImageAbsHeight);
        }

        public override void DrawMeDXF(MyCommonTools.MyDXF dxf)
        {
            if (imageToBeShown == null) return;

            // If the path does not exist, try the .jpg name, then look for a .dxf with the same
            // base name. A .dxf found there is inserted as a block instead of the raster image.
            string filename = fileName;
            if (!File.Exists(filename)){
                filename = filename.Replace(".png",".jpg");
            }

            if (filename.Contains(".jpg"))
            {
                filename = filename.Replace(".jpg", ".dxf");
            }
            else if (filename.Contains(".png"))
            {
                filename = filename.Replace(".png", ".dxf");
            }
            if(File.Exists(filename))
            {
                dxf.AddBlock(filename, ActualAbsSX, ActualAbsSY, ActualImageAbsWidth, ActualImageAbsHeight);
                return;
            }
            // The raster fallback passes the stored fileName, not the .jpg variant tried above.
            dxf.AddImage(fileName, ActualAbsSX, ActualAbsSY, ActualImageAbsWidth, ActualImageAbsHeight);
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();
            // Both edges are inclusive, so a 60-wide image at X=20 reports hits for x from 20
            // through 80.
            if (ActualAbsSX>=0 && ActualAbsSY >=0 && x >= 0 && y >= 0 && x >= ActualAbsSX && x <= (ActualAbsSX + ActualImageAbsWidth) && y >= ActualAbsSY && y <= (ActualAbsSY + ActualImageAbsHeight))
            {
                cr.ItsMe = true;
            }
            return cr;
        }
        public override void Clear()
        {
            if (imageToBeShown != null)
            {
                imageToBeShown.Dispose();
                imageToBeShown = null;
            }
        }
    }
}
