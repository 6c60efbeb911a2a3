using System.Drawing;
using System.Windows.Forms;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// An outdoor system under a central controller or gateway: the outdoor unit's picture, the
    /// system name and model, and the interface it is connected through. It fills a 300 by 100
    /// box; interface point 0 is the top centre of the picture, where the control cable arrives
    /// from the interface unit above.
    /// </summary>
    public class CentralCtrlODU : DrawUnit
    {
        private ProjectODUsData odu;
        private ImageUnit OduImg;

        public CentralCtrlODU(ProjectODUsData projODU, string interfaceID)
            : base()
        {
            odu = projODU;
            OutdoorUnitData od = MyAppConfig.deviceDataManager.OutdoorUnits[projODU.ModelID];
            string imageFile = Application.StartupPath + "\\Picture" + (od != null ? od.PictureFile : "");

            // Centred on x 75, right under the interface unit's lower connection point.
            OduImg = new ImageUnit(25, 0, 100, 100, imageFile);
            AddChild(OduImg);
            Rectangle r = ImageRect(OduImg);

            Font nameFont = new Font("Arial", 12, FontStyle.Bold);
            Font font = new Font("Arial", 9, FontStyle.Bold);
            AddText(projODU.Name, nameFont, Brushes.DarkRed, 130, 10);
            AddText(projODU.Model, font, Brushes.Purple, 130, 35);
            AddText("IDU: " + projODU.IDUsCount.ToString(), font, Brushes.DarkGreen, 130, 55);
            if (interfaceID != null && interfaceID.Length > 0)
            {
                AddText(interfaceID, font, Brushes.Blue, 130, 75);
            }

            AddInterfacePoint(75, r.Y);
        }

        public override void DrawMe(Graphics g)
        {
            if (Selected)
            {
                g.FillRectangle(Brushes.LightSkyBlue, ActualStartX, ActualStartY,
                    (int)(DrawValue.CentralCtrlOutdoorUnitWidth * scaleval), (int)(DrawValue.CentralCtrlOutdoorUnitHeight * scaleval));
                SetSelected(false);
                base.DrawMe(g);
                SetSelected(true);
                return;
            }
            base.DrawMe(g);
        }

        /// <summary>
        /// Anywhere in the unit's box counts, picture or labels; the code is CentralCtrlODU (52).
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();
            int w = (int)(DrawValue.CentralCtrlOutdoorUnitWidth * scaleval);
            int h = (int)(DrawValue.CentralCtrlOutdoorUnitHeight * scaleval);
            if (x >= ActualStartX && x <= ActualStartX + w && y >= ActualStartY && y <= ActualStartY + h)
            {
                cr.ItsMe = true;
                cr.ID = odu.ID;
                cr.ComponentsType = ClickResult.CentralCtrlODU;
            }
            return cr;
        }
    }
}
