/*
 * Builds the wiring-diagram figure for one project indoor unit, entirely inside the constructor.
 * It first resolves the display name, model and picture, taken from the indoor unit or, for an
 * _AHU family, from a valve box. It then resolves the controller and group controller pictures.
 * Next it adds the unit image, outline, labels, controller images, socket labels and connection
 * boxes as children. It finishes with a fixed sequence of interface points. Every position is an
 * offset from the rectangle reported by the unit image. DrawMe adds a grey selection background,
 * and IsClickedMe turns a hit into a component type code.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    public class WiringIDU : DrawUnit
    {
        String Name;
        String Model;
        String RoomName;
        String IDUimageFile;
        String ControllerImageFile;
        String ControllerModel;
        String GroupControllerImageFile;
        String GroupControllerModel;

        ImageUnit IndoorUnit;
        ImageUnit ControllerImages;
        ImageUnit GroupControllerImages;        

        ProjectIDUsData CurrentProjIDU;
        WiringNode CurrentWiringNode;
        WiringGraph CurrentGraph;

        /// <summary>
        /// Both strings are only stored here; the drawing code uses literal strings instead.
        /// </summary>
        String WallTypeCtrlString=@"A,B,C";
        String NoneWallTypeCtrlString=@"B,C";

        public WiringIDU(int x, int y, double scale, WiringNode node)
        {
            this.SetStartXY(x, y);
            this.Scale = scale;
            this.CurrentWiringNode = node;
            this.CurrentGraph = node.WholeGraph;

            this.CurrentProjIDU = node.curIDU;

            // This indoor catalog entry supplies the picture, the wiring strings, the wireless
            // receiver name and the standard cooling capacity used below.
            IndoorUnitData indoorTypeData = MyAppConfig.deviceDataManager.IndoorUnits[CurrentProjIDU.ModelID];

            PipingNode PN = null;
            ProjectODUsData ypODU = CurrentProjIDU.ConnectedODU;

            // PN stays null when the outdoor unit has no piping graph. That switches off the
            // first-in-VB-tree box, the "1,2,3,GND" label and the EasyMRV valve box further down.
            if (ypODU.pipingGraph != null)
            {
                PN = ypODU.pipingGraph.LocateIDU(ypODU.pipingGraph.IndoorTree, CurrentProjIDU);

            }

            #region Check Indoorunit is defined or to be defined as a IDU 

            // Ordinary indoor units show their own name, model and picture. Units whose family ID
            // contains "_AHU" show the valve box attached to their piping node instead.
            if (!MyAppConfig.deviceDataManager.IndoorUnits[CurrentProjIDU.ModelID].FamilyID.Contains(@"_AHU"))
            {
                Name = CurrentProjIDU.Name;
                Model = CurrentProjIDU.Model;
                IDUimageFile = Application.StartupPath + @"\Picture" + indoorTypeData.PictureFile;
            }
            else {
                if (PN != null && PN.AHUvbUnit!=null)
                {
                    AHUvbData AHV = MyAppConfig.deviceDataManager.AHUvbs[PN.AHUvbUnit.ModelID];
                    Name = PN.AHUvbUnit.Name;
                    Model = AHV.Model;
                    IDUimageFile = Application.StartupPath + @"\Picture" + AHV.PictureFile;
                }
                else
                {
                    // No valve box is attached yet, so the name is left blank. A box is chosen
                    // from the indoor unit's standard cooling capacity, with 1 passed as the
                    // second argument.
                    Name = "";
                    AHUvbData AHV = MyAppConfig.deviceDataManager.AHUvbs.GetSuitableVB(indoorTypeData.StdCoolingCapacity,1);
                    Model = AHV.Model;
                    IDUimageFile = Application.StartupPath + @"\Picture" + AHV.PictureFile;
                }
            }

            if (CurrentProjIDU.Room != null)
            {
                RoomName = CurrentProjIDU.Room.Name;
            }
            else
            {
                RoomName = "";
            }

            #endregion Check Indoorunit is defined or to be defined as a IDU 
            #region Calcaulte Required Control Type 
            
            ControllerModel = CurrentProjIDU.ControllerModel;

            string Picturefilename = "";
            bool IsWiredCtrl = false;


            // The controller picture comes from the wired catalog when the model is a wired
            // controller, otherwise from the wireless catalog.
            if (MyAppConfig.deviceDataManager.isWiredControllerByModel(ControllerModel))
            {
                WiredCtrlData wctrl = MyAppConfig.deviceDataManager.WiredCtrls.GetDataByModel(ControllerModel);
                Picturefilename = wctrl.PictureFile;

                IsWiredCtrl = true;
            }
            else
            {
                WirelessCtrlData WLctrl = MyAppConfig.deviceDataManager.WirelessCtrls.GetDataByModel(ControllerModel);
                Picturefilename = WLctrl.Picturefile;
                IsWiredCtrl = false;
            }


            ControllerImageFile = Application.StartupPath + @"\Picture" + Picturefilename;

            // A blank or null GroupCtrlModelID means no group controller, so the path is cleared.
            if (CurrentWiringNode.GroupCtrlModelID != null && CurrentWiringNode.GroupCtrlModelID.Trim().Length != 0)
            {
                WiredCtrlData gctrl = MyAppConfig.deviceDataManager.WiredCtrls[CurrentWiringNode.GroupCtrlModelID];
                // An unknown group controller ID leaves GroupControllerModel unset and the picture
                // path empty.
                if (gctrl != null)
                {
                    Picturefilename = gctrl.PictureFile;
                    GroupControllerModel = gctrl.Model;
                }
                else
                    Picturefilename = "";


                if (Picturefilename.Length > 0)
                {
                    GroupControllerImageFile = Application.StartupPath + @"\Picture" + Picturefilename;
                }
                else
                {
                    GroupControllerImageFile = "";
                }
            }
            else
            {
                this.GroupControllerImages = null;
                this.GroupControllerImageFile = "";
            }

            #endregion Calcaulte Required Control Type 

            #region draw indoor unit
            // The image is placed at (0, 20) with size 120 x 90. The rectangle r it reports
            // anchors every later label, box and interface point.
            IndoorUnit = new ImageUnit(0, 20, 120, 90, IDUimageFile);
            AddChild(IndoorUnit);

            Rectangle r = IndoorUnit.GetActualRect();

            Pen pen1 = new Pen(Color.LightBlue);
            Pen pen2 = new Pen(Color.Blue);
            // These four lines trace the image rectangle clockwise from the top-left corner, each
            // drawn with both pens.
            AddLine(r.X, r.Y, r.X + r.Width, r.Y, pen1, pen2);
            AddLine(r.X + r.Width, r.Y, r.X + r.Width, r.Y + r.Height, pen1, pen2);
            AddLine(r.X + r.Width, r.Y + r.Height, r.X, r.Y + r.Height, pen1, pen2);
            AddLine(r.X, r.Y + r.Height, r.X, r.Y, pen1, pen2);

            Font font = new Font("Arial", 9, FontStyle.Bold);
            
            SolidBrush brush1 = new SolidBrush(Color.SaddleBrown);
            // Name, room and model are stacked 13 pixels apart to the right of the image. The
            // model line is wider (120) to fit longer model strings.
            AddText(Name, font, brush1, r.X + r.Width + 2, r.Height / 2 + 4, 80, 13);

            SolidBrush brush2 = new SolidBrush(Color.DarkGreen);
            AddText(RoomName, font, brush2, r.X + r.Width + 2, r.Height / 2 + 4 + 13, 80, 13);

            SolidBrush brush3 = new SolidBrush(Color.Purple);
            AddText(Model, font, brush3, r.X + r.Width + 2, r.Height / 2 + 4 + 26, 120, 13);

            SolidBrush brush4 = new SolidBrush(Color.Purple);

            // A grouped unit that is not independently controlled draws no controller of its own.
            // ControllerImages stays null, so a click can never report type 32 for it.
            if (this.CurrentWiringNode.IsGroupCtrl == true && this.CurrentProjIDU.isIndependentCtrl==false)
            {
                this.ControllerImages = null;
            }
            else
            {
                if (IsWiredCtrl)
                {
                    // The wired controller sits 25 pixels below the unit, with its model label 75
                    // pixels below the unit's bottom edge.
                    ControllerImages = new ImageUnit((r.X + r.Width) / 2 - 25, r.Y + r.Height + 25, 50, 50, ControllerImageFile);
                    AddChild(ControllerImages);
                    AddText(ControllerModel, font, brush4, 20, r.Y + r.Height + 75, 80, 15);

                    if (CurrentProjIDU.IsWiredControl)
                    {
                        this.AddText(indoorTypeData.WiredConnectionString, font, Brushes.Blue, (r.X + r.Width) / 2 - 35, r.Y + r.Height);
                    }
                }
                else
                {
                    // When a receiver is named, a 20 x 20 receiver icon hangs on a 5-pixel line
                    // under the unit. The icon is loaded from Picture\Other\<receiver>.png.
                    if (indoorTypeData.WirelessReceiver.Trim().Length > 0)
                    {
                        this.AddLine((r.X + r.Width) / 2, r.Y + r.Height, (r.X + r.Width) / 2, r.Y + r.Height+5);

                        ControllerImages = new ImageUnit((r.X + r.Width) / 2-10, r.Y + r.Height+5, 20, 20, Application.StartupPath + @"\Picture\Other\" + indoorTypeData.WirelessReceiver + ".png");
                        AddChild(ControllerImages);
                        AddText(indoorTypeData.WirelessReceiver, new Font("Arial", 6, FontStyle.Bold), brush4, (r.X + r.Width) / 2 + 6, r.Y + r.Height+5, 50, 20);                        
                    }

                    // This reassignment leaves ControllerImages pointing at the wireless
                    // controller rather than the receiver icon, so only the controller is
                    // hit-tested. Both images stay added as children.
                    ControllerImages = new ImageUnit((r.X + r.Width) / 2 - 25, r.Y + r.Height + 50, 50, 50, ControllerImageFile);
                    AddChild(ControllerImages);
                    AddText(ControllerModel, font, brush4, 20, r.Y + r.Height + 100, 80, 15);
                }
            }


            // Only the first unit of a group draws the group controller and the master wiring
            // string. Later members draw the slave connecting string and keep no group controller
            // image.
            if (this.CurrentWiringNode.IsGroupCtrl == true && this.CurrentWiringNode.IsGroupFirst == true)
            {
                GroupControllerImages = new ImageUnit(r.X + r.Width - 25, 135, 50, 50, GroupControllerImageFile);
                AddChild(GroupControllerImages);
                AddText(GroupControllerModel, font, brush4, r.X + r.Width - 40, 185, 80, 15);

                AddText(indoorTypeData.WiredConnectionString, font, Brushes.DarkGreen, r.X + r.Width + 2, r.Y + r.Height-13);
            }
            else if (this.CurrentWiringNode.IsGroupCtrl == true && this.CurrentWiringNode.IsGroupFirst == false)
            {
                GroupControllerImages = null;
                AddText(indoorTypeData.WiredSlaveConnectingString, font, Brushes.DarkGreen, r.X + r.Width + 2, r.Y + r.Height-13);
            } 
            #endregion draw indoor unit
            #region draw power connection socket
            // The power socket label is placed at x = 62 and y = 20 + (90 - r.Height) / 2 - 15.
            // For example, a height of 90 gives y = 5.
            this.AddText(MyAppConfig.deviceDataManager.IndoorUnits[CurrentProjIDU.ModelID].PowerConnection,
                new Font("Arial", 9, FontStyle.Bold), new SolidBrush(Color.Red), 62, 20 + (90 - r.Height) / 2 - 15);
            #endregion draw power connection socket
            #region draw communication socket
            bool isRCseries = false;

            // Outdoor units whose series ID contains "RC" get the valve box wiring above the unit.
            if (MyAppConfig.deviceDataManager.OutdoorUnits[CurrentProjIDU.ConnectedODU.ModelID].SeriesID.Contains(@"RC"))
            {
                isRCseries = true;
            }
            CurrentGraph.isLeftToRight(this.CurrentWiringNode);
            bool hasPQ = false;

            int comStartX = r.X + 2;
            int comStartY = r.Y + r.Height;

            // For RC series units in the wiring graph's VB tree, the communication label moves
            // from below the unit to 15 pixels above it.
            if (isRCseries && CurrentGraph.isInVBtree(this.CurrentWiringNode))
            {
                comStartX = r.X + 6;
                comStartY = r.Y - 15;
            }


            Font comFont = new Font("Arial", 9, FontStyle.Bold);
            this.AddText(MyAppConfig.deviceDataManager.IndoorUnits[CurrentProjIDU.ModelID].ComConnectionString,
                comFont, Brushes.Black, comStartX, comStartY);

            // Only the first piping node of a VB tree draws the valve box name in a 44 x 15 box
            // above-left of the unit. The box is labelled "B,C" on its right and "P,Q" on its
            // left, and hasPQ moves the second interface point onto it.
            if (isRCseries)
            {
                PipingGraph graph = CurrentProjIDU.ConnectedODU.pipingGraph;
                if (graph != null && graph.isInVBtree(PN))
                {
                    if (graph.GetFirstNodeInVBtree(PN) == PN)
                    {
                        hasPQ = true;
                        this.AddText(graph.GetVB(PN).Name, new Font("Arial", 9, FontStyle.Bold),
                            Brushes.Black, r.X - 30, r.Y - 32);
                        Pen pq = new Pen(Brushes.DarkBlue, 2);

                        this.AddLine(r.X - 32, r.Y - 32, r.X + 12, r.Y - 32, pq, Pens.Black);
                        this.AddLine(r.X + 12, r.Y - 32, r.X + 12, r.Y - 17, pq, Pens.Black);
                        this.AddLine(r.X - 32, r.Y - 17, r.X + 12, r.Y - 17, pq, Pens.Black);
                        this.AddLine(r.X - 32, r.Y - 32, r.X - 32, r.Y - 17, pq, Pens.Black);

                        this.AddText(@"B,C", comFont, Brushes.Black, r.X + 13, r.Y - 29);
                        this.AddText(@"P,Q", comFont, Brushes.Black, r.X - 59, r.Y - 29);
                    }
                }
            }

            bool hasPQ2 = false;
            if (PN != null)
            {
                ypODU = CurrentProjIDU.ConnectedODU;
                // The "1,2,3,GND" terminal label is drawn only when the outdoor unit's piping is
                // OK and the node lies in a Sm subtree.
                if (ypODU.isPipingOK() == true)
                {
                    if (ypODU.pipingGraph.isInSmSubTree(PN) == true)
                    {
                        this.AddText(@"1,2,3,GND", comFont, Brushes.Black, r.X, r.Y + r.Height);
                    }
                }
            }
            // PN is non-null here only if the piping graph existed, so graph can be used directly.
            if (PN != null && PN.EasyMRVvbUnit!=null)
            {
                PipingGraph graph = CurrentProjIDU.ConnectedODU.pipingGraph;
                // The first node of a Sm subtree whose parent has several children shows the
                // parent's EasyMRV unit, and PN is replaced for the rest of the block.
                if (graph.isFirstInSmSubTree(PN) && PN.Parent != null && PN.Parent.Child.Count > 1)
                {
                    PN = PN.Parent;
                }

                hasPQ2 = true;

                // Name and model are written in a 57 x 22 box at the unit's lower left, with "P,Q"
                // to the box's left.
                this.AddText(PN.EasyMRVvbUnit.Name, 
                    new Font("Arial", 8, FontStyle.Bold),
                    Brushes.Black, r.X - 58, r.Y + r.Height-23);
                this.AddText(PN.EasyMRVvbUnit.Model,
                    new Font("Arial", 8, FontStyle.Bold),
                            Brushes.Black, r.X - 58, r.Y + r.Height-12);
                Pen pq = new Pen(Brushes.DarkBlue, 2);

                this.AddLine(r.X - 60, r.Y + r.Height-22, r.X - 3, r.Y + r.Height-22, pq, Pens.Black);
                this.AddLine(r.X -3, r.Y + r.Height-22, r.X -3, r.Y + r.Height, pq, Pens.Black);
                this.AddLine(r.X -3, r.Y + r.Height, r.X - 60, r.Y + r.Height, pq, Pens.Black);
                this.AddLine(r.X - 60, r.Y + r.Height, r.X - 60, r.Y + r.Height-22, pq, Pens.Black);

                this.AddText(@"P,Q", comFont, Brushes.Black, r.X - 86, r.Y + r.Height-13);
            }
            #endregion draw communication socket
            #region Add Interface Point
            // Every construction adds exactly 13 interface points in the same order, so each
            // point's place in the sequence does not depend on which branches ran. The first point
            // sits on top of the EasyMRV box when that box exists, otherwise at the top centre of
            // the unit.
            if (hasPQ2) {
                AddInterfacePoint(r.X - 25, r.Y + r.Height - 22);
            }
            else {
                AddInterfacePoint((r.X + r.Width) / 2, r.Y);
            }

            // The second point sits at the bottom of the PQ box when it exists, otherwise at the
            // EasyMRV "P,Q" side, otherwise at the unit's bottom-left corner.
            if (hasPQ)
            {
                AddInterfacePoint(r.X - 15, r.Y - 17);
            }
            else
            {
                if (hasPQ2) {
                    AddInterfacePoint(r.X - 37, r.Y + r.Height);
                }
                else
                {
                    AddInterfacePoint(r.X, r.Y + r.Height);
                }
            }

            // The third point drops 25 pixels to the receiver icon's bottom when a wireless unit
            // has a receiver.
            if (IsWiredCtrl || indoorTypeData.WirelessReceiver.Trim().Length==0)
            {
                AddInterfacePoint((r.X + r.Width) / 2, r.Y + r.Height);
            }
            else
                AddInterfacePoint((r.X + r.Width) / 2, r.Y + r.Height +25);

            AddInterfacePoint(r.X + r.Width, r.Y + r.Height);

            // The fifth point is the controller image's top edge: 25 pixels below the unit when
            // wired, 50 when wireless.
            if (IsWiredCtrl)
            {
                AddInterfacePoint((r.X + r.Width) / 2, r.Y + r.Height + 25);
            }
            else
                AddInterfacePoint((r.X + r.Width) / 2, r.Y + r.Height+50);

            AddInterfacePoint(r.X + r.Width, r.Y + r.Height +25);

            // The remaining seven points are fixed offsets from the unit rectangle, added
            // whichever boxes were drawn.
            AddInterfacePoint(r.X, r.Y);
            AddInterfacePoint(r.X, r.Y - 17);//for IDPQ connection
            AddInterfacePoint(r.X - 13, r.Y - 32);
            AddInterfacePoint(r.X - 30, r.Y + r.Height);
            AddInterfacePoint(r.X - 20, r.Y + r.Height);
            AddInterfacePoint(r.X - 10, r.Y + r.Height);
            AddInterfacePoint(r.X, r.Y + r.Height);
            #endregion Add Interface Point
        }


        public override void DrawMe(Graphics g)
        {
            if (this.Selected)
            {
                // The grey background is 200 x 130 scaled from the actual start, wide enough to
                // cover the image and the labels to its right.
                Rectangle r = new Rectangle(this.ActualStartX, this.ActualStartY,
                    (int)(200 * this.Scale), (int)(130 * this.Scale));
                g.FillRectangle(Brushes.LightGray, r);

                // Selected is cleared only while the base class draws, so the children render with
                // the unselected state on top of the grey fill, and is restored afterwards.
                this.SetSelected(false);
                base.DrawMe(g);
                this.SetSelected(true);
            }
            else
            {
                base.DrawMe(g);
            }
        }

        public override ClickResult IsClickedMe(int x, int y)
        {
            // Hits are tested in order: unit image (type 31 with the IDU ID), controller (type 32
            // with its model), then group controller (type 40 with its model). A miss returns a
            // default ClickResult.
            ClickResult cr = new ClickResult();
            if (IndoorUnit.IsClickedMe(x, y).ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = CurrentProjIDU.ID;
                cr.ComponentsType = 31;
            }
            else if (ControllerImages != null && ControllerImages.IsClickedMe(x, y).ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = ControllerModel;
                cr.ComponentsType = 32;
            }
            else if (GroupControllerImages != null && GroupControllerImages.IsClickedMe(x, y).ItsMe)
            {
                cr.ItsMe = true;
                cr.ID = GroupControllerModel;
                cr.ComponentsType = 40;
            }


            return cr;
        }

    }
}
