/*
 * Builds the drawing element for a BMS central-control converter. The constructor adds a picture
 * child, then places the model, name and two port labels and two connection points relative to the
 * picture's rectangle. DrawMe shades a fixed 200 by 100 area behind the element while it is
 * selected. IsClickedMe hit-tests only the picture and reports type 53 with the model as ID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    ///BMS中央空调转换器图元对象 
    /// </summary>
    public class CentralCtrlConverter : DrawUnit
    {
        private string Name;   //显示的名称，用于标号
        private string  Model;
        private string imgFile;

        private ImageUnit ConverterImg;   //转换器外形

        public CentralCtrlConverter(BMSconverterData converter, string name)
        {
            Name = name;
            Model = converter.Model;
            // PictureFile is appended right after "\\Picture" with no separator added, so it must
            // carry its own leading one.
            imgFile = Application.StartupPath + "\\Picture" + converter.PictureFile;
            ConverterImg = new ImageUnit(50, 5, 100, 70, imgFile);
            AddChild(ConverterImg);

            Rectangle rect = ConverterImg.GetActualRect();
            Font font = new Font("Arial", 10, FontStyle.Bold);
            AddText(Model, font, Brushes.Purple, 0, 80, 200, 15);

            Font font_name = new Font("Arial", 12, FontStyle.Bold);
            //显示编号
            AddText(Name, font_name, Brushes.DarkRed, rect.X - 40, rect.Y - 18);
            
            // The left port label reads "Lonworks" when the converter ID contains "IGU07", and
            // "232" otherwise.
            string strNet = "232";
            if (converter.ID.Contains("IGU07"))
                strNet = "Lonworks";
            AddText(strNet, font, Brushes.Blue, rect.X - 60, rect.Y + rect.Height / 2 - 13);
            AddText("485", font, Brushes.Blue, rect.X + rect.Width + 2, rect.Y + rect.Height / 2 - 13);

            // The connection points sit at the middle of the picture's left and right edges; a
            // rect at X 50, Y 5, 100 by 70 gives (50, 40) and (150, 40).
            AddInterfacePoint(rect.X, rect.Y + rect.Height / 2);
            AddInterfacePoint(rect.X + rect.Width, rect.Y + rect.Height / 2);
        }

        /// <summary>
        /// 若被选中，将图形区域涂色
        /// </summary>
        public override void DrawMe(Graphics g)
        {
            if (Selected)
            {
                Rectangle rectArea = new Rectangle(ActualStartX, ActualStartY, (int)(200 * Scale), (int)(100 * Scale));
                g.FillRectangle(Brushes.LightGray, rectArea);
                // The flag is cleared so the base draw runs as unselected over the grey fill, then
                // restored so the selection survives the call.
                SetSelected(false);
                base.DrawMe(g);
                SetSelected(true);
                return;
            }
            base.DrawMe(g);
        }

        /// <summary>
        /// 响应用户点击的函数，点中图元返回其类型和ID
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public override ClickResult IsClickedMe(int x, int y)
        {
           // Only the picture counts, so clicks on the text labels miss.
           ClickResult cr = ConverterImg.IsClickedMe(x, y);
            if (cr.ItsMe)
            {
                cr.ComponentsType = 53;
                cr.ID = Model;
                    //转换器
            }
            return cr;
        }
    }
}
