using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MyCommonTools
{
    /// <summary>
    /// Small helpers shared by the forms and the diagram editors.
    /// </summary>
    public static class UIoperation
    {
        /// <summary>
        /// Turns a screen point into the coordinates of the diagram shown in panel. The diagram
        /// is a label placed at the panel's scroll position, so the panel's client point is moved
        /// by that (negative) offset.
        /// </summary>
        public static Point ConvertToCurrentPoint(Panel panel, Point screenPoint)
        {
            Point p = panel.PointToClient(screenPoint);
            Point scroll = panel.AutoScrollPosition;
            return new Point(p.X - scroll.X, p.Y - scroll.Y);
        }

        /// <summary>
        /// The number typed in the box; an empty box gives defaultValue. Either decimal separator
        /// is accepted. Anything else throws FormatException, after selecting the text so the
        /// user can type over it.
        /// </summary>
        public static double GetDoubleFromTextBox(TextBox textBox, int defaultValue)
        {
            string text = textBox.Text.Trim();
            if (text.Length == 0)
            {
                return defaultValue;
            }
            double val;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out val)
                || double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out val))
            {
                return val;
            }
            textBox.SelectAll();
            textBox.Focus();
            throw new FormatException("Not a number: " + text);
        }
    }
}
