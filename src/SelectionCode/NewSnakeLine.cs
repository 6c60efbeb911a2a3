/*
 * Builds and draws a cable run that links a list of interface points as a snaking line laid out in
 * rows. SetSnakeData has to be called before AddLines. AddLines walks the points in order, adds
 * each point's own drop segment to the shared CableUnit, and has a SnakePure route from the
 * previous end point to this one. The direction each SnakePure finishes in becomes the start
 * direction for the next. DrawMe then draws everything collected in the CableUnit at the current
 * scale.
 */
using System.Collections.Generic;

namespace SelectionCode
{
    public class NewSnakeLine : DrawUnit
    {
        /// <summary>
        /// Shared with every SnakePure this snake creates; all segments are added here and DrawMe
        /// draws it.
        /// </summary>
        private CableUnit lines;
        /// <summary>
        /// When true each point drops straight to the row height; when false it drops and then runs
        /// DiffVal to the left.
        /// </summary>
        private bool Direct ;
        private List<System.Drawing.Point> InterfaceList;
        private int MarginLeft;
        private int MarginRight;

        private int verDiffVal;
        private int DiffVal;
        private System.Drawing.Point SnakeStart;
        
        private bool StartLeftToRight;
        private int RowHeight;

        #region 各种构造函数等
        public NewSnakeLine(CableUnit cable, System.Drawing.Pen normal, System.Drawing.Pen selected )
        {
            lines = cable;
            NormalPen = normal;
            SelectedPen = selected;
        }

        public void SetSnakeData(List<System.Drawing.Point> interfacepoint, System.Drawing.Point start, int leftmagin, int rightmargin, int rowheight,
                    bool startlefttoright = true,   bool direct = true, int verdiffval = 0, int diffval = 0 )
        {
            this.InterfaceList = interfacepoint;
            this.SnakeStart = start;
            this.MarginLeft = leftmagin;
            this.MarginRight = rightmargin;
            this.RowHeight = rowheight;

            this.StartLeftToRight = startlefttoright;
            this.Direct = direct;

            this.verDiffVal = verdiffval;
            this.DiffVal = diffval;
        }
        #endregion

        #region 增加线段用函数
        /// <summary>
        /// 确定从上一个点到下一个点应该转弯1次、2次或0次，0表示与上层在一条直线上
        /// </summary>
        public int ifturn(System.Drawing.Point pre, System.Drawing.Point cur)
        {
            // Rounds the vertical gap to whole rows. With RowHeight 40, a gap of 70 gives 1 with
            // remainder 30 > 20, so 2, while a gap of 50 gives 1. Integer division truncates
            // toward zero, so a point above gives zero or a negative count. RowHeight must be
            // nonzero.
            int it = (cur.Y - pre.Y) / RowHeight;
            if ((cur.Y - pre.Y - it * RowHeight) > RowHeight / 2)
               it += 1;

            return it;
        }

