/*
 * A list entry pairing a title with an image, a memo and extra text. Its ToString is the title's
 * text, which MyDataGridView compares with cell values to choose an image.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MyControls
{
    public class MyListBoxItem 
    {
        public object Title;
        public string Memo;
        public Image ItemImage;
        public string ExtraInfo;

        public MyListBoxItem(object title, string memo, Image image, string extraInfo = "")
        {
            this.Title = title;
            this.Memo = memo;
            this.ItemImage = image;
            this.ExtraInfo = extraInfo;
        }

        public override string ToString()
        {
            return this.Title.ToString();
        }
    }
}
