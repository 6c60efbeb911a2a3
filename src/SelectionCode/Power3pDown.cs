/*
 * Builds a power connection symbol in local coordinates about 100 wide and 60 tall from lines,
 * four text labels, circles and one interface point, all added in the constructor.
 */
using System.Drawing;
using MyCommonTools;

namespace SelectionCode
{
    public class Power3pDown : PowerConnection
    {
        public Power3pDown()
        {
            this.PowerType = 1;
            Pen blackPen = new Pen(Color.Black, 1);
            Pen pen = blackPen;

            #region Add Line
            // The outer box is 100 by 40, split into five cells 20 wide by the vertical lines.
            AddLine(0, 0, 100, 0, blackPen, pen);
            AddLine(0, 0, 0, 40, blackPen, pen);
            AddLine(20, 0, 20, 40, blackPen, pen);
            AddLine(40, 0, 40, 40, blackPen, pen);
            AddLine(60, 0, 60, 40, blackPen, pen);
            AddLine(80, 0, 80, 40, blackPen, pen);
            AddLine(100, 0, 100, 40, blackPen, pen);

            AddLine(0, 40, 100, 40, blackPen, pen);
            #endregion

            #region Add Text
            Font strFont = new Font("Arial", 9, FontStyle.Bold);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            // The labels sit near the top-left of the first four cells.
            AddText(L1, strFont, blackBrush, 2, 5);
            AddText(L2, strFont, blackBrush, 22, 5);
            AddText(L3, strFont, blackBrush, 42, 5);
            AddText(N, strFont, blackBrush, 62, 5);
            #endregion

            #region Add Circle
            // There is one circle per cell at y 22; the extra circle and the short stacked lines
            // after it all fall inside the fifth cell.
            AddCircle(5, 22, 10, blackPen, pen);
            AddCircle(25, 22, 10, blackPen, pen);
            AddCircle(45, 22, 10, blackPen, pen);
            AddCircle(65, 22, 10, blackPen, pen);
            AddCircle(85, 22, 10, blackPen, pen);
            AddCircle(82, 3, 15, blackPen, pen);
            AddLine(89, 5, 89, 9, blackPen, pen);
            AddLine(84, 9, 94, 9, blackPen, pen);
            AddLine(86, 11, 93, 11, blackPen, pen);
            AddLine(88, 14, 91, 14, blackPen, pen);
            #endregion

            #region Add Line
            // Each lead runs from y 32 down to a common bar at y 60 and is crossed by a horizontal
            // line at y 48.
            AddLine(10, 32, 10, 60, blackPen, pen);
            AddLine(30, 32, 30, 60, blackPen, pen);
            AddLine(50, 32, 50, 60, blackPen, pen);
            AddLine(70, 32, 70, 60, blackPen, pen);
            AddLine(90, 32, 90, 60, blackPen, pen);
            AddLine(0, 48, 100, 48, blackPen, pen);
            AddLine(10, 60, 90, 60, blackPen, pen);
            #endregion
            #region FControlPoint
            // (50, 60) is the midpoint of the bottom bar.
            AddInterfacePoint(50, 60);
            #endregion
        }
    }
}
