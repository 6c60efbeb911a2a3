using System.Drawing;
using System.Windows.Forms;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// One outdoor module in the wiring diagram: its picture and model, the power supply block
    /// and the power cable to the module. It fills a 300 by 200 band; interface point 0 is the
    /// communication terminal to the indoor units and point 1 the link between modules, both on
    /// the bottom edge of the picture.
    /// </summary>
    public class WiringODU : DrawUnit
    {
        public OutdoorUnitData data;
        public CableUnit PowerCableUnit;

        private ImageUnit OutdoorImage;
        private string imageFile;

        public WiringODU(OutdoorUnitData od, double powerCableLength)
            : base()
        {
            data = od;
            imageFile = Application.StartupPath + "\\Picture" + od.PictureFile;

            Font font = new Font("Arial", 9, FontStyle.Bold);

            // The picture keeps to the right half, leaving the left for the supply and the cable labels.
            OutdoorImage = new ImageUnit(170, 25, 120, 135, imageFile);
            AddChild(OutdoorImage);
            Rectangle r = ImageRect(OutdoorImage);

            AddText(od.Model, font, Brushes.DarkRed, r.X, r.Y - 18, r.Width, 16);

            // The supply block sits at the upper left; more than three terminals (L1,L2,L3,N...)
            // mean a three-phase supply.
            string[] terminals = (od.PowerConnection ?? "").Split(',');
            bool threePhase = terminals.Length > 3;
            Point supply;
            Pen black = new Pen(Color.Black, 1);
            if (threePhase)
            {
                Power3pDown block = new Power3pDown();
                block.SetStartXY(10, 5);
                AddChild(block);
                supply = new Point(10 + 50, 5 + 60);
            }
            else
            {
                // Single-phase: a plain box with the terminal names.
                AddLine(10, 5, 110, 5, black, black);
                AddLine(110, 5, 110, 45, black, black);
                AddLine(110, 45, 10, 45, black, black);
                AddLine(10, 45, 10, 5, black, black);
                AddText(od.PowerType, new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 11, 6, 98, 38);
                supply = new Point(60, 45);
            }

            // The power cable drops from the supply and runs right into the module's left edge.
            int cableY = r.Y + r.Height / 2;
            PowerCableUnit = new CableUnit();
            PowerCableUnit.AddLine(supply.X, supply.Y, supply.X, cableY, new Pen(Color.Red, 2.0f), new Pen(Color.Brown, 2.0f));
            PowerCableUnit.AddLine(supply.X, cableY, r.X, cableY, new Pen(Color.Red, 2.0f), new Pen(Color.Brown, 2.0f));
            PowerCableUnit.ID = MyAppConfig.UnitConverter.GetAmericaPowerString(od.PowerCableDia, !threePhase);
            PowerCableUnit.Length = powerCableLength;
            PowerCableUnit.SetBrushAndFont(new Font("Arial", 7), Color.Red, Color.DarkRed);
            PowerCableUnit.SetStrXY(supply.X + 3, cableY + 2);
            AddChild(PowerCableUnit);

            // Terminal names of the module's power connection, above the cable.
            AddText(od.PowerConnection, new Font("Arial", 7, FontStyle.Bold), Brushes.Red, supply.X + 3, cableY - 13);

            AddInterfacePoint(r.X + r.Width / 2 - 20, r.Y + r.Height);
            AddInterfacePoint(r.X + r.Width / 2 + 20, r.Y + r.Height);
        }

        public override void DrawMe(Graphics g)
        {
            if (Selected)
            {
                g.FillRectangle(Brushes.LightGray, ActualStartX, ActualStartY,
                    (int)(DrawValue.WiringOutdoorWidth * scaleval), (int)(DrawValue.WiringOutdoorHeight * scaleval));
            }
            base.DrawMe(g);
        }

        /// <summary>
        /// The picture is the module (30), the power cable or its label the module's power cable
        /// (34); WiringGraph puts the module's index into ID.
        /// </summary>
        public override ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();
            if (OutdoorImage.IsClickedMe(x, y).ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = data.ModelID;
                cr.ComponentsType = ClickResult.WiringOutdoor;
            }
            else if (PowerCableUnit.IsClickedMe(x, y).ItsMe || PowerCableUnit.IsClickedLength(x, y))
            {
                cr.ItsMe = true;
                cr.ID = PowerCableUnit.ID;
                cr.ComponentsType = ClickResult.WiringOutdoorPowerCable;
            }
            return cr;
        }
    }
}
