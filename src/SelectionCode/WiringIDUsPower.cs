/*
 * Draws a fixed 100x50 power-supply box with a border inset 2 px, one line of power text, and a
 * single connection point at the middle of the bottom edge, (50, 48).
 */
using System.Drawing;

namespace SelectionCode
{
    public class WiringIDUsPower : DrawUnit
    {
        private string PowerType;
        public WiringIDUsPower()
        {
            PowerType = "1PH 220V-380V 50Hz";
            int width = 100;
            int height = 50;
            AddLine(2, 2, 2, height - 2);
            AddLine(2, 2, width - 2, 2);
            AddLine(2, height - 2, width - 2, height - 2);
            AddLine(width - 2, 2, width - 2, height - 2);

            Font fo = new Font("Arial", 6, FontStyle.Bold);
            SolidBrush stringBrush = new SolidBrush(Color.Black);
            AddText(PowerType, fo, stringBrush, 6, height / 2 - 6);

            AddInterfacePoint(width / 2, height - 2);
        }
    }
}
