/*
 * Draws one indoor unit of the piping diagram. The constructor builds the unit picture and its
 * text labels as children placed relative to the picture, marks the unit with a letter for its
 * place among its parent's children, and adds two interface points on the picture's top edge.
 * IsClickedMe reports type 20 for a click on the picture and 21 for one on the height label, both
 * with the project unit's ID.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    public class PipingIDU : DrawUnit
    {
        string Name, RoomName, Model, strDrop, ImageFile, strCapacity;
        ImageUnit IndoorUnit;
        TextUnit Drop;
        ProjectIDUsData CurrentProjIDU;

        public PipingIDU(int x, int y, double scale, ProjectIDUsData projIDU,PipingGraph graph)
        {
            SetStartXY(x, y);
            Scale = scale;
            CurrentProjIDU = projIDU;

            IndoorUnitData currentUnit = MyAppConfig.deviceDataManager.IndoorUnits[CurrentProjIDU.ModelID];

            Name = CurrentProjIDU.Name;
            Model = CurrentProjIDU.Model;
            if (CurrentProjIDU.Room != null)
                RoomName = CurrentProjIDU.Room.Name;
            else
                RoomName = "";

            // A Drop of -999999 gives a label with no number, only H: followed by the length unit.
            if (CurrentProjIDU.Drop == -999999)
                strDrop = "H: ";
            else
                strDrop = @"H:" + MyAppConfig.UnitConverter.ToCurrentLength(CurrentProjIDU.Drop).ToString();
            strDrop += MyAppConfig.UnitConverter.GetLengthStr();

            // The label shows actual, then standard, cooling capacity, both converted to the
            // current unit, as in 5.6/7.1 followed by the unit string.
            strCapacity = MyAppConfig.UnitConverter.ToCurrentCapacity(CurrentProjIDU.ActualCoolingCapacity) + "/"
                + MyAppConfig.UnitConverter.ToCurrentCapacity(currentUnit.StdCoolingCapacity).ToString()
                + " " + MyAppConfig.UnitConverter.GetCapacityStr();

            // No separator is inserted after Picture, so PictureFile has to begin with one.
            ImageFile = Application.StartupPath + @"\Picture" + currentUnit.PictureFile;

            IndoorUnit = new ImageUnit(0, 10, 100, 60, ImageFile);
            AddChild(IndoorUnit);

            // All label positions derive from the picture's actual rectangle and height.
            Rectangle rIdu = IndoorUnit.GetActualRect();
            Font f = new Font("Arial", 8, FontStyle.Bold);
            SolidBrush b1 = new SolidBrush(Color.Blue);

            // The height label is kept in a field because IsClickedMe tests it; the other labels
            // are not hit-tested.
            Drop = new TextUnit(strDrop, f, b1, 55, rIdu.Y - 15);
            AddChild(Drop);

            Font f1 = new Font("Arial", 8, FontStyle.Bold);
            SolidBrush b2 = new SolidBrush(Color.Black);

            AddText(strCapacity, f1, b2, rIdu.X - 20, rIdu.Y - 15, 70, 24);

            Font f2 = new Font("Arial", 9, FontStyle.Bold);
            SolidBrush b3 = new SolidBrush(Color.SaddleBrown);
            // Name, room and model stack below the picture at offsets 5, 18 and 31, 13 pixels
            // apart.
            AddText(Name, f2, b3, 2, IndoorUnit.ActualHeight + 5, 96, 13);

            Font f3 = new Font("Arial", 9, FontStyle.Bold);
            SolidBrush b4 = new SolidBrush(Color.DarkGreen);
            AddText(RoomName, f3, b4, 2, IndoorUnit.ActualHeight + 18, 96, 13);

            Font f4 = new Font("Arial", 9, FontStyle.Bold);
            SolidBrush b5 = new SolidBrush(Color.Purple);
            AddText(Model, f4, b5, 0, IndoorUnit.ActualHeight + 31, 116, 13);

            //series
            PipingNode childNode = graph.LocateIDU(graph.IndoorTree, projIDU);

            // The letter comes from this unit's index among its parent's children: 0 gives A, 1
            // gives B, 2 gives C, and any later index also gives A.
            if (childNode.Parent != null &&  childNode.Parent.Child.Count > 0)
            {
                int index = 0;
                for (index = 0; index < childNode.Parent.Child.Count; ++index)
                {
                    if (childNode.Parent.Child[index].ID == childNode.ID)
                        break;
                }
                // An index equal to the count means the unit was not found among the children, and
                // no letter is drawn.
                if (index < childNode.Parent.Child.Count)
                {
                    string serial = "A";
                    if (index == 1)
                        serial = "B";
                    else if (index == 2)
                        serial = "C";

                    AddText(serial, new Font("Arial", 7, FontStyle.Bold), Brushes.Red, 53, rIdu.Y - 22);
                }
            }

            AddInterfacePoint(48, rIdu.Y);
            AddInterfacePoint(52, rIdu.Y);
        }


        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult result = new ClickResult();
            // The picture is tested first, so a point inside both the picture and the height label
            // reports type 20.
            if (IndoorUnit.IsClickedMe(x, y).ItsMe)
            {
                result.ItsMe = true; result.ID = CurrentProjIDU.ID;
                result.ComponentsType = 20;
            }
            else if (Drop.IsClickedMe(x, y).ItsMe)
            {
                result.ItsMe = true; result.ID = CurrentProjIDU.ID;
                result.ComponentsType = 21;
            }
            return result;
        }
    }
}
