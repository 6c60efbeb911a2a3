/*
 * Lays out the title block for one outdoor unit in a wiring drawing. It shows the unit's name and
 * model as text, then a box holding the power type of the project's first indoor unit, with an
 * interface point on the box's bottom edge.
 */
using System.Drawing;
using MyCommonTools;

namespace SelectionCode
{
    public class WiringTitle : DrawUnit
    {
        string Name;
        public string Model;

        string IDUsPowerString;

        public WiringTitle(ProjectODUsData odu)
            :base()
        {
            this.Name = odu.Name;
            this.Model = odu.Model;

            // Only index 0 is read, so the box shows a single power type.
            ProjectIDUsData firstIndoor = odu.CurrentProject.projectIDUsManager.GetProjectIndoorByIndex(0);
            IDUsPowerString = MyAppConfig.deviceDataManager.IndoorUnits[firstIndoor.ModelID].PowerType;


            Font font = new Font( "Arial", 14, FontStyle.Bold);
            SolidBrush solidBrush = new SolidBrush(Color.Blue);
            this.AddText(Name, font, solidBrush, 5, 5);

            font = new Font("Arial", 12, FontStyle.Bold);
            solidBrush = new SolidBrush(Color.DarkRed);
            this.AddText(Model, font, solidBrush, 5,30);


            Pen blackPen = new Pen(Color.Black, 1);
            this.AddLine(5, 135, 125, 135, blackPen, blackPen);
            this.AddLine(5, 135, 5, 195, blackPen, blackPen);
            this.AddLine(5, 195, 125, 195, blackPen, blackPen);
            this.AddLine(125, 135, 125, 195, blackPen, blackPen);
            font = new Font("Arial", 10, FontStyle.Bold);
            Brush brush = new SolidBrush(Color.Black);
            // Read as x, y, width and height, the values 6, 136, 118 and 58 sit one unit inside
            // the box from 5 to 125 by 135 to 195.
            this.AddText(IDUsPowerString, font, brush,6, 136, 118, 58);

            // The x value is (5 + 125) / 2 = 65, the middle of the box's bottom edge at y 195.
            this.AddInterfacePoint(65, 195);
        }

    }
}
