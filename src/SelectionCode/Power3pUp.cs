/*
 * Draws a fixed 100 by 60 terminal-block symbol with PowerType 3. It has five cells, four text
 * labels, circles, and leads joined at the top to one connection point at (50, 0).
 */
using System.Drawing;

namespace SelectionCode
{
    public class Power3pUp : PowerConnection
    {
        public Power3pUp()
        {
            PowerType = 3;
            Pen pen = new Pen(Color.Black, 1);
            // The selected pen is the same Pen object as the normal one, so selection does not
            // change how the symbol looks.
            Pen penSelected = pen;

            AddLine(0, 20, 100, 20, pen, penSelected);

            // Six uprights 20 apart split the box between y 20 and 60 into five cells, each 20
            // wide.
            AddLine(0, 20, 0, 60, pen, penSelected);
            AddLine(20, 20, 20, 60, pen, penSelected);
            AddLine(40, 20, 40, 60, pen, penSelected);
            AddLine(60, 20, 60, 60, pen, penSelected);
            AddLine(80, 20, 80, 60, pen, penSelected);
            AddLine(100, 20, 100, 60, pen, penSelected);

            AddLine(0, 60, 100, 60, pen, penSelected);

            Font font = new Font("Arial", 9, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            // The four labels go into the first four cells, 2 units in from each cell's left edge.
            // The fifth cell holds the larger circle and three short bars of widths 10, 7 and 3.
            AddText(L1, font, brush, 2, 42);
            AddText(L2, font, brush, 22, 42);
            AddText(L3, font, brush, 42, 42);
            AddText(N, font, brush, 62, 42);

            AddCircle(5, 25, 10, pen, penSelected);
            AddCircle(25, 25, 10, pen, penSelected);
            AddCircle(45, 25, 10, pen, penSelected);
            AddCircle(65, 25, 10, pen, penSelected);
            AddCircle(85, 25, 10, pen, penSelected);
            AddCircle(82, 40, 15, pen, penSelected);

            AddLine(89, 42, 89, 46, pen, penSelected);
            AddLine(84, 46, 94, 46, pen, penSelected);
            AddLine(86, 49, 93, 49, pen, penSelected);
            AddLine(88, 52, 91, 52, pen, penSelected);

            // Five leads run from the top of each small circle (y 25) up to y 0, where a bar from
            // x 10 to 90 joins them. The single connection point sits at its middle, x 50.
            AddLine(10, 25, 10, 0, pen, penSelected);
            AddLine(30, 25, 30, 0, pen, penSelected);
            AddLine(50, 25, 50, 0, pen, penSelected);
            AddLine(70, 25, 70, 0, pen, penSelected);
            AddLine(90, 25, 90, 0, pen, penSelected);
            AddLine(0, 12, 100, 12, pen, penSelected);

            AddLine(10, 0, 90, 0, pen, penSelected);

            AddInterfacePoint(50, 0);
        }
    }
}
