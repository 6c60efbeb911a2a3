/*
 * Draws an outdoor unit in the piping diagram as an image with its model name above it and two
 * pipe connection points below, and reports clicks on the image as hits on that model.
 */
namespace SelectionCode
{
    /// <summary>
    /// 绘制的室外机单位类，通过一组Points和文字等组成。
    /// </summary>
    public class PipingODU : DrawUnit
    {
        private string Model;
        private string OutdImageFile;
        private SelectionCode.ImageUnit OutdoorUnit;

        public PipingODU(int x , int y , double scale, OutdoorUnitData odu)
		{
            Model = odu.Model;
            // No separator is added after Picture, so PictureFile has to begin with one.
            OutdImageFile = System.Windows.Forms.Application.StartupPath + "\\Picture" + odu.PictureFile;
            
            SetStartXY(x, y);

            OutdoorUnit = new SelectionCode.ImageUnit(2, 20, 96, 160, OutdImageFile);
            AddChild(OutdoorUnit);

            System.Drawing.Rectangle rect = OutdoorUnit.GetActualRect();

            System.Drawing.Font font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            AddText(Model, font, brush, -20, rect.Y - 20, 140, 20);

            // Two interface points 4 units apart, at x 48 and 52, both on the image's bottom edge.
            AddInterfacePoint(48, rect.Y + rect.Height);
            AddInterfacePoint(52, rect.Y + rect.Height);
            Scale = scale;
		}

        /// <summary>
        /// 判断点击事件是否是发生在该类上，如果发生则在结果中标记为真并给出型号和部件类型，否则标记为假。
        /// </summary>
        public override SelectionCode.ClickResult IsClickedMe(int x, int y)
        {
            SelectionCode.ClickResult cr = new SelectionCode.ClickResult();
            // Only a hit on the image counts; a click elsewhere, including on the model text,
            // returns the new ClickResult unchanged.
            if (OutdoorUnit.IsClickedMe(x, y).ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = Model;
                cr.ComponentsType = 12;
            } 
            return cr;
        }
    }
}
