/*
 * Builds and edits the wiring diagram for one outdoor unit and its indoor units. It lays the
 * outdoor sub-units and indoor units out on a grid and routes the communication, power and
 * controller cables between them. It paints the result to a bitmap or a DXF and turns mouse input
 * into selection, reordering, group control and cable-length entry. Reset and the Init methods
 * rebuild the node lists from the project data. DrawWiringImage then runs LocationCompute to place
 * nodes and CableSet to route cables from those positions, so layout must come before routing.
 * Lengths typed into dialogs are kept in fields, pushed into the cable objects on each redraw,
 * reported by the Statistic methods, and saved by Write and Read in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace SelectionCode
{
    /// <summary>
    /// Drawing and event handling share the same state. LocateWiringNode tests clicks against the
    /// positions that LocationCompute set for the last drawn image, so hit testing always matches
    /// what is on screen only after a redraw.
    /// </summary>
    public class WiringGraph
    {


        /// <summary>
        /// Title block drawn at the top left. Its interface point 0 anchors the vertical trunk of
        /// the indoor power cable in CableSet.
        /// </summary>
        private WiringTitle Title;

        /// <summary>
        /// One entry per outdoor sub-unit, or a single entry when the outdoor model has no
        /// sub-units. Its indexes line up with PowerCableLenOfSubUnits and CableSelectedODUpower,
        /// which DrawWiringImage reads with the same index.
        /// </summary>
        private List<WiringODU> OutdoorList;
        /// <summary>
        /// Communication cable between the sub-units. Its length starts at -999999, which
        /// StatisticComCable treats as "no length entered" and skips.
        /// </summary>
        private CableUnit ComCableInSubUnits;
        private double CableLenInSubUnits;

        /// <summary>
        /// Communication cable that runs from the first outdoor unit down through the indoor units.
        /// Its length uses the same -999999 unset value.
        /// </summary>
        private CableUnit ComCableWithIndoorAndOutdoor;
        private double CableLenInIDUsAndODU;

        /// <summary>
        /// Shared power cable feeding the indoor units. It hangs from the title block, and its
        /// length is entered through the dialog for click type 36.
        /// </summary>
        private CableUnit IndoorPowerCable;
        private double PowerCableLenOfIDUs;

        /// <summary>
        /// Highlight flags that are raised while a cable-length dialog is open and cleared after it
        /// closes. Each one is copied into its cable by SetSelected on the next draw.
        /// </summary>
        private bool CableSelectedInSubUnit;
        private bool CableSelectedInIDUsAndODU;
        private bool CableSelectedIDUpower;
        private List<bool> CableSelectedODUpower = new List<bool>();


        /// <summary>
        /// Entered power-cable length for each outdoor entry, in OutdoorList order. A value of
        /// -999999 means nothing has been entered, and StatisticODUpower skips that entry.
        /// </summary>
        private List<double> PowerCableLenOfSubUnits;

        private MyProject CurrentProject;

        public ProjectODUsData CurrentOutdoor;

        /// <summary>
        /// Display order of the indoor units. Position i maps to a row and a column in
        /// LocationCompute, and dragging units changes this order through MoveIndoor.
        /// </summary>
        public List<WiringNode> IndoorList;

        /// <summary>
        /// Number of indoor units per row. Reset replaces values below 2 with 4, but Read and
        /// MyCopy assign whatever value they are given.
        /// </summary>
        public int RowWidth;

        /// <summary>
        /// Multiplies the bitmap size and is handed to every drawn element. Layout coordinates
        /// themselves stay unscaled.
        /// </summary>
        public double Scale;
        /// <summary>
        /// True only from construction until the end of the first Reset.
        /// </summary>
        public bool ResetFlag;

        /// <summary>
        /// Unscaled drawing extents computed by LocationCompute. DrawWiringImage adds a 200-unit
        /// margin to each before scaling.
        /// </summary>
        private int Width;
        private int Height;

        /// <summary>
        /// Group numbers appended by GroupControl, and emptied by Reset.
        /// </summary>
        private List<int> GroupCtrlHistory;

        /// <summary>
        /// CurrentOutdoor must be set before Reset runs, because Reset looks the outdoor model up
        /// in the device catalog.
        /// </summary>
        public WiringGraph(MyProject proj, ProjectODUsData outd)
        {
            CurrentProject = proj;
            CurrentOutdoor = outd;

            ResetFlag = true;
            Reset();

        }


        /// <summary>
        /// Rebuilds both node lists and clears all drag and selection state. Scale and RowWidth get
        /// defaults only when they are out of range, so values already set survive a reset. Every
        /// cable length goes back to -999999, so all entered lengths are lost.
        /// </summary>
        public void Reset()
        {
            if (Scale <= 0) Scale = 1.0;
            if (RowWidth < 2) RowWidth = 4;


            // InitOutdoorList replaces CableSelectedODUpower with a new list, so the flags must be
            // rebuilt after it, as the loop below does.
            InitOutdoorList();

            InitIndoorList();

            StartNode = null;
            EndNode = null;

            lastClickDownX = -1;
            lastCkickDownY = -1;
            IsDraging = false;
            lastNodePassBy = null;

            CableSelectedODUpower.Clear();
            // Sizes the flag list from the catalog model's SubUnitsIDs. A model without sub-units
            // still gets one flag, so index 0 exists for its single outdoor entry.
            for (int i = 0; i < MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SubUnitsIDs.Count; i++) CableSelectedODUpower.Add(false);
            if (CableSelectedODUpower.Count == 0) CableSelectedODUpower.Add(false);

            CableSelectedIDUpower = false;
            CableSelectedInIDUsAndODU = false;
            CableSelectedInSubUnit = false;

            GroupCtrlHistory = new List<int>();

            ResetFlag = false;

            GC.Collect();


        }

        /// <summary>
        /// Recreates OutdoorList and resets the sub-unit communication length and every power
        /// length to -999999. A model with no sub-units becomes one entry for the model itself.
        /// Otherwise there is one entry per id in CurrentOutdoor.SubUnitsIDs, each looked up in the
        /// device catalog. Each WiringODU gets the starting length here, and DrawWiringImage
        /// overwrites it from PowerCableLenOfSubUnits before every draw.
        /// </summary>
        private void InitOutdoorList()
        {

            OutdoorList = new List<WiringODU>();

            ComCableInSubUnits = new CableUnit();
            CableLenInSubUnits = -999999;

            CableSelectedODUpower = new List<bool>();



            PowerCableLenOfSubUnits = new List<double>();


            Title = new WiringTitle(CurrentOutdoor);

            OutdoorUnitData od = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID];
            WiringODU ToAddOD = null;
            // The branch tests the catalog model's sub-unit list, while the loop below walks
            // CurrentOutdoor.SubUnitsIDs.
            if (od.SubUnitsIDs.Count == 0)
            {
                PowerCableLenOfSubUnits.Add(-999999);
                CableSelectedODUpower.Add(false);
                ToAddOD = new WiringODU(od, PowerCableLenOfSubUnits[0]);
                OutdoorList.Add(ToAddOD);

            }
            else
            {

                for (int i = 0; i < CurrentOutdoor.SubUnitsIDs.Count; i++)
                {
                    PowerCableLenOfSubUnits.Add(-999999);
                    CableSelectedODUpower.Add(false);
                    ToAddOD = new WiringODU(MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.SubUnitsIDs[i]], PowerCableLenOfSubUnits[i]);
                    OutdoorList.Add(ToAddOD);
                }
            }

        }

        /// <summary>
        /// Fills IndoorList from the outdoor unit's post-order list in two passes: units whose
        /// catalog model is 3-phase first, then all others. Order within each pass is kept. For
        /// example, a post-order of A (1-phase), B (3-phase), C (1-phase) yields B, A, C.
        /// </summary>
        private void InitIndoorList()
        {
            IndoorList = new List<WiringNode>();

            ComCableWithIndoorAndOutdoor = new CableUnit();
            CableLenInIDUsAndODU = -999999;


            IndoorPowerCable = new CableUnit();
            PowerCableLenOfIDUs = -999999;


            ProjectIDUsData idu = null;
            WiringNode ToAddIDU = null;

            // Null entries are skipped in both passes.
            List<ProjectIDUsData> tempList = CurrentOutdoor.GetPostOrderIndoorList();

            for (int i = 0; i < tempList.Count; i++)
            {
                idu = tempList[i];
                if (idu == null) continue;
                if (!MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[idu.ModelID].is3Phase) continue;

                ToAddIDU = new WiringNode(CurrentProject, idu, this);
                IndoorList.Add(ToAddIDU);
            }
            for (int i = 0; i < tempList.Count; i++)
            {
                idu = tempList[i];
                if (idu == null) continue;
                if (MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[idu.ModelID].is3Phase) continue;
                ToAddIDU = new WiringNode(CurrentProject, idu, this);
                IndoorList.Add(ToAddIDU);
            }


            CableLenInIDUsAndODU = -999999;
            PowerCableLenOfIDUs = -999999;


        }



        /// <summary>
        /// Reports whether OutdoorList no longer matches the configured sub-units. An empty list
        /// counts as changed. A unit with no sub-units returns false, because DrawWiringImage
        /// checks the model name separately. Otherwise the count must match and each ModelID must
        /// match at the same position. For example, ids [X, Y] against entries [Y, X] return true.
        /// </summary>
        private bool isOutdoorUnitComninationChanged()
        {
            if (OutdoorList == null || OutdoorList.Count == 0) return true;

            if (CurrentOutdoor.SubUnitsIDs.Count == 0) return false;

            if (OutdoorList.Count != CurrentOutdoor.SubUnitsIDs.Count) return true;

            for (int i = 0; i < OutdoorList.Count; i++)
            {
                if (OutdoorList[i].data.ModelID != CurrentOutdoor.SubUnitsIDs[i]) return true;
            }

            return false;


        }


        /// <summary>
        /// Renders the full diagram. Layout runs first, then the title, outdoor units and indoor
        /// units are painted, CableSet recomputes every cable path, and the cables are painted on
        /// top. The bitmap is (Width + 200) × Scale by (Height + 200) × Scale; with Width 1210 and
        /// Scale 1.5 it is 2115 pixels wide. The caller receives the bitmap, and ShowWiringImage
        /// disposes the previous one.
        /// </summary>
        public Bitmap DrawWiringImage()
        {
            // The outdoor list is rebuilt only when the model name or the sub-unit combination
            // changed. Otherwise the entered sub-unit power lengths are kept.
            if (Title.Model != CurrentOutdoor.Model || isOutdoorUnitComninationChanged())
            {
                InitOutdoorList();
            }


            LocationCompute();

            Bitmap wiringImage = new Bitmap((int)((Width + 200) * Scale), (int)((Height + 200) * Scale));
            GC.Collect();


            Graphics g = Graphics.FromImage(wiringImage);



            g.Clear(Color.White);


            Title.DrawMe(g);

            // Stored lengths and highlight flags are pushed into each outdoor power cable before
            // drawing, so edits from the length dialog appear on the next image.
            for (int i = 0; i < OutdoorList.Count; i++)
            {
                OutdoorList[i].PowerCableUnit.Length = PowerCableLenOfSubUnits[i];
                OutdoorList[i].PowerCableUnit.SetSelected(CableSelectedODUpower[i]);
                OutdoorList[i].DrawMe(g);
            }




            foreach (WiringNode node in IndoorList)
            {
                node.DrawMe(g);
            }




            // Routing runs after the units are painted, so cable lines are drawn over them and use
            // interface points from the layout LocationCompute just set.
            CableSet();


            IndoorPowerCable.Scale = Scale;
            IndoorPowerCable.Length = PowerCableLenOfIDUs;
            IndoorPowerCable.SetSelected(CableSelectedIDUpower);
            IndoorPowerCable.DrawMe(g);

            // The sub-unit communication cable is painted only for more than one sub-unit,
            // although CableSet builds its lines whenever there is at least one.
            if (MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SubUnitsIDs.Count > 1)
            {
                ComCableInSubUnits.Length = CableLenInSubUnits;
                ComCableInSubUnits.SetSelected(CableSelectedInSubUnit);
                ComCableInSubUnits.DrawMe(g);
            }

            ComCableWithIndoorAndOutdoor.Length = CableLenInIDUsAndODU;
            ComCableWithIndoorAndOutdoor.SetSelected(CableSelectedInIDUsAndODU);
            ComCableWithIndoorAndOutdoor.DrawMe(g);




            // CableSet sets ControllingCable or GroupControllingCable to null when a unit has no
            // cable of that kind, so only existing cables are painted, each with its node's own
            // length and highlight flag.
            for (int i = 0; i < IndoorList.Count; i++)
            {
                if (IndoorList[i].ControllingCable != null)
                {

                    IndoorList[i].ControllingCable.Length = IndoorList[i].WiredCableLen;
                    IndoorList[i].ControllingCable.SetSelected(IndoorList[i].WiredCableSelected);
                    IndoorList[i].ControllingCable.DrawMe(g);
                }
                if (IndoorList[i].GroupControllingCable != null)
                {
                    IndoorList[i].GroupControllingCable.Length = IndoorList[i].GroupCtrlCableLen;
                    IndoorList[i].GroupControllingCable.SetSelected(IndoorList[i].GroupCtrlCableSelected);
                    IndoorList[i].GroupControllingCable.DrawMe(g);
                }
            }


            GC.Collect();
            return wiringImage;
        }


        /// <summary>
        /// Writes the title, outdoor and indoor units and the three shared cables to a DXF. No
        /// layout or routing runs here, so the output reuses positions and lines from the most
        /// recent DrawWiringImage.
        /// </summary>
        public void DrawWiringDXF(MyCommonTools.MyDXF dxf)
        {

            Title.DrawMeDXF(dxf);

            foreach (WiringODU node in OutdoorList)
            {
                node.DrawMeDXF(dxf);
            }

            foreach (WiringNode node in IndoorList)
            {
                node.DrawMeDXF(dxf);
            }

            IndoorPowerCable.DrawMeDXF(dxf);

            ComCableInSubUnits.DrawMeDXF(dxf);
            ComCableWithIndoorAndOutdoor.DrawMeDXF(dxf);

        }



        /// <summary>
        /// Assigns positions on an unscaled grid. The title sits at (10, 20). Outdoor units start
        /// at x = 310 and are 300 apart along y = 20. Indoor rows start at y = 320 and are 300
        /// apart, with columns 300 apart (col * 200 / 2 * 3). Even rows run left to right and odd
        /// rows run right to left. Width and Height grow to cover every element plus its size.
        /// </summary>
        private void LocationCompute()
        {
            int tpx = 10;
            int tpy = 20;

            this.Title.SetStartXY(tpx, tpy);
            this.Title.Scale = Scale;
            int odw = 300;
            int odx = tpx + odw;
            int ody = tpy;
            Width = odx;
            // The starting height is 20 + 300 - 100 = 220, the bottom of the outdoor row.
            Height = ody + odw - 100;


            WiringODU od = null;
            for (int i = 0; i < OutdoorList.Count; i++)
            {
                od = OutdoorList[i];
                int x = odx + i * odw;

                od.SetStartXY(x, ody);
                od.Scale = Scale;
                if (x + odw > Width)
                {
                    Width = x + odw;
                }
            }


            int idw = 200;
            int idx = odx;
            // 20 + 300 - 100 + 100 = 320, one row pitch below the outdoor units.
            int idy = ody + odw - 100 + 100;


            for (int i = 0; i < IndoorList.Count; i++)
            {
                // Alternating rows form a snake. With RowWidth 4, index 5 falls in row 1 (odd), so
                // its column 1 is mirrored to 4 - 1 - 1 = 2, giving X = 310 + 600 = 910 and Y =
                // 320 + 300 = 620.
                int row = i / RowWidth;
                int col;
                if (row % 2 == 0) col = i - row * RowWidth;
                else { col = i - row * RowWidth; col = RowWidth - col - 1; }

                IndoorList[i].X = idx + col * 200 / 2 * 3;
                IndoorList[i].Y = idy + row * 300;

                IndoorList[i].Scale = Scale;
                // A 200-unit box is assumed for each indoor unit when extending both Width and
                // Height.
                if (IndoorList[i].X + idw > Width)
                {
                    Width = IndoorList[i].X + idw;
                }
                if (IndoorList[i].Y + idw > Height)
                {
                    Height = IndoorList[i].Y + idw;
                }
            }
        }



        /// <summary>
        /// Rebuilds the lines of every cable from the current interface points. It routes the
        /// sub-unit bus, the communication snake through the indoor units (with branch routing for
        /// -RC series VB trees and for SuperMatch subtrees), the indoor power trunk and its drops,
        /// and each controller cable. Index 0 of OutdoorList, IndoorList and the outdoor's indoor
        /// list is read, so each must be non-empty. Label models are recomputed from the catalog on
        /// every pass.
        /// </summary>
        private void CableSet()
        {
            List<ProjectIDUsData> lst = CurrentOutdoor.GetIndoorList();
            Pen PBlue = new Pen(Color.Blue, 2.0f);
            Pen PBlack = new Pen(Color.Black, 2.0f);
            Pen PBrown = new Pen(Color.Brown, 2.0f);

            OutdoorUnitData od = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID];

            if (od.SubUnitsIDs.Count > 0)
            {
                // Each sub-unit gets a 100-unit drop from its interface point 1. A horizontal bus
                // then joins the bottom of the first drop to the bottom of the last, using the min
                // and max points recorded below.
                ComCableInSubUnits.ClearLines();
                int minx = 0;
                int miny = 0;
                int maxx = 0;
                int maxy = 0;
                for (int i = 0; i < od.SubUnitsIDs.Count; i++)
                {

                    List<Point> ODUInterface = OutdoorList[i].GetInterfaceXY();
                    ComCableInSubUnits.AddLine(
                               ODUInterface[1].X, ODUInterface[1].Y,
                              ODUInterface[1].X, ODUInterface[1].Y + 100,
                               PBlue, PBlack);
                    ComCableInSubUnits.AddText(od.SubUnitsComCable, new Font("Arial", 9, FontStyle.Bold), new SolidBrush(Color.Blue), ODUInterface[1].X + 2, ODUInterface[1].Y + 2);
                    if (i == 0)
                    {
                        minx = ODUInterface[1].X;
                        miny = ODUInterface[1].Y + 100;
                    }
                    else if (i == od.SubUnitsIDs.Count - 1)
                    {
                        maxx = ODUInterface[1].X;
                        maxy = ODUInterface[1].Y + 100;
                    }
                }
                ComCableInSubUnits.AddLine(minx, miny, maxx, maxy, PBlue, PBlack);

                // The label model is chosen by GetSuitableCable from the outdoor's ComCable series
                // and the current length. It is reassigned on every routing pass.
                ComCableInSubUnits.ID = MyCommonTools.MyAppConfig.deviceDataManager.CommunicationCables.GetSuitableCable(od.ComCable, CableLenInSubUnits).CableModel;
                ComCableInSubUnits.SetStrXY(minx + 2, miny + 2);
                ComCableInSubUnits.SetBrushAndFont(new Font("Arial", 9), Color.Black, Color.DarkRed);
                ComCableInSubUnits.Scale = Scale;
                ComCableInSubUnits.Length = CableLenInSubUnits;

            }

            // Fresh pens are created for the indoor-outdoor communication cable.
            PBlue = new Pen(Color.Blue, 2.0f);
            PBlack = new Pen(Color.Black, 2.0f);
            ComCableWithIndoorAndOutdoor.ClearLines();
            ComCableWithIndoorAndOutdoor.SetBrushAndFont(new Font("Arial", 9), Color.Black, Color.DarkRed);

            List<Point> ODUPoints = OutdoorList[0].GetInterfaceXY();

            int ly0 = 20;
            // x0 and x2 are the left and right rails where the snake turns between rows. x0 is 330
            // left of outdoor interface point 0, and x2 = x0 + 300 × RowWidth + 76. With RowWidth
            // 4, x2 lies 1276 right of x0.
            int x0 = ODUPoints[0].X - 330;
            int x2 = x0 + 300 * RowWidth + 66 + 10;
            int y0 = 20;
            int ydoteach = 300;


            // Leader route: 100 down from the outdoor interface point, 330 left to the rail x0,
            // then one 300-unit row pitch down. The main snake starts at the bottom of this path.
            ComCableWithIndoorAndOutdoor.AddLine(
                  ODUPoints[0].X, ODUPoints[0].Y,
                  ODUPoints[0].X, ODUPoints[0].Y + 100,
                  PBlue, PBlack);


            ComCableWithIndoorAndOutdoor.AddLine(ODUPoints[0].X, ODUPoints[0].Y + 100, ODUPoints[0].X - 330, ODUPoints[0].Y + 100, PBlue, PBlack);

            List<Point> TIDIInterface = IndoorList[0].wiringIDU.GetInterfaceXY();

            ComCableWithIndoorAndOutdoor.AddLine(x0, ODUPoints[0].Y + 100, x0, ODUPoints[0].Y + 100 + ydoteach, PBlue, PBlack);

            ComCableWithIndoorAndOutdoor.SetStartXY(0, 0);
            // The cable model comes from the communication-cable series of the first unit in
            // GetIndoorList, which need not be IndoorList[0].
            ComCableWithIndoorAndOutdoor.ID = MyCommonTools.MyAppConfig.deviceDataManager.CommunicationCables.GetSuitableCable(MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[lst[0].ModelID].CommunicationCable, CableLenInIDUsAndODU).CableModel;
            ComCableWithIndoorAndOutdoor.Scale = Scale;
            ComCableWithIndoorAndOutdoor.SetStrXY(ODUPoints[0].X - 330 + 3, ODUPoints[0].Y + 102);
            ComCableWithIndoorAndOutdoor.Length = CableLenInIDUsAndODU;
            ComCableWithIndoorAndOutdoor.AddText(od.ComCableString, new Font("Arial", 9, FontStyle.Bold), new SolidBrush(Color.Black), ODUPoints[0].X - 45, ODUPoints[0].Y + 100 - 15);


            List<Point> pointsx = null;

            NewSnakeLine curSnake = null;
            NewSnakeLine vbSnake = null;

            pointsx = new List<Point>();

            int group = 1;
            PipingNode curNode = null;
            PipingNode otherNode = null;

            List<Point> ptx = null;


            // Collects into pointsx the interface point 1 of each unit that the main communication
            // snake visits. When piping is valid, units after the first in an -RC VB tree or a
            // SuperMatch subtree are skipped, because they are wired from their first unit. Index
            // 0 is never skipped.
            for (int i = 0; i < IndoorList.Count; i++)
            {

                curNode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, IndoorList[i].curIDU);

                if (i > 0
                    && CurrentOutdoor.isPipingOK()
                    &&
                     ((MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SeriesID.Contains("-RC")
                     && CurrentOutdoor.pipingGraph.isInVBtree(curNode) && !CurrentOutdoor.pipingGraph.isFirstInVBtree(curNode))
                      ||
                     (CurrentOutdoor.pipingGraph.isInSmSubTree(curNode) && !CurrentOutdoor.pipingGraph.isFirstInSmSubTree(curNode))))
                {
                    continue;
                }

                pointsx.Add(IndoorList[i].wiringIDU.GetInterfaceXY()[1]);




                // In the -RC series, the first unit of a VB tree is joined between its points 6
                // and 7. If its piping node has no VBunit, it also gets its own side snake to the
                // units that follow it in the same VB tree.
                if (MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SeriesID.Contains("-RC"))
                {


                    if (CurrentOutdoor.pipingGraph.isInVBtree(curNode)
                        && CurrentOutdoor.pipingGraph.GetFirstNodeInVBtree(curNode) == curNode)
                    {

                        Point p1 = IndoorList[i].wiringIDU.GetInterfaceXY()[6];
                        Point p2 = IndoorList[i].wiringIDU.GetInterfaceXY()[7];
                        ComCableWithIndoorAndOutdoor.AddLine(p1.X, p1.Y, p2.X, p2.Y, PBlue, PBlack);



                        if (curNode.VBunit == null)
                        {

                            // Row parity gives the snake direction, matching the alternating rows
                            // in LocationCompute.
                            bool L2R = ((i / RowWidth) % 2 == 0) ? true : false;

                            int silen = 5;
                            int siheight = 14;

                            int lx = x0 + 10;
                            int ry = x2 - 10;


                            // A short diagonal stub leaves point 6: 5 units toward the row's
                            // direction and 14 units up. The side snake starts from the stub's
                            // end.
                            int fx;
                            int fy;
                            if (L2R)
                            {
                                fx = p1.X + silen;
                                fy = p1.Y - siheight;
                            }
                            else
                            {
                                fx = p1.X - silen;
                                fy = p1.Y - siheight;
                            }
                            ComCableWithIndoorAndOutdoor.AddLine(p1.X, p1.Y, fx, fy);



                            // Only the units right after this one that share its first VB node are
                            // gathered. The scan stops at the first unit that does not, so members
                            // must be contiguous in IndoorList to be included.
                            List<Point> ptxx = new List<Point>();
                            for (int j = i + 1; j < IndoorList.Count; j++)
                            {
                                otherNode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, IndoorList[j].curIDU);
                                if (CurrentOutdoor.pipingGraph.isInVBtree(otherNode)
                                    && CurrentOutdoor.pipingGraph.GetFirstNodeInVBtree(otherNode) == curNode)
                                {
                                    ptxx.Add(IndoorList[j].wiringIDU.GetInterfaceXY()[6]);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            vbSnake = new NewSnakeLine(ComCableWithIndoorAndOutdoor, PBlue, PBlack);
                            // The side snake turns on rails inset 10 from the main rails, so it
                            // runs inside the main cable.
                            vbSnake.SetSnakeData(ptxx, new Point(fx, fy), lx, ry, ydoteach, L2R, false,
                                siheight, silen
                                );
                            vbSnake.AddLines();
                        }

                    }
                    else
                    {
                        // Absorbs the following units into pointsx while piping is invalid or
                        // neither unit is in a VB tree. At the first unit that breaks this, i
                        // becomes j - 1 so the outer loop's i++ resumes at j. Reaching the end
                        // sets i to the last index, which ends the outer loop.
                        for (int j = i + 1; j < IndoorList.Count; j++)
                        {
                            otherNode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, IndoorList[j].curIDU);
                            if (!CurrentOutdoor.isPipingOK()
                                  || (!CurrentOutdoor.pipingGraph.isInVBtree(curNode) && !CurrentOutdoor.pipingGraph.isInVBtree(otherNode)))
                            {
                                pointsx.Add(IndoorList[j].wiringIDU.GetInterfaceXY()[1]);
                                group++;
                                if (j == IndoorList.Count - 1)
                                {
                                    i = j;
                                }
                            }
                            else
                            {
                                i = j - 1;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Outside the -RC series, the first unit of a SuperMatch subtree gets a brown
                    // link: 20 down from point 11, across to point 12's X, then back up to point
                    // 12. It is labelled "A" when its parent piping node has more than one child.
                    if (CurrentOutdoor.pipingGraph.isFirstInSmSubTree(curNode))
                    {
                        ptx = IndoorList[i].wiringIDU.GetInterfaceXY();


                        int silen = 20;


                        ComCableWithIndoorAndOutdoor.AddLine(ptx[11].X, ptx[11].Y, ptx[11].X, ptx[11].Y + silen, PBrown, PBlack);
                        ComCableWithIndoorAndOutdoor.AddLine(ptx[11].X, ptx[11].Y + silen, ptx[12].X, ptx[11].Y + silen, PBrown, PBlack);
                        if (curNode.Parent != null && curNode.Parent.Child.Count > 1)
                        {
                            ComCableWithIndoorAndOutdoor.AddText("A", new Font("Arial", 8), Brushes.DarkRed, ptx[11].X + 2, ptx[11].Y + silen + 1);
                        }

                        ComCableWithIndoorAndOutdoor.AddLine(ptx[12].X, ptx[11].Y + silen, ptx[12].X, ptx[12].Y, PBrown, PBlack);



                        // When the next unit is in a SuperMatch subtree and has no EasyMRVvbUnit,
                        // it is linked from point 10 by a snake ending at its point 12 and
                        // labelled "B".
                        PipingNode nextNode = null;
                        if (i + 1 < IndoorList.Count)
                            nextNode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, IndoorList[i + 1].curIDU);

                        if (nextNode != null && CurrentOutdoor.pipingGraph.isInSmSubTree(nextNode) && nextNode.EasyMRVvbUnit == null)
                        {
                            List<Point> ptx2 = IndoorList[i + 1].wiringIDU.GetInterfaceXY();

                            // Both ends drop 116 below their points. Drops that differ by less
                            // than 50 (but not 0) are set to the larger one. The remaining
                            // difference is then snapped to a multiple of the 300 row pitch. For
                            // example, heights 500 and 760 differ by 260; 260 ≥ 150 rounds up by
                            // 40, giving 800. A difference of -120 leaves a remainder of -120, so
                            // siheight2 is raised by 120 and the heights meet.
                            silen = 116;
                            int siheight1 = ptx[10].Y + silen;
                            int siheight2 = ptx2[12].Y + silen;
                            int siyh = siheight2 - siheight1;
                            if (siyh != 0 && Math.Abs(siyh) < 50)
                            {
                                if (siheight1 > siheight2)
                                    siheight2 = siheight1;
                                else
                                    siheight1 = siheight2;
                            }

                            int sih = (siheight2 - siheight1) % ydoteach;
                            if (sih != 0)
                            {
                                if (sih >= ydoteach / 2)
                                    siheight2 += ydoteach - (siheight2 - siheight1) % ydoteach;
                                else
                                    siheight2 -= (siheight2 - siheight1) % ydoteach;
                            }


                            ComCableWithIndoorAndOutdoor.AddLine(ptx[10].X, ptx[10].Y, ptx[10].X, siheight1, PBrown, PBlack);

                            bool L2R = ((i / RowWidth) % 2 == 0) ? true : false;
                            // The rails are inset 14 here and 18 for link "C", so the parallel
                            // runs do not overlap each other or the main snake.
                            int l = x0 + 14;
                            int r = x2 - 14;

                            SnakePure snakex = new SnakePure(ComCableWithIndoorAndOutdoor, PBrown, PBlack);
                            snakex.SetSnakeData(new Point(ptx[10].X, siheight1), new Point(ptx2[12].X, siheight2), L2R,
                                l, r, ydoteach);
                            snakex.AddLines();
                            ComCableWithIndoorAndOutdoor.AddLine(ptx2[12].X, siheight2, ptx2[12].X, ptx2[12].Y, PBrown, PBlack);

                            ComCableWithIndoorAndOutdoor.AddText("B", new Font("Arial", 8), Brushes.DarkRed,
                                ptx2[12].X + 1, (ptx2[12].Y + siheight2) / 2);
                        }

                        // The unit two places on is linked from point 9 (drop 128) and labelled
                        // "C". This happens only when it is in a SuperMatch subtree without an
                        // EasyMRVvbUnit and the next unit is not itself the first of a subtree.
                        PipingNode nextnextNode = null;
                        if (i + 2 < IndoorList.Count)
                            nextnextNode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, IndoorList[i + 2].curIDU);



                        if (nextnextNode != null && CurrentOutdoor.pipingGraph.isInSmSubTree(nextnextNode) && nextnextNode.EasyMRVvbUnit == null
                            && !CurrentOutdoor.pipingGraph.isFirstInSmSubTree(nextNode))
                        {
                            List<Point> ptx3 = IndoorList[i + 2].wiringIDU.GetInterfaceXY();

                            silen = 128;
                            int siheight1 = ptx[9].Y + silen;
                            int siheight2 = ptx3[12].Y + silen;
                            int siyh = siheight2 - siheight1;
                            if (siyh != 0 && Math.Abs(siyh) < 50)
                            {
                                if (siheight1 > siheight2)
                                    siheight2 = siheight1;
                                else
                                    siheight1 = siheight2;
                            }
                            int sih = (siheight2 - siheight1) % ydoteach;
                            if (sih != 0)
                            {
                                if (sih >= ydoteach / 2)
                                    siheight2 += ydoteach - (siheight2 - siheight1) % ydoteach;
                                else
                                    siheight2 -= (siheight2 - siheight1) % ydoteach;
                            }


                            ComCableWithIndoorAndOutdoor.AddLine(ptx[9].X, ptx[9].Y, ptx[9].X, siheight1, PBrown, PBlack);

                            bool L2R = ((i / RowWidth) % 2 == 0) ? true : false;
                            int l = x0 + 18;
                            int r = x2 - 18;

                            SnakePure snakex = new SnakePure(ComCableWithIndoorAndOutdoor, PBrown, PBlack);
                            snakex.SetSnakeData(new Point(ptx[9].X, siheight1), new Point(ptx3[12].X, siheight2), L2R,
                                l, r, ydoteach);
                            snakex.AddLines();
                            ComCableWithIndoorAndOutdoor.AddLine(ptx3[12].X, siheight2, ptx3[12].X, ptx3[12].Y, PBrown, PBlack);
                            ComCableWithIndoorAndOutdoor.AddText("C", new Font("Arial", 8), Brushes.DarkRed,
                                ptx3[12].X, (ptx3[12].Y + siheight2) / 2);
                        }
                    }
                }



            }

            // The main snake starts at the bottom of the leader path, (x0, outdoor Y + 400). It
            // visits pointsx in order between the rails x0 and x2, one 300-unit row per turn,
            // starting left to right.
            curSnake = new NewSnakeLine(ComCableWithIndoorAndOutdoor, PBlue, PBlack);
            curSnake.SetSnakeData(pointsx, new Point(ODUPoints[0].X - 330, ODUPoints[0].Y + 100 + ydoteach), x0, x2, ydoteach, true, false, ly0, y0);
            curSnake.AddLines();





            // The indoor power cable is drawn with red and brown pens, reusing the same variables.
            PBlue = new Pen(Color.Red, 2.0f);
            PBlack = new Pen(Color.Brown, 2.0f);
            IndoorPowerCable.ClearLines();
            IndoorPowerCable.SetBrushAndFont(new Font("Arial", 9), Color.Red, Color.DarkRed);

            // The power trunk hangs from the title block. refy, the Y of the first row's feeder,
            // starts 90 + 2 × Scale below it.
            ODUPoints = Title.GetInterfaceXY();
            int refy = ODUPoints[0].Y + 90 + (int)(2 * Scale);

            Point TopP;
            int refX = 0;

            bool isIduSmAppp = false;
            bool isIduSmFisrtp = false;
            bool isnextidu = false;
            // Each unit outside a SuperMatch subtree, or first in one, gets a drop from refy to
            // its point 0, and refX records that drop's X. The first unit of a VB tree also gets a
            // drop to point 8. At row boundaries and at the last unit, a feeder runs from the
            // trunk X to refX. refy then moves one 300-unit row down after each full row.
            for (int i = 0; i < IndoorList.Count; i++)
            {
                TopP = IndoorList[i].wiringIDU.GetInterfaceXY()[0];

                PipingNode idunode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, IndoorList[i].curIDU);
                isIduSmAppp = CurrentOutdoor.pipingGraph.isInSmSubTree(idunode);
                if (isIduSmAppp)
                    isIduSmFisrtp = CurrentOutdoor.pipingGraph.isFirstInSmSubTree(idunode);
                else
                    isIduSmFisrtp = false;

                if (!isIduSmAppp || isIduSmFisrtp)
                {
                    IndoorPowerCable.AddLine(TopP.X, refy, TopP.X, TopP.Y, PBlue, PBlack);

                    refX = TopP.X;
                }

                if (CurrentOutdoor.pipingGraph.isInVBtree(idunode) && CurrentOutdoor.pipingGraph.GetFirstNodeInVBtree(idunode) == idunode)
                {

                    TopP = IndoorList[i].wiringIDU.GetInterfaceXY()[8];
                    IndoorPowerCable.AddLine(TopP.X, refy, TopP.X, TopP.Y, PBlue, PBlack);

                    TopP = IndoorList[i].wiringIDU.GetInterfaceXY()[0];
                }

                // isnextidu defers the row's feeder when a row's first unit is a SuperMatch
                // follower, which has no drop of its own.
                if ((i + 1) % RowWidth == 0 || ((i % RowWidth) == 0 && i != 0) || i == IndoorList.Count - 1 || isnextidu)
                {
                    if ((i % RowWidth) == 0 && i != 0)
                        if (isIduSmAppp && !isIduSmFisrtp)
                            isnextidu = true;

                    if (!isIduSmAppp || isIduSmFisrtp || ((i / ydoteach) % 2 == 0 && !isnextidu))
                    {
                        IndoorPowerCable.AddLine(ODUPoints[0].X, refy, refX, refy, PBlue, PBlack);
                        isnextidu = false;
                    }
                }

                if ((i + 1) % RowWidth == 0)
                    refy += ydoteach;

            }



            // Counts the SuperMatch followers at the end of IndoorList. The count stops at the
            // first unit that is outside a subtree or is the first in one.
            int colLastIDUSSx = 0;

            for (int i = IndoorList.Count - 1; i >= 0; i--)
            {
                PipingNode idunode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, IndoorList[i].curIDU);

                if (CurrentOutdoor.pipingGraph.isInSmSubTree(idunode))
                {
                    if (!CurrentOutdoor.pipingGraph.isFirstInSmSubTree(idunode))
                    {
                        colLastIDUSSx += 1;
                    }
                    else
                        break;
                }
                else
                    break;
            }


            // Pulls the trunk end up when the last row only holds followers. Example: 6 units,
            // RowWidth 4, 2 trailing followers; 2 ≥ 6 % 4 gives addrefy 1. refy, which advanced
            // 300 after the first row, returns to the first row, where the last feeder was drawn.
            int addrefy = 0;
            if (RowWidth == 1)
                addrefy = colLastIDUSSx;
            else if (colLastIDUSSx >= (IndoorList.Count) % RowWidth)
                addrefy = 1;
            if (IndoorList.Count > RowWidth)
                refy -= 300 * addrefy;

            // With RowWidth 1, or with exactly one full row, refy has already advanced past the
            // final row, so the trunk stops 300 higher.
            if (RowWidth == 1 || IndoorList.Count == RowWidth)
            {
                IndoorPowerCable.AddLine(ODUPoints[0].X, ODUPoints[0].Y, ODUPoints[0].X, refy - 300, PBlue, PBlack);
            }
            else
            {
                IndoorPowerCable.AddLine(ODUPoints[0].X, ODUPoints[0].Y, ODUPoints[0].X, refy, PBlue, PBlack);
            }

            // The label shows a power-cable string built from the diameter that the outdoor unit
            // computes for its indoor units. The length is the one entered through the dialog.
            IndPowerCableData pwrdata = CurrentOutdoor.GetPowerCableOfIDUs();
            string IDUPowerCableCurrent = MyCommonTools.MyAppConfig.UnitConverter.GetAmericaPowerString(pwrdata.CableDia, true);
            IndoorPowerCable.ID = IDUPowerCableCurrent;
            IndoorPowerCable.Length = PowerCableLenOfIDUs;
            IndoorPowerCable.Scale = Scale;
            IndoorPowerCable.SetStartXY(0, 0);
            IndoorPowerCable.SetStrXY((int)(ODUPoints[0].X + 2 * Scale), ODUPoints[0].Y + 90 + (int)(2 * Scale));


            SnakeLine curSnake2 = null;

            // Builds controller cables. The first unit of a group gets a group cable from point 3
            // to point 5, plus a snake through point 3 of each following contiguous member. Other
            // members lose their group cable. Grouped units with independent control, and every
            // ungrouped unit, get a wired or a wireless cable from point 2 to point 4. Grouped
            // units without independent control get no ControllingCable.
            for (int i = 0; i < IndoorList.Count; i++)
            {
                WiringNode idu = IndoorList[i];
                ProjectIDUsData idu0 = idu.curIDU;

                List<Point> iduPoints = idu.wiringIDU.GetInterfaceXY();
                Point ptop = iduPoints[2];
                Point pbot = iduPoints[4];

                if (idu.IsGroupCtrl)
                {
                    if (idu.IsGroupFirst)
                    {
                        if (idu.GroupControllingCable == null) idu.GroupControllingCable = new CableUnit();
                        else idu.GroupControllingCable.ClearLines();
                        SetGroupFirstCable(ref idu.GroupControllingCable,
                            iduPoints[3], iduPoints[5],
                            MyCommonTools.MyAppConfig.deviceDataManager.WiredCables.GetSuitableCable(MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].WiredCtrlCableSeriesID, idu.GroupCtrlCableLen).CableModel, idu.GroupCtrlCableLen);

                        curSnake2 = new SnakeLine(idu.GroupControllingCable, new Pen(Color.DarkGreen, 2.0f), new Pen(Color.Blue, 2.0f), true);

                        // pointsx from the communication routing is cleared and reused for the
                        // group members.
                        pointsx.Clear();

                        int groupCount = 0;
                        // Members are taken while the group number matches and stop at the first
                        // unit that differs, so a group must be a contiguous run, as GroupControl
                        // creates.
                        for (int k = i; k < IndoorList.Count; k++)
                        {
                            ProjectIDUsData idux = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[k].ID);
                            if (!IndoorList[k].IsGroupCtrl || IndoorList[k].GroupCtrlNum != idu.GroupCtrlNum) break;
                            pointsx.Add(IndoorList[k].wiringIDU.GetInterfaceXY()[3]);
                            groupCount++;
                        }
                        curSnake2.SetSourceData(200, RowWidth, groupCount, pointsx, 0);
                        curSnake2.SetSnakeLinesData(new Point(iduPoints[3].X, (iduPoints[3].Y + iduPoints[5].Y) / 2), 300 - 71, 300, true, i);
                        curSnake2.AddLinesOfSnakeLines();
                    }
                    else
                    {
                        idu.GroupControllingCable = null;
                    }

                    if (idu0.isIndependentCtrl)
                    {
                        if (idu0.IsWiredControl)
                        {
                            SetWiredCable(ref idu.ControllingCable,
                            ptop, pbot,
                            MyCommonTools.MyAppConfig.deviceDataManager.WiredCables.GetSuitableCable(MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].WiredCtrlCableSeriesID, idu.WiredCableLen).CableModel, idu.WiredCableLen);
                        }
                        else
                        {
                            SetWirelessCable(ref idu.ControllingCable,
                            ptop, pbot);
                        }
                    }
                    else
                    {
                        idu.ControllingCable = null;
                    }

                }
                else
                {
                    if (idu0.IsWiredControl)
                    {
                        SetWiredCable(ref idu.ControllingCable,
                         ptop, pbot,
                         MyCommonTools.MyAppConfig.deviceDataManager.WiredCables.GetSuitableCable(MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].WiredCtrlCableSeriesID, idu.WiredCableLen).CableModel, idu.WiredCableLen);
                    }
                    else
                    {
                        SetWirelessCable(ref idu.ControllingCable,
                                  ptop, pbot);
                    }
                }





            }


        }

        /// <summary>
        /// Gives the snake direction of a unit's row using the same parity as LocationCompute. A
        /// node not in the list counts as left to right. Example: index 5 with RowWidth 4 is row 1,
        /// so it returns false.
        /// </summary>
        public bool isLeftToRight(WiringNode node)
        {
            int index = IndoorList.IndexOf(node);
            if (index < 0) return true;

            return (index / RowWidth) % 2 == 0;
        }


        /// <summary>
        /// Returns interface point number index of each unit from startindex to endindex, both ends
        /// included.
        /// </summary>
        private List<Point> GetInterfaceOfIDUs(int startindex, int endindex, int index)
        {
            List<Point> res = new List<Point>();

            for (int i = startindex; i <= endindex; i++)
            {
                res.Add(IndoorList[i].wiringIDU.GetInterfaceXY(true)[index]);

            }
            return res;
        }



        /// <summary>
        /// Through ref, the caller's field receives a new CableUnit when it was null; otherwise the
        /// existing one is emptied and reused. The label sits 2 right of and 14 above the end
        /// point.
        /// </summary>
        private void SetGroupFirstCable(ref CableUnit cb, Point start, Point end, string dia, double length)
        {


            if (cb == null)
                cb = new CableUnit();
            else
                cb.ClearLines();

            cb.AddLine(start.X, start.Y, end.X, end.Y, new Pen(Color.DarkGreen, 2.0f), new Pen(Color.Blue, 2.0f));

            cb.ID = dia;
            cb.SetStartXY(0, 0);
            cb.Length = length;
            cb.SetStrXY(end.X + 2, end.Y - 14);
            cb.SetBrushAndFont(new Font("Arial", 8), Color.DarkGreen, Color.DarkRed);
            cb.Scale = Scale;
        }

        /// <summary>
        /// Same reuse rule as SetGroupFirstCable. The label is placed at the start point and the
        /// line is blue.
        /// </summary>
        private void SetWiredCable(ref CableUnit cb, Point start, Point end, string dia, double length)
        {

            if (cb == null)
                cb = new CableUnit();
            else
                cb.ClearLines();

            cb.AddLine(start.X, start.Y, end.X, end.Y, new Pen(Color.Blue, 2.0f), new Pen(Color.DarkGreen, 2.0f));

            cb.ID = dia;
            cb.SetStartXY(0, 0);
            cb.Length = length;
            cb.SetStrXY(start.X + 2, start.Y);
            cb.SetBrushAndFont(new Font("Arial", 8), Color.DarkBlue, Color.DarkRed);
            cb.Scale = Scale;
        }

        /// <summary>
        /// A wireless link is drawn as a dotted 3-pixel line with no ID or length set here.
        /// </summary>
        private void SetWirelessCable(ref CableUnit cb, Point start, Point end)
        {
            if (cb == null)
                cb = new CableUnit();
            else
                cb.ClearLines();

            Pen PBlue = new Pen(Color.Blue, 3.0f);
            PBlue.DashStyle = DashStyle.Dot;

            cb.SetStartXY(0, 0);
            cb.AddLine(start.X, start.Y, end.X, end.Y, PBlue, new Pen(Color.DarkGreen, 2.0f));
            cb.Scale = Scale;
        }

        /// <summary>
        /// Hit-tests in a fixed order and returns the first match: title, outdoor units, sub-unit
        /// bus (type 33), indoor units, indoor-outdoor cable (type 35), indoor power cable (type
        /// 36). Only indoor hits return a node. Outdoor hits carry their list index in ID. When
        /// nothing matches, the power cable's non-hit result is returned with node null.
        /// </summary>
        private ClickResult LocateWiringNode(int x, int y, out WiringNode node)
        {
            ClickResult res = null;

            res = Title.IsClickedMe(x, y);
            if (res.ItsMe)
            {
                node = null;
                return res;
            }



            for (int i = 0; i < OutdoorList.Count; i++)
            {
                res = OutdoorList[i].IsClickedMe(x, y);
                if (res.ItsMe)
                {
                    node = null;
                    res.ID = i.ToString();
                    return res;
                }
            }

            res = ComCableInSubUnits.IsClickedMe(x, y);
            if (res.ItsMe)
            {
                res.ID = ComCableInSubUnits.ID;
                res.ComponentsType = 33;
                node = null;
                return res;
            }


            foreach (WiringNode id in IndoorList)
            {
                res = id.IsClickedMe(x, y);
                if (res.ItsMe)
                {
                    node = id;
                    return res;
                }
            }

            res = ComCableWithIndoorAndOutdoor.IsClickedMe(x, y);
            if (res.ItsMe)
            {
                res.ID = ComCableWithIndoorAndOutdoor.ID;
                res.ComponentsType = 35;
                node = null;
                return res;
            }

            res = IndoorPowerCable.IsClickedMe(x, y);
            if (res.ItsMe)
            {
                res.ID = IndoorPowerCable.ID;
                res.ComponentsType = 36;
                node = null;
                return res;
            }






            node = null;
            return res;
        }

        /// <summary>
        /// Moves one indoor unit to another's position by shifting the units between them. The move
        /// is refused in four cases: the source is grouped; the target is a non-first group member;
        /// in the -RC series, either unit is a non-first VB tree member; or, outside SuperMatch
        /// series, either unit is a SuperMatch follower or the source leads a subtree followed by a
        /// follower. Example: [A, B, C, D], moving A onto C gives [B, C, A, D], and moving D onto B
        /// gives [A, D, B, C].
        /// </summary>
        private bool MoveIndoor(WiringNode sourceNode, WiringNode targetNode)
        {
            if (sourceNode.IsGroupCtrl || (targetNode.IsGroupCtrl && !targetNode.IsGroupFirst)) return false;


            PipingNode sourcenode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, sourceNode.curIDU);
            PipingNode targetnode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, targetNode.curIDU);
            if (MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SeriesID.Contains("-RC"))
            {
                if ((CurrentOutdoor.pipingGraph.isInVBtree(sourcenode) && CurrentOutdoor.pipingGraph.GetFirstNodeInVBtree(sourcenode) != sourcenode)
                    || (CurrentOutdoor.pipingGraph.isInVBtree(targetnode) && CurrentOutdoor.pipingGraph.GetFirstNodeInVBtree(targetnode) != targetnode)
                    )
                    return false;
            }

            int j = IndoorList.IndexOf(sourceNode);
            PipingNode nextnode = null;
            if (j + 1 < IndoorList.Count)
                nextnode = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, IndoorList[j + 1].curIDU);

            if (!MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SeriesID.Contains("SuperMatch"))
            {
                if ((CurrentOutdoor.pipingGraph.isInSmSubTree(sourcenode) && !CurrentOutdoor.pipingGraph.isFirstInSmSubTree(sourcenode))
                    || (CurrentOutdoor.pipingGraph.isInSmSubTree(targetnode) && !CurrentOutdoor.pipingGraph.isFirstInSmSubTree(targetnode))
                    || (CurrentOutdoor.pipingGraph.isFirstInSmSubTree(sourcenode) && nextnode != null && CurrentOutdoor.pipingGraph.isInSmSubTree(nextnode) && !CurrentOutdoor.pipingGraph.isFirstInSmSubTree(nextnode))
                    )
                    return false;
            }


            int sourceIndex = 0;
            int targetIndex = 0;
            // An index stays 0 when its node is not found. A move onto itself returns false
            // without changes.
            for (int i = 0; i < IndoorList.Count; i++)
            {
                if (IndoorList[i] == sourceNode) sourceIndex = i;
                else if (IndoorList[i] == targetNode) targetIndex = i;
            }

            if (sourceIndex == targetIndex) return false;

            if (sourceIndex < targetIndex)
            {
                for (int i = sourceIndex; i < targetIndex; i++)
                {
                    IndoorList[i] = IndoorList[i + 1];
                }

                IndoorList[targetIndex] = sourceNode;
            }
            else
            {
                for (int i = sourceIndex; i > targetIndex; i--)
                {
                    IndoorList[i] = IndoorList[i - 1];
                }

                IndoorList[targetIndex] = sourceNode;
            }
            CurrentProject.Saved = false;
            return true;
        }


        /// <summary>
        /// Attaches the diagram to a panel. A label hosts the image and receives the mouse events.
        /// The panel's parent receives the wheel events. The top-level form receives the key events
        /// with KeyPreview on, so Shift is tracked whichever control has focus. The root ancestor
        /// is cast to Form, so the panel must be inside one.
        /// </summary>
        public void ShowBinding(Panel panel)
        {

            WiringPanel = panel;
            WiringPanel.Controls.Clear();


            WiringLabel = new Label();
            WiringLabel.Parent = panel;
            WiringLabel.Location = new Point(0, 0);
            WiringLabel.Width = 16;
            WiringLabel.Height = 9;

            MouseEventHandler MouseDownEvent = new MouseEventHandler(WiringMouseDown);

            MouseEventHandler MouseUpEvent = new MouseEventHandler(WiringMouseUp);
            MouseEventHandler MouseMoveEvent = new MouseEventHandler(WiringMouseMove);
            MouseEventHandler MouseWheelEvent = new MouseEventHandler(WiringMouseWheel);
            EventHandler ClickEvent = new EventHandler(WiringClick);
            EventHandler DoubleClickEvent = new EventHandler(WiringDoubleClick);
            KeyEventHandler KeyDownEvent = new KeyEventHandler(WiringKeyDown);
            KeyEventHandler KeyUpEvent = new KeyEventHandler(WiringKeyUp);
            DragEventHandler DragEnterEvent = new DragEventHandler(WiringDragEnter);
            DragEventHandler DragDropEvent = new DragEventHandler(WiringDragDrop);



            WiringLabel.MouseDown += MouseDownEvent;
            WiringLabel.MouseUp += MouseUpEvent;
            WiringLabel.MouseMove += MouseMoveEvent;
            WiringPanel.Parent.MouseWheel += MouseWheelEvent;
            WiringLabel.Click += ClickEvent;
            WiringLabel.DoubleClick += DoubleClickEvent;


            WiringPanel.DragDrop += DragDropEvent;
            WiringLabel.DragEnter += DragEnterEvent;






            // Walks up to the outermost control to reach the form.
            System.Windows.Forms.Control c = panel;
            while (c.Parent != null)
            {
                c = c.Parent;
            }


            Form af = (Form)c;
            af.KeyPreview = true;
            af.KeyDown += KeyDownEvent;
            af.KeyUp += KeyUpEvent;






            StartNode = null;
            EndNode = null;

            lastClickDownX = -1;
            lastCkickDownY = -1;
            IsDraging = false;
            lastNodePassBy = null;

            ClearSelected();

        }

        /// <summary>
        /// Clears the selection of outdoor and indoor units only. Cable highlight flags are not
        /// changed.
        /// </summary>
        public void ClearSelected()
        {
            foreach (WiringODU node in OutdoorList)
            {
                node.SetSelected(false);
            }

            foreach (WiringNode node in IndoorList)
            {
                node.Selected = false;
            }
        }

        /// <summary>
        /// Does nothing until ShowBinding has attached the label to WiringPanel. The label is
        /// placed at the panel's current AutoScrollPosition and sized to the new image, and the old
        /// image is disposed before it is replaced.
        /// </summary>
        public void ShowWiringImage()
        {
            if (WiringPanel == null || WiringLabel == null || WiringLabel.Parent != WiringPanel) return;

            Image img = DrawWiringImage();
            WiringCurPos = WiringPanel.AutoScrollPosition;
            WiringLabel.SetBounds(WiringCurPos.X, WiringCurPos.Y, img.Width, img.Height);

            if (WiringLabel.Image != null) WiringLabel.Image.Dispose();

            WiringLabel.Image = img;
            WiringLabel.Show();
        }


        public Panel WiringPanel;
        private Label WiringLabel;

        /// <summary>
        /// Scroll offset captured on each redraw.
        /// </summary>
        private Point WiringCurPos;

        /// <summary>
        /// StartNode is the anchor of a selection or drag. EndNode is the far end of a Shift range
        /// and is needed before a right-click can group.
        /// </summary>
        private WiringNode StartNode;
        private WiringNode EndNode;
        private bool IsDraging;
        /// <summary>
        /// Mouse-down point. WiringMouseMove uses it to ignore moves of up to 5 pixels.
        /// </summary>
        private int lastClickDownX;
        private int lastCkickDownY;


        /// <summary>
        /// A click on empty space clears the selection. With the left button, type 31 (an indoor
        /// node) changes the selection; types 33–36, 38 and 39 highlight a cable, open
        /// CableLengthForm and store the result read from its static fields. With other buttons,
        /// type 31 groups or ungroups a range or opens WiringCtrlForm, and types 32 and 40 open
        /// WiringCtrlForm.
        /// </summary>
        private void WiringMouseDown(object sender, MouseEventArgs e)
        {
            (WiringPanel.Parent as Form).TopMost = false;
            WiringPanel.Focus();

            lastClickDownX = e.X;
            lastCkickDownY = e.Y;


            WiringNode node = null;

            ClickResult sel = LocateWiringNode(e.X, e.Y, out node);

            if (!sel.ItsMe)
            {
                ClearSelected();

                ShowWiringImage();

                StartNode = null;

                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                if (sel.ComponentsType == 31)
                {
                    // Toggles the node. A newly selected node becomes StartNode when none exists.
                    // With Shift, a second node selects the range from StartNode. Without Shift,
                    // the selection restarts at the clicked node.
                    node.Selected = !node.Selected;

                    if (node.Selected)
                    {

                        if (StartNode == null)
                        {
                            ClearSelected();
                            StartNode = node;
                            node.Selected = true;

                            // The cursor is saved so WiringMouseUp can restore it after a drag.
                            oldCursor = WiringLabel.Cursor;
                        }
                        else
                        {
                            if (node != StartNode)
                            {
                                if (ShiftKeyDown)
                                {
                                    if (SetIndoorMultiSelected(StartNode, node))
                                    {
                                        EndNode = node;
                                    }
                                    else
                                    {
                                        ClearSelected();
                                    }
                                }
                                else
                                {
                                    ClearSelected();
                                    node.Selected = true;
                                    StartNode = node;

                                    oldCursor = WiringLabel.Cursor;
                                }
                            }
                        }

                    }
                    else
                    {
                        if (node == StartNode)
                        {
                            StartNode = null;
                            ClearSelected();
                        }
                        else
                        {
                            if (ShiftKeyDown)
                            {
                                if (SetIndoorMultiSelected(StartNode, node))
                                {
                                    EndNode = node;
                                }
                                else
                                {
                                    ClearSelected();
                                }
                            }
                            else
                            {
                                if (StartNode != null)
                                {
                                    ClearSelected();
                                    StartNode = null;
                                    EndNode = null;

                                    node.Selected = true;
                                }
                            }
                        }

                    }
                }
                else if (sel.ComponentsType == 33)
                {
                    CableSelectedInSubUnit = true;
                    ShowWiringImage();


                    // The communication-cable dialogs receive -9999 in the max-length slot, while
                    // the power-cable dialogs receive the catalog maximum.
                    AirConditionSelection.UI.CableLengthForm newLine = new AirConditionSelection.UI.CableLengthForm(
                        sel.ComponentsType, ComCableInSubUnits.ID, -9999, CableLenInSubUnits);
                    newLine.ShowDialog();
                    if (AirConditionSelection.UI.CableLengthForm.isOK)
                    {
                        CableLenInSubUnits = AirConditionSelection.UI.CableLengthForm.CableLength;
                        ComCableInSubUnits.ID = AirConditionSelection.UI.CableLengthForm.Model;

                    }

                    CableSelectedInSubUnit = false;
                    ShowWiringImage();
                }
                else if (sel.ComponentsType == 34)
                {
                    // The outdoor index comes from the ID that LocateWiringNode sets for outdoor
                    // hits.
                    int index = int.Parse(sel.ID);
                    CableSelectedODUpower[index] = true;
                    ShowWiringImage();
                    AirConditionSelection.UI.CableLengthForm newLine;
                    // With more than one sub-unit the limit comes from that sub-unit; otherwise it
                    // comes from the outdoor model.
                    if (CurrentOutdoor.SubUnitsIDs.Count > 1)
                        newLine = new AirConditionSelection.UI.CableLengthForm(
                            sel.ComponentsType, OutdoorList[index].PowerCableUnit.ID, CurrentOutdoor.SubODUs[index].PowerCableMaxLength, PowerCableLenOfSubUnits[index]);
                    else newLine = new AirConditionSelection.UI.CableLengthForm(
                        sel.ComponentsType, OutdoorList[index].PowerCableUnit.ID, MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].PowerCableMaxLength, PowerCableLenOfSubUnits[index]);
                    newLine.ShowDialog();
                    if (AirConditionSelection.UI.CableLengthForm.isOK)
                    {
                        PowerCableLenOfSubUnits[index] = AirConditionSelection.UI.CableLengthForm.CableLength;
                    }
                    CableSelectedODUpower[index] = false;
                    ShowWiringImage();
                }
                else if (sel.ComponentsType == 36)
                {
                    CableSelectedIDUpower = true;
                    ShowWiringImage();
                    AirConditionSelection.UI.CableLengthForm newLine;
                    IndPowerCableData pwrdata = CurrentOutdoor.GetPowerCableOfIDUs();
                    newLine = new AirConditionSelection.UI.CableLengthForm(
                        sel.ComponentsType, IndoorPowerCable.ID, pwrdata.MaxLength, PowerCableLenOfIDUs);
                    newLine.ShowDialog();
                    if (AirConditionSelection.UI.CableLengthForm.isOK)
                    {
                        PowerCableLenOfIDUs = AirConditionSelection.UI.CableLengthForm.CableLength;
                    }
                    CableSelectedIDUpower = false;
                    ShowWiringImage();
                }
                else if (sel.ComponentsType == 35)
                {
                    CableSelectedInIDUsAndODU = true;
                    ShowWiringImage();

                    AirConditionSelection.UI.CableLengthForm newLine = new AirConditionSelection.UI.CableLengthForm(
                        sel.ComponentsType, ComCableWithIndoorAndOutdoor.ID, -9999, CableLenInIDUsAndODU);
                    newLine.ShowDialog();
                    if (AirConditionSelection.UI.CableLengthForm.isOK)
                    {
                        CableLenInIDUsAndODU = AirConditionSelection.UI.CableLengthForm.CableLength;
                        ComCableWithIndoorAndOutdoor.ID = AirConditionSelection.UI.CableLengthForm.Model;
                    }

                    CableSelectedInIDUsAndODU = false;
                    ShowWiringImage();
                }


                if (sel.ComponentsType == 38)//选中的是有线控制线
                {
                    node.WiredCableSelected = true;
                    ShowWiringImage();

                    AirConditionSelection.UI.CableLengthForm newLine = new AirConditionSelection.UI.CableLengthForm(
                        sel.ComponentsType, node.ControllingCable.ID, -9999, node.WiredCableLen);
                    newLine.ShowDialog();
                    if (AirConditionSelection.UI.CableLengthForm.isOK)
                    {
                        node.WiredCableLen = AirConditionSelection.UI.CableLengthForm.CableLength;
                        node.ControllingCable.ID = AirConditionSelection.UI.CableLengthForm.Model;

                    }

                    node.WiredCableSelected = false;
                    ShowWiringImage();
                }

                if (sel.ComponentsType == 39)
                {
                    node.GroupCtrlCableSelected = true;
                    ShowWiringImage();



                    AirConditionSelection.UI.CableLengthForm newLine = new AirConditionSelection.UI.CableLengthForm(
                        sel.ComponentsType, node.GroupControllingCable.ID, -9999, node.GroupCtrlCableLen);
                    newLine.ShowDialog();
                    if (AirConditionSelection.UI.CableLengthForm.isOK)
                    {
                        node.GroupCtrlCableLen = AirConditionSelection.UI.CableLengthForm.CableLength;
                        node.GroupControllingCable.ID = AirConditionSelection.UI.CableLengthForm.Model;

                    }

                    node.GroupCtrlCableSelected = false;
                    ShowWiringImage();
                }



            }
            else
            {
                if (sel.ComponentsType == 31)
                {
                    // A right-click inside a selected range groups the range. If the range's start
                    // already belongs to a group, that group is cancelled instead. The redraw at
                    // the end of the handler shows the result.
                    if (StartNode != null && EndNode != null && StartNode != EndNode)
                    {
                        if (node.Selected)
                        {
                            if (StartNode.IsGroupCtrl)
                            {
                                ClearSelected();

                                CancelGroupControl(StartNode.GroupCtrlNum);
                                StartNode = null; EndNode = null;
                            }
                            else
                            {
                                ClearSelected();

                                GroupControl(StartNode, EndNode);
                                StartNode = null; EndNode = null;
                                ShowWiringImage();
                            }
                        }
                    }
                    else
                    {
                        // Without a range, the node's controller settings open in WiringCtrlForm.
                        AirConditionSelection.UI.WiringCtrlForm wiringForm = new AirConditionSelection.UI.WiringCtrlForm(node);
                        wiringForm.ShowDialog();
                        ClearSelected();
                    }
                }
                else if (sel.ComponentsType == 32 || sel.ComponentsType == 40)
                {
                    AirConditionSelection.UI.WiringCtrlForm wiringForm = new AirConditionSelection.UI.WiringCtrlForm(node);
                    wiringForm.ShowDialog();

                    ClearSelected();
                }


            }


            // Every path that found a hit ends with a redraw.
            ShowWiringImage();
        }

        /// <summary>
        /// Selects every unit between the two nodes, inclusive, in whichever order they appear. A
        /// node missing from the list uses index 0.
        /// </summary>
        private bool SetIndoorMultiSelected(WiringNode first, WiringNode second)
        {
            ClearSelected();

            int startIndex = 0;
            int endIndex = 0;
            int i;
            for (i = 0; i < IndoorList.Count; i++)
            {
                if (IndoorList[i] == first)
                {
                    startIndex = i;
                }
                else if (IndoorList[i] == second)
                {
                    endIndex = i;
                }
            }

            int minIndex = (startIndex < endIndex ? startIndex : endIndex);
            int maxIndex = (startIndex > endIndex ? startIndex : endIndex);

            for (i = minIndex; i <= maxIndex; i++)
            {
                IndoorList[i].Selected = true;
            }
            return true;
        }



        /// <summary>
        /// Makes the inclusive range between two units one controller group. It fails with a
        /// message if any unit is already grouped, has a model ID containing "SuperMatch", or has
        /// no wired controller. It also checks address limits and the controller's MaxIDUs. The new
        /// group number is one above the highest existing number, or 0 when there is none.
        /// </summary>
        public bool GroupControl(WiringNode first, WiringNode second)
        {
            List<int> gNums = new List<int>();

            int startIndex = 0;
            int endIndex = 0;
            int i;
            for (i = 0; i < IndoorList.Count; i++)
            {
                if (IndoorList[i] == first)
                {
                    startIndex = i;
                }
                else if (IndoorList[i] == second)
                {
                    endIndex = i;
                }

                // Group numbers are gathered over the whole list, not only the range, so the new
                // number never collides.
                if (IndoorList[i].IsGroupCtrl && gNums.IndexOf(IndoorList[i].GroupCtrlNum) < 0)
                    gNums.Add(IndoorList[i].GroupCtrlNum);
            }

            int minIndex = (startIndex < endIndex ? startIndex : endIndex);
            int maxIndex = (startIndex > endIndex ? startIndex : endIndex);


            int tnum = maxIndex - minIndex + 1;

            int addressnum = 0;
            int maxaddressnum = 0;
            for (i = minIndex; i <= maxIndex; i++)
            {
                if (IndoorList[i].IsGroupCtrl)
                {
                    MessageBox.Show("IDUs that have been group-controlled can not be group controlled again!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                ProjectIDUsData temppp = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);
                if (temppp.ModelID.Contains("SuperMatch"))
                {
                    MessageBox.Show("Super Match IDUs can not be group controlled!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[temppp.ModelID].WiredCtrlModelID.Count == 0)
                {
                    MessageBox.Show("IDUs that can only be wireless controlled can not be group controlled!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Only units whose limit is below 16 are counted, and each count is checked
                // against the current unit's limit. With a limit of 3, addresses 0–3 allow four
                // units, and a fifth makes addressnum 5 > 4 and fails.
                if (MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[temppp.ModelID].MaxGroupCtrlAddress < 16)
                {

                    addressnum++; maxaddressnum = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[temppp.ModelID].MaxGroupCtrlAddress;
                    if (addressnum > maxaddressnum + 1)
                    {
                        MessageBox.Show(temppp.Name + " is out of address range! (0-" + maxaddressnum.ToString() + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            // The range size is checked against MaxIDUs of the first unit's first wired
            // controller. This failure returns false without a message.
            if (tnum > MyCommonTools.MyAppConfig.deviceDataManager.WiredCtrls[
                MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[minIndex].ID).ModelID].WiredCtrlModelID[0]].MaxIDUs) return false;

            int newgNum;
            if (gNums.Count == 0) newgNum = 0;
            else
            {
                gNums.Sort();
                newgNum = gNums[gNums.Count - 1] + 1;
            }



            ProjectIDUsData projidu = null;
            // Counts units whose family contains "HighWall". A warning follows when some, but not
            // all, units in the group are of that family.
            int isturboleft = 0;
            for (i = minIndex; i <= maxIndex; i++)
            {
                projidu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);
                if (MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[projidu.ModelID].FamilyID.Contains("HighWall")) isturboleft++;

                projidu.isIndependentCtrl = false;
                IndoorList[i].IsGroupCtrl = true;
                IndoorList[i].GroupCtrlNum = newgNum;
                IndoorList[i].IsGroupFirst = false;
                IndoorList[i].GroupCtrlModelID = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[projidu.ModelID].WiredCtrlModelID[0];
                CurrentProject.projectIDUsManager.UpdatedIndoorByID(IndoorList[i].ID);

            }

            // Only the first unit of the range is marked first. Drawing, counts and statistics use
            // that mark to represent the group.
            IndoorList[minIndex].IsGroupFirst = true;
            if (isturboleft > 0 && isturboleft < maxIndex - minIndex + 1) MessageBox.Show("Not recommended use one wired controller group control High wall and other MRV indoor units.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            GroupCtrlHistory.Add(newgNum);

            CurrentProject.Saved = false;
            return true;
        }

        /// <summary>
        /// Ungroups the first run of units carrying gnum. It clears each member's group fields and
        /// group cable length, resets isIndependentCtrl and ControllerID on the project data, and
        /// marks the project unsaved. Only the first contiguous run is changed, because the method
        /// returns after it.
        /// </summary>
        private void CancelGroupControl(int gnum)
        {

            for (int i = 0; i < IndoorList.Count; i++)
            {
                if (IndoorList[i].IsGroupCtrl && IndoorList[i].GroupCtrlNum == gnum)
                {
                    for (int j = i; j < IndoorList.Count; j++)
                    {
                        if (IndoorList[j].GroupCtrlNum != gnum)
                            break;
                        IndoorList[j].IsGroupCtrl = false;
                        IndoorList[j].IsGroupFirst = false;
                        IndoorList[j].GroupCtrlNum = -1;
                        if (IndoorList[j].GroupControllingCable != null)
                        {
                            IndoorList[j].GroupControllingCable = null;
                            IndoorList[j].GroupCtrlCableLen = -999999;
                        }
                        ProjectIDUsData temppp
                            = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[j].ID);
                        IndoorUnitData curidu
                            = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[temppp.ModelID];
                        temppp.isIndependentCtrl = false;
                        temppp.ControllerID = "";

                        CurrentProject.projectIDUsManager.UpdatedIndoorByID(IndoorList[j].ID);
                        CurrentProject.Saved = false;
                    }
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// Returns the node itself when it is first in its group, or searches for the group's first
        /// unit. It returns null for an ungrouped node or when no first is found.
        /// </summary>
        public WiringNode GetFirstOfGroup(WiringNode node)
        {
            if (node.IsGroupCtrl)
            {
                if (node.IsGroupFirst) return node;

                for (int i = 0; i < IndoorList.Count; i++)
                {
                    if (IndoorList[i].IsGroupCtrl && IndoorList[i].IsGroupFirst && IndoorList[i].GroupCtrlNum == node.GroupCtrlNum) return IndoorList[i];
                }
            }
            return null;

        }

        /// <summary>
        /// Returns false outside the -RC series or when piping is not valid, before the piping tree
        /// is searched.
        /// </summary>
        public bool isInVBtree(WiringNode node)
        {
            if (!MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SeriesID.Contains("-RC")) return false;
            if (!CurrentOutdoor.isPipingOK()) return false;

            PipingNode pipingnode
                = CurrentOutdoor.pipingGraph.LocateIDU(CurrentOutdoor.pipingGraph.IndoorTree, CurrentProject.projectIDUsManager.GetProjectIndoorByID(node.ID));

            return CurrentOutdoor.pipingGraph.isInVBtree(pipingnode);
        }


        /// <summary>
        /// Acts only after a drag has started. Dropping onto an indoor unit tries MoveIndoor, and
        /// MoveIndoor may refuse. The cursor, the selection, StartNode and EndNode are reset either
        /// way.
        /// </summary>
        private void WiringMouseUp(object sender, MouseEventArgs e)
        {
            if (IsDraging)
            {



                WiringLabel.Cursor = oldCursor;

                WiringNode node;
                ClickResult sel = LocateWiringNode(e.X, e.Y, out node);
                if (node != null)
                {
                    MoveIndoor(StartNode, node);

                    ShowWiringImage();
                }
                IsDraging = false;

                ClearSelected();

                StartNode = null;
                EndNode = null;

                ShowWiringImage();
            }

        }

        private WiringNode lastNodePassBy;

        /// <summary>
        /// A drag starts only while the left button is held, a StartNode exists, and the pointer
        /// has moved more than 5 pixels on either axis from the press point. The hovered unit is
        /// highlighted as a drop target when it is ungrouped or first in a group, and the
        /// previously hovered unit is unhighlighted.
        /// </summary>
        private void WiringMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;


            if (StartNode == null) return;
            if (Math.Abs(e.X - lastClickDownX) <= 5 && Math.Abs(e.Y - lastCkickDownY) <= 5)
                return;

            IsDraging = true;

            WiringLabel.Cursor = Cursors.Hand;


            WiringNode node;
            LocateWiringNode(e.X, e.Y, out node);

            if (node == null)
            {
                // Leaving all units removes the highlight from the last hovered unit, unless that
                // unit is StartNode.
                if (lastNodePassBy != null && lastNodePassBy != StartNode && lastNodePassBy.Selected)
                {
                    lastNodePassBy.Selected = false;
                    ShowWiringImage();
                }

                return;
            }

            if (node == StartNode) return;

            if (!node.IsGroupCtrl || (node.IsGroupCtrl && node.IsGroupFirst))
            {
                node.Selected = true;

                if (lastNodePassBy != null && lastNodePassBy != node && lastNodePassBy != StartNode) lastNodePassBy.Selected = false;
                lastNodePassBy = node;

            }

            ShowWiringImage();
        }

        /// <summary>
        /// Scrolls vertically only when the shifted pointer lies inside the panel's display
        /// rectangle. The new position is the current value minus Delta, so a wheel step up (Delta
        /// 120) scrolls 120 up. The horizontal position is set to 0.
        /// </summary>
        private void WiringMouseWheel(object sender, MouseEventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
            System.Drawing.Point p2 = WiringPanel.Parent.Location;
            p.Offset(p2.X, WiringPanel.Parent.Location.Y);
            if (WiringPanel.RectangleToScreen(WiringPanel.DisplayRectangle).Contains(p))
                WiringPanel.AutoScrollPosition = new Point(0, WiringPanel.VerticalScroll.Value - e.Delta);

        }

        private void WiringClick(object sender, EventArgs e)
        {



        }

        private void WiringDoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Updated from the form's key events; WiringMouseDown reads it for range selection.
        /// </summary>
        bool ShiftKeyDown = false;
        private Cursor oldCursor;
        private void WiringKeyDown(object sender, KeyEventArgs e)
        {
            ShiftKeyDown = e.Shift;
        }

        private void WiringKeyUp(object sender, KeyEventArgs e)
        {
            ShiftKeyDown = e.Shift;
        }

        private void WiringDragDrop(object sender, DragEventArgs e)
        {

        }

        private void WiringDragEnter(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// Counts controller groups: one per ungrouped unit plus one per group's first unit.
        /// Example: 5 units with 3 in one group give 2 + 1 = 3.
        /// </summary>
        public int GetWiringGroups()
        {
            int num = 0;

            for (int i = 0; i < IndoorList.Count; i++)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);
                if ((IndoorList[i].IsGroupCtrl && IndoorList[i].IsGroupFirst) || (!IndoorList[i].IsGroupCtrl))
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Returns the zero-based position of the unit in IndoorList. The final ++ and -1 cancel
        /// out. An ID missing from the list returns IndoorList.Count, and an unknown project unit
        /// returns 0.
        /// </summary>
        public int GetCtrlNum(string iduid)
        {
            ProjectIDUsData thisidu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(iduid);
            if (thisidu == null) return 0;
            WiringNode curNode = null;
            int num = 0;
            for (int i = 0; i < IndoorList.Count; i++)
            {
                curNode = IndoorList[i];
                if (curNode.ID == thisidu.ID) break;

                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(curNode.ID);

                num++;
            }

            num++;
            return num - 1;
        }

        /// <summary>
        /// For each group led by a SuperMatch-series unit, gives each contiguous member its
        /// position j within the group as a 4-digit value from ConvertIntToBin. The value goes to
        /// SW2 or SW3 according to the model's DipSwitchNum; other counts add no row. On reaching a
        /// non-member, i += j - 1 lets the outer i++ land on that unit.
        /// </summary>
        public List<GroupedSMidusDipSwitch> GetSM_GroupedDipSwitch()
        {
            List<GroupedSMidusDipSwitch> lst = new List<GroupedSMidusDipSwitch>();

            GroupedSMidusDipSwitch tempSM = null;

            for (int i = 0; i < IndoorList.Count; i++)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);
                IndoorUnitData idudata = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[idu.ModelID];

                if (idudata.SeriesID.Contains("SuperMatch") && IndoorList[i].IsGroupCtrl && IndoorList[i].IsGroupFirst)
                {
                    for (int j = 0; i + j < IndoorList.Count; j++)
                    {
                        idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i + j].ID);
                        idudata = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[idu.ModelID];

                        if (IndoorList[i + j].IsGroupCtrl && IndoorList[i].GroupCtrlNum == IndoorList[i + j].GroupCtrlNum)
                        {
                            tempSM = new GroupedSMidusDipSwitch();
                            tempSM.Name = idu.Name;
                            tempSM.Model = idu.Model;
                            switch (idudata.DipSwitchNum)
                            {
                                case 2://sw2 6
                                    tempSM.SW2 = NewPdfOnly.IntToBin.ConvertIntToBin(j, 4);
                                    tempSM.SW3 = "/";
                                    lst.Add(tempSM);
                                    break;
                                case 3://sw3
                                    tempSM.SW2 = "/";
                                    tempSM.SW3 = NewPdfOnly.IntToBin.ConvertIntToBin(j, 4);
                                    lst.Add(tempSM);
                                    break;
                                default: break;
                            }
                        }
                        else
                        {
                            i += j - 1;
                            break;
                        }
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Counts wireless controllers: ungrouped units without wired control, plus grouped units
        /// that have independent control and are not wired.
        /// </summary>
        public int GetWiringWirelessControllers()
        {
            int num = 0;

            for (int i = 0; i < IndoorList.Count; i++)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);


                if (!IndoorList[i].IsGroupCtrl && !idu.IsWiredControl)
                {
                    num++;
                }
                else if (IndoorList[i].IsGroupCtrl && idu.isIndependentCtrl && !idu.IsWiredControl)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Counts wired controllers: one per group first, plus each ungrouped wired unit, plus each
        /// grouped unit with independent wired control.
        /// </summary>
        public int GetWiringWiredControllers()
        {
            int num = 0;

            for (int i = 0; i < IndoorList.Count; i++)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);

                if (IndoorList[i].IsGroupCtrl && IndoorList[i].IsGroupFirst)
                {
                    num++;
                }

                if (!IndoorList[i].IsGroupCtrl && idu.IsWiredControl)
                {
                    num++;
                }
                else if (IndoorList[i].IsGroupCtrl && idu.isIndependentCtrl && idu.IsWiredControl)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Uses the same selection as GetWiringWirelessControllers (&amp;&amp; binds before ||).
        /// Units are tallied by ControllerModel; the linear search leaves x at lst.Count when the
        /// model is new.
        /// </summary>
        public List<DeviceStaticData> StatisticWirelessController()
        {
            List<DeviceStaticData> lst = new List<DeviceStaticData>();

            for (int i = 0; i < IndoorList.Count; i++)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);

                if (!IndoorList[i].IsGroupCtrl && !idu.IsWiredControl || (IndoorList[i].IsGroupCtrl && idu.isIndependentCtrl && !idu.IsWiredControl))
                {
                    int x = 0;
                    for (; x < lst.Count; x++)
                    {
                        if (lst[x].Model == idu.ControllerModel)
                        {
                            lst[x].Qty++;
                            break;
                        }
                    }
                    if (x >= lst.Count)
                    {
                        DeviceStaticData tp = new DeviceStaticData();
                        tp.Model = idu.ControllerModel; tp.Qty = 1;
                        lst.Add(tp);
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Group firsts are tallied under GroupCtrlModel, and individual wired controllers under
        /// their own ControllerModel, in one shared list.
        /// </summary>
        public List<DeviceStaticData> StatisticWiredController()
        {
            List<DeviceStaticData> lst = new List<DeviceStaticData>();

            for (int i = 0; i < IndoorList.Count; i++)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);

                if (IndoorList[i].IsGroupCtrl && IndoorList[i].IsGroupFirst)
                {
                    int x = 0;
                    for (; x < lst.Count; x++)
                    {
                        if (lst[x].Model == IndoorList[i].GroupCtrlModel)
                        {
                            lst[x].Qty++;
                            break;
                        }
                    }
                    if (x >= lst.Count)
                    {
                        DeviceStaticData tp = new DeviceStaticData();
                        tp.Model = IndoorList[i].GroupCtrlModel; tp.Qty = 1;
                        lst.Add(tp);
                    }
                }

                if (!IndoorList[i].IsGroupCtrl && idu.IsWiredControl)
                {
                    int x = 0;
                    for (; x < lst.Count; x++)
                    {
                        if (lst[x].Model == idu.ControllerModel)
                        {
                            lst[x].Qty++;
                            break;
                        }
                    }
                    if (x >= lst.Count)
                    {
                        DeviceStaticData tp = new DeviceStaticData();
                        tp.Model = idu.ControllerModel; tp.Qty = 1;
                        lst.Add(tp);
                    }
                }
                else if (IndoorList[i].IsGroupCtrl && idu.isIndependentCtrl && idu.IsWiredControl)
                {
                    int x = 0;
                    for (; x < lst.Count; x++)
                    {
                        if (lst[x].Model == idu.ControllerModel)
                        {
                            lst[x].Qty++;
                            break;
                        }
                    }
                    if (x >= lst.Count)
                    {
                        DeviceStaticData tp = new DeviceStaticData();
                        tp.Model = idu.ControllerModel; tp.Qty = 1;
                        lst.Add(tp);
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Returns one entry only when a length has been entered. The length is converted to the
        /// current unit.
        /// </summary>
        public List<CableStatisticData> StatisticIDUpower()
        {
            List<CableStatisticData> lst = new List<CableStatisticData>();

            if (IndoorPowerCable.Length != -999999)
            {


                CableStatisticData tp = new CableStatisticData();
                tp.Model = IndoorPowerCable.ID;
                tp.Length = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentLength(IndoorPowerCable.Length);
                lst.Add(tp);
            }
            return lst;
        }

        /// <summary>
        /// Treats the first two characters as a prefix that is kept, strips the pipe-diameter unit
        /// string, converts the rest to a standard diameter and appends "mm". The input needs at
        /// least two characters. PowerCableToCurrent performs the reverse conversion.
        /// </summary>
        private string PowerCableToStandard(string curCable)
        {
            string t = curCable;
            string first = t.Substring(0, 2);
            t = t.Substring(2);
            t = t.Replace(MyCommonTools.MyAppConfig.UnitConverter.GetPipeDiaStr(), "");
            t = first + MyCommonTools.MyAppConfig.UnitConverter.ToStandardDia(t) + "mm";
            return t;
        }

        private string PowerCableToCurrent(string standardCable)
        {
            string t = standardCable;
            string first = t.Substring(0, 2);
            t = t.Substring(2);
            t = t.Replace("mm", "");
            t = first + MyCommonTools.MyAppConfig.UnitConverter.ToCurrentDia(t) + MyCommonTools.MyAppConfig.UnitConverter.GetPipeDiaStr();
            return t;
        }


        /// <summary>
        /// Reports one power cable per outdoor entry with an entered length. The catalog model is
        /// taken from the model's sub-unit list, or from the model itself when there are no
        /// sub-units. The flag passed to GetAmericaPowerString is true when PowerConnection has at
        /// most three comma-separated parts; "L1,L2,L3" gives 3 and therefore true.
        /// </summary>
        public List<CableStatisticData> StatisticODUpower()
        {
            List<CableStatisticData> lst = new List<CableStatisticData>();

            CableStatisticData tp;

            OutdoorUnitData od = null;
            List<string> subods = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SubUnitsIDs;
            if (subods.Count == 0)
            {
                subods = new List<string>();
                subods.Add(CurrentOutdoor.ModelID);
            }

            for (int i = 0; i < OutdoorList.Count; i++)
            {
                if (PowerCableLenOfSubUnits[i] != -999999)
                {
                    tp = new CableStatisticData();
                    od = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[subods[i]];
                    tp.Model = MyCommonTools.MyAppConfig.UnitConverter.GetAmericaPowerString(od.PowerCableDia, od.PowerConnection.Split(',').Length <= 3);
                    tp.Length = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentLength(PowerCableLenOfSubUnits[i]);

                    lst.Add(tp);
                }

            }

            return lst;
        }

        /// <summary>
        /// The sub-unit bus is reported only for models with sub-units and an entered length. The
        /// indoor-outdoor cable is reported only when its length was entered.
        /// </summary>
        public List<CableStatisticData> StatisticComCable()
        {
            List<CableStatisticData> lst = new List<CableStatisticData>();


            CableStatisticData tp;

            if (CableLenInSubUnits != -999999 && MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID].SubUnitsIDs.Count > 0)
            {
                tp = new CableStatisticData();
                tp.Model = ComCableInSubUnits.ID;

                tp.Length = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentLength(CableLenInSubUnits);

                lst.Add(tp);
            }

            if (CableLenInIDUsAndODU != -999999)
            {
                tp = new CableStatisticData();
                tp.Model = ComCableWithIndoorAndOutdoor.ID;

                tp.Length = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentLength(CableLenInIDUsAndODU);

                lst.Add(tp);
            }


            return lst;
        }

        /// <summary>
        /// A unit's own controller cable is listed when it exists, has a non-empty model and has an
        /// entered length. Its group cable is listed when it exists and has an entered length.
        /// </summary>
        public List<CableStatisticData> StatisticWiredCable()
        {
            List<CableStatisticData> lst = new List<CableStatisticData>();

            for (int i = 0; i < IndoorList.Count; i++)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorList[i].ID);

                if (IndoorList[i].ControllingCable != null
                    && IndoorList[i].ControllingCable.ID.Length > 0
                    && IndoorList[i].WiredCableLen != -999999)
                {
                    CableStatisticData a = new CableStatisticData();

                    a.Model = IndoorList[i].ControllingCable.ID;
                    a.Length = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentLength(IndoorList[i].WiredCableLen);
                    lst.Add(a);
                }

                if (IndoorList[i].GroupControllingCable != null && IndoorList[i].GroupCtrlCableLen != -999999)
                {
                    CableStatisticData a = new CableStatisticData();

                    a.Model = IndoorList[i].GroupControllingCable.ID;
                    a.Length = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentLength(IndoorList[i].GroupCtrlCableLen);
                    lst.Add(a);
                }

            }
            return lst;
        }

        /// <summary>
        /// Removes the unit by reference and keeps its group consistent. The group's span is
        /// measured from the lowest to the highest member index. A span of 2 would leave one unit,
        /// so the group is cancelled. Otherwise, deleting the first member passes the first mark to
        /// the next index; for a group at 4..6, deleting 4 marks 5.
        /// </summary>
        public void DeleteIDU(ProjectIDUsData idu)
        {
            int index = 0;
            for (index = 0; index < IndoorList.Count; index++)
            {
                if (IndoorList[index].CurrentIDU == idu) break;
            }

            if (index < IndoorList.Count)
            {
                if (IndoorList[index].IsGroupCtrl)
                {
                    int minx = 99999;
                    int maxx = -1;
                    for (int i = 0; i < IndoorList.Count; i++)
                    {
                        if (IndoorList[i].IsGroupCtrl && IndoorList[i].GroupCtrlNum == IndoorList[index].GroupCtrlNum)
                        {
                            if (i < minx) minx = i;
                            if (i > maxx) maxx = i;
                        }
                    }

                    int gl = maxx - minx + 1;
                    if (gl == 2)
                    {
                        CancelGroupControl(IndoorList[index].GroupCtrlNum);
                    }
                    else
                    {
                        if (IndoorList[index].IsGroupFirst)
                        {
                            IndoorList[index + 1].IsGroupFirst = true;
                        }
                    }
                }

                IndoorList.RemoveAt(index);
            }
        }

        /// <summary>
        /// The new unit is appended at the end, outside the 3-phase-first ordering that
        /// InitIndoorList applies.
        /// </summary>
        public void AddNewIDU(ProjectIDUsData idu)
        {
            WiringNode wn = new WiringNode(CurrentProject, idu, this);
            IndoorList.Add(wn);
        }

        /// <summary>
        /// Stores each node's position in the outdoor's IndoorUnitIDs, or -1 when absent. MyCopy
        /// calls this on the source before copying.
        /// </summary>
        public void SetCopyNum()
        {
            List<string> iduids = CurrentOutdoor.IndoorUnitIDs;
            int k;
            for (k = 0; k < IndoorList.Count; k++)
            {
                IndoorList[k].idIndex = iduids.IndexOf(IndoorList[k].ID);
            }
        }

        /// <summary>
        /// Clears and drops each node's drawing unit.
        /// </summary>
        public void DisposeDrawUnit()
        {
            {
                foreach (WiringNode idNode in IndoorList)
                {
                    if (idNode.wiringIDU != null)
                    {
                        idNode.wiringIDU.Clear();
                        idNode.wiringIDU = null;
                    }
                }
            }
        }

        /// <summary>
        /// Copies scale, row width and every stored length from src. IndoorList is rebuilt from
        /// copies of src's nodes, each relinked by ID to this project's indoor data, with
        /// IsGroupControl synced from the node. OutdoorList and the highlight flags are not copied.
        /// </summary>
        public void MyCopy(WiringGraph src, bool isColone = false)
        {
            src.SetCopyNum();

            this.Scale = src.Scale;
            this.RowWidth = src.RowWidth;
            PowerCableLenOfSubUnits.Clear();
            for (int i = 0; i < src.PowerCableLenOfSubUnits.Count; i++)
            {
                PowerCableLenOfSubUnits.Add(src.PowerCableLenOfSubUnits[i]);
            }
            CableLenInSubUnits = src.CableLenInSubUnits;

            CableLenInIDUsAndODU = src.CableLenInIDUsAndODU;

            PowerCableLenOfIDUs = src.PowerCableLenOfIDUs;

            WiringNode newIDU = null;
            IndoorList = new List<WiringNode>();
            for (int i = 0; i < src.IndoorList.Count; i++)
            {
                newIDU = new WiringNode(CurrentProject, null, this);
                newIDU.MyCopy(src.IndoorList[i], isColone);

                newIDU.CurrentIDU = CurrentProject.projectIDUsManager.GetProjectIndoorByID(newIDU.ID);
                newIDU.CurrentIDU.IsGroupControl = newIDU.IsGroupCtrl;

                IndoorList.Add(newIDU);
            }
        }

        /// <summary>
        /// The field order written here must match Read exactly: Scale, RowWidth, the power-length
        /// count and values, the three cable lengths, then the node count and each node.
        /// </summary>
        public bool Write(System.IO.BinaryWriter bw)
        {
            bw.Write(this.Scale);
            bw.Write(this.RowWidth);
            bw.Write(this.PowerCableLenOfSubUnits.Count);
            for (int j = 0; j < this.PowerCableLenOfSubUnits.Count; j++)
            {
                bw.Write(this.PowerCableLenOfSubUnits[j]);
            }
            bw.Write(this.CableLenInSubUnits);

            bw.Write(this.CableLenInIDUsAndODU);

            bw.Write(this.PowerCableLenOfIDUs);

            bw.Write(this.IndoorList.Count);
            foreach (WiringNode idNode in IndoorList)
            {

                idNode.Write(bw);
            }

            return true;
        }

        /// <summary>
        /// Reads the fields in Write's order and replaces PowerCableLenOfSubUnits and IndoorList.
        /// Each node is linked to the project's indoor data by ID, and its group flag is copied
        /// into that data.
        /// </summary>
        public bool Read(System.IO.BinaryReader br)
        {
            this.Scale = br.ReadDouble();
            this.RowWidth = br.ReadInt32();
            this.PowerCableLenOfSubUnits = new List<double>();
            int j = br.ReadInt32();
            for (int k = 0; k < j; k++)
            {
                PowerCableLenOfSubUnits.Add(br.ReadDouble());
            }

            this.CableLenInSubUnits = br.ReadDouble();

            this.CableLenInIDUsAndODU = br.ReadDouble();

            this.PowerCableLenOfIDUs = br.ReadDouble();

            j = br.ReadInt32();

            IndoorList = new List<WiringNode>();
            WiringNode newIDU = null;
            for (int i = 0; i < j; i++)
            {
                newIDU = new WiringNode(CurrentProject, null, this);
                newIDU.Read(br);

                newIDU.CurrentIDU = CurrentProject.projectIDUsManager.GetProjectIndoorByID(newIDU.ID);
                newIDU.CurrentIDU.IsGroupControl = newIDU.IsGroupCtrl;

                IndoorList.Add(newIDU);
            }




            return true;
        }



    }
}
