/*
 * Models one node of a refrigerant piping tree (outdoor unit, branch joint, header, indoor unit or
 * a grouped SuperMatch node) and draws, hit-tests, copies and serializes it. Nodes link through
 * Parent, Lchild and Rchild for the binary tree and through a Child list for group members, and
 * each link is mirrored as an integer ID so it can be saved. DrawMe walks the tree pre-order,
 * rebuilding each DeviceDraw and routing the pipe from the parent's fresh interface points, then
 * re-routing it around any valve box. IsClickedMe and DrawMeDXF reuse the shapes DrawMe left
 * behind, and Read must consume fields in the order Write emits them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Instances are created with the owning project and graph. The project resolves indoor unit
    /// records by ID, and the graph supplies the outdoor tree and current outdoor unit that
    /// drawing, copying and reading rely on.
    /// </summary>
    public class PipingNode//管路结点类
    {
        /// <summary>
        /// NodeType codes that DrawMe, IsClickedMe and GetIndoorCount switch on. A node of any
        /// other type gets no device drawn, but its pipe is still drawn and its subtrees are still
        /// visited.
        /// </summary>
        public const int BranchNode = 1;//分歧管
        public const int IndoorNode = 2;//室内机
        public const int OutdoorNode = 3;//室外机
        public const int GatherPipeNode = 4;//集管
        /// <summary>
        /// A grouped node whose Child list holds two or three indoor nodes. It draws Child[0]'s
        /// unit as itself and hangs the other members off its EasyMRV valve box.
        /// </summary>
        public const int SuperMatchMS3 = 5;//SuperMatch M3
        /// <summary>
        /// Alternate names that carry the same integer values as the constants above, so code using
        /// either naming compares equal.
        /// </summary>
        public static class NODETYPEDEF
        {
            public const int NODETYPETEE = BranchNode;
            public const int NODETYPENODE = IndoorNode;
            public const int NODETYPESUBUNIT = OutdoorNode;
            public const int NODETYPEPIPE = GatherPipeNode;
            public const int NODETYPESUBTREE = SuperMatchMS3;
        }

        public static class NodeStyles
        {
            public const int SubNode = IndoorNode;
        }

        /// <summary>
        /// Identity of the node in the graph. ParentID, LchildID, RchildID and ChildID hold other
        /// nodes' NodeID values, and the link setters copy this value into those mirrors.
        /// </summary>
        public int NodeID;

        public string ID;//对应于该结点类型的ID，分歧管对应其类型BranchType，室内机对应其型号ModelID，室外机对应其型号ModelID
        /// <summary>
        /// Position index that a copy uses to rebind an indoor node's ID through the current
        /// outdoor unit. -1 means unset, and MyCopy resets the source's index to -1 after using it.
        /// </summary>
        public int idIndex;
        /// <summary>
        /// Backing field for Selected. The setter also writes it directly on Child entries,
        /// bypassing their own setter.
        /// </summary>
        private bool selected;
        private PipingNode parent;
        private PipingNode lchild, rchild;
        /// <summary>
        /// Integer mirrors of the three links, written to and read from project files in place of
        /// the references. Setting a link to null leaves its mirror unchanged.
        /// </summary>
        public int ParentID;
        public int LchildID;
        public int RchildID;
        /// <summary>
        /// ChildID carries one integer per group member; MyCopy passes it to GetIDUsIDbyIndex, and
        /// Write stores it after the member records.
        /// </summary>
        public List<int> ChildID;
        public List<PipingNode> Child;
        
        /// <summary>
        /// Unscaled drawing origin that DrawMe multiplies by Scale. A negative X, Y or Scale, such
        /// as the -1 that InitData leaves, makes DrawMe skip this node and its whole subtree.
        /// </summary>
        public int X;
        public int Y;
        public double Scale;
        /// <summary>
        /// Standard cooling capacity of the indoor model, filled from the device catalogue by
        /// MyCopy and Read for indoor nodes only. MayAddVBunit compares it with the valve box
        /// limit.
        /// </summary>
        public double Capacity;
        /// <summary>
        /// Pipe running from this node up to its parent, or to the outdoor tree at a root. Its
        /// geometry is recomputed on every DrawMe and may be re-routed through a valve box.
        /// </summary>
        public RefrigerantPipe Pipe;
        /// <summary>
        /// Highlights only the pipe. It is independent of Selected, except that deselecting clears
        /// it.
        /// </summary>
        public bool PipeSelected;
        public int NodeType;//1:分歧管，2：室内机，3：室外机，4：集管
        /// <summary>
        /// Optional boxes on this node's pipe. Each non-null box is drawn, exported, hit-tested and
        /// serialized. The AHU and EasyMRV boxes are rebuilt on every DrawMe where they apply.
        /// </summary>
        public ProjectValveBox VBunit;
        public AHUvalveBox AHUvbUnit;
        public EasyMRVvalveBox EasyMRVvbUnit;
        /// <summary>
        /// Graph supplying OutdoorTree, where root pipes start, and CurrentOutdoor, used for model
        /// lookups and ID rebinding. Only the constructors set it.
        /// </summary>
        private PipingGraph WholeGraph;
        private MyProject CurrentProject;

        /// <summary>
        /// Drawing object rebuilt on every DrawMe pass. Children read their parent's interface
        /// points from it, and IsClickedMe and DrawMeDXF use whatever the last pass left.
        /// </summary>
        public DrawUnit DeviceDraw;
        public System.Drawing.Rectangle rectTemp;
        /// <summary>
        /// Marks a placeholder unit, which is drawn as a PipingTempUnit and has no project indoor
        /// record looked up.
        /// </summary>
        public bool isTemp;

        #region PipingNode类定义
        /// <summary>
        /// Cascades down the tree. The setter recurses through Lchild and Rchild, while Child
        /// entries get their field and drawing updated directly, and only when they already have a
        /// DeviceDraw. Selecting never sets PipeSelected; deselecting clears it on this node and on
        /// every Child entry.
        /// </summary>
        public bool Selected
        {
            set
            {
                selected = value;
                if (DeviceDraw != null)
                    DeviceDraw.SetSelected(selected);
                if (!selected)
                    this.PipeSelected = false;//性能上不完美
                
                if (Child.Count > 0)
                {
                    for (int i = 0; i < Child.Count; i++)
                    {
                        if (Child[i].DeviceDraw != null)
                        {
                            // Assigns the field rather than the property, so member nodes run none
                            // of the setter's cascade.
                            Child[i].selected = selected;
                            Child[i].DeviceDraw.SetSelected(selected);
                        }
                        if (!selected)
                            Child[i].PipeSelected = false;//性能上不完美
                    }
                }

                if (Lchild != null)
                    Lchild.Selected = selected;
                if (Rchild != null)
                    Rchild.Selected = selected;

            }
            get { return selected; }
        }
        /// <summary>
        /// Assigning a node also copies its current NodeID into ParentID. Assign it only once the
        /// other node's NodeID is final, because later changes to that ID are not propagated.
        /// Lchild and Rchild behave the same way.
        /// </summary>
        public PipingNode Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
                if (parent != null)
                    ParentID = parent.NodeID;
            }
        }
        public PipingNode Lchild
        {
            get
            {
                return lchild;
            }
            set
            {
                lchild = value;
                if (lchild != null)
                    LchildID = lchild.NodeID;
            }
        }
        public PipingNode Rchild
        {
            get
            {
                return rchild;
            }
            set
            {
                rchild = value;
                if (rchild != null)
                    RchildID = rchild.NodeID;
            }
        }
        /// <summary>
        /// True for a node with any Child entries, which is how a group node is told apart. The
        /// binary links are not considered.
        /// </summary>
        public bool isMultiChildren
        {
            get
            {
                return (Child.Count > 0);
            }
        }
        #endregion

        #region PipingNode构造函数
        /// <summary>
        /// Puts every field in its unset state: -1 for IDs, coordinates, Scale and NodeType, empty
        /// lists, and a fresh RefrigerantPipe. After construction a node therefore never has a null
        /// Pipe or Child list.
        /// </summary>
        private void InitData()
        {
            WholeGraph = null;
            ID = "";
            idIndex = -1;
            selected = false;
            Pipe = new RefrigerantPipe();
            PipeSelected = false;
            // These setters leave the ID mirrors alone when given null, so ParentID, LchildID and
            // RchildID are reset to -1 explicitly below.
            Parent = null;
            Lchild = null;
            Rchild = null;
            Child = new List<PipingNode>();
            X = -1;
            Y = -1;
            Scale = -1;
            Capacity = 0;
            NodeType = -1;
            VBunit = null;
            AHUvbUnit = null;
            EasyMRVvbUnit = null;
            NodeID = -1;
            ParentID = -1;
            LchildID = -1;
            RchildID = -1;
            ChildID = new List<int>();
            DeviceDraw = null;
            isTemp = false;
        }

        /// <summary>
        /// Builds a node with NodeType -1; Read or MyCopy sets the type later.
        /// </summary>
        public PipingNode(MyProject proj, PipingGraph graph)
        {
            InitData();
            CurrentProject = proj;
            WholeGraph = graph;
        }
        /// <summary>
        /// Same as the constructor above, but the NodeType code is fixed at creation.
        /// </summary>
        public PipingNode(MyProject proj, int type, PipingGraph graph)
        {
            InitData();
            CurrentProject = proj;
            WholeGraph = graph;
            NodeType = type;
        }
        #endregion

        #region 绘制部分
        //适用于屏幕上的绘制，使用DrawUnit类
        public void DrawMe(Graphics g)
        {
            // Draws this node, then its Lchild and Rchild subtrees in pre-order. Each visit
            // replaces DeviceDraw and recomputes Pipe from the parent's fresh interface points, so
            // the parent must be drawn earlier in the same pass. A root reads
            // WholeGraph.OutdoorTree.DeviceDraw instead, which must already exist.
            if (X < 0 || Y < 0 || Scale < 0)
            {
                return;
            }
            // Highlight box 100 by 150 drawing units at the node's origin, scaled. For example,
            // X=40, Y=60 and Scale=0.5 fill (20,30) with size 50 by 75. It is painted before the
            // device, so the device draws over it.
            if (Selected)
            {
                g.FillRectangle(System.Drawing.Brushes.LightSkyBlue, new Rectangle((int)(X * Scale), (int)(Y * Scale), (int)(100 * Scale), (int)(150 * Scale)));
            }
            List<Point> Y1;
            List<Point> Y2;
            switch (NodeType)
            {
                case IndoorNode://绘制室内机和相应的三通阀箱
                    {
                        //绘制室内机
                        ProjectIDUsData indoor = null;
                        if (isTemp) {
                            DeviceDraw = new PipingTempUnit(X, Y, Scale);
                        }
                        else {
                            // Looks up the project record by this node's ID. The same record
                            // decides below whether an AHU or EasyMRV box is needed.
                            indoor = CurrentProject.projectIDUsManager.GetProjectIndoorByID(ID);
                            DeviceDraw = new PipingIDU(X, Y, Scale, indoor,WholeGraph);
                        }
                        DeviceDraw.SetSelected(selected);
                        DeviceDraw.DrawMe(g);
                        Y1 = DeviceDraw.GetInterfaceXY(true);//取得接口坐标
                        // Each pipe is located by two points on the upstream device and two on
                        // this one. A left child starts at the parent's points [4],[5] and a right
                        // child at [2],[3]. A root starts at the outdoor tree's [0],[1], or at
                        // [2],[3] when that tree is not an OutdoorNode.
                        if (Parent == null)//根节点
                        {
                            Y2 = WholeGraph.OutdoorTree.DeviceDraw.GetInterfaceXY(true);
                            if (WholeGraph.OutdoorTree.NodeType == OutdoorNode)
                                Pipe.SetLocation(Y2[0], Y2[1], Y1[0], Y1[1]);
                            else//非根节点即是一个集管
                                Pipe.SetLocation(Y2[2], Y2[3], Y1[0], Y1[1]);
                        }
                        else
                        {
                            Y2 = Parent.DeviceDraw.GetInterfaceXY(true);
                            // A placeholder hanging on the right side connects at its own points
                            // [2],[3] instead of [0],[1].
                            if (this == Parent.Lchild)
                                Pipe.SetLocation(Y2[4], Y2[5], Y1[0], Y1[1]);
                            else
                                if (this.isTemp)
                                    Pipe.SetLocation(Y2[2], Y2[3], Y1[2], Y1[3]);
                                else
                                    Pipe.SetLocation(Y2[2], Y2[3], Y1[0], Y1[1]);
                        }

                        #region 三通阀箱绘制
                        // The three-way valve box is handled after Pipe is located, because
                        // VBunitSet reads Pipe's segments and then re-routes Pipe through the box.
                        if (VBunit != null)
                        {
                            VBunitSet(g);
                        }

                        // An AHU-family indoor model gets a fresh AHUvalveBox on every draw. Only
                        // the pipe length, name and height carry over from the previous box, and
                        // the -999999 defaults remain when there was none. The name is copied only
                        // when non-empty; otherwise the new box keeps its own name.
                        if (indoor != null && !indoor.isTemp && MyAppConfig.deviceDataManager.IndoorUnits[indoor.ModelID].FamilyID.Contains("_AHU"))
                        {
                            double pipelen = -999999;
                            string pipedia = "";
                            double pipeheight = -999999;
                            if (AHUvbUnit != null)
                            {
                                pipelen = this.AHUvbUnit.Pipe.Length;
                                pipedia = this.AHUvbUnit.Name;
                                pipeheight = this.AHUvbUnit.Height;
                            }
                            this.AHUvbUnit = new AHUvalveBox(WholeGraph.CurrentOutdoor, WholeGraph, this);
                            if (pipedia.Length > 0)
                            {
                                this.AHUvbUnit.Name = pipedia;
                            }
                            this.AHUvbUnit.Pipe.Length = pipelen;
                            this.AHUvbUnit.Height = pipeheight;
                            AHUvbUnitSet(g);
                        }
                        else if (indoor != null && !indoor.isTemp && MyAppConfig.deviceDataManager.IndoorUnits[indoor.ModelID].FamilyID.Contains("SuperMatch") && !MyAppConfig.deviceDataManager.OutdoorUnits[WholeGraph.CurrentOutdoor.ModelID].SeriesID.Contains("SuperMatch"))
                        {
                            // A SuperMatch-family indoor unit behind an outdoor unit outside the
                            // SuperMatch series gets an EasyMRV box in the same way, keeping the
                            // same three values.
                            double pipelen = -999999;
                            string pipedia = "";
                            double pipeheight = -999999;
                            if (EasyMRVvbUnit != null)
                            {
                                pipelen = this.EasyMRVvbUnit.Pipe.Length;
                                pipedia = this.EasyMRVvbUnit.Name;
                                pipeheight = this.EasyMRVvbUnit.Height;
                            }
                            this.EasyMRVvbUnit = new EasyMRVvalveBox(WholeGraph.CurrentOutdoor, WholeGraph, this);
                            if (pipedia.Length > 0)
                            {
                                this.EasyMRVvbUnit.Name = pipedia;
                            }
                            this.EasyMRVvbUnit.Pipe.Length = pipelen;
                            this.EasyMRVvbUnit.Height = pipeheight;
                            EasyMRVvbUnitSet(g);
                        }
                        #endregion
                        break;
                    }
                case BranchNode://绘制分歧管
                    {
                        //绘制分歧管
                        if (Parent == null || Parent.Lchild == this)
                        {
                            // A root or left child uses the up-right branch shape, and a right
                            // child uses the left-down shape. ID is the key into the branch pipe
                            // catalogue.
                            DeviceDraw = new UpRightBranch(X, Y, Scale, MyAppConfig.deviceDataManager.BranchPipes[ID]);
                        }
                        else
                        {
                            DeviceDraw = new LeftDownBranch(X, Y, Scale, MyAppConfig.deviceDataManager.BranchPipes[ID]);
                        }
                        DeviceDraw.SetSelected(selected);
                        DeviceDraw.Scale = Scale;
                        DeviceDraw.DrawMe(g);
                        Y1 = DeviceDraw.GetInterfaceXY(true);//取得接口坐标
                        // Same routing as for indoor units, without the placeholder variant.
                        if (Parent == null)//根节点
                        {
                            Y2 = WholeGraph.OutdoorTree.DeviceDraw.GetInterfaceXY(true);
                            if (WholeGraph.OutdoorTree.NodeType == OutdoorNode)
                                Pipe.SetLocation(Y2[0], Y2[1], Y1[0], Y1[1]);
                            else//非根节点即是一个集管
                                Pipe.SetLocation(Y2[2], Y2[3], Y1[0], Y1[1]);
                        }
                        else
                        {
                            Y2 = Parent.DeviceDraw.GetInterfaceXY(true);
                            if (this == Parent.Lchild)
                                Pipe.SetLocation(Y2[4], Y2[5], Y1[0], Y1[1]);
                            else
                                Pipe.SetLocation(Y2[2], Y2[3], Y1[0], Y1[1]);
                        }
                        #region 三通阀箱绘制
                        if (VBunit != null)
                        {
                            VBunitSet(g);
                        }
                        #endregion
                        break;
                    }
                case OutdoorNode://绘制室外机
                    {
                        // An outdoor node is drawn from its own catalogue model. When it has a
                        // parent, the pipe runs from its own points [0],[1] to the parent's
                        // [0],[1] for a left child, or to [4],[5] for a right child. The argument
                        // order is reversed compared with the other node types.
                        DeviceDraw = new PipingODU(X, Y, Scale, MyAppConfig.deviceDataManager.OutdoorUnits[ID]);
                        DeviceDraw.SetSelected(selected);
                        DeviceDraw.DrawMe(g);
                        Y1 = DeviceDraw.GetInterfaceXY(true);//取得接口坐标
                        if (Parent != null)
                        {
                            Y2 = Parent.DeviceDraw.GetInterfaceXY(true);
                            if (this == Parent.Lchild)
                                Pipe.SetLocation(Y1[0], Y1[1], Y2[0], Y2[1]);
                            else
                                Pipe.SetLocation(Y1[0], Y1[1], Y2[4], Y2[5]);
                        }
                        break;
                    }
                case GatherPipeNode://绘制集管
                    {
                        DeviceDraw = new LeftUpBranch(X, Y, Scale, MyAppConfig.deviceDataManager.GatherPipes[ID]);
                        DeviceDraw.SetSelected(selected);
                        DeviceDraw.DrawMe(g);
                        if (Parent != null)
                        {
                            Y1 = DeviceDraw.GetInterfaceXY(true);
                            Y2 = Parent.DeviceDraw.GetInterfaceXY(true);
                            // A header's pipe ends at its own points [2],[3] and starts at the
                            // parent's [4],[5], whichever side it hangs on.
                            Pipe.SetLocation(Y2[4], Y2[5], Y1[2], Y1[3]);
                        }
                        break;
                    }
                // The group draws Child[0]'s indoor model as its own device. Child needs at least
                // two entries, since Child[1] is drawn unconditionally, and the EasyMRV box is
                // built here whatever the model family.
                case SuperMatchMS3:
                    {
                        //绘制室内机
                        ProjectIDUsData indoor = null;
                        if (isTemp)
                        {
                            DeviceDraw = new PipingTempUnit(X, Y, Scale);
                        }
                        else
                        {
                            indoor = CurrentProject.projectIDUsManager.GetProjectIndoorByID(Child[0].ID);
                            DeviceDraw = new PipingIDU(X, Y, Scale, indoor, WholeGraph);
                        }
                        DeviceDraw.SetSelected(selected);
                        DeviceDraw.DrawMe(g);
                        Y1 = DeviceDraw.GetInterfaceXY(true);//取得接口坐标
                        if (Parent == null)//根节点
                        {
                            Y2 = WholeGraph.OutdoorTree.DeviceDraw.GetInterfaceXY(true);
                            if (WholeGraph.OutdoorTree.NodeType == OutdoorNode)
                                Pipe.SetLocation(Y2[0], Y2[1], Y1[0], Y1[1]);
                            else//非根节点即是一个集管
                                Pipe.SetLocation(Y2[2], Y2[3], Y1[0], Y1[1]);
                        }
                        else
                        {
                            Y2 = Parent.DeviceDraw.GetInterfaceXY(true);
                            if (this == Parent.Lchild)
                                Pipe.SetLocation(Y2[4], Y2[5], Y1[0], Y1[1]);
                            else
                                if (this.isTemp)
                                    Pipe.SetLocation(Y2[2], Y2[3], Y1[2], Y1[3]);
                                else
                                    Pipe.SetLocation(Y2[2], Y2[3], Y1[0], Y1[1]);
                        }




                        {

                            // Recreates the EasyMRV box, keeping the old length, name and height
                            // as in the indoor case. EasyMRVvbUnitSet then moves Pipe through the
                            // box.
                            double pipelen = -999999;
                            string pipedia = "";
                            double pipeheight = -999999;
                            if (EasyMRVvbUnit != null)
                            {
                                pipelen = this.EasyMRVvbUnit.Pipe.Length;
                                pipedia = this.EasyMRVvbUnit.Name;
                                pipeheight = this.EasyMRVvbUnit.Height;
                            }
                            this.EasyMRVvbUnit = new EasyMRVvalveBox(WholeGraph.CurrentOutdoor, WholeGraph, this);
                            if (pipedia.Length > 0)
                            {
                                this.EasyMRVvbUnit.Name = pipedia;
                            }
                            this.EasyMRVvbUnit.Pipe.Length = pipelen;
                            this.EasyMRVvbUnit.Height = pipeheight;
                            EasyMRVvbUnitSet(g);
                        }


                        // Child[0] shares this node's DeviceDraw and Pipe objects instead of
                        // getting its own, so it is never drawn separately. DrawMeDXF skips it,
                        // and IsClickedMe maps hits on the shared shapes to it.
                        Child[0].DeviceDraw = this.DeviceDraw;
                        Child[0].Pipe = this.Pipe;
                        Child[0].PipeSelected = this.PipeSelected;


                        {
                            // Child[1] hangs off the box's points [2],[3], moved 10 units down,
                            // and ends at its own [0],[1]; a box point (300,420) becomes
                            // (300,430). Its pipe is drawn here because the recursion at the end
                            // only follows Lchild and Rchild.
                            if (Child[1].isTemp)
                            {
                                Child[1].DeviceDraw = new PipingTempUnit(Child[1].X, Child[1].Y, Scale);
                            }
                            else
                            {
                                indoor = CurrentProject.projectIDUsManager.GetProjectIndoorByID(Child[1].ID);
                                Child[1].DeviceDraw = new PipingIDU(Child[1].X, Child[1].Y, Scale, indoor, WholeGraph);
                            }
                            Child[1].DeviceDraw.SetSelected(Child[1].selected);
                            Child[1].DeviceDraw.DrawMe(g);
                            Y1 = Child[1].DeviceDraw.GetInterfaceXY(true);//取得接口坐标
                            Y2 = this.EasyMRVvbUnit.GetInterfaceXY();
                            Child[1].Pipe.SetLocation(new Point(Y2[2].X, Y2[2].Y + 10), new Point(Y2[3].X, Y2[3].Y + 10), Y1[0], Y1[1]);
                            Child[1].Pipe.SetSelected(Child[1].PipeSelected);
                            Child[1].Pipe.Scale = this.Scale;
                            Child[1].Pipe.DrawMe(g);
                        }

                        // A third member uses the same box points, shifted 10 units up instead.
                        if(this.Child.Count == 3)
                        {
                            if (Child[2].isTemp)
                            {
                                Child[2].DeviceDraw = new PipingTempUnit(Child[2].X, Child[2].Y, Scale);
                            }
                            else
                            {
                                indoor = CurrentProject.projectIDUsManager.GetProjectIndoorByID(Child[2].ID);
                                Child[2].DeviceDraw = new PipingIDU(Child[2].X, Child[2].Y, Scale, indoor, WholeGraph);
                            }
                            Child[2].DeviceDraw.SetSelected(Child[2].selected);
                            Child[2].DeviceDraw.DrawMe(g);

                            Y1 = Child[2].DeviceDraw.GetInterfaceXY(true);//取得接口坐标
                            Y2 = this.EasyMRVvbUnit.GetInterfaceXY();

                            Child[2].Pipe.SetLocation(new Point(Y2[2].X, Y2[2].Y - 10), new Point(Y2[3].X, Y2[3].Y - 10), Y1[0], Y1[1]);
                            Child[2].Pipe.SetSelected(Child[2].PipeSelected);
                            Child[2].Pipe.Scale = this.Scale;
                            Child[2].Pipe.DrawMe(g);
                        }
                        break;
                    }
            }
            // The node's own pipe is drawn last, after any valve-box helper has re-routed it, and
            // then the subtrees follow. For a group, the shared Pipe is drawn here once for both
            // itself and Child[0].
            Pipe.SetSelected(PipeSelected);
            Pipe.Scale = Scale;
            Pipe.DrawMe(g);
            if (Lchild != null)
                Lchild.DrawMe(g);
            if (Rchild != null)
                Rchild.DrawMe(g);
        }

        //dxf图形绘制
        public void DrawMeDXF(MyCommonTools.MyDXF dxf)
        {
            // Exports the shapes left by the last DrawMe to a DXF drawing, in the same pre-order.
            // DrawMe must have run for every node first, or DeviceDraw is null here.
            DeviceDraw.DrawMeDXF(dxf);
            //绘制三通阀箱
            if (VBunit != null)
                VBunit.DrawMeDXF(dxf);
            //绘制回冷剂阀箱
            if (AHUvbUnit != null)
                AHUvbUnit.DrawMeDXF(dxf);

            if (EasyMRVvbUnit != null)
                EasyMRVvbUnit.DrawMeDXF(dxf);
            //绘制管路
            Pipe.DrawMeDXF(dxf);

            if (this.Child.Count > 0)
            {
                // Starts at 1 because Child[0] shares this node's DeviceDraw and Pipe, which were
                // already exported above.
                for (int i = 1; i < this.Child.Count; i++)
                {
                    this.Child[i].DeviceDraw.DrawMeDXF(dxf);
                    this.Child[i].Pipe.DrawMeDXF(dxf);
                }
            }

            if (Lchild != null)
                Lchild.DrawMeDXF(dxf);

            if (Rchild != null)
                Rchild.DrawMeDXF(dxf);
        }

        /// <summary>
        /// Places the EasyMRV box on this node's pipe and splits the pipe in two: the box's own
        /// Pipe takes the upstream run, and this node's Pipe is relocated to leave from the box.
        /// The placement depends on Pipe.Direction. The segments are captured once, before Pipe is
        /// re-located.
        /// </summary>
        private void EasyMRVvbUnitSet(Graphics g)
        {
            EasyMRVvbUnit.ModelSet();
            List<LineUnit> lines = Pipe.GetAllLines();//初始化管的三个线段
            Point StartPoint;
            Point EndPoint;
            Point EMRVbEndPoint;//EasyMRV阀箱的管路连接点
            Point BasicPipeEndPoint;//基管连接点
            List<Point> point;

            switch (Pipe.Direction)//连接点Y轴固定，X轴等长于室内机出管口，连线为圆弧
            {
                // Direction 1 puts the box at the parent's StartX, halfway through the gap between
                // the devices less 100 at each end, raised by 5. For example, Parent.Y=200, parent
                // StartY=200 and own StartY=500 give (500-200-200)/2=50, so y=200+100+50-5=345. At
                // a root the box sits 100 above this device instead.
                case 1:
                    int x=0;
                    int y=0;
                    if (Parent != null)
                    {
                        x = Parent.DeviceDraw.StartX;
                        y = Parent.Y + 100 + (DeviceDraw.StartY - Parent.DeviceDraw.StartY - 100 - 100) / 2 - 5;
                    }
                    else
                    {
                        x = DeviceDraw.StartX;
                        y = DeviceDraw.StartY - 100;
                    }
                    EasyMRVvbUnit.SetStartXY(x, y);
                    EasyMRVvbUnit.Scale = Scale;
                    EasyMRVvbUnit.DrawMe(g);
                    point = EasyMRVvbUnit.GetInterfaceXY();

                    // The box pipe keeps the old pipe's start heights but moves to the X of inlets
                    // [0],[1]. The node pipe leaves outlets [4],[5] straight down to the old end
                    // heights, so both become vertical runs.
                    StartPoint = new Point(point[0].X, lines[0].StartY);
                    EndPoint = new Point(point[1].X, lines[1].StartY);
                    EMRVbEndPoint = new Point(point[4].X, lines[0].EndY);
                    BasicPipeEndPoint = new Point(point[5].X, lines[1].EndY);
                    EasyMRVvbUnit.Pipe.SetLocation(StartPoint, EndPoint, point[0], point[1]);
                    Pipe.SetLocation(point[4], point[5], EMRVbEndPoint, BasicPipeEndPoint);

                    break;
                // Direction 5 centres the box on the ends of lines[2] and lines[3] and sets it 110
                // above them. For example, end X values 300 and 340 give (300+340-100)/2+1 = 271.
                case 5:
                    EMRVbEndPoint = new Point(lines[2].EndX, lines[2].EndY);
                    BasicPipeEndPoint = new Point(lines[3].EndX, lines[3].EndY);

                    EasyMRVvbUnit.SetStartXY((EMRVbEndPoint.X + BasicPipeEndPoint.X - 100) / 2 + 1, EMRVbEndPoint.Y - 100 - 10);
                    EasyMRVvbUnit.Scale = Scale;
                    EasyMRVvbUnit.DrawMe(g);
                    point = EasyMRVvbUnit.GetInterfaceXY();

                    StartPoint = new Point(lines[0].EndX, lines[0].EndY);
                    EndPoint = new Point(lines[1].EndX, lines[1].EndY);
                    Point tmpPoint2 = point[2];
                    Point tmpPoint3 = point[3];
                    // The box pipe is forced to Direction 2 and runs from box points [2],[3] back
                    // to the ends of lines[0] and lines[1]. This node's Pipe switches to Direction
                    // 1 and drops straight down from outlets [4],[5].
                    EasyMRVvbUnit.Pipe.Direction = 2;
                    EasyMRVvbUnit.Pipe.SetLocation(tmpPoint2, tmpPoint3, StartPoint, EndPoint);

                    Pipe.Direction = 1;//允许EasyMRV接室内机
                    Pipe.SetLocation(point[4], point[5], new Point(point[4].X, EMRVbEndPoint.Y), new Point(point[5].X, BasicPipeEndPoint.Y));
                    break;
                // Direction 3 puts the box at this device's StartX and at the same mid-gap height
                // as Direction 1. It reads Parent, so it needs one.
                case 3:
                    EasyMRVvbUnit.SetStartXY(DeviceDraw.StartX, Parent.Y + 100 + (DeviceDraw.StartY - Parent.DeviceDraw.StartY - 100 - 100) / 2 - 5);
                    EasyMRVvbUnit.Scale = Scale;
                    EasyMRVvbUnit.DrawMe(g);
                    point = EasyMRVvbUnit.GetInterfaceXY();

                    StartPoint = new Point(lines[0].StartX, lines[0].StartY);
                    EndPoint = new Point(lines[1].StartX, lines[1].StartY);
                    EMRVbEndPoint = new Point(lines[2].EndX, lines[2].EndY);
                    BasicPipeEndPoint = new Point(lines[3].EndX, lines[3].EndY);
                    Point tmpPoint = point[0];
                    Point tmpPoint1 = point[1];
                    EasyMRVvbUnit.Pipe.SetLocation(StartPoint, EndPoint, tmpPoint, tmpPoint1);
                    // PipeDia is captured before Direction changes and written back afterwards, so
                    // the diameter held before the change is the one kept.
                    string pipeTmp = Pipe.PipeDia;
                    Pipe.Direction = 1;
                    Pipe.PipeDia = pipeTmp;
                    Pipe.SetLocation(point[4], point[5], new Point(point[4].X, EMRVbEndPoint.Y), new Point(point[5].X, BasicPipeEndPoint.Y));
                    break;
                // Any other Direction leaves the box unplaced, but its pipe is still scaled and
                // drawn below.
                default:
                    {
                        break;
                    }
            }
            EasyMRVvbUnit.Pipe.Scale = Scale;
            EasyMRVvbUnit.Pipe.DrawMe(g);
        }
        //绘制回冷剂箱管路
        private void AHUvbUnitSet(Graphics g)
        {
            // Splits the pipe the same way as EasyMRVvbUnitSet, but for the AHU box. The one
            // difference is Direction 5: the box goes 100 above this device's own StartX and
            // StartY rather than centred between the segment ends.
            AHUvbUnit.ModelSet();
            List<LineUnit> lines = Pipe.GetAllLines();//初始化管的三个线段
            Point StartPoint;
            Point EndPoint;
            Point AHUBoxEndPoint;
            Point BasicPipeEndPoint;
            List<Point> point;

            switch (Pipe.Direction)//连接点Y轴固定，X轴等长于室内机出管口，连线为圆弧
            {
                case 1:
                    int x = 0;
                    int y = 0;
                    if (Parent != null) 
                    {
                       x= Parent.DeviceDraw.StartX;
                       y = Parent.Y + 100 + (DeviceDraw.StartY - Parent.DeviceDraw.StartY - 100 - 100) / 2 - 5;
                    }
                    else
                    {
                        x = DeviceDraw.StartX;
                        y = DeviceDraw.StartY - 100;
                    }
                    AHUvbUnit.SetStartXY(x, y);
                    AHUvbUnit.Scale = Scale;
                    AHUvbUnit.DrawMe(g);
                    point = AHUvbUnit.GetInterfaceXY();

                    StartPoint = new Point(point[0].X, lines[0].StartY);
                    EndPoint = new Point(point[1].X, lines[1].StartY);
                    AHUBoxEndPoint = new Point(point[4].X, lines[0].EndY);
                    BasicPipeEndPoint = new Point(point[5].X, lines[1].EndY);
                    AHUvbUnit.Pipe.SetLocation(StartPoint, EndPoint, point[0], point[1]);
                    Pipe.SetLocation(point[4], point[5], AHUBoxEndPoint, BasicPipeEndPoint);
                    break;
                case 5:
                    AHUBoxEndPoint = new Point(lines[2].EndX, lines[2].EndY);
                    BasicPipeEndPoint = new Point(lines[3].EndX, lines[3].EndY);
                    AHUvbUnit.SetStartXY(DeviceDraw.StartX, DeviceDraw.StartY - 100);
                    AHUvbUnit.Scale = Scale;
                    AHUvbUnit.DrawMe(g);
                    point = AHUvbUnit.GetInterfaceXY();

                    StartPoint = new Point(lines[0].EndX, lines[0].EndY);
                    EndPoint = new Point(lines[1].EndX, lines[1].EndY);
                    Point tmpPoint2 = point[2];
                    Point tmpPoint3 = point[3];
                    AHUvbUnit.Pipe.Direction = 2;
                    AHUvbUnit.Pipe.SetLocation(tmpPoint2, tmpPoint3, StartPoint, EndPoint);

                    Pipe.Direction = 1;//回冷剂阀箱集管口往上开口
                    Pipe.SetLocation(point[4], point[5], new Point(point[4].X, AHUBoxEndPoint.Y), new Point(point[5].X, BasicPipeEndPoint.Y));
                    break;
                case 3:
                    AHUvbUnit.SetStartXY(DeviceDraw.StartX, Parent.Y + 100 + (DeviceDraw.StartY - Parent.DeviceDraw.StartY - 100 - 100) / 2 - 5);
                    AHUvbUnit.Scale = Scale;
                    AHUvbUnit.DrawMe(g);
                    point = AHUvbUnit.GetInterfaceXY();

                    StartPoint = new Point(lines[0].StartX, lines[0].StartY);
                    EndPoint = new Point(lines[1].StartX, lines[1].StartY);
                    AHUBoxEndPoint = new Point(lines[2].EndX, lines[2].EndY);
                    BasicPipeEndPoint = new Point(lines[3].EndX, lines[3].EndY);
                    Point tmpPoint = point[0];
                    Point tmpPoint1 = point[1];
                    AHUvbUnit.Pipe.SetLocation(StartPoint, EndPoint, tmpPoint, tmpPoint1);
                    string pipeTmp = Pipe.PipeDia;
                    Pipe.Direction = 1;
                    Pipe.PipeDia = pipeTmp;
                    Pipe.SetLocation(point[4], point[5], new Point(point[4].X, AHUBoxEndPoint.Y), new Point(point[5].X, BasicPipeEndPoint.Y));
                    break;

                default:
                    {
                        break;
                    }
            }
            AHUvbUnit.Pipe.Scale = Scale;
            AHUvbUnit.Pipe.DrawMe(g);
        }

        /// <summary>
        /// Places the three-way valve box on this pipe. The box's ThreePipe takes the upstream run,
        /// and Pipe is re-located to leave from the box. Every handled Direction reads
        /// Parent.DeviceDraw, so the node must not be a root, which MayAddVBunit refuses.
        /// Directions other than 2, 1 and 3 leave the box undrawn but still draw ThreePipe.
        /// </summary>
        private void VBunitSet(Graphics g)
        {
            VBunit.ModelSet();
            List<LineUnit> lines = Pipe.GetAllLines();//初始化管的三个线段
            Point StartPoint;
            Point EndPoint;
            Point EndPoint1;
            Point EndPoint2;
            List<Point> point;
            switch (Pipe.Direction)//只有一个分支的阀箱与上层分支重合
            {
                case 2:
                    // Direction 2 sets x to the mean of the two StartX values, because the +100
                    // and -100 cancel; parent 100 and own 500 give 300, at this device's StartY.
                    // ThreePipe ends at box points [6],[7], and Pipe leaves from [2],[3].
                    VBunit.SetStartXY((Parent.DeviceDraw.StartX + 100 + DeviceDraw.StartX - 100) / 2, DeviceDraw.StartY);
                    VBunit.Scale = Scale;
                    VBunit.DrawMe(g);
                    point = VBunit.GetInterfaceXY();

                    StartPoint = new Point(lines[0].StartX, lines[0].StartY);
                    EndPoint = new Point(lines[1].StartX, lines[1].StartY);
                    EndPoint1 = new Point(lines[0].EndX, lines[0].EndY);
                    EndPoint2 = new Point(lines[1].EndX, lines[1].EndY);
                    Point tmpPoint = point[6];
                    Point tmpPoint1 = point[7];
                    VBunit.ThreePipe.SetLocation(StartPoint, EndPoint, tmpPoint, tmpPoint1);
                    Pipe.SetLocation(point[2], point[3], EndPoint1, EndPoint2);
                    break;
                case 1:
                    // Direction 1 uses the same mid-gap height as the other boxes, at the parent's
                    // StartX. ThreePipe ends at [0],[1], and Pipe runs from [4],[5] to the ends of
                    // lines[0] and lines[1].
                    VBunit.SetStartXY(Parent.DeviceDraw.StartX, Parent.Y + 100 + (DeviceDraw.StartY - Parent.DeviceDraw.StartY - 100 - 100) / 2 - 5);
                    VBunit.Scale = Scale;
                    VBunit.DrawMe(g);
                    point = VBunit.GetInterfaceXY();

                    StartPoint = new Point(lines[0].StartX, lines[0].StartY);
                    EndPoint = new Point(lines[1].StartX, lines[1].StartY);
                    EndPoint1 = new Point(lines[0].EndX, lines[0].EndY);
                    EndPoint2 = new Point(lines[1].EndX, lines[1].EndY);
                    Point tmpPoint2 = point[0];
                    Point tmpPoint3 = point[1];
                    VBunit.ThreePipe.SetLocation(StartPoint, EndPoint, tmpPoint2, tmpPoint3);
                    Pipe.SetLocation(point[4], point[5], EndPoint1, EndPoint2);
                    break;
                case 3:
                    // Direction 3 puts the box at this device's StartX. Pipe runs from [4],[5] to
                    // the ends of lines[2] and lines[3] and is switched to Direction 1 with its
                    // diameter preserved.
                    VBunit.SetStartXY(DeviceDraw.StartX, Parent.Y + 100 + (DeviceDraw.StartY - Parent.DeviceDraw.StartY - 100 - 100) / 2 - 5);
                    VBunit.Scale = Scale;
                    VBunit.DrawMe(g);
                    point = VBunit.GetInterfaceXY();

                    StartPoint = new Point(lines[0].StartX, lines[0].StartY);
                    EndPoint = new Point(lines[1].StartX, lines[1].StartY);
                    EndPoint1 = new Point(lines[2].EndX, lines[2].EndY);
                    EndPoint2 = new Point(lines[3].EndX, lines[3].EndY);
                    Point tmpPoint4 = point[0];
                    Point tmpPoint5 = point[1];
                    VBunit.ThreePipe.SetLocation(StartPoint, EndPoint, tmpPoint4, tmpPoint5);

                    string pipeTmp = Pipe.PipeDia;
                    Pipe.Direction = 1;
                    Pipe.PipeDia = pipeTmp;
                    Pipe.SetLocation(point[4], point[5], EndPoint1, EndPoint2);
                    break;
            }
            VBunit.ThreePipe.Scale = Scale;
            VBunit.ThreePipe.DrawMe(g);

        }
        #endregion
        #region 对树的操作

        /// <summary>
        /// Counts the indoor units in this subtree. An indoor node counts as 1, a group counts its
        /// Child entries without visiting its links, and every other node sums its Lchild and
        /// Rchild. For example, a branch with an indoor left child and a three-member group on the
        /// right returns 1+3=4.
        /// </summary>
        public int GetIndoorCount()
        {
            int Num = 0;
            if (NodeType == IndoorNode)
                return 1;
            if (NodeType == SuperMatchMS3)
                return Child.Count;
            if (Lchild != null)
                Num += Lchild.GetIndoorCount();
            if (Rchild != null)
                Num += Rchild.GetIndoorCount();
            return Num;
        }

        /// <summary>
        /// Decides whether a three-way valve box may go on this node's pipe. It refuses a root, a
        /// null Pipe and a non-three-pipe outdoor model. It then checks the subtree against the
        /// limits of the box GetSuitableVB returns for the arguments shown. Finally, no box may
        /// exist on this node, on any ancestor below the root, or anywhere in the subtree, so boxes
        /// never stack on one path.
        /// </summary>
        public bool MayAddVBunit()
        {
            if (Parent == null)//根节点，无阀箱
                return false;

            if (Pipe == null || !MyAppConfig.deviceDataManager.OutdoorUnits[WholeGraph.CurrentOutdoor.ModelID].is3Pipe)//3管机组，可以使用阀箱
                return false;

            MyCommonTools.ValveBoxData vb = MyAppConfig.deviceDataManager.ValveBoxes.GetSuitableVB(9999999, 999);
            if (GetIndoorCount() > vb.MaxIDUs || Capacity > vb.MaxCapacity)//超出支持室内机台数VBMaxIDUs 
                return false;
            PipingNode tmpPN = this;
            bool mayAdd = true;
            // The loop stops when tmpPN is the root, so the root's own VBunit is never examined.
            // The check on this node here is repeated by the recursive overload.
            while (tmpPN.Parent != null)//从本节点开始，往根节点方向遍历，如遇一个节点已有阀箱则返回false
            {
                if (tmpPN.VBunit != null)
                {
                    mayAdd = false;
                    break;
                }
                tmpPN = tmpPN.Parent;
            }
            if (!mayAdd || !MayAddVBunit(this))     //如果其下面有阀箱则返回false,递归查找
                return false;

            return true;
        }
        /// <summary>
        /// Pre-order search of the subtree for an existing VBunit. It returns true for a node with
        /// no links and no box, and stops at the first box found.
        /// </summary>
        private bool MayAddVBunit(PipingNode root)
        {
            if (root.VBunit != null)
                return false;

            if (root.Lchild != null && !MayAddVBunit(root.Lchild))
                return false;
            if (root.Rchild != null && !MayAddVBunit(root.Rchild))
                return false;

            return true;
        }

        #endregion

        #region 交互相关
        /// <summary>
        /// Hit-tests this node only, against the shapes of the last DrawMe, so callers must walk
        /// the tree themselves. It returns an empty ClickResult when the node has not been drawn
        /// yet. Except for groups, the device is tested before the pipe, the first hit wins, and
        /// the integer ComponentsType codes below tell the caller which part was hit.
        /// </summary>
        public ClickResult IsClickedMe(int x, int y)
        {
            ClickResult res = new ClickResult();
            if (DeviceDraw == null)
            {
                return res;
            }
            switch (NodeType)
            {
                // An outdoor device hit keeps the code DeviceDraw gave it; only a pipe hit is
                // relabelled.
                case OutdoorNode://室外机/总管
                    res = DeviceDraw.IsClickedMe(x, y);
                    if (!res.ItsMe)
                    {
                        res = Pipe.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            res.ComponentsType = 14;
                        }
                    }
                    break;
                case GatherPipeNode://集管
                    res = DeviceDraw.IsClickedMe(x, y);
                    if (res.ItsMe)
                    {
                        res.ComponentsType = 15;
                    }
                    else
                    {
                        res = Pipe.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            res.ComponentsType = 16;
                        }
                    }
                    break;

                case IndoorNode:
                    res = DeviceDraw.IsClickedMe(x, y);
                    if (!res.ItsMe)
                    {
                        res = Pipe.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            // The code for a pipe hit depends on which box the pipe passes
                            // through. AHU is checked before EasyMRV when both exist.
                            if (AHUvbUnit == null && EasyMRVvbUnit == null)
                                res.ComponentsType = 25;
                            else if (AHUvbUnit != null)
                                res.ComponentsType = 58;
                            else if (EasyMRVvbUnit != null)
                                res.ComponentsType = 64;
                        }
                        else
                        {
                            // When neither the device nor the pipe is hit, at most one box is
                            // tested, in the order VBunit, AHU, EasyMRV, and its result is
                            // returned unchanged. With no box, the pipe's miss result is returned.
                            if (VBunit != null)
                            {
                                res = VBunit.IsClickedMe(x, y);
                            }
                            else if (AHUvbUnit != null)
                            {
                                res = AHUvbUnit.IsClickedMe(x, y);
                            }
                            else if (EasyMRVvbUnit != null)
                            {
                                res = EasyMRVvbUnit.IsClickedMe(x, y);
                            }
                        }
                    }
                    break;

                case BranchNode://分歧管
                    res = DeviceDraw.IsClickedMe(x, y);
                    if (res.ItsMe)
                    {
                        res.ComponentsType = 17;
                    }
                    else
                    {
                        res = Pipe.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            // The pipe of a root branch gets a different code from the pipe of a
                            // branch that has a parent.
                            if (Parent == null)
                            {
                                res.ComponentsType = 18;
                            }
                            else
                            {
                                res.ComponentsType = 19;
                            }
                        }
                        else if (VBunit != null)
                        {
                            res = VBunit.IsClickedMe(x, y);
                        }
                    }
                    break;
                case SuperMatchMS3:
                    {
                        // A group tests its EasyMRV box first, so DrawMe must already have created
                        // it. Code 61 from the box is relabelled 65 with this node as the clicked
                        // object; any other box hit passes through as it is.
                        res = EasyMRVvbUnit.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            if (res.ComponentsType == 61)
                            {
                                res.ComponentsType = 65;
                                res.ClickedObj = this;
                                return res;
                            }
                            else
                            {
                                return res;
                            }

                        }
                        // Device and pipe hits are reported against the member nodes. The shared
                        // device and pipe map to Child[0], then Child[1] and, when present,
                        // Child[2] are tested in order.
                        res = DeviceDraw.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            res.ComponentsType = 66;
                            res.ClickedObj = Child[0];
                            return res;
                        }

                        res = Pipe.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            res.ComponentsType = 67;
                            res.ClickedObj = Child[0];
                            return res;
                        }
                        res = Child[1].DeviceDraw.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            res.ComponentsType = 66;
                            res.ClickedObj = Child[1];
                            return res;
                        }
                        res = Child[1].Pipe.IsClickedMe(x, y);
                        if (res.ItsMe)
                        {
                            res.ComponentsType = 67;
                            res.ClickedObj = Child[1];
                            return res;
                        }
                        if (Child.Count == 3)
                        {
                            res = Child[2].DeviceDraw.IsClickedMe(x, y);
                            if (res.ItsMe)
                            {
                                res.ComponentsType = 66;
                                res.ClickedObj = Child[2];
                                return res;
                            }

                            res = Child[2].Pipe.IsClickedMe(x, y);
                            if (res.ItsMe)
                            {
                                res.ComponentsType = 67;
                                res.ClickedObj = Child[2];
                                return res;
                            }

                        }
                        break;
                    }

            }
            return res;
        }
        #endregion

        #region 复制
        /// <summary>
        /// Copies src's data into this node, which must belong to a graph with a CurrentOutdoor.
        /// Links are copied only as IDs, so the caller must reconnect Parent, Lchild and Rchild
        /// afterwards. AHUvbUnit, coordinates, selection and this node's ChildID are not copied.
        /// The source is changed as well: its idIndex is reset to -1.
        /// </summary>
        public void MyCopy(PipingNode src, bool isColone = false)
        {
            NodeID = src.NodeID;
            // Unless cloning, an indoor node takes the ID the current outdoor unit gives for src's
            // idIndex, binding the copy to that outdoor unit's indoor list. Clones and other node
            // types keep src.ID.
            if (!isColone && src.NodeType == IndoorNode)
            {
                ID = WholeGraph.CurrentOutdoor.GetIDUsIDbyIndex(src.idIndex);
            }
            else
            {
                ID = src.ID;
            }
            src.idIndex = -1;//copy后取消idIndex标记
            NodeType = src.NodeType;
            // Capacity comes from the catalogue model of src's project record, looked up by src.ID
            // rather than by the possibly rebound ID.
            if (NodeType == IndoorNode)
                Capacity = MyAppConfig.deviceDataManager.IndoorUnits[src.CurrentProject.projectIDUsManager.GetProjectIndoorByID(src.ID).ModelID].StdCoolingCapacity;

            ParentID = src.ParentID;
            LchildID = src.LchildID;
            RchildID = src.RchildID;
            Pipe.Length = src.Pipe.Length;
            Pipe.PipeDia = src.Pipe.PipeDia;
            if (src.VBunit != null)
            {
                this.VBunit = new ProjectValveBox(WholeGraph.CurrentOutdoor, WholeGraph, this);
                VBunit.MyCopy(src.VBunit);
            }
            // Any source with members is copied as a group. It gets a new EasyMRV box copied from
            // src's box, which must exist, and a fresh member for each source child, each copied
            // recursively.
            if (src.Child.Count > 0)
            {
                this.EasyMRVvbUnit = new EasyMRVvalveBox(WholeGraph.CurrentOutdoor, WholeGraph, this);
                EasyMRVvbUnit.MyCopy(src.EasyMRVvbUnit);
                Child.Clear();
                PipingNode tmpPN = null;
                for (int i = 0; i < src.Child.Count; i++)
                {
                    tmpPN = new PipingNode(CurrentProject, WholeGraph);
                    tmpPN.MyCopy(src.Child[i], isColone);
                    // Parent is set through the property, so the member's ParentID becomes this
                    // node's NodeID, copied from src above.
                    tmpPN.Parent = this;
                    // The child's ID is rebound through src.ChildID[i], so ChildID must be
                    // parallel to Child. In the clone case each child keeps the ID of its
                    // matching source child instead.
                    if (!isColone)
                    {
                        tmpPN.ID = WholeGraph.CurrentOutdoor.GetIDUsIDbyIndex(src.ChildID[i]);
                    }
                    else
                    {
                        tmpPN.ID = src.Child[i].ID;
                    }
                    this.Child.Add(tmpPN);
                }
            }
        }
        #endregion

        #region 输入输出操作
        /// <summary>
        /// Serializes this node and then its group members recursively, in the order Read consumes
        /// them. References are stored as the integer IDs described in the comments below.
        /// </summary>
        public bool Write(BinaryWriter bw)//写入项目文件
        {
            bw.Write(NodeID);
            bw.Write(ID);
            bw.Write(NodeType);

            //idIndex & DeviceDraw & PipeSelected & selected & X&Y &Scale//均可在相应对象写入时指定
            //parent 因为递归嵌套无法写入故用ParentID代替
            //所有指针类型均可用相应ID代替，根据相应int类型变量指针可以还原
            //Parent & Lchild & Rchild & ChildID & VBunit & WholeGraph & CurrentOutdoor & Capacity
            bw.Write(ParentID);
            bw.Write(LchildID);
            bw.Write(RchildID);
            bw.Write(Pipe.Length);
            // The diameter is stored in the standard unit, and Read converts it back to the
            // current one. A blank diameter is written as an empty string without conversion.
            if (Pipe.PipeDia.Trim().Length == 0)
                bw.Write("");
            else
                bw.Write(MyAppConfig.UnitConverter.ToStandardDia(Pipe.PipeDia));//内存中的常见管径转换为标准单位后写入文件。
            
            // Each optional box is preceded by a presence flag, written even when false, so the
            // reader can tell whether box data follows.
            if (VBunit == null)
                bw.Write(false);
            else
            {
                bw.Write(true);
                VBunit.Write(bw);
            }
            if (AHUvbUnit == null)
                bw.Write(false);
            else
            {
                bw.Write(true);
                AHUvbUnit.Write(bw);
            }
            if (EasyMRVvbUnit == null)
                bw.Write(false);
            else
            {
                bw.Write(true);
                EasyMRVvbUnit.Write(bw);
            }

            
            // The member count comes first, then each member's full record, and then the ChildID
            // entries, one int each.
            int numChildren = Child.Count;
            
            bw.Write(numChildren);
            for(int i=0;i<numChildren;i++)
            {
                Child[i].Write(bw);
            }
            for (int i = 0; i < ChildID.Count; i++)
            {
                bw.Write(ChildID[i]);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the node from a stream written by Write. Later fields are read only once
        /// MyProject.CurInterProjectVersion reaches the version that added them; with &amp;&amp;, a
        /// failed version check skips reading the box flag entirely. Only the link IDs are
        /// restored; this node's Parent, Lchild and Rchild references are not set here.
        /// </summary>
        public bool Read(BinaryReader br)//读取项目文件
        {
            NodeID = br.ReadInt32();
            ID = br.ReadString();
            NodeType = br.ReadInt32();
            // Capacity needs the project's indoor record for this ID to exist, so the project's
            // indoor list must be loaded before the piping tree.
            if (NodeType == IndoorNode)
                Capacity = MyAppConfig.deviceDataManager.IndoorUnits[CurrentProject.projectIDUsManager.GetProjectIndoorByID(ID).ModelID].StdCoolingCapacity;

            ParentID = br.ReadInt32();
            LchildID = br.ReadInt32();
            RchildID = br.ReadInt32();
            Pipe.Length = br.ReadDouble();
            string tmpStr = br.ReadString();
            if (tmpStr.Trim().Length>0)
            {
                // The stored standard diameter is converted to the current display unit; a blank
                // value stays blank.
                Pipe.PipeDia = MyAppConfig.UnitConverter.ToCurrentDia(tmpStr);
            }
            else
            {
                Pipe.PipeDia = "";
            }
            if (br.ReadBoolean())
            {
                VBunit = new ProjectValveBox(WholeGraph.CurrentOutdoor, WholeGraph, this);
                VBunit.Read(br);
            }
            if (MyProject.CurInterProjectVersion >= 4 && br.ReadBoolean())//AHU 
            {
                AHUvbUnit = new AHUvalveBox(WholeGraph.CurrentOutdoor, WholeGraph, this);
                AHUvbUnit.Read(br);
            }
            if (MyProject.CurInterProjectVersion >= 8 && br.ReadBoolean())
            {
                EasyMRVvbUnit = new EasyMRVvalveBox(WholeGraph.CurrentOutdoor, WholeGraph, this);
                EasyMRVvbUnit.Read(br);
            }
            if (MyProject.CurInterProjectVersion>=9)
            {
                // From version 9 the member count follows. With zero members, the existing Child
                // and ChildID lists are left untouched. Otherwise both lists are replaced, and
                // each member gets this node as Parent.
                int numChildren = br.ReadInt32();
                if (numChildren > 0)
                {
                    PipingNode tmpPN = null;
                    this.Child.Clear();
                    for (int i = 0; i < numChildren; i++)
                    {
                        tmpPN = new PipingNode(CurrentProject, WholeGraph);
                        tmpPN.Read(br);
                        tmpPN.Parent = this;
                        this.Child.Add(tmpPN);
                    }
                    // ChildID values come after all member records, matching the order Write uses.
                    this.ChildID.Clear();                    
                    for (int i = 0; i < numChildren; i++)
                    {
                        this.ChildID.Add(br.ReadInt32());
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