        /// <summary>
        /// 增加CableUnit型的线段，CableUnit类似于一个容器，只能通过AddLine加入线段
        /// </summary>
        public void AddLines()
        {
            // Without a container or any points nothing is added.
            if (lines == null || InterfaceList == null || InterfaceList.Count == 0)
            {
                return;
            }
            
            int startx = -1;	//可能的转折点
            int starty = -1;
            int endx = -1;
            int endy = -1;

            int tempx = -1;		//作备用用途
            int tempy = -1;

            bool startlefttoright = StartLeftToRight;

            int currenty = -1;
            startx = SnakeStart.X;
            starty = SnakeStart.Y;
            currenty = starty;

            SnakePure thisups = null;

            int it = 0;	        //从上一点到接下来的点是否需要下降，下降2层还是1层或0层？0就是指下在一个水平面上
            bool ifextendyturns = false;	//如果已经有一个点需要下一下才能完成连接，则以此记录，这种时候如果后面的点当前点之间的转弯次数还是会影响到startlefttoright，但不会影响到下降的量

            // The first point sets the starting row: currenty moves down by the rounded row count
            // only when that point lies a full row or more below the snake start.
            if (InterfaceList[0].Y >= starty + RowHeight)
            {
                it = ifturn(new System.Drawing.Point(startx, starty), InterfaceList[0]);
                currenty = currenty + it * RowHeight;   //确定点的高度
            }

            for (int k = 0; k < InterfaceList.Count; k++)
            {
                // A row change between consecutive points moves currenty down by that many rows
                // and marks this step, which controls the direction flipping below.
                if (k != 0 && ifturn(InterfaceList[k - 1], InterfaceList[k]) != 0)
                {
                    ifextendyturns = true;
                    it = ifturn(InterfaceList[k - 1], InterfaceList[k]);
                    currenty = currenty + it * RowHeight;
                }

                if (k == InterfaceList.Count - 1)	//到达最后一个点
                {
                    //型如Z
                    System.Drawing.Point th = InterfaceList[k];
                    endx = th.X;
                    endy = currenty;
                    // After a row change across an odd number of rows the running direction is
                    // reversed.
                    if (it != 0)
                    {
                        if (ifextendyturns && it % 2 == 1)
                            startlefttoright = !startlefttoright;
                    }

                    // The last point gets only its vertical drop; tempx and tempy keep their
                    // previous values.
                    lines.AddLine(InterfaceList[k].X, InterfaceList[k].Y, endx, endy, NormalPen, SelectedPen);
                }
                else
                {
                    if (Direct)   //如果直连
                    {
                        //型如Z
                        System.Drawing.Point th = InterfaceList[k];
                        endx = th.X;
                        endy = currenty;
                        tempx = endx;
                        tempy = endy;

                        lines.AddLine(InterfaceList[k].X, InterfaceList[k].Y, endx, endy, NormalPen, SelectedPen);
                    }
                    else
                    {
                        /*型如S或L，当要下降2级甚至更多时则要判断一下此点是在左侧还是右侧*/

                        //型如S或L
                        lines.AddLine(InterfaceList[k].X, InterfaceList[k].Y, InterfaceList[k].X, currenty, NormalPen, SelectedPen);
                        // Horizontal stub from the bottom of the drop, DiffVal units to the left.
                        lines.AddLine(InterfaceList[k].X, currenty, InterfaceList[k].X - DiffVal, currenty, NormalPen, SelectedPen);

                        if (it != 0)
                        {
                            if (ifextendyturns && it % 2 == 1)
                                startlefttoright = !startlefttoright;
                        }

                        // The stub's two ends are assigned by direction. Left-to-right ends the
                        // incoming snake at the stub's left end and starts the next one from the
                        // drop point; right-to-left does the reverse.
                        if (startlefttoright)   //如果开始方向是左到右
                        {
                            System.Drawing.Point th = InterfaceList[k];
                            endx = th.X- DiffVal;
                            endy = currenty;
                            System.Drawing.Point th2 = InterfaceList[k];
                            tempx = th2.X;
                            tempy = currenty;
                        }
                        else
                        {
                            System.Drawing.Point th = InterfaceList[k];
                            endx = th.X;
                            endy = currenty;
                            tempx = InterfaceList[k].X- DiffVal;
                            tempy = currenty;
                        }
                        
                    }
                }

                // A new SnakePure for each point, given the same CableUnit, routes from the
                // previous end (SnakeStart for the first point) to this point's end.
                thisups = new SnakePure(lines, NormalPen, SelectedPen);

                // The direction passed is negated when this step crossed an odd number of rows
                // after a row change.
                if (it % 2 == 1 && ifextendyturns != false)
                {
                    thisups.SetSnakeData(new System.Drawing.Point(startx, starty), new System.Drawing.Point(endx, endy), !startlefttoright, MarginLeft, MarginRight, RowHeight);
                    thisups.AddLines();
                }
                else
                {
                    thisups.SetSnakeData(new System.Drawing.Point(startx, starty), new System.Drawing.Point(endx, endy), startlefttoright, MarginLeft, MarginRight, RowHeight);
                    thisups.AddLines();
                }

                // The next snake starts where this point's stub or drop left off.
                startx = tempx;
                starty = tempy;

                startlefttoright = thisups.GetLastDirection();  //只会得到上次（上一层）的值
                // Cleared so that a later step reacts only to its own row change.
                ifextendyturns = false;
            }
        }
        #endregion

        #region 绘图函数
        /// <summary>
        /// 绘图函数，这个函数会在DrawingUnit类中递归调用，对每个插入的线段进行绘图
        /// </summary>
        /// <param name="g"></param>
        public override void DrawMe(System.Drawing.Graphics g)
        {
            // Pushes this unit's scale into the container before drawing, so all collected
            // segments are drawn with it.
            lines.Scale = Scale;
            lines.DrawMe(g);
        }
        #endregion
    }
}
