/*
 * Models one control area of a wiring diagram, a central controller or a BMS converter together
 * with the outdoor units it connects, and lays them out, wires them and draws them. Connections
 * are kept as a list of outdoor-unit IDs with a parallel list of selection flags, and AddODU
 * enforces the model's capacity limits before appending to both. CreateConverterNode turns the IDs
 * into drawing units and calls LocationCompute. SetSelected, GetNodeRect, CableSet, DrawMe,
 * DrawMeDXF and IsClickedMe index those units, so CreateConverterNode must run again after any
 * connection change. The graph's ControlMode decides every mode-specific branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;

using MyCommonTools;

namespace SelectionCode
{
    public class CentralCtrlNode
    {
        public string ID;
        public string Name;
        public bool Selected;    //选中
        /// <summary>
        /// X and Y are the area's origin; LocationCompute, CableSet and GetNodeRect measure all
        /// positions from them.
        /// </summary>
        public int X;
        public int Y;            //中心控制在案例中的位置
        public double Scale;     //绘图比例尺

        public int Width;        //区域宽度
        public int Height;

        /// <summary>
        /// Sets how many outdoor units go in one drawn row before the layout turns back. Rows run
        /// as a snake, with odd rows going right to left. Defaults to 4 and is saved by Write.
        /// </summary>
        public int RowCount;  //线控器或网关一行所连接室外机的个数

        public CentralCtrlConverter ConverterUnit;  //协议转换器，绘图图形
        public bool ConverterSelected;              //协议转换器是否选中
        /// <summary>
        /// After CreateConverterNode this holds one entry per connected ID, in the same order, and
        /// each entry is cast to DrawUnit wherever it is used.
        /// </summary>
        public List<object> InterfaceWithODU;   //中心控制和室外机连接的接口单元，从左到右绘图;  内部可能是网关（struDrawUnit），也可能是线控器接口（CentralCtrlInterface）

        public List<CentralCtrlODU> OdusUnit;       //中心控制下连接的各室外机，从左到右绘图

        /// <summary>
        /// AddODU, RemoveODU and RemoveAllODUs keep this the same length and order as
        /// ODUsIDsConnected. CreateConverterNode copies each flag onto the matching drawn unit.
        /// </summary>
        public List<bool> ODUsSelected;             //中心控制所连接的室外机是否选择

        public CableUnit ControlCable;           //控制线路，绘图图形

        public double CableLenOfCtrl;            //控制线路缆线长度

        /// <summary>
        /// Looks up the BMS converter entry by this node's ID and gives an empty string when the
        /// lookup returns null.
        /// </summary>
        public string Model
        {
            get
            {
                BMSconverterData convData = MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters[this.ID];
                if (convData == null)
                    return "";
                else
                    return convData.Model;
            }
        }

        private MyProject CurrentProject;            //当前Project
        /// <summary>
        /// Its ControlMode picks the branch in every mode-specific method. In BMS mode, AddODU
        /// checks totals over the whole graph through it.
        /// </summary>
        private CentralCtrlGraph WholeGraph;         //中心控制所从属的控制系统

        public List<string> ODUsIDsConnected;      //中心控制所连接的各室外机编号，供序列化用

        //供其它对象访问的，控制BMS转换器选中状态的接口
        public void SetConverterSelected(bool selected)
        {
            // ConverterUnit exists only in BMS mode after CreateConverterNode; otherwise the call
            // changes nothing, not even ConverterSelected.
            if (ConverterUnit != null)
            {
                this.ConverterSelected = selected;
                ConverterUnit.SetSelected(selected);
            }
        }

        public CentralCtrlNode(MyProject curProj, CentralCtrlGraph graph, string id = "")
        {
            this.CurrentProject = curProj;
            this.WholeGraph = graph;

            // A name is generated at construction only in BMS mode. Read overwrites it for project
            // format 7 and above.
            if (WholeGraph.ControlMode == CentralCtrlGraph.BMScontrolMode)   //BMS控制时临时加中心控制
            {
                Name = NewNameGen.GetNewName(CurrentProject, 8, 0);
            }
            else
                Name = "";

            this.ID = id;
            ODUsIDsConnected = new List<string>();
            ODUsSelected = new List<bool>();

            this.Selected = false;
            this.X = -1;
            this.Y = -1;
            this.Scale = 1.0;

            this.ControlCable = new CableUnit();

            RowCount = 4;
        }

        //供其它对象访问的，控制中心控制及其下所有设备选中状态的接口
        public void SetSelected(bool selected)
        {
            SetConverterSelected(selected);

            // Loops over the connection count and indexes InterfaceWithODU and OdusUnit at the
            // same positions, so those lists must have been built by CreateConverterNode for the
            // current connections, or still be null.
            for (int ii = 0; ii < ODUsIDsConnected.Count; ii++)
            {
                if (InterfaceWithODU != null)
                    ((DrawUnit)InterfaceWithODU[ii]).SetSelected(selected);
                if (OdusUnit != null)
                    OdusUnit[ii].SetSelected(selected);

                ODUsSelected[ii] = selected;
            }
        }

        public int GetSumIDUs()
        {
            if (ODUsIDsConnected == null || ODUsIDsConnected.Count == 0)
                return 0;
            else
            {
                int SumIDUs = 0;
                // Each connected ID is looked up in the project's outdoor-unit manager, and only
                // this node's connections are counted.
                for (int ii = 0; ii < ODUsIDsConnected.Count; ii++)
                    SumIDUs = SumIDUs + CurrentProject.projectODUsManager.GetProjectOutdoorByID(ODUsIDsConnected[ii]).IDUsCount;

                return SumIDUs;
            }
        }

        public int GetSumGroups()
        {
            if (ODUsIDsConnected == null || ODUsIDsConnected.Count == 0)
                return 0;
            else
            {
                int SumGroups = 0;
                // Same walk as GetSumIDUs, but adding each unit's wiring groups; AddODU uses this
                // sum for the controller's total-group limit.
                for (int ii = 0; ii < ODUsIDsConnected.Count; ii++)
                    SumGroups = SumGroups + CurrentProject.projectODUsManager.GetProjectOutdoorByID(ODUsIDsConnected[ii]).GetWiringGroups();

                return SumGroups;
            }
        }

        public int GetSumODUs()
        {
            return ODUsIDsConnected.Count;
        }

        //添加一项室外机及连接
        public bool AddODU(ProjectODUsData projODU, ref string errorInfo)
        {
            // A null unit is refused without adding any message.
            if (projODU == null)
                return false;

            // Every limit is checked even after one fails, so errorInfo can gain several messages,
            // appended to whatever text the caller passed in.
            bool succeed = true;

            switch (WholeGraph.ControlMode)
            {
                case CentralCtrlGraph.CentralControlMode:    //线控器
                    CentralCtrlData ctrldata = MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrls[WholeGraph.ModelID];

                    // Central-mode limits apply per node; e.g. with MaxODUs 8 the ninth unit is
                    // refused because the count is already 8.
                    if (ODUsIDsConnected.Count >= ctrldata.MaxODUs)
                    {
                        succeed = false;
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.CentralCtrlDraw.AddODUerror.ODUsQty"); ;
                    }

                    if (GetSumGroups() + projODU.GetWiringGroups() > ctrldata.MaxTotalGroups)
                    {
                        succeed = false;
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.CentralCtrlDraw.AddODUerror.TotalGroups");
                    }

                    if (projODU.GetWiringGroups() > ctrldata.MaxGroupsPerODU)
                    {
                        succeed = false;
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.CentralCtrlDraw.AddODUerror.GroupsPerODU");
                    }

                    break;

                case CentralCtrlGraph.BMScontrolMode:    //网关
                    BMSconverterData bmsdata = MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters[ID];

                    // BMS-mode limits use the whole graph's totals, not this node's. With
                    // SystemsPerConverter 2 and ODUsPerSystem 4 the graph holds at most 8 units,
                    // and the ninth is refused since 8 >= 8.
                    if (WholeGraph.GetSumIDUs() + projODU.IDUsCount > bmsdata.IDUsPerServer)
                    {
                        succeed = false;
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.CentralCtrlDraw.AddODUerror.TotalIDUs");
                    }

                    if (WholeGraph.GetSumODUs() >= bmsdata.SystemsPerConverter * bmsdata.ODUsPerSystem)
                    {
                        succeed = false;
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.CentralCtrlDraw.AddODUerror.ODUsQty");
                    }

                    if (projODU.IDUsCount > bmsdata.IDUsPerODU)
                    {
                        succeed = false;
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.CentralCtrlDraw.AddODUerror.IDUsPerODU");
                    }

                    break;
            }

            // On any failure nothing is appended, so both lists stay unchanged.
            if (!succeed)
                return false;

            // A new connection starts unselected; no drawing units are created here.
            ODUsIDsConnected.Add(projODU.ID);
            ODUsSelected.Add(false);

            return true;
        }

        //移除一项室外机及连接
        public void RemoveODU(string id)
        {
            if (ODUsIDsConnected.Contains(id))
            {
                // The flag is removed first, while IndexOf still finds the ID. Only the first
                // matching entry goes, and the drawn units stay as they were until
                // CreateConverterNode runs again.
                ODUsSelected.RemoveAt(ODUsIDsConnected.IndexOf(id));
                ODUsIDsConnected.Remove(id);
            }
        }

        //移除所有室外机连接
        public void RemoveAllODUs()
        {
            ODUsSelected.Clear();
            ODUsIDsConnected.Clear();
        }

        //创建BMS转换器，及网关接口单元或线控器接口单元列表
        public void CreateConverterNode()
        {
            // Rebuilds all drawing units from scratch out of the current IDs and flags, discarding
            // the earlier ones.
            InterfaceWithODU = new List<object>();

            string NameOfInterface = "";

            switch (WholeGraph.ControlMode)
            {
                case CentralCtrlGraph.CentralControlMode:
                    // Central mode creates one interface per unit, named GW1, GW2 and so on, all
                    // of the controller model's interface type; no converter is created.
                    for (int ii = 0; ii < this.ODUsIDsConnected.Count; ii++)
                        InterfaceWithODU.Add(new CentralCtrlInterface(WholeGraph.ControlMode, MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrlIFs[MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrls[WholeGraph.ModelID].InterfaceID],
                                "GW" + (ii + 1).ToString(), "", ""));
                    NameOfInterface = MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrls[WholeGraph.ModelID].InterfaceID;
                    break;

                case CentralCtrlGraph.BMScontrolMode:
                    // BMS mode creates the converter with the state held in ConverterSelected, and
                    // its interfaces carry this node's ID.
                    this.ConverterUnit = new CentralCtrlConverter(MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters[ID], Name);
                    ConverterUnit.SetSelected(this.ConverterSelected);

                    for (int ii = 0; ii < this.ODUsIDsConnected.Count; ii++)
                        InterfaceWithODU.Add(new CentralCtrlInterface(WholeGraph.ControlMode, MyCommonTools.MyAppConfig.deviceDataManager.BMSinterfaces[MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters[ID].InterfaceID],
                                                                "GW" + (ii + 1).ToString(), "", this.ID));
                    NameOfInterface = MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters[ID].InterfaceID;
                    break;
            }

            OdusUnit = new List<CentralCtrlODU>();
            for (int ii = 0; ii < this.ODUsIDsConnected.Count; ii++)
            {
                // NameOfInterface, taken from the chosen mode's interface ID, is passed to every
                // outdoor unit.
                ProjectODUsData odu = CurrentProject.projectODUsManager.GetProjectOutdoorByID(this.ODUsIDsConnected[ii]);

                OdusUnit.Add(new CentralCtrlODU(odu, NameOfInterface));
                OdusUnit[OdusUnit.Count - 1].SetSelected(ODUsSelected[OdusUnit.Count - 1]);
            }

            // Positions are computed last because they need both new lists.
            LocationCompute();
        }

        //计算区域内各图形的位置信息，确定摆放
        public void LocationCompute()
        {
            // In BMS mode the converter sits at the area's origin; central mode draws no
            // converter.
            switch (WholeGraph.ControlMode)
            {
                case CentralCtrlGraph.BMScontrolMode:
                    this.ConverterUnit.SetStartXY(X, Y);
                    this.ConverterUnit.Scale = this.Scale;
                    break;

                case CentralCtrlGraph.CentralControlMode:
                    break;
            }

            int tempXstart = X + 200 + 25;     //转换器总宽200，左右各放25
            int tempYstart = Y + 50 + 50;      //转换器总高100，上下各放50

            // Rows are 280 apart vertically and units 350 apart horizontally; the converter
            // occupies 200 by 100.
            int ODUwidth = 280;    //室外机区域宽度
            int ODUshiftLen = 350;  //室外机和室外机图形之间的间隔

            Width = 200;
            Height = 100;

            int tempODUrowIndex = 0;   //室外机起始位置，用于换行时显示
            int tempODUcolIndex = 0;   //室外机起始位置，用于换行时显示
            int tempMaxRightCol = 0;   //最大行
            int tempMaxRight = 0;      //系统换行计数

            for (int ii = 0; ii < ODUsIDsConnected.Count; ii++)
            {
                switch (WholeGraph.ControlMode)
                {
                    case CentralCtrlGraph.BMScontrolMode:
                        // In BMS mode every ODUsPerSystem units start a new block. tempODUcolIndex
                        // marks the block's first unit, tempODUrowIndex moves the block below the
                        // previous block's last row, and tempMaxRight adds 25 extra pixels per
                        // block. Central mode has a single block starting at unit 0.
                        if (ii % MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters[ID].ODUsPerSystem == 0)    //室外机每N个一行
                        {
                            tempXstart = X + 200 + 50;        //每一行的起始

                            if (ii == 0)
                                tempYstart = Y + 50 + 25;  //第一行的垂直起始
                            else
                            {
                                tempYstart = OdusUnit[ii - 1].StartY + 100 + 100 + 80 + 25;   //非第一行起始
                                tempODUrowIndex = tempMaxRightCol + 1;   //室外机换行欠一列
                                tempMaxRight++;     //区域欠一列
                            }

                            tempODUcolIndex = ii;     //每一行的起始列
                        }
                        break;

                    case CentralCtrlGraph.CentralControlMode:
                        break;
                }

                // Within a block, rows hold RowCount units and odd rows are mirrored. With
                // RowCount 4, the block's unit 5 is in row 1, column 5-4=1, mirrored to 4-1-1=2.
                int tempCurRow = (ii - tempODUcolIndex) / this.RowCount;  //当前行
                tempMaxRightCol = tempCurRow + tempODUrowIndex;   //最大行

                int tempCurCol;   //当前列
                if (tempCurRow % 2 == 0)    //偶数行：0，2，4行
                    tempCurCol = (ii - tempODUcolIndex) - tempCurRow * this.RowCount;
                else   //奇数行
                {
                    tempCurCol = (ii - tempODUcolIndex) - tempCurRow * this.RowCount;
                    tempCurCol = RowCount - tempCurCol - 1;
                }

                if (WholeGraph.ControlMode == CentralCtrlGraph.BMScontrolMode)
                {
                    tempXstart = X + 200 + 50 + tempCurCol * ODUshiftLen;
                    // Example in BMS mode with ODUsPerSystem 4 and RowCount 4: the fifth unit
                    // starts block two with row offset 1 and one extra block. Its interface Y is
                    // Y+75+280+25=Y+380, and its X is X+250, plus the column-0 shift below, giving
                    // X+300.
                    tempYstart = Y + 50 - 25 + 50 + (tempCurRow + tempODUrowIndex) * ODUwidth + tempMaxRight * 50 / 2;
                }
                else
                {
                    tempXstart = X + tempCurCol * ODUshiftLen;
                    tempYstart = Y + 50 + tempCurRow * ODUwidth;
                }

                // The first column of each row is shifted 50 further right.
                if (tempCurCol == 0)
                    tempXstart = tempXstart + 50;

                DrawUnit tempInterface = (DrawUnit)InterfaceWithODU[ii];		//网关/线控器接口区域
                CentralCtrlODU tempODU = OdusUnit[ii];        //室外机区域

                tempInterface.SetStartXY(tempXstart, tempYstart);
                tempInterface.Scale = this.Scale;
                // Each outdoor unit is placed 130 below its interface.
                tempODU.SetStartXY(tempXstart, tempYstart + 80 + 50);
                tempODU.Scale = this.Scale;

                // Width and Height start at the converter's 200 by 100 and grow to reach each
                // unit's StartX+300 and StartY+100. These are absolute coordinates, so they
                // include X and Y.
                if (tempODU.StartX + 300 > Width)
                    Width = tempODU.StartX + 300;
                if (tempODU.StartY + 100 > Height)
                    Height = tempODU.StartY + 100;
            }
        }

        //计算本区域所在矩形，供框选用
        public Rectangle GetNodeRect()
        {
            Rectangle rtn;

            // With no connections, the result is the 200 by 100 converter box in BMS mode, or an
            // empty rectangle at X, Y in central mode.
            if (ODUsIDsConnected.Count == 0)
            {
                if (WholeGraph.ControlMode == CentralCtrlGraph.BMScontrolMode)
                    return new Rectangle(ConverterUnit.StartX, ConverterUnit.StartY, 200, 100);
                else
                    return new Rectangle(X, Y, 0, 0);
            }

            rtn = new Rectangle();

            rtn.X = X;
            rtn.Y = Y;

            // The right edge comes from the last unit of the first row, which runs left to right,
            // plus 350. E.g. central mode with RowCount 4 puts unit 3 at X+1050, with no column-0
            // shift, so the width is 1400.
            if (ODUsIDsConnected.Count >= RowCount)
                rtn.Width = OdusUnit[RowCount - 1].StartX + 300 + 50 - X;
            else
                rtn.Width = OdusUnit[OdusUnit.Count - 1].StartX + 300 + 50 - X;

            // The height reaches 150 below the top of the last unit.
            rtn.Height = OdusUnit[OdusUnit.Count - 1].StartY + 100 + 50 - Y;

            return rtn;
        }

        //控制线路连接
        public void CableSet()
        {
            // Clears and rebuilds the cable from the current unit positions, so LocationCompute
            // must already have placed them.
            ControlCable.Clear();
            ControlCable.SetStartXY(0, 0);      //单独调用
            ControlCable.Scale = this.Scale;
            Pen TxBPen = new Pen(Color.Blue, 2);
            Pen RxBPen = new Pen(Color.Red, 2);

            int BeginX = 0, BeginY = 0;    //线路起点
            int tempODUsPerIF = 1;                  //一个接口连N个室外机，转换器时使用该变量
            // Central mode feeds all units from one shared interface, so a single run starting at
            // (X, Y+50) serves every unit. BMS mode starts at the converter's interface point and
            // begins a new run for each block of ODUsPerSystem units.
            switch (WholeGraph.ControlMode)
            {
                case CentralCtrlGraph.CentralControlMode:
                    BeginX = X;
                    BeginY = Y + 50;              //线路起点

                    tempODUsPerIF = ODUsIDsConnected.Count;   //也是公用接口，所以连接线只能用一根线
                    break;

                case CentralCtrlGraph.BMScontrolMode:
                    Point bi = ConverterUnit.GetInterfacePoint(1, false);
                    BeginX = bi.X;
                    BeginY = Y + 50;              //线路起点

                    tempODUsPerIF = MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters[ID].ODUsPerSystem;
                    break;
            }

            List<Point> dotsOfAllODUconnector = new List<Point>();

            int minus = 0;
            for (int ii = 0; ii < ODUsIDsConnected.Count; ii++)
            {
                // For each unit, the interface's first point is collected for the run, and a
                // vertical line drops from the interface's second point to the outdoor unit's
                // interface height.
                List<Point> list = ((DrawUnit)InterfaceWithODU[ii]).GetInterfaceXY(false);  //转换器与线控器接口同类型
                dotsOfAllODUconnector.Add(list[0]);
                Point point2 = list[1];

                list = OdusUnit[ii].GetInterfaceXY(false);

                ControlCable.AddLine(point2.X, point2.Y, point2.X, list[0].Y, TxBPen, RxBPen);

                // A run ends when its count, ii-minus+1, reaches the units per interface, or at
                // the last unit. E.g. 10 units with ODUsPerSystem 4 close runs after units 3, 7
                // and 9, holding 4, 4 and 2 units.
                if ((ii - minus + 1) % tempODUsPerIF == 0 || ii == ODUsIDsConnected.Count - 1)
                {
                    SnakeLine tempSnake = new SnakeLine(ControlCable, TxBPen, RxBPen, true);
                    // The snake spans columns 350 apart, RowCount per row, through the collected
                    // points.
                    tempSnake.SetSourceData(350, RowCount, ii - minus + 1, dotsOfAllODUconnector, 0);

                    int tempMidWidth = 280;

                    tempSnake.SetSnakeLinesData(new Point(BeginX, BeginY), 200 - 30, tempMidWidth, true, 0);
                    tempSnake.AddLinesOfSnakeLines();

                    //更新起点
                    if (ii + 1 < ODUsIDsConnected.Count)
                    {
                        // The next run starts 125 left of and 155 above the next block's first
                        // unit, and minus records where that block begins.
                        BeginX = OdusUnit[ii + 1].StartX - 75 - 50;   //室外机左边
                        BeginY = OdusUnit[ii + 1].StartY - 75 - 80;

                        dotsOfAllODUconnector.Clear();
                        minus = ii + 1;
                    }
                }
            }

            // When BMS mode has more than one block, a vertical line at the last run's X joins the
            // converter's height to that run's start.
            if (WholeGraph.ControlMode == CentralCtrlGraph.BMScontrolMode && ODUsIDsConnected.Count > tempODUsPerIF)
            {
                int tempHeight = ConverterUnit.StartY + 50;
                ControlCable.AddLine(BeginX, tempHeight, BeginX, BeginY, TxBPen, RxBPen);
            }
        }

        //设置指定室外机的选中状态
        public void SetODUsSelected(int si, int ei)
        {
            // Arguments may come in either order and the range is inclusive; e.g. (5, 2) selects
            // positions 2 to 5 and clears all others. Only the flags change; the drawn units keep
            // their state.
            if (si > ei)
            {
                int tempint = si;
                si = ei;
                ei = tempint;
            }

            for (int i = 0; i < ODUsSelected.Count; i++)
            {
                if (i >= si && i <= ei)
                    ODUsSelected[i] = true;
                else
                    ODUsSelected[i] = false;
            }
        }

        //获得所有选中的室外机
        public List<ProjectODUsData> GetSelectedODUs()
        {
            List<ProjectODUsData> odus = new List<ProjectODUsData>();

            // Results follow connection order, and each unit is looked up by its ID.
            for (int ii = 0; ii < ODUsSelected.Count; ii++)
            {
                if (ODUsSelected[ii])
                    odus.Add(CurrentProject.projectODUsManager.GetProjectOutdoorByID(ODUsIDsConnected[ii]));
            }

            return odus;
        }

        //供外部图形显示模块调用，绘图
        public void DrawMe(Graphics g)
        {
            // In BMS mode the converter is drawn first, then interfaces and units in connection
            // order, and finally the cable, which CableSet rebuilds on every paint.
            switch (WholeGraph.ControlMode)
            {
                case CentralCtrlGraph.BMScontrolMode:
                    this.ConverterUnit.DrawMe(g);
                    break;

                case CentralCtrlGraph.CentralControlMode:
                    break;
            }

            for (int ii = 0; ii < ODUsIDsConnected.Count; ii++)
            {
                ((DrawUnit)InterfaceWithODU[ii]).DrawMe(g);
                OdusUnit[ii].DrawMe(g);
            }

            CableSet();
            ControlCable.DrawMe(g);
        }

        //供外部DXF输出接口调用
        public void DrawMeDXF(MyDXF dxf)
        {
            // Unlike DrawMe, this does not call CableSet, so the cable is exported as it was last
            // built.
            switch (WholeGraph.ControlMode)
            {
                case CentralCtrlGraph.BMScontrolMode:
                    this.ConverterUnit.DrawMeDXF(dxf);
                    break;

                case CentralCtrlGraph.CentralControlMode:
                    break;
            }

            for (int ii = 0; ii < ODUsIDsConnected.Count; ii++)
            {
                ((DrawUnit)InterfaceWithODU[ii]).DrawMeDXF(dxf);
                OdusUnit[ii].DrawMeDXF(dxf);
            }

            ControlCable.DrawMeDXF(dxf);
        }

        //是否包含指定节点，多选节点比较使用
        public bool isContain(ProjectODUsData projODU)
        {
            // Membership is tested by ID, and GetIndexOfODU likewise returns -1 for a unit that is
            // not connected.
            return (ODUsIDsConnected.Contains(projODU.ID));
        }

        //查找指定节点的序号
        public int GetIndexOfODU(ProjectODUsData projODU)
        {
            return ODUsIDsConnected.IndexOf(projODU.ID);
        }

        public bool Write(BinaryWriter bw)
        {
            // The field order here must match Read: ID, Name, RowCount, connection count, each ID,
            // then cable length.
            bw.Write(ID);
            bw.Write(Name);
            bw.Write(RowCount);

            bw.Write(ODUsIDsConnected.Count);   //写连接的设备数量
            for (int ii = 0; ii < ODUsIDsConnected.Count; ii++)
            {
                bw.Write(ODUsIDsConnected[ii]);
            }

            bw.Write(CableLenOfCtrl);

            return true;
        }

        public void MyCopy(CentralCtrlNode src)
        {
            // Only identity, row size, cable length and connections are copied. Connections go
            // through AddODU, so limits apply, refused units are dropped and their messages
            // discarded. Copied connections are appended to any this node already has.
            this.ID = src.ID;
            this.Name = src.Name;
            this.RowCount = src.RowCount;
            this.CableLenOfCtrl = src.CableLenOfCtrl;

            string ss = "";
            for (int ii = 0; ii < src.ODUsIDsConnected.Count; ii++)
            {
                AddODU(CurrentProject.projectODUsManager.GetProjectOutdoorByID(src.ODUsIDsConnected[ii]), ref ss);
            }
        }

        public bool Read(BinaryReader br)
        {
            ID = br.ReadString();
            // Name is in the stream only for project format 7 and above; older data keeps the name
            // set by the constructor.
            if (MyProject.CurInterProjectVersion >= 7)
                Name = br.ReadString();
            RowCount = br.ReadInt32();

            int connectedODUs = br.ReadInt32();  //读连接的设备数量

            string ss = "";
            for (int ii = 0; ii < connectedODUs; ii++)
            {
                // Each stored ID is re-added through AddODU, so a unit that now breaks a limit is
                // silently left out. ID is read first because the BMS checks look up the converter
                // by it.
                AddODU(CurrentProject.projectODUsManager.GetProjectOutdoorByID(br.ReadString()), ref ss);
            }

            CableLenOfCtrl = br.ReadDouble();

            return true;
        }

        public ClickResult IsClickedMe(int x, int y)
        {
            ClickResult rtn = new ClickResult();

            // Hits are tested in this order: the converter in BMS mode, then the control cable in
            // central mode, then each outdoor unit. A cable hit is tagged as type 55 with the
            // cable's ID, and a unit hit gets its project data attached. Interfaces are not
            // tested. With no hit, the last result tested is returned, whose ItsMe is false.
            if (WholeGraph.ControlMode == CentralCtrlGraph.BMScontrolMode)
            {
                rtn = ConverterUnit.IsClickedMe(x, y);

                if (rtn.ItsMe)
                    return rtn;
            }

            if (WholeGraph.ControlMode == CentralCtrlGraph.CentralControlMode)
            {
                rtn = ControlCable.IsClickedMe(x, y);

                if (rtn.ItsMe)
                {
                    rtn.ComponentsType = 55;    //控制线路
                    rtn.ID = ControlCable.ID;
                    return rtn;
                }
            }

            for (int ii = 0; ii < OdusUnit.Count; ii++)
            {
                rtn = OdusUnit[ii].IsClickedMe(x, y);
                if (rtn.ItsMe)
                {
                    rtn.ClickedObj = CurrentProject.projectODUsManager.GetProjectOutdoorByID(ODUsIDsConnected[ii]);
                    return rtn;
                }
            }

            return rtn;
        }
    }
}
