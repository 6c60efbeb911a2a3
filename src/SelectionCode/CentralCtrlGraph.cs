/*
 * Builds, lays out and draws a central control diagram: a server, a switch in BMS mode when there
 * are two or more converters, a list of converter nodes, and one LAN cable. DrawCtrlImage runs
 * CreateGraph, LocationCompute and CableSet in that order, because positions need the freshly
 * built units and the cable needs those positions; DrawCtrlDXF reuses the units from the last
 * draw. ShowBinding puts a label in a panel and hooks mouse and key events. LocateCtrlNode maps
 * each click or drag to a part, the handler changes the model, and ShowCtrlImage redraws. Write
 * and Read share one field order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Office.Interop;

namespace SelectionCode
{
    /// <summary>
    /// Owns the converter nodes, which are built with this graph as their owner. Keeps the server,
    /// switch and cable units only as drawing state, rebuilding them on every draw.
    /// </summary>
    public class CentralCtrlGraph
    {
        /// <summary>
        /// None is also the code LocateCtrlNode returns on a miss, so it sits beside the private
        /// hit codes 50 to 55 declared further down.
        /// </summary>
        public const int None = 0;                  //类型
        public const int CentralControlMode = 1;    //集控制模式
        public const int BMScontrolMode = 2;        //BMS模式

        /// <summary>
        /// Holds one of the constants above. It decides which server picture CreateGraph loads, how
        /// many converters AddConverter accepts, whether the cable can be hit in LocateCtrlNode,
        /// and whether StatisticControlCable reports a length.
        /// </summary>
        public int ControlMode;                 //模式类型
        public string Name;                     //名称
        public string ModelID;                  //型号ID
        public string Model                     //型号
        {
            get
            {
                // Read from the central-control catalog on every access, so a changed ModelID
                // shows at once; a null catalog entry gives an empty string.
                CentralCtrlData data = MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrls[ModelID];
                if(data == null) return "";
                return data.Model;
            }
        }
        public string SwitchStr;                //交换机名称
        public CableUnit LanCable;              //局域网线连接参数
        /// <summary>
        /// Starts negative, so the positive-length test in StatisticControlCable fails until the
        /// cable dialog in CtrlMouseUp or Read supplies a real length.
        /// </summary>
        public double LanCableLength = -999999; //中控系统线长
        /// <summary>
        /// Passed to the server, switch, converters and cable during each draw, and multiplies the
        /// final bitmap size in DrawCtrlImage; both constructors start it at 1.0.
        /// </summary>
        public double Scale;                    //比例因子
        /// <summary>
        /// Anchor and end of a shift-click range over one converter's ODU entries, where -1 means
        /// not set; ShowBinding and a click on empty space reset both.
        /// </summary>
        private int StartIndex = -1;
        private int EndIndex = -1;
        /// <summary>
        /// Copied into each converter's RowCount during LocationCompute, so it sets how many
        /// entries a converter lays out per row; both constructors use 4.
        /// </summary>
        public int RowWidth;                    //室内机行个数
        private MyProject CurrentProject;
        private MyProject myProject;

        /// <summary>
        /// Replaced by CreateGraph on every draw and null until the first one, which is why
        /// LocateCtrlNode and ClearSelected test it before use.
        /// </summary>
        private CentralCtrlServer ServerControlUnit;
        /// <summary>
        /// Created in BMS mode when there are two or more converters and set to null in
        /// central-control mode; other code reaches it under the same Converters.Count &gt; 1 test.
        /// </summary>
        private CentralCtrlSwitch SwitchUnit;
        public List<CentralCtrlNode> Converters;

        public bool ServerSelected;
        public bool SwitchSelected;

        //服务器选中改变
        public void SetServerSelected(bool selected)
        {
            ServerSelected = selected;
            // Needs a server unit, so it can only be called after CreateGraph has run at least
            // once.
            ServerControlUnit.SetSelected(selected);
        }

        //交换机的选中改变
        public void SetSwitchSelected(bool selected)
        {
            SwitchSelected = selected;
            SwitchUnit.SetSelected(selected);
        }

        //构造
        public CentralCtrlGraph(Form ctrlForm, MyProject curProj, int mode, string name, string modelid = "")
        {
            // The cast needs the form to be a CentralCtrlForm; any other form type throws
            // InvalidCastException here.
            CtrlForm = (AirConditionSelection.UI.CentralCtrlForm)ctrlForm;
            CurrentProject = curProj;
            ControlMode = mode;
            Name = name;
            ModelID = modelid;
            Converters = new List<CentralCtrlNode>();
            SwitchStr = "";
            Scale = 1.0;
            RowWidth = 4;
        }

        //拖入构造
        public CentralCtrlGraph(MyProject curProj)
        {
            // Leaves ControlMode at 0, which equals None, and leaves Name, ModelID and CtrlForm
            // null; Read and MyCopy later set mode, name and model ID.
            CurrentProject = curProj;
            Converters = new List<CentralCtrlNode>();
            SwitchStr = "";
            Scale = 1.0;
            RowWidth = 4;
        }

        //统计室外机总数
        public int GetSumODUs()
        {
            // Adds up the count each converter node reports; with no converters the result is 0.
            int sum = 0;
            for (int i = 0; i < Converters.Count; i++)
            {
                sum += Converters[i].GetSumODUs();
            }
            return sum;
        }

        //统计室内机总数
        public int GetSumIDUs()
        {
            // Same summing as GetSumODUs, but over the IDU count of each node.
            int sum = 0;
            for (int i = 0; i < Converters.Count; i++)
            {
                sum += Converters[i].GetSumIDUs();
            }
            return sum;
        }

        //集控方式只允许添加一个网络转换器
        public bool AddConverter(string converterid = "") 
        {   
            // Central-control mode allows a single converter. BMS mode needs an ID and caps the
            // list at that catalog item's ConvertsPerServer, so with a cap of 2 the third call
            // returns false. Any other mode adds without a check.
            if(ControlMode == CentralControlMode)
            {
                if(Converters.Count > 0) return false;
            }
            else if(ControlMode == BMScontrolMode)
            {
                // A blank or whitespace-only ID is refused before the catalog lookup, so the
                // indexer never sees it.
                if(converterid.Trim().Length == 0) return false;
                // The cap comes from the ID passed in, not from the IDs of converters already in
                // the list.
                if (Converters.Count >= MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters[converterid].ConvertsPerServer) return false;
            }

            // Each new node gets the current project and this graph as its owner.
            Converters.Add(new CentralCtrlNode(CurrentProject, this, converterid));
            return true;
        }

        //画图准备
        public void CreateGraph()
        {
            // Builds new server and switch units on every call. Only the stored server selection
            // and Scale are carried onto the new units below.
            switch(ControlMode)
            {
                case CentralControlMode:
                    // The picture path joins the startup folder, "\Picture" and the catalog's
                    // PictureFile with no separator added between the last two.
                    ServerControlUnit = new CentralCtrlServer(Name, Application.StartupPath + "\\Picture" + 
                                            MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrls[ModelID].PictureFile,
                                            Model);
                    // Central-control mode draws no switch, so both the switch name and the unit
                    // are cleared.
                    SwitchStr = "";
                    SwitchUnit = null;
                    break;
                case BMScontrolMode:
                    // BMS mode uses one fixed server picture and an empty model caption.
                    ServerControlUnit = new CentralCtrlServer(Name, Application.StartupPath + "\\Picture\\Server.JPG", "");
                    // A switch is built only when the server fans out to two or more converters.
                    if (Converters.Count > 1)     //不同图片
                    {
                        SwitchUnit = new CentralCtrlSwitch(SwitchStr);
                        SwitchUnit.Scale = Scale;
                    }
                    break;
            }

            // Applies the selection stored on the graph to the newly built server unit.
            ServerControlUnit.SetSelected(ServerSelected);
            ServerControlUnit.Scale = Scale;
            // Each converter gets the scale before it builds its own node, so its picture and size
            // come out at the same scale.
            for (int i = 0; i < Converters.Count; i++)
            {
                Converters[i].Scale = Scale;
                Converters[i].CreateConverterNode();	//创建网关
            }
        }

        //定位座标值
        public void LocationCompute()
        {
            // The server is always placed at (10, 20), and every other position is derived from
            // it.
            int StaticX = 10;
            int StaticY = 20;
            ServerControlUnit.SetStartXY(StaticX, StaticY);
            if(Converters.Count > 1)
            {
                // The switch sits 40 right of and 150 below the server's start point.
                SwitchUnit.SetStartXY(ServerControlUnit.StartX + 40, ServerControlUnit.StartY + 100 + 50);
            }
            //计算NetEXW[]座标值
            int X = StaticX + 200 + 50;
            // The offsets net to 150 below the server, so a StartY of 20 gives 170.
            int Y = ServerControlUnit.StartY + 100 + 50 + 50 - 50;
            // Converters stack downward. Each one is placed, told the row width, computes its own
            // layout, and then the next one starts at the bottom edge of the previous node's
            // rectangle.
            for (int i = 0; i < Converters.Count; i++)
            {
                Converters[i].X = X;
                Converters[i].Y = Y;
                Converters[i].Scale = Scale;
                Converters[i].RowCount = RowWidth;
                Converters[i].LocationCompute();
                Rectangle nodeRect = Converters[i].GetNodeRect();
                Y = nodeRect.Y + nodeRect.Height;
            }
        }

        //连接线
        public void CableSet()
        {
            // Builds a new cable object on every call. Length, model and caption are set again
            // below only in central-control mode when the first converter has ODUs.
            LanCable = new CableUnit();
            LanCable.Scale = Scale;
            // The server's first interface point starts the trunk.
            List<Point> interfacePoint = ServerControlUnit.GetInterfaceXY(false);	//通信线接口
            List<Point> interfacePoint2 = new List<Point>();
            // With one converter there is no switch, so both points are set 50 below the server's
            // interface. The trunk then drops 50, and the last vertical segment runs from there
            // down to the converter.
            if (Converters.Count > 1)
            {
                interfacePoint2 = SwitchUnit.GetInterfaceXY(false);
            }
            else
            {
                interfacePoint2.Add(new Point(interfacePoint[0].X, interfacePoint[0].Y + 50));//仅为初始化
                interfacePoint2.Add(interfacePoint2[0]);
            }

            //管线连接
            Pen blue = new Pen(Color.Blue, 2);
            Pen blue1 = new Pen(Color.Blue, 2);
            Pen blueDraw;
            // The two blue pens are built the same way. Red is passed as the second pen to every
            // segment.
            if(ControlMode == CentralControlMode)
            {
                blueDraw = blue1;
            }
            else
            {
                blueDraw = blue;
            }
            Pen red = new Pen(Color.Red, 2);

            // Trunk from the server down to the switch, or to the point below the server.
            LanCable.AddLine(interfacePoint[0].X, interfacePoint[0].Y, interfacePoint2[0].X, interfacePoint2[0].Y, blueDraw, red);
            for (int i = 0; i < Converters.Count; i++)
            {
                Rectangle nodeRect = Converters[i].GetNodeRect();
                // Horizontal branch 50 below each converter's top, from the trunk's x to 50 right
                // of the node's left edge. A node at (260, 170) gives a branch ending at (310,
                // 220).
                LanCable.AddLine(interfacePoint2[1].X, nodeRect.Y + 50, nodeRect.X + 50, nodeRect.Y + 50, blueDraw, red);
                // The condition does not depend on i, so with ODUs on the first converter the same
                // length, model and caption are set once per converter.
                if (ControlMode == CentralControlMode && Converters.Count > 0 && Converters[0].ODUsIDsConnected.Count > 0)
                {
                    LanCable.Length = LanCableLength;
                    // The cable model is the one suited to LanCableLength within the cable series
                    // of the project's ODU at index 0.
                    LanCable.ID = MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrlCables.GetSuitableCable(
                        MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[CurrentProject.projectODUsManager.GetProjectOutdoorByIndex(0).ModelID].CentralCtrlCableSeriesID,
                        LanCableLength).CableModel;
                    // The caption sits 15 pixels above the branch, scaled, at the trunk's x.
                    LanCable.SetStrXY(interfacePoint2[1].X, nodeRect.Y + 50 - (int)(15 * Scale));
                    LanCable.SetBrushAndFont(new Font("Arial", 10), Color.Black, Color.Blue);
                }
                // After the last branch, one vertical segment runs from the switch's second point
                // down to the lowest branch, so it passes every converter above.
                if (i == Converters.Count-1)
                {
                    LanCable.AddLine(interfacePoint2[1].X, interfacePoint2[1].Y, interfacePoint2[1].X, nodeRect.Y + 50, blueDraw, red);
                }
            }
        }

        //绘图——显示图
        public Bitmap DrawCtrlImage()
        {
            // The order matters: layout needs the units built by CreateGraph, and cable routing
            // needs the node rectangles from LocationCompute.
            this.CreateGraph();
            this.LocationCompute();
            this.CableSet();
            // Minimum bounds are the server's x plus 250 and its y plus 280, widened by any
            // converter rectangle that reaches further.
            int maxWidth = ServerControlUnit.StartX + 200 + 50;	//最大宽度
            int maxHeight = ServerControlUnit.StartY + 100 + 100 + 80;//最大高度
            for (int i = 0; i < Converters.Count; i++)
            {
                Rectangle nodeRect = Converters[i].GetNodeRect();
                if (nodeRect.X + nodeRect.Width > maxWidth)
                {
                    maxWidth = nodeRect.X + nodeRect.Width;
                }
                if (nodeRect.Y + nodeRect.Height > maxHeight)
                {
                    maxHeight = nodeRect.Y + nodeRect.Height;
                }
            }

            // Adds a 200 margin on each axis before scaling. Bounds of 600×500 at scale 1.5 give a
            // 1200×1050 bitmap.
            Bitmap NetExwImage = new Bitmap((int)((maxWidth + 200) * Scale), (int)((maxHeight + 200) * Scale));
            System.GC.Collect();
            // Painting order is server, switch, converters and then the cable, so the cable is
            // drawn over the units.
            Graphics g = Graphics.FromImage(NetExwImage);
            g.Clear(Color.White);
            ServerControlUnit.DrawMe(g);		//draw server unit
            if (SwitchUnit != null)  SwitchUnit.DrawMe(g);
            for (int i = 0; i < Converters.Count; i++)
            {
                Converters[i].DrawMe(g);	//绘图
            }
            // The cable is painted only when the first converter has ODUs, or in BMS mode; with no
            // converters no cable is painted.
            if(Converters.Count > 0)
            {
                if (Converters[0].GetSumODUs() > 0 || ControlMode == BMScontrolMode) LanCable.DrawMe(g);
            }
            return NetExwImage;
        }

        //DXF
        public void DrawCtrlDXF(MyCommonTools.MyDXF dxf)
        {
            // Uses the units and cable built by the last DrawCtrlImage, with the same rule for
            // when the cable appears.
            ServerControlUnit.DrawMeDXF(dxf);		//draw server unit
            if (SwitchUnit != null) SwitchUnit.DrawMeDXF(dxf);

            for (int i = 0; i < Converters.Count; i++)
            {
                Converters[i].DrawMeDXF(dxf);	//绘图
            }
            if (Converters.Count > 0)
            {
                if (Converters[0].GetSumODUs() > 0 || ControlMode == BMScontrolMode) LanCable.DrawMeDXF(dxf);
            }
        }

        /// <summary>
        /// Set by the main constructor; delOpt fills it from the panel's parent when it is null.
        /// </summary>
        public AirConditionSelection.UI.CentralCtrlForm CtrlForm;
        private Panel CtrlPanel;                  //关联panel
        /// <summary>
        /// Carries the rendered bitmap and receives the mouse events, so click positions are in
        /// image pixels as LocateCtrlNode expects.
        /// </summary>
        private Label CtrlLabel;            //承载的label

        private Point CtrlCurPos;          //当前座标
        private bool IsDraging;     //是否伴随拖动鼠标
        private int lastClickDownX;
        private int lastCkickDownY;

        /// <summary>
        /// Updated from the top-level form's key events and read by CtrlMouseDown to build
        /// shift-click ranges.
        /// </summary>
        private bool ShiftKeyDown;
        Cursor oldCursor;

        //与窗口关联
        public void ShowBinding(Panel panel)
        {
            // Clears every existing control from the panel, then adds a new label that later
            // carries the image.
            CtrlPanel = panel;
            CtrlPanel.Controls.Clear();
            CtrlLabel = new Label();
            CtrlLabel.Parent = panel;
            CtrlLabel.Location = new Point(0, 0);
            // The initial 16×9 size does not last, because ShowCtrlImage resizes the label to the
            // bitmap.
            CtrlLabel.Width = 16;
            CtrlLabel.Height = 9;
            MouseEventHandler ptMouseDown = new MouseEventHandler(CtrlMouseDown);
            MouseEventHandler ptMouseUp = new MouseEventHandler(CtrlMouseUp);
            MouseEventHandler ptMouseMove = new MouseEventHandler(CtrlMouseMove);
            MouseEventHandler ptMouseWheelEventHandler = new MouseEventHandler(CtrlMouseWheel);
            EventHandler ptClick = new EventHandler(CtrlClick);
            EventHandler ptDoubClick = new EventHandler(CtrlDoubleClick);
            KeyEventHandler ptKeyDown = new KeyEventHandler(CtrlKeyDown);
            KeyEventHandler ptKeyUp = new KeyEventHandler(CtrlKeyUp);
            DragEventHandler ptDragEnter = new DragEventHandler(CtrlDragEnter);
            DragEventHandler ptDragDrop = new DragEventHandler(CtrlDragDrop);
            CtrlLabel.MouseDown += ptMouseDown;
            CtrlLabel.MouseUp += ptMouseUp;
            CtrlLabel.MouseMove += ptMouseMove;
            
            if (CtrlPanel.Parent != null)
            {
                CtrlPanel.Parent.MouseWheel += ptMouseWheelEventHandler;
            }
            CtrlLabel.Click += ptClick;
            CtrlLabel.DoubleClick += ptDoubClick;
            // Drop is hooked on the panel and drag-enter on the label, but both handlers are
            // empty. Drag feedback and drops go through DragPicMouseMove and DragMouseUp, which
            // are given the source PictureBox.
            CtrlPanel.DragDrop += ptDragDrop;
            CtrlLabel.DragEnter += ptDragEnter;
            if (CtrlPanel.Parent != null)
            {
                Control parentControl = panel;
                // Walks up to the outermost control and casts it to Form; a top control that is
                // not a Form throws InvalidCastException.
                while (parentControl.Parent != null)
                {//逐步索引到窗口的最高层
                    parentControl = parentControl.Parent;
                }
                Form pForm = (Form)parentControl;
                // KeyPreview makes the form receive key events before the focused child, so the
                // Shift state is tracked whichever control has focus.
                pForm.KeyPreview = true;//VIP
                pForm.KeyDown += ptKeyDown;
                pForm.KeyUp += ptKeyUp;
            }
            // Clears range and drag state, so a rebound panel starts with no anchor and nothing
            // selected.
            StartIndex = -1;
            EndIndex = -1;
            lastClickDownX = -1;
            lastCkickDownY = -1;
            IsDraging = false;

            ClearSelected();
        }

        /// <summary>
        /// Deselects the server, the switch and every converter node; the switch is touched only
        /// when it exists and there are two or more converters.
        /// </summary>
        public void ClearSelected()
        {
            if (ServerControlUnit != null) SetServerSelected(false);
            if (Converters.Count > 1 && SwitchUnit != null) SetSwitchSelected(false);
            for (int i = 0; i < Converters.Count; i++)
            {
                Converters[i].SetSelected(false);
            }
        }

        //显示当前图
        public void ShowCtrlImage()
        {
            // Draws nothing unless ShowBinding has run and the label is still a child of the
            // panel.
            if (CtrlPanel == null || CtrlLabel == null || CtrlLabel.Parent != CtrlPanel)       //防止控件异常
                return;
            Image tmpImage = this.DrawCtrlImage();
            // AutoScrollPosition is negative once scrolled, so placing the label there keeps the
            // current scroll offset through a redraw.
            CtrlCurPos = CtrlPanel.AutoScrollPosition;
            CtrlLabel.SetBounds(CtrlCurPos.X, CtrlCurPos.Y, tmpImage.Width, tmpImage.Height);
            // Every redraw makes a new bitmap, so the old one is disposed before it is replaced.
            if (CtrlLabel.Image != null) CtrlLabel.Image.Dispose();
            CtrlLabel.Image = tmpImage;
            CtrlLabel.Show();
        }


        /// <summary>
        /// Tells both drag handlers whether obj will be a List&lt;ProjectODUsData&gt; (true) or a
        /// single catalog item (false); it must be set before the drag moves.
        /// </summary>
        public void SetDragFromODUs(bool dragWhat)
        {
            DragFromODUs = dragWhat;
        }

        private ContextMenuStrip delmenu;
        /// <summary>
        /// ODU entries picked by a right-click; delOpt removes them and then sets the list to null.
        /// </summary>
        private List<ProjectODUsData> delList;
        private void MenuDelete(int x, int y)
        {
            // The menu is built once and its single item is rebuilt on every call.
            if (delmenu == null)
            {
                delmenu = new ContextMenuStrip();
            }
            delmenu.Items.Clear();
            // One localized Delete entry with its icon, wired to delOpt.
            delmenu.Items.Add(MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MenuItem.CentralCtrlDraw.Delete"), MyCommonTools.ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\GridView\\Delete.png"), delOpt);
            delmenu.SetBounds(x, y, delmenu.Width, delmenu.Height);

            CtrlLabel.ContextMenuStrip = delmenu;

            delmenu.Show();
        }

        private void delOpt(Object obj, EventArgs e)
        {
            // Acts on lastClickType from the press that opened the menu. A hit on the server,
            // switch or converter clears all ODUs from the first converter; an ODU hit removes
            // only the IDs in delList.
            switch (lastClickType)
            {
                case Switch:
                    Converters[0].RemoveAllODUs();
                    break;
                case Server:
                    Converters[0].RemoveAllODUs();
                    break;
                case Converter:
                    Converters[0].RemoveAllODUs();
                    break;
                case ODUTwo:
                    if (delList != null && delList.Count > 0)
                    {
                        for (int i = 0; i < delList.Count; i++)
                        {
                            Converters[0].RemoveODU(delList[i].ID);
                        }
                        delList.Clear();
                        delList = null;
                    }
                    break;
            }
            ShowCtrlImage();

            // Falls back to the panel's parent, which must then be a CentralCtrlForm or the cast
            // throws.
            if(CtrlForm == null)
                CtrlForm = (AirConditionSelection.UI.CentralCtrlForm)(CtrlPanel.Parent);

            // Calls the form's ResetFreeODUs and sets CentralCtrlSaved to false after any delete.
            CtrlForm.ResetFreeODUs();
            CtrlForm.CentralCtrlSaved = false;
        }

        private void CtrlMouseDown(Object sender, MouseEventArgs e)
        {
            CtrlForm.TopMost = false;
            CtrlPanel.Focus();//突显panel
            lastClickDownX = e.X;
            lastCkickDownY = e.Y;
            CentralCtrlNode converter = null;

            // Returns a hit code; for a converter or ODU hit, converter is set to the node that
            // was hit.
            int whatClicked = LocateCtrlNode(e.X, e.Y, ref converter);
            // Stored so delOpt knows what the context menu was opened over.
            lastClickType = whatClicked;
            // Any button other than left takes the right-click branch.
            bool leftOrRight = e.Button == MouseButtons.Left;
            switch (whatClicked)
            {
                // A click on empty space clears all selection and forgets the range anchor.
                case None:
                    ClearSelected();
                    StartIndex = -1;
                    EndIndex = -1;
                    break;
                case Server:
                    {
                        if (leftOrRight)    //left
                        {
                            SetServerSelected(!ServerSelected);
                        }
                        else        //right
                        {
                            MenuDelete(e.X, e.Y);
                        }
                    }
                    break;
                case Switch:
                    {
                        if (leftOrRight)
                        {
                            SetServerSelected(!ServerSelected);
                        }
                        else
                        {
                            MenuDelete(e.X, e.Y);
                        }
                    }
                    break;
                case Converter:
                    {
                        if (leftOrRight)    //left
                        {
                            Converters[0].SetSelected( !Converters[0].ConverterSelected);
                        }
                        else        //right
                        {
                            MenuDelete(e.X, e.Y);
                        }
                    }
                    break;
                case ODUTwo:
                    {
                        // Asks the hit node again for the clicked ODU object and its index within
                        // that node.
                        ClickResult result = converter.IsClickedMe(e.X, e.Y);
                        ProjectODUsData tmpODUs = (ProjectODUsData)result.ClickedObj;
                        int index = converter.GetIndexOfODU(tmpODUs);
                        if (leftOrRight)    //left
                        {
                            // The first shift-click sets the anchor. Each later one passes anchor
                            // and index to SetODUsSelected, so anchor 2 then a shift-click on 5
                            // calls SetODUsSelected(2, 5), and the anchor stays for further
                            // shift-clicks.
                            if (ShiftKeyDown)
                            {
                                if (StartIndex < 0)
                                {
                                    StartIndex = index;
                                }
                                else
                                {
                                    EndIndex = index;
                                    converter.SetODUsSelected(StartIndex, EndIndex);
                                }
                            }
                            else
                            {
                                // A plain click on a selected entry only clears that entry. On an
                                // unselected entry it calls SetODUsSelected with that single index
                                // and makes the entry the new anchor.
                                if (converter.ODUsSelected[index] == true)
                                {
                                    converter.ODUsSelected[index] = false;
                                }
                                else
                                {
                                    converter.SetODUsSelected(index, index);
                                    StartIndex = index;
                                    EndIndex = -1;
                                }
                            }
                        }
                        else    //right
                        {
                            // The right-click targets the current selection; when nothing is
                            // selected it marks the clicked entry first, then reads the list again
                            // so that entry alone is targeted.
                            delList = converter.GetSelectedODUs();
                            if (delList.Count == 0)
                            {
                                converter.ODUsSelected[index] = true;
                            }
                            delList = converter.GetSelectedODUs();
                            MenuDelete(e.X, e.Y);
                        }
                    }
                    break;
            }
            // Every press redraws, so selection changes show at once.
            ShowCtrlImage();
        }

        /// <summary>
        /// Releasing over the cable opens the length dialog. An accepted result is read back from
        /// the dialog's static CableLength and Model.
        /// </summary>
        private void CtrlMouseUp(Object sender, MouseEventArgs e)
        {
            CentralCtrlNode converter = null;
            int whatClicked = LocateCtrlNode(e.X, e.Y, ref converter);
            // LAN can only be returned in central-control mode, so the dialog never opens in BMS
            // mode.
            if (whatClicked == LAN) //弹出图
            {
                // The maximum length offered comes from the "CentralCtrlCable-Normal" cable suited
                // to the current length.
                AirConditionSelection.UI.CableLengthForm cableLengthForm = new AirConditionSelection.UI.CableLengthForm(LAN, LanCable.ID, 
                    MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrlCables.GetSuitableCable("CentralCtrlCable-Normal", LanCableLength).MaxLength,
                    LanCableLength);
                cableLengthForm.ShowDialog();
                if (AirConditionSelection.UI.CableLengthForm.isOK)
                {
                    LanCableLength = AirConditionSelection.UI.CableLengthForm.CableLength;
                    LanCable.ID = AirConditionSelection.UI.CableLengthForm.Model;
                }
                // Redraws whether or not the dialog was accepted.
                ShowCtrlImage();
            }
        }

        private void CtrlMouseMove(Object sender, MouseEventArgs e)
        {
        }

        private void CtrlMouseWheel(Object sender, MouseEventArgs e)
        {
            // Shifts the event point by the parent's location before testing it against the
            // panel's screen rectangle, so wheel turns elsewhere in the parent are ignored.
            Point p1 = new Point(e.X, e.Y);
            Point p2 = CtrlPanel.Parent.Location;
            p1.Offset(p2.X, CtrlPanel.Parent.Location.Y);
            if (CtrlPanel.RectangleToScreen(CtrlPanel.DisplayRectangle).Contains(p1))
            {//判断在contrl范围内
                // Scrolls vertically by the wheel delta and resets horizontal scroll. One notch up
                // (Delta 120) at scroll 300 gives a position of 180.
                CtrlPanel.AutoScrollPosition = new Point(0, CtrlPanel.VerticalScroll.Value - e.Delta);
            }
        }

        //点击连线 LAN项
        private void CtrlClick(Object sender, EventArgs e)
        {
        }

        private void CtrlDoubleClick(Object sender, EventArgs e)
        {
        }

        private void CtrlKeyDown(Object sender, KeyEventArgs e)
        {
            // Shift is read on both press and release, so releasing any key while Shift is up
            // clears the flag.
            ShiftKeyDown = e.Shift;
        }

        private void CtrlKeyUp(Object sender, KeyEventArgs e)
        {
            ShiftKeyDown = e.Shift;
        }

        private void CtrlDragDrop(Object sender, DragEventArgs e)
        {
        }

        private void CtrlDragEnter(Object sender, DragEventArgs e)
        {
        }

        //確定拖動的過程【後】
        public void DragMouseUp(Object obj, Object sender, MouseEventArgs e)
        {
            CentralCtrlNode converter = null;
            // Converts the point from the dragged PictureBox to panel coordinates so the hit test
            // works in image pixels.
            Point myPoint = MyCommonTools.UIoperation.ConvertToCurrentPoint(CtrlPanel, ((PictureBox)sender).PointToScreen(new Point(e.X, e.Y)));
            int whatClicked = LocateCtrlNode(myPoint.X, myPoint.Y, ref converter);
            switch (whatClicked)
            {
                case None:
                    ClearSelected();
                    break;
                // Dropping ODUs on the server adds them to the first converter, creating it if
                // needed. The loop stops at the first refused ODU with a warning; ODUs added
                // before it stay.
                case Server:        //服务器
                    {
                        SetServerSelected(false);
                        if(DragFromODUs && obj != null)
                        {
                            List<ProjectODUsData> tmpList = (List<ProjectODUsData>)obj;
                            if (tmpList.Count > 0)
                            {
                                if(Converters.Count == 0)
                                    AddConverter();
                                string errorInfo = "";
                                for (int i = 0; i < tmpList.Count; i++)
                                {
                                    if (Converters[0].AddODU(tmpList[i], ref errorInfo) == false)
                                    {
                                        MessageBox.Show(MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.CentralCtrlDraw.NotLinkAll") + "\n" + errorInfo,
                                            MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the dropped object is a central-control catalog item, and
                            // its ID becomes the server model.
                            CentralCtrlData newCtrlData = (CentralCtrlData)obj;
                            ModelID = newCtrlData.ID;
                        }
                    }
                    break;
                case Switch:
                    {
                        // A BMS converter dropped on the switch adds another converter with that
                        // ID, subject to AddConverter's limits; an ODU drop shows an error
                        // instead.
                        SetServerSelected(false);
                        if(DragFromODUs == false)
                        {
                            AddConverter(((BMSconverterData)obj).ID);
                        }
                        else
                        {
                            MessageBox.Show(MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.CentralCtrlDraw.DragError.ODUtoServer"), MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    break;
                case Converter:
                    {
                        // Clears the drag highlight set by DragPicMouseMove before applying the
                        // drop.
                        converter.SetConverterSelected(false);
                        if (DragFromODUs)
                        {
                            string errorInfo = "";
                            if (AddODUsToConverter(converter, (List<ProjectODUsData>)obj, ref errorInfo) == false)
                            {
                                MessageBox.Show(MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.CentralCtrlDraw.NotLinkAll") + "\n" + errorInfo,
                                    MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            // A dropped converter model replaces the first converter's ID only if
                            // the whole graph fits its limits.
                            BMSconverterData newConverter = (BMSconverterData)obj;

                            bool rt = true;
                            //比较连接室内机数量
                            if (GetSumIDUs() > newConverter.IDUsPerServer) rt = false;
                            // The ODU limit is ODUsPerSystem times SystemsPerConverter. 3 per
                            // system and 2 systems allow 6 ODUs, so a 7th fails the check.
                            if (GetSumODUs() > (newConverter.ODUsPerSystem * newConverter.SystemsPerConverter)) rt = false;
                            //判断每个系统的室内数量
                            for (int i = 0; i < Converters[0].ODUsIDsConnected.Count; i++)
                            {
                                // Each ODU on the first converter must also have no more IDUs than
                                // IDUsPerServer.
                                if (CurrentProject.projectODUsManager.GetProjectOutdoorByID(Converters[0].ODUsIDsConnected[i]).IDUsCount > newConverter.IDUsPerServer)
                                {
                                    rt = false;
                                    break;
                                }
                            }
                            if (rt)
                            {
                                Converters[0].ID = newConverter.ID;
                            }
                            else
                            {
                                MessageBox.Show(MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.CentralCtrlDraw.ConverterLinkError"), 
                                    MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                    }
                    break;
                case ODUTwo:
                    break;
                case LAN:
                    break;
            }
            // Redraws after every drop, including ones that changed nothing.
            ShowCtrlImage();
        }

        //Convert--added
        private bool AddODUsToConverter(CentralCtrlNode converter, List<ProjectODUsData> odus , ref string errorInfo)
        {
            // Stops at the first ODU the node refuses. Earlier ones remain on the node, and
            // errorInfo holds whatever AddODU filled in.
            int qty = odus.Count;
            for (int i = 0; i < qty; i++)
            {
                if (converter.AddODU(odus[i], ref errorInfo) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Set through SetDragFromODUs; it tells the drag handlers how to cast obj.
        /// </summary>
        private bool DragFromODUs = false;      //来自室内机的拖动
        //确定拖动的过程【中】
        public void DragPicMouseMove(Object obj, Object sender, MouseEventArgs e)
        {
            // Highlights the target under the pointer while dragging and redraws on every move;
            // moving over empty space clears all highlights.
            CentralCtrlNode converter = null;
            Point myPoint = MyCommonTools.UIoperation.ConvertToCurrentPoint(CtrlPanel,((PictureBox)sender).PointToScreen(new Point(e.X, e.Y)));
            int whatClicked = LocateCtrlNode(myPoint.X, myPoint.Y, ref converter);
            switch (whatClicked)
            {
                case None:
                    ClearSelected();
                    break;
                case Server:
                    SetServerSelected(true);
                    LastPassbyType = whatClicked;
                    break;
                case Switch:
                    SetServerSelected(true);
                    LastPassbyType = whatClicked;
                    break;
                case Converter:
                    converter.SetConverterSelected(true);
                    LastPassbyType = whatClicked;
                    break;
                case ODUTwo:
                    break;
                case LAN:
                    break;
            }
            ShowCtrlImage();
        }

        /// <summary>
        /// True once any converter holds the ODU; false when there are no converters.
        /// </summary>
        public bool isContainODU(ProjectODUsData projODU)
        {
            for (int i = 0; i < Converters.Count; i++)
            {
                if (Converters[i].isContain(projODU))
                {
                    return true;
                }
            }
            return false;
        }

        private int LastPassbyType;
        private int lastClickType;
        /// <summary>
        /// Hit codes for the parts. They lie above the mode constants 0 to 2, and None (0) remains
        /// the shared miss code.
        /// </summary>
        private const int Server = 50;
        private const int Switch = 51;
        private const int ODUTwo = 52;
        private const int Converter = 53;
        private const int LAN = 55;

        //定位内容【可用于显示和拖动】
        public int LocateCtrlNode(int x, int y, ref CentralCtrlNode node)
        {
            // Hit tests in a fixed order (server, switch, converters in list order, then the
            // cable) and the first hit wins. node is set for converter hits, null for server and
            // switch hits, and left unchanged for the cable or a miss.
            ClickResult result = new ClickResult();
            //服务器
            if(ServerControlUnit != null)
            {
                result = ServerControlUnit.IsClickedMe(x, y);
                if (result.ItsMe)
                {
                    node = null;
                    return (result.ComponentsType);
                }
            }
            //交换机
            {
                // The switch is tested only when two or more converters exist, the same case in
                // which BMS mode builds it.
                if (Converters.Count > 1)
                {
                    result = SwitchUnit.IsClickedMe(x, y);
                    if (result.ItsMe)
                    {
                        node = null;
                        return (result.ComponentsType);
                    }
                }
            }
            //转换器
            for (int i = 0; i < Converters.Count; i++)
            {
                result = Converters[i].IsClickedMe(x, y);
                if (result.ItsMe)
                {
                    node = Converters[i];
                    return (result.ComponentsType);
                }
            }
            //controlCable
            if (ControlMode == CentralControlMode)
            {
                // Needs the cable built by the last draw. The cable is tested only in
                // central-control mode.
                result = LanCable.IsClickedMe(x, y);
                if (result.ItsMe)
                {
                    // The cable's own hit type is replaced by LAN, which CtrlMouseUp watches for.
                    result.ComponentsType = LAN;
                    return (result.ComponentsType);
                }
            }
            return None;
        }


        //提供统计信息
        public DeviceStaticData StaticInterface()
        {
            // The quantity is the number of ODUs on the first converter in both modes, so at least
            // one converter must exist.
            DeviceStaticData si = new DeviceStaticData();
            if(ControlMode == CentralControlMode)
            {
                CentralCtrlData data = MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrls[ModelID];
                si.Model = MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrlIFs[data.InterfaceID].Model;
                si.Qty = Converters[0].ODUsIDsConnected.Count;
            }
            else
            {
                // The BMS converter is looked up by its Model text, not by its ID.
                BMSconverterData data = MyCommonTools.MyAppConfig.deviceDataManager.BMSconverters.GetDataByModel((Converters[0].Model));
                si.Model = MyCommonTools.MyAppConfig.deviceDataManager.BMSinterfaces[data.InterfaceID].Model;
                si.Qty = Converters[0].ODUsIDsConnected.Count;
            }
            return si;
        }

        public PipeStaticData StatisticControlCable()
        {
            PipeStaticData ps = new PipeStaticData();
            // Returns an empty record unless in central-control mode with a positive cable length.
            if(ControlMode == CentralControlMode && LanCableLength > 0)
            {
                ps.DiaStr = LanCable.ID;
                ps.Length = LanCableLength;
            }
            return ps;
        }

        public void DeleteODU(ProjectODUsData odu)
        {
            // Once any converter holds the ODU, its ID is removed from every converter.
            if (isContainODU(odu))
            {
                for (int i = 0; i < Converters.Count; i++)
                {
                    Converters[i].RemoveODU(odu.ID);
                }
            }
        }

        //写入文件
        public bool Write(BinaryWriter bw)
        {
            // This order must match Read exactly: mode, name, model ID, switch name, row width,
            // cable length, converter count, then each converter. BinaryWriter throws on a null
            // string, so Name, ModelID and SwitchStr must be set.
            bw.Write(ControlMode);
            bw.Write(Name);
            bw.Write(ModelID);
            bw.Write(SwitchStr);
            bw.Write(RowWidth);
            bw.Write(LanCableLength);

            bw.Write(Converters.Count);
            for (int i = 0; i < Converters.Count; i++)
            {
                Converters[i].Write(bw);
            }

            return true;
        }

        //复制
        public void MyCopy(CentralCtrlGraph src)
        {
            // Copies only the stored fields; Scale, selection, drawing units and the cable object
            // are not copied.
            ControlMode = src.ControlMode;
            Name = src.Name;
            ModelID = src.ModelID;
            SwitchStr = src.SwitchStr;
            RowWidth = src.RowWidth;
            LanCableLength = src.LanCableLength;

            // Each converter is rebuilt on this graph and its project, then copies its state from
            // the source node.
            Converters = new List<CentralCtrlNode>();
            CentralCtrlNode newConverter = null;
            for (int i = 0; i < src.Converters.Count; i++)
            {
                newConverter = new CentralCtrlNode(CurrentProject, this,"");
                newConverter.MyCopy(src.Converters[i]);
                Converters.Add(newConverter);
            }
        }

        //读文件
        public bool Read(BinaryReader br)
        {
            // Reads fields in the order Write stores them; a short or damaged stream throws from
            // BinaryReader rather than returning false.
            ControlMode = br.ReadInt32();
            Name = br.ReadString();
            ModelID = br.ReadString();
            SwitchStr = br.ReadString();
            RowWidth = br.ReadInt32();
            LanCableLength = br.ReadDouble();

            int count = br.ReadInt32();
            Converters = new List<CentralCtrlNode>();
            CentralCtrlNode converter = null;
            // Replaces the whole converter list with new nodes owned by this graph and
            // CurrentProject.
            for (int i = 0; i < count; i++)
            {
                converter = new CentralCtrlNode(CurrentProject, this,"");
                converter.Read(br);
                Converters.Add(converter);
            }
            return true;
        }
    }
}
