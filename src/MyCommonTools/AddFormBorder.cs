/*
 * Makes a form resizable, untitled and without a control box, and lets it scroll when its content
 * overflows.
 */
using System.Windows.Forms;

namespace MyCommonTools {
    public class AddFormBorder {
        public static void ChangeWinBorder(Form f) {
            f.FormBorderStyle = FormBorderStyle.Sizable;
            f.Text = "";
            f.ControlBox = false;
            f.AutoScroll = true;
        }
    }
}
