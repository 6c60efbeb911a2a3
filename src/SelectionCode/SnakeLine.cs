/*
 * Builds a snake-shaped cable route through a row-wrapped series of unit connection points, and
 * draws it through the wrapped CableUnit. Callers set the geometry with SetSourceData and
 * SetSnakeLinesData, then call AddLinesOfSnakeLines, which appends segments to the cable; DrawMe
 * only passes on Scale and draws what is already there. Units fill rows of RowWidth slots counted
 * from StartIndex. Odd rows end with a turn to the right and even rows with a turn to the left,
 * each turn dropping one RowHeight. Direct mode hangs each unit off a straight bus, while the
 * other mode runs the cable down into each unit and back out, with its two legs DiffVal apart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelectionCode
{
    public class SnakeLine : DrawUnit
    {
        /// <summary>
        /// The CableUnit passed in by the caller. Every segment is added to it, so the caller's
        /// object is what changes.
        /// </summary>
        private CableUnit lines;
        /// <summary>
        /// True selects the bus-with-drops layout; false selects the in-and-out layout that uses
        /// DiffVal.
        /// </summary>
        private bool Direct;
        private int UnitWidth;
        /// <summary>
        /// Number of unit slots per row. It is the divisor for every row and column calculation, so
        /// it must not be zero.
        /// </summary>
        private int RowWidth;
        private int UnitCount;
        /// <summary>
        /// Horizontal distance the cable is carried past a row end before it drops to the next row.
        /// The vertical in-and-out layout uses only a quarter of it on even rows.
        /// </summary>
        private int Margin;
        /// <summary>
        /// One connection point per unit, indexed by i, so it needs at least UnitCount entries.
        /// Index i + 1 is read only when i is not the last unit.
        /// </summary>
        private List<Point> InterfacePoint;
        /// <summary>
        /// Horizontal offset to the left of each interface point where the in-and-out layout runs
        /// the cable's other leg. It defaults to 0 through SetSourceData.
        /// </summary>
        private int DiffVal;
        /// <summary>
        /// Slot of the first unit. Slots before it count as already used, so the first row can
        /// start partly filled.
        /// </summary>
        private int StartIndex = 1;
        private Point SnakeStart;
        /// <summary>
        /// Vertical distance between rows. In the vertical layouts it is also the length of the
        /// first drop from SnakeStart.
        /// </summary>
        private int RowHeight;
        /// <summary>
        /// When true the feed enters along SnakeStart.Y; when false it first drops RowHeight from
        /// SnakeStart, and rows are placed one RowHeight lower.
        /// </summary>
        private bool Horizontal;
        /// <summary>
        /// The two pens are handed to every segment added. Direct defaults to the bus layout.
        /// </summary>
        public SnakeLine(CableUnit cable, Pen normal, Pen selected, bool direct = true)
        {
            lines = cable;
            NormalPen = normal;
            SelectedPen = selected;
            Direct = direct;
        }

        /// <summary>
        /// Unit geometry. It must be called before AddLinesOfSnakeLines, because InterfacePoint and
        /// RowWidth are read there without checks.
        /// </summary>
        public void SetSourceData(int unitwidth, int rowwidth, int count, List<Point> interfacepoint, int diffval = 0)
        {
            this.UnitWidth = unitwidth;
            this.RowWidth = rowwidth;
            this.UnitCount = count;
            this.InterfacePoint = interfacepoint;
            this.DiffVal = diffval;
        }

        /// <summary>
        /// Route geometry. It overwrites StartIndex, including its default of 1.
        /// </summary>
        public void SetSnakeLinesData(Point start, int magin,int rowheight, bool horizontal,int startindex)
        {
            this.SnakeStart = start;
            this.RowHeight = rowheight;
            this.Margin = magin;
            this.Horizontal = horizontal;
            this.StartIndex = startindex;
        }

        /// <summary>
        /// Scale is copied before drawing so that the cable is drawn at this unit's current scale.
        /// </summary>
        public override void DrawMe(Graphics g)
        {
            lines.Scale = this.Scale;
            lines.DrawMe(g);
        }

        /// <summary>
        /// Appends the whole route to the cable in one pass, choosing one of four layouts from
        /// Direct and Horizontal. Every unit is placed by its slot i + StartIndex, and the last
        /// unit (i == UnitCount - 1, the only i for which (i + 1) % UnitCount is 0) never turns to
        /// a further row.
        /// </summary>
        public void AddLinesOfSnakeLines()
        {
            // This division runs before the empty check, so RowWidth must be non-zero even when
            // UnitCount is 0. With StartIndex 1 and RowWidth 4, rowindexstart is 1.
            int rowindexstart = StartIndex / RowWidth + 1;
            // With no units, nothing at all is added, not even the feed line.
            if (UnitCount == 0) return;
            if (this.Direct)
            {
                if (this.Horizontal)
                {
                    // The feed runs level from SnakeStart to the first unit's X on the first row.
                    lines.AddLine(SnakeStart.X, SnakeStart.Y, InterfacePoint[0].X, SnakeStart.Y, NormalPen, SelectedPen);
                    int margin = Margin;
                    Point next = new Point();
                    next.X = 0;
                    next.Y = 0;
                    Point cur = new Point();
                    cur.Y = 0;
                    cur.X = 0;
                    int i = 0;
                    if (UnitCount == 0) return;
                    for (i = 0; i < UnitCount; i++)
                    {
                        // Column and row are both 1-based. With RowWidth 4 and StartIndex 1, units
                        // i = 0, 1, 2 take columns 2, 3, 4 of row 1, and i = 3 starts row 2 at
                        // column 1.
                        int modnum = (i+StartIndex) % RowWidth + 1;
                        int rowindex = (i + StartIndex) / RowWidth + 1;
                        // Odd rows turn to the right at their end.
                        if (rowindex % 2 == 1)
                        {
                            cur.X = InterfacePoint[i].X;
                            cur.Y = SnakeStart.Y + (rowindex - rowindexstart) * RowHeight;
                            // For the last unit, next.X equals cur.X, so its bus segment has zero
                            // length.
                            if ((i + 1) % UnitCount == 0)
                            {
                                next.X = InterfacePoint[i].X;
                            }
                            else
                            {
                                next.X = InterfacePoint[i + 1].X;
                            }
                            next.Y = SnakeStart.Y + (rowindex - rowindexstart) * RowHeight;
                            // Reached at the last column of an odd row (modnum == RowWidth) when
                            // more units follow. The cable goes margin past next.X, drops one
                            // RowHeight, and comes back to unit i + 1's X on the next row.
                            if (modnum % RowWidth == 0 && (i + 1) % UnitCount != 0)
                            {
                                lines.AddLine(next.X, next.Y, next.X + margin, next.Y, NormalPen, SelectedPen);
                                lines.AddLine(next.X + margin, next.Y, next.X + margin, next.Y + RowHeight, NormalPen, SelectedPen);
                                lines.AddLine(next.X + margin, next.Y + RowHeight, InterfacePoint[i + 1].X, next.Y + RowHeight, NormalPen, SelectedPen);
                            }

                            // A bus segment toward the next unit on this row, then a drop from the
                            // bus down to this unit's own point.
                            lines.AddLine(cur.X, cur.Y, next.X, next.Y, NormalPen, SelectedPen);
                            lines.AddLine(cur.X, next.Y, cur.X, InterfacePoint[i].Y, NormalPen, SelectedPen);
                        }
                        else
                        {
                            cur.X = InterfacePoint[i].X;
                            cur.Y = SnakeStart.Y + (rowindex - rowindexstart) * RowHeight;
                            if ((i + 1) % UnitCount == 0)
                            {
                                next.X = InterfacePoint[i].X;
                            }
                            else
                            {
                                next.X = InterfacePoint[i + 1].X;
                            }
                            next.Y = SnakeStart.Y + (rowindex - rowindexstart) * RowHeight;
                            // Since modnum is between 1 and RowWidth, this is also true only at
                            // the last column. Even rows turn to the left instead.
                            if ((RowWidth - modnum) % RowWidth == 0 && (i + 1) % UnitCount != 0)
                            {
                                lines.AddLine(next.X, next.Y, next.X - margin, next.Y, NormalPen, SelectedPen);
                                lines.AddLine(next.X - margin, next.Y, next.X - margin, next.Y + RowHeight, NormalPen, SelectedPen);
                                lines.AddLine(next.X - margin, next.Y + RowHeight, InterfacePoint[i + 1].X, next.Y + RowHeight, NormalPen, SelectedPen);
                            }

                            lines.AddLine(cur.X, cur.Y, next.X, next.Y, NormalPen, SelectedPen);
                            lines.AddLine(cur.X, next.Y, cur.X, InterfacePoint[i].Y, NormalPen, SelectedPen);
                        }
                    }
                }
                else
                {
                    // value shifts every drop down by one RowHeight in this layout.
                    int value = this.RowHeight;
                    // The vertical feed drops one RowHeight from SnakeStart and then runs level to
                    // the first unit's X.
                    lines.AddLine(SnakeStart.X, SnakeStart.Y, SnakeStart.X, SnakeStart.Y + RowHeight, NormalPen, SelectedPen);
                    lines.AddLine(SnakeStart.X, SnakeStart.Y + RowHeight, InterfacePoint[0].X, SnakeStart.Y + RowHeight, NormalPen, SelectedPen);
                    int margin = Margin;
                    Point next = new Point();
                    next.X = 0;
                    next.Y = 0;
                    Point cur = new Point();
                    cur.Y = 0;
                    cur.X = 0;
                    int i = 0;
                    if (UnitCount == 0) return;
                    for (i = 0; i < UnitCount; i++)
                    {
                        int modnum = (i+StartIndex) % RowWidth + 1;
                        int rowindex = (i + StartIndex) / RowWidth + 1;
                        if (rowindex % 2 == 1)
                        {
                            cur.X = InterfacePoint[i].X;
                            // Rows here use rowindex without subtracting rowindexstart. Row 1
                            // therefore lies at SnakeStart.Y + RowHeight, where the feed ends.
                            cur.Y = SnakeStart.Y + rowindex * RowHeight;
                            if ((i + 1) % UnitCount == 0)
                            {
                                next.X = InterfacePoint[i].X;
                            }
                            else
                            {
                                next.X = InterfacePoint[i + 1].X;
                            }
                            next.Y = SnakeStart.Y + rowindex * RowHeight;
                            if (modnum % RowWidth == 0 && (i + 1) % UnitCount != 0)
                            {
                                lines.AddLine(next.X, next.Y, next.X + margin, next.Y, NormalPen, SelectedPen);
                                lines.AddLine(next.X + margin, next.Y, next.X + margin, next.Y + RowHeight, NormalPen, SelectedPen);
                                // next.X is unit i + 1's X at this point, because the last unit
                                // never reaches this branch.
                                lines.AddLine(next.X + margin, next.Y + RowHeight, next.X, next.Y + RowHeight, NormalPen, SelectedPen);
                            }
                        }
                        else
                        {
                            cur.X = InterfacePoint[i].X;
                            cur.Y = SnakeStart.Y + rowindex * RowHeight;
                            if ((i + 1) % UnitCount == 0)
                            {
                                next.X = InterfacePoint[i].X;
                            }
                            else
                            {
                                next.X = InterfacePoint[i + 1].X;
                            }
                            next.Y = SnakeStart.Y + rowindex * RowHeight;
                            if ((RowWidth - modnum) % RowWidth == 0 && (i + 1) % UnitCount != 0)
                            {
                                lines.AddLine(next.X, next.Y, next.X - margin, next.Y, NormalPen, SelectedPen);
                                lines.AddLine(next.X - margin, next.Y, next.X - margin, next.Y + RowHeight, NormalPen, SelectedPen);
                                lines.AddLine(next.X - margin, next.Y + RowHeight, InterfacePoint[i + 1].X, next.Y + RowHeight, NormalPen, SelectedPen);
                            }
                        }
                        // Both row parities share the bus segment and the drop. The drop ends
                        // value below the interface point.
                        lines.AddLine(cur.X, cur.Y, next.X, next.Y, NormalPen, SelectedPen);
                        lines.AddLine(cur.X, next.Y, cur.X, InterfacePoint[i].Y + value, NormalPen, SelectedPen);
                    }
                }
            }
            else
            {
                if (Horizontal)
                {
                    // The feed ends at the first unit's offset leg, DiffVal left of its point.
                    lines.AddLine(SnakeStart.X, SnakeStart.Y, InterfacePoint[0].X - DiffVal, SnakeStart.Y, NormalPen, SelectedPen);
                    int margin = Margin;
                    Point next = new Point();
                    next.X = 0;
                    next.Y = 0;
                    Point cur = new Point();
                    cur.X = 0;
                    cur.Y = 0;

                    // ccur is the point on the row line directly above the unit, and eend is where
                    // the cable leaves this unit along the row.
                    Point ccur = new Point();
                    ccur.Y = 0; ccur.X = 0;

                    Point eend = new Point();
                    eend.X = 0;
                    eend.Y = 0;

                    for (int i = 0; i < UnitCount; i++)
                    {
                        // Column and row here include StartIndex, matching the rowindexstart
                        // offset that Y subtracts.
                        int modnum = (i + StartIndex) % RowWidth + 1;
                        int rowindex = (i + StartIndex) / RowWidth + 1;
                        if (rowindex % 2 == 1)
                        {
                            // next is where the cable arrives on this row, DiffVal left of the
                            // unit, and cur is the unit's own point.
                            next.X = InterfacePoint[i].X - DiffVal;
                            next.Y = SnakeStart.Y + (rowindex - rowindexstart) * RowHeight;

                            cur.X = InterfacePoint[i].X;
                            cur.Y = InterfacePoint[i].Y;

                            ccur.X = InterfacePoint[i].X;
                            ccur.Y = (rowindex - rowindexstart) * RowHeight + SnakeStart.Y;
                            // Last column of an odd row.
                            if (modnum % RowWidth == 0)
                            {
                                if ((i + 1) % UnitCount == 0)
                                {
                                    // The last unit gets only the incoming leg, with no return up
                                    // to the row.
                                    lines.AddLine(next.X, next.Y, cur.X, cur.Y, NormalPen, SelectedPen);
                                }
                                else
                                {
                                    // More units follow, so after going down and back up, the
                                    // cable runs margin past the unit, drops one RowHeight, and
                                    // reaches unit i + 1's X on the even row below.
                                    eend.X = InterfacePoint[i].X + margin;
                                    eend.Y = (rowindex - rowindexstart) * RowHeight + SnakeStart.Y;

                                    lines.AddLine(next.X, next.Y, cur.X, cur.Y, NormalPen, SelectedPen);
                                    lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                    lines.AddLine(ccur.X, ccur.Y, eend.X, eend.Y, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X, eend.Y, eend.X, eend.Y + RowHeight, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X, eend.Y + RowHeight, InterfacePoint[i + 1].X, eend.Y + RowHeight, NormalPen, SelectedPen);
                                }
                            }
                            else if ((i + 1) % UnitCount == 0)
                            {
                                lines.AddLine(next.X, next.Y, InterfacePoint[i].X, InterfacePoint[i].Y, NormalPen, SelectedPen);
                            }
                            else
                            {
                                // eend is unit i + 1's offset point, which the next iteration
                                // reuses as its next. The row is therefore drawn as one continuous
                                // chain.
                                eend.X = InterfacePoint[i + 1].X - DiffVal;
                                eend.Y = (rowindex - rowindexstart) * RowHeight + SnakeStart.Y;

                                lines.AddLine(next.X, next.Y, cur.X, cur.Y, NormalPen, SelectedPen);
                                lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                lines.AddLine(ccur.X, ccur.Y, eend.X, eend.Y, NormalPen, SelectedPen);
                            }
                        }
                        else
                        {
                            // In even rows the cable arrives at ccur above the unit, goes down to
                            // the point, and leaves along the offset leg to eend, DiffVal to the
                            // left.
                            cur.X = InterfacePoint[i].X;
                            cur.Y = InterfacePoint[i].Y;
                            ccur.X = InterfacePoint[i].X;
                            ccur.Y = (rowindex- rowindexstart) * RowHeight + SnakeStart.Y;
                            eend.X = InterfacePoint[i].X - DiffVal;
                            eend.Y = (rowindex - rowindexstart) * RowHeight + SnakeStart.Y;
                            if (modnum % RowWidth == 0)
                            {
                                if ((i + 1) % UnitCount == 0)
                                {
                                    // Even rows read InterfacePoint[i - 1]. This is reachable only
                                    // when i + StartIndex ≥ RowWidth, so the index is at least 0
                                    // while StartIndex is below RowWidth.
                                    next.X = InterfacePoint[i - 1].X - DiffVal;
                                    next.Y = (rowindex - rowindexstart) * RowHeight + SnakeStart.Y;
                                    // The joining segment is skipped when i is a multiple of
                                    // RowWidth. With StartIndex 0 that is the first unit of the
                                    // row, which the turn from the row above already reaches at
                                    // ccur.
                                    if (i % RowWidth != 0)
                                    {
                                        lines.AddLine(next.X, next.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                    }
                                    lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                }
                                else
                                {
                                    Console.WriteLine("hhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhh");
                                    // The cable comes in from the previous unit, goes down and
                                    // out, then turns margin to the left, drops one RowHeight, and
                                    // ends at unit i + 1's offset point, where the odd-row branch
                                    // starts.
                                    next.X = InterfacePoint[i - 1].X - DiffVal;
                                    next.Y = (rowindex - rowindexstart) * RowHeight + SnakeStart.Y;
                                    lines.AddLine(next.X, next.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                    lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                    lines.AddLine(cur.X, cur.Y, eend.X, eend.Y, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X, eend.Y, eend.X - margin, eend.Y, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X - margin, eend.Y, eend.X - margin, eend.Y + RowHeight, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X - margin, eend.Y + RowHeight, InterfacePoint[i + 1].X - DiffVal, eend.Y + RowHeight, NormalPen, SelectedPen);
                                }
                            }
                            else if ((i + 1) % UnitCount == 0)
                            {
                                // next is the previous unit's eend, so this segment links the two
                                // units along the row.
                                next.X = InterfacePoint[i - 1].X - DiffVal;
                                next.Y = (rowindex - rowindexstart) * RowHeight + SnakeStart.Y;
                                if (i % RowWidth != 0)
                                {
                                    lines.AddLine(next.X, next.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                }
                                // The last unit gets no outgoing leg.
                                lines.AddLine(ccur.X, ccur.Y, cur.X, cur.Y, NormalPen, SelectedPen);
                            }
                            else
                            {
                                next.X = InterfacePoint[i - 1].X - DiffVal;
                                next.Y = (rowindex - rowindexstart) * RowHeight + SnakeStart.Y;
                                if (i % RowWidth != 0)
                                {
                                    lines.AddLine(next.X, next.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                }
                                lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                // The outgoing leg ends at eend, which the following unit reads
                                // back as InterfacePoint[i].X - DiffVal.
                                lines.AddLine(cur.X, cur.Y, eend.X, eend.Y, NormalPen, SelectedPen);
                            }
                        }
                    }
                }
                else
                {
                    int lasti = 0;
                    // Vertical form of the same layout: first a drop of RowHeight, then a run to
                    // the first unit's offset leg.
                    lines.AddLine(SnakeStart.X, SnakeStart.Y, SnakeStart.X, SnakeStart.Y + RowHeight, NormalPen, SelectedPen);
                    lines.AddLine(SnakeStart.X, SnakeStart.Y + RowHeight, InterfacePoint[0].X - DiffVal, SnakeStart.Y + RowHeight, NormalPen, SelectedPen);
                    int margin = Margin;
                    Point next = new Point();
                    next.X = 0;
                    next.Y = 0;
                    Point cur = new Point();
                    cur.X = 0;
                    cur.Y = 0;

                    Point ccur = new Point();
                    ccur.Y = 0;
                    ccur.X = 0;

                    Point eend = new Point();
                    eend.X = 0;
                    eend.Y = 0;

                    for (int i = 0; i < UnitCount; i++)
                    {
                        int modnum = (i + StartIndex) % RowWidth + 1;
                        int rowindex = (i + StartIndex) / RowWidth + 1;
                        if (rowindex % 2 == 1)
                        {
                            next.X = InterfacePoint[i].X - DiffVal;
                            // Rows sit at rowindex * RowHeight below SnakeStart, without the
                            // rowindexstart offset used by the horizontal layouts.
                            next.Y = SnakeStart.Y + rowindex * RowHeight;

                            cur.X = InterfacePoint[i].X;
                            cur.Y = InterfacePoint[i].Y + lasti;

                            ccur.X = InterfacePoint[i].X;
                            ccur.Y = rowindex * RowHeight + SnakeStart.Y;
                            if (modnum % RowWidth == 0)
                            {
                                if ((i + 1) % UnitCount == 0)
                                {
                                    lines.AddLine(next.X, next.Y, cur.X, cur.Y, NormalPen, SelectedPen);
                                }
                                else
                                {
                                    // The odd-row turn goes margin to the right and ends at unit i
                                    // + 1's X on the row below, matching the ccur that the even
                                    // branch uses.
                                    eend.X = InterfacePoint[i].X + margin;
                                    eend.Y = rowindex * RowHeight + SnakeStart.Y;

                                    lines.AddLine(next.X, next.Y, cur.X, cur.Y, NormalPen, SelectedPen);
                                    lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                    lines.AddLine(ccur.X, ccur.Y, eend.X, eend.Y, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X, eend.Y, eend.X, eend.Y + RowHeight, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X, eend.Y + RowHeight, InterfacePoint[i + 1].X, eend.Y + RowHeight, NormalPen, SelectedPen);
                                }
                            }
                            else if ((i + 1) % UnitCount == 0)
                            {
                                lines.AddLine(next.X, next.Y, InterfacePoint[i].X, InterfacePoint[i].Y, NormalPen, SelectedPen);
                            }
                            else
                            {
                                // The cable continues to the next unit's offset point, which
                                // becomes that unit's next.
                                eend.X = InterfacePoint[i + 1].X - DiffVal;
                                eend.Y = rowindex * RowHeight + SnakeStart.Y;

                                lines.AddLine(next.X, next.Y, cur.X, cur.Y, NormalPen, SelectedPen);
                                lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                lines.AddLine(ccur.X, ccur.Y, eend.X, eend.Y, NormalPen, SelectedPen);
                            }
                        }
                        else
                        {
                            cur.X = InterfacePoint[i].X;
                            cur.Y = InterfacePoint[i].Y + lasti;
                            ccur.X = InterfacePoint[i].X;
                            ccur.Y = rowindex * RowHeight + SnakeStart.Y;
                            // Even rows use the same arrival at ccur and departure along eend as
                            // the horizontal form.
                            eend.X = InterfacePoint[i].X - DiffVal;
                            eend.Y = rowindex * RowHeight + SnakeStart.Y;
                            if (modnum % RowWidth == 0)
                            {
                                if ((i + 1) % UnitCount == 0)
                                {
                                    next.X = InterfacePoint[i - 1].X - DiffVal;
                                    next.Y = rowindex * RowHeight + SnakeStart.Y;
                                    // The joining segment is skipped at multiples of RowWidth, as
                                    // in the horizontal layout.
                                    if (i % RowWidth != 0)
                                    {
                                        lines.AddLine(next.X, next.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                    }
                                    lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                }
                                else
                                {
                                    next.X = InterfacePoint[i - 1].X - DiffVal;
                                    next.Y = rowindex * RowHeight + SnakeStart.Y;
                                    lines.AddLine(next.X, next.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                    lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                    lines.AddLine(cur.X, cur.Y, eend.X, eend.Y, NormalPen, SelectedPen);
                                    // The even-row turn uses margin / 4 with integer division, so
                                    // a margin of 20 gives 5 and a margin of 3 gives 0.
                                    lines.AddLine(eend.X, eend.Y, eend.X - margin / 4, eend.Y, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X - margin / 4, eend.Y, eend.X - margin / 4, eend.Y + RowHeight, NormalPen, SelectedPen);
                                    lines.AddLine(eend.X - margin / 4, eend.Y + RowHeight, InterfacePoint[i + 1].X - DiffVal, eend.Y + RowHeight, NormalPen, SelectedPen);
                                }
                            }
                            else if ((i + 1) % UnitCount == 0)
                            {
                                // The last unit takes only the segment from the previous unit and
                                // the leg down to its point.
                                next.X = InterfacePoint[i - 1].X - DiffVal;
                                next.Y = rowindex * RowHeight + SnakeStart.Y;
                                if (i % RowWidth != 0)
                                {
                                    lines.AddLine(next.X, next.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                }
                                lines.AddLine(ccur.X, ccur.Y, cur.X, cur.Y, NormalPen, SelectedPen);
                            }
                            else
                            {
                                // A mid-row unit links back to the previous unit, goes down to its
                                // point and out to its offset leg.
                                next.X = InterfacePoint[i - 1].X - DiffVal;
                                next.Y = rowindex * RowHeight + SnakeStart.Y;
                                if (i % RowWidth != 0)
                                {
                                    lines.AddLine(next.X, next.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                }
                                lines.AddLine(cur.X, cur.Y, ccur.X, ccur.Y, NormalPen, SelectedPen);
                                lines.AddLine(cur.X, cur.Y, eend.X, eend.Y, NormalPen, SelectedPen);
                            }
                        }
                    }
                }
            }

        }
    }
}
