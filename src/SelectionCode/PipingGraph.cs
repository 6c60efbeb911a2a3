using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The piping diagram of one outdoor system: a tree of the outdoor modules joined by gather
    /// pipes (OutdoorTree) and a tree of branch joints and indoor units (IndoorTree) hanging from
    /// it. It builds both trees from the system's units, sizes pipes and joints from the
    /// catalogue, lays the nodes out, draws them to a bitmap, a panel or DXF, lets the user edit
    /// lengths, drops and valve boxes with the mouse, and saves, reads and copies the layout.
    /// -999999 marks a length or height not entered yet, as everywhere in the piping code.
    /// </summary>
    public class PipingGraph
    {
        public const double NotSet = -999999;

        // Layout grid, in unscaled drawing units: one column per unit, one row per tree level.
        private const int ColumnWidth = 180;
        private const int RowHeight = 300;
        private const int LeftMargin = 20;
        private const int OutdoorY = 40;
        // Below the outdoor modules (200 high) and the gather pipes, with room for a valve box
        // above a root indoor unit.
        private const int IndoorY = 370;

        public MyProject CurrentProject;
        public ProjectODUsData CurrentOutdoor;

        public PipingNode OutdoorTree;
        public PipingNode IndoorTree;

        /// <summary>
        /// Length of the oil balance pipe between the outdoor modules.
        /// </summary>
        public double OilPepeLength;
        public double Scale;

        private CableUnit OilPipe;
        private bool OilPipeSelected;
        private TextUnit TitleText;
        private int nextNodeID;
        private int Width;
        private int Height;

        public PipingGraph(MyProject proj, ProjectODUsData odu)
        {
            CurrentProject = proj;
            CurrentOutdoor = odu;
            Scale = 1.0;
            OilPepeLength = NotSet;
            OilPipeSelected = false;
            nextNodeID = 0;
            Reset();
        }

        #region Building the trees

        private OutdoorUnitData OutdoorData
        {
            get
            {
                if (CurrentOutdoor == null || CurrentOutdoor.ModelID == null)
                    return null;
                return MyAppConfig.deviceDataManager.OutdoorUnits[CurrentOutdoor.ModelID];
            }
        }

        private PipingNode NewNode(int type, string id)
        {
            PipingNode node = new PipingNode(CurrentProject, type, this);
            node.ID = id ?? "";
            node.NodeID = nextNodeID++;
            return node;
        }

        /// <summary>
        /// Builds both trees anew from the system's modules and indoor units and sizes every
        /// pipe. Lengths already entered for an indoor unit's pipe, the main pipe and the module
        /// pipes are kept.
        /// </summary>
        public void Reset()
        {
            Dictionary<string, double> iduLengths = new Dictionary<string, double>();
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if ((n.NodeType == PipingNode.IndoorNode) && n.ID.Length > 0 && !iduLengths.ContainsKey(n.ID))
                    iduLengths.Add(n.ID, n.Pipe.Length);
            }
            double mainLength = (IndoorTree != null) ? IndoorTree.Pipe.Length : NotSet;
            List<double> moduleLengths = new List<double>();
            foreach (PipingNode n in GetAllNodes(OutdoorTree))
            {
                if (n.NodeType == PipingNode.OutdoorNode)
                    moduleLengths.Add(n.Pipe.Length);
            }

            nextNodeID = 0;
            BuildOutdoorTree();

            IndoorTree = null;
            if (CurrentOutdoor != null)
            {
                foreach (ProjectIDUsData idu in CurrentOutdoor.GetIndoorList())
                {
                    AppendIndoor(idu);
                }
            }

            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (n.NodeType == PipingNode.IndoorNode && iduLengths.ContainsKey(n.ID))
                    n.Pipe.Length = iduLengths[n.ID];
            }
            if (IndoorTree != null)
                IndoorTree.Pipe.Length = mainLength;
            int k = 0;
            foreach (PipingNode n in GetAllNodes(OutdoorTree))
            {
                if (n.NodeType == PipingNode.OutdoorNode && k < moduleLengths.Count)
                    n.Pipe.Length = moduleLengths[k++];
            }

            UpdatePipeDia();
        }

        /// <summary>
        /// One node for a single outdoor unit; for a combination, gather pipes in a row, each
        /// with its module above it (left child) and the next gather pipe to its right (right
        /// child); the last module hangs on the right of the last gather pipe.
        /// </summary>
        private void BuildOutdoorTree()
        {
            OutdoorUnitData od = OutdoorData;
            List<string> subs = new List<string>();
            if (CurrentOutdoor != null && CurrentOutdoor.SubUnitsIDs != null)
            {
                foreach (string s in CurrentOutdoor.SubUnitsIDs)
                    subs.Add(s);
            }
            if (subs.Count <= 1)
            {
                string id = (subs.Count == 1) ? subs[0] : (CurrentOutdoor != null ? CurrentOutdoor.ModelID : "");
                OutdoorTree = NewNode(PipingNode.OutdoorNode, id);
                return;
            }

            string gatherID = ChooseGatherPipe();
            PipingNode first = null;
            PipingNode last = null;
            for (int i = 0; i < subs.Count - 1; i++)
            {
                PipingNode gather = NewNode(PipingNode.GatherPipeNode, gatherID);
                PipingNode module = NewNode(PipingNode.OutdoorNode, subs[i]);
                gather.Lchild = module;
                module.Parent = gather;
                if (last == null)
                    first = gather;
                else
                {
                    last.Rchild = gather;
                    gather.Parent = last;
                }
                last = gather;
            }
            PipingNode lastModule = NewNode(PipingNode.OutdoorNode, subs[subs.Count - 1]);
            last.Rchild = lastModule;
            lastModule.Parent = last;
            OutdoorTree = first;
        }

        /// <summary>
        /// The catalogue has no sizes for gather pipes, so the first one listed is used.
        /// </summary>
        private string ChooseGatherPipe()
        {
            foreach (object key in MyAppConfig.deviceDataManager.GatherPipes.DataLists.Keys)
            {
                return key.ToString();
            }
            return "";
        }

        private PipingNode NewIndoorNode(ProjectIDUsData idu)
        {
            PipingNode node = NewNode(PipingNode.IndoorNode, idu.ID);
            node.isTemp = idu.isTemp;
            return node;
        }

        /// <summary>
        /// Adds a unit at the end of the branch chain: the last unit on the right-hand spine is
        /// replaced by a new branch joint holding it (left, below) and the new unit (right).
        /// </summary>
        private void AppendIndoor(ProjectIDUsData idu)
        {
            if (idu == null)
                return;
            PipingNode node = NewIndoorNode(idu);
            if (IndoorTree == null)
            {
                IndoorTree = node;
                return;
            }
            PipingNode last = IndoorTree;
            while (last.NodeType == PipingNode.BranchNode && last.Rchild != null)
            {
                last = last.Rchild;
            }
            PipingNode branch = NewNode(PipingNode.BranchNode, "");
            ReplaceNode(last, branch);
            branch.Lchild = last;
            last.Parent = branch;
            branch.Rchild = node;
            node.Parent = branch;
        }

        /// <summary>
        /// Puts newNode where oldNode hangs (or at the root); oldNode is left unlinked from its
        /// parent.
        /// </summary>
        private void ReplaceNode(PipingNode oldNode, PipingNode newNode)
        {
            PipingNode p = oldNode.Parent;
            if (p == null)
            {
                if (oldNode == IndoorTree)
                    IndoorTree = newNode;
                else if (oldNode == OutdoorTree)
                    OutdoorTree = newNode;
                newNode.Parent = null;
                newNode.ParentID = -1;
            }
            else
            {
                if (p.Lchild == oldNode)
                    p.Lchild = newNode;
                else
                    p.Rchild = newNode;
                newNode.Parent = p;
            }
            oldNode.Parent = null;
            oldNode.ParentID = -1;
        }

        /// <summary>
        /// Removes the unit's node; its branch joint goes with it and the other side of that
        /// joint moves up into its place. A unit of a SuperMatch group leaves the group; a group
        /// left with one unit becomes a plain unit again.
        /// </summary>
        public void DeleteIDU(ProjectIDUsData idu)
        {
            PipingNode node = LocateIDU(IndoorTree, idu);
            if (node == null)
                return;
            PipingNode p = node.Parent;
            if (p != null && p.NodeType == PipingNode.SuperMatchMS3 && p.Child.Contains(node))
            {
                p.Child.Remove(node);
                if (p.Child.Count == 1)
                {
                    PipingNode rest = p.Child[0];
                    PipingNode plain = NewNode(PipingNode.IndoorNode, rest.ID);
                    plain.isTemp = rest.isTemp;
                    plain.Pipe.Length = p.Pipe.Length;
                    plain.EasyMRVvbUnit = p.EasyMRVvbUnit;
                    ReplaceNode(p, plain);
                    plain.Lchild = null;
                    plain.Rchild = null;
                }
                else if (p.Child.Count > 0)
                {
                    p.ID = p.Child[0].ID;
                }
                UpdatePipeDia();
                return;
            }

            if (p == null)
            {
                IndoorTree = null;
            }
            else
            {
                PipingNode sibling = (p.Lchild == node) ? p.Rchild : p.Lchild;
                if (sibling == null)
                {
                    if (p.Lchild == node) p.Lchild = null; else p.Rchild = null;
                    p.LchildID = (p.Lchild != null) ? p.Lchild.NodeID : -1;
                    p.RchildID = (p.Rchild != null) ? p.Rchild.NodeID : -1;
                }
                else
                {
                    // The other side moves up into the joint's place and keeps its own pipe,
                    // except at the root, where the joint's pipe was the main pipe.
                    double len = p.Pipe.Length;
                    ReplaceNode(p, sibling);
                    if (sibling.Parent == null)
                        sibling.Pipe.Length = len;
                }
            }
            UpdatePipeDia();
        }

        /// <summary>
        /// Brings the trees in line with the system after units were connected, disconnected or
        /// the outdoor model changed, keeping the layout of what stays.
        /// </summary>
        public void UpdateTree()
        {
            List<string> subs = new List<string>();
            if (CurrentOutdoor.SubUnitsIDs != null)
            {
                foreach (string s in CurrentOutdoor.SubUnitsIDs)
                    subs.Add(s);
            }
            List<string> modules = new List<string>();
            foreach (PipingNode n in GetAllNodes(OutdoorTree))
            {
                if (n.NodeType == PipingNode.OutdoorNode)
                    modules.Add(n.ID);
            }
            bool sameModules = (subs.Count <= 1) ? (modules.Count == 1) : (modules.Count == subs.Count);
            for (int i = 0; sameModules && subs.Count > 1 && i < subs.Count; i++)
            {
                if (modules[i] != subs[i])
                    sameModules = false;
            }
            if (!sameModules)
            {
                BuildOutdoorTree();
            }
            else if (subs.Count <= 1)
            {
                OutdoorTree.ID = (subs.Count == 1) ? subs[0] : CurrentOutdoor.ModelID;
            }

            List<ProjectIDUsData> idus = CurrentOutdoor.GetIndoorList();
            List<string> ids = new List<string>();
            foreach (ProjectIDUsData idu in idus)
                ids.Add(idu.ID);
            List<ProjectIDUsData> gone = new List<ProjectIDUsData>();
            foreach (PipingNode n in GetIndoorNodes())
            {
                if (!ids.Contains(n.ID))
                {
                    ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(n.ID);
                    if (idu != null)
                        gone.Add(idu);
                    else
                        RemoveNodeOf(n);
                }
            }
            foreach (ProjectIDUsData idu in gone)
                DeleteIDU(idu);
            foreach (ProjectIDUsData idu in idus)
            {
                if (LocateIDU(IndoorTree, idu) == null)
                    AppendIndoor(idu);
            }
            UpdatePipeDia();
        }

        /// <summary>
        /// Removes a node whose unit no longer exists in the project (it cannot be looked up by
        /// its unit any more).
        /// </summary>
        private void RemoveNodeOf(PipingNode node)
        {
            PipingNode p = node.Parent;
            if (p == null)
            {
                IndoorTree = null;
                return;
            }
            if (p.NodeType == PipingNode.SuperMatchMS3)
            {
                p.Child.Remove(node);
                return;
            }
            PipingNode sibling = (p.Lchild == node) ? p.Rchild : p.Lchild;
            if (sibling != null)
                ReplaceNode(p, sibling);
            else if (p.Lchild == node)
                p.Lchild = null;
            else
                p.Rchild = null;
        }

        #endregion

        #region Capacities and pipe sizes

        /// <summary>
        /// A unit's capacity is its standard cooling capacity; a joint or gather pipe carries the
        /// sum of everything below it.
        /// </summary>
        private double ComputeCapacity(PipingNode node)
        {
            if (node == null)
                return 0;
            switch (node.NodeType)
            {
                case PipingNode.IndoorNode:
                    node.Capacity = IndoorCapacity(node);
                    return node.Capacity;
                case PipingNode.SuperMatchMS3:
                    node.Capacity = 0;
                    foreach (PipingNode c in node.Child)
                    {
                        c.Capacity = IndoorCapacity(c);
                        node.Capacity += c.Capacity;
                    }
                    return node.Capacity;
                case PipingNode.OutdoorNode:
                    {
                        OutdoorUnitData od = MyAppConfig.deviceDataManager.OutdoorUnits[node.ID];
                        node.Capacity = (od != null) ? od.StdCoolingCapacity : 0;
                        return node.Capacity;
                    }
                default:
                    node.Capacity = ComputeCapacity(node.Lchild) + ComputeCapacity(node.Rchild);
                    return node.Capacity;
            }
        }

        private double IndoorCapacity(PipingNode node)
        {
            if (node.isTemp)
                return 0;
            IndoorUnitData data = IndoorDataOf(node);
            return (data != null) ? data.StdCoolingCapacity : 0;
        }

        private IndoorUnitData IndoorDataOf(PipingNode node)
        {
            ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(node.ID);
            if (idu == null || idu.ModelID == null || idu.ModelID.Length == 0)
                return null;
            return MyAppConfig.deviceDataManager.IndoorUnits[idu.ModelID];
        }

        private static string CurrentDia(string standardDia)
        {
            if (standardDia == null || standardDia.Trim().Length == 0)
                return "";
            return MyAppConfig.UnitConverter.ToCurrentDia(standardDia.Trim());
        }

        private static string RefPipeDia(string seriesID, double capacity)
        {
            object refPipe = MyAppConfig.deviceDataManager.RefPipes.GetSuitSuitableRefPipe(seriesID, capacity);
            return (refPipe != null) ? CurrentDia(refPipe.ToString()) : "";
        }

        private static string FirstOf(IList<string> list)
        {
            return (list != null && list.Count > 0) ? list[0] : "";
        }

        /// <summary>
        /// The indoor unit's own connection pipe; without catalogue sizes, the pipe for its
        /// capacity.
        /// </summary>
        private string IndoorPipeDia(PipingNode node, OutdoorUnitData od)
        {
            IndoorUnitData data = node.isTemp ? null : IndoorDataOf(node);
            if (data != null && data.GasPipeDia > 0 && data.LiquidPipeDia > 0)
                return CurrentDia(data.GasPipeDia.ToString() + "x" + data.LiquidPipeDia.ToString());
            if (node.Capacity > 0)
                return RefPipeDia(FirstOf(od.RefPipeSeriesIDs), node.Capacity);
            return "";
        }

        /// <summary>
        /// Sizes every pipe and picks every branch joint from the catalogue, then makes sure no
        /// pipe is thinner than one it feeds. Valve boxes size their own pipes when drawn.
        /// </summary>
        public void UpdatePipeDia()
        {
            OutdoorUnitData od = OutdoorData;
            if (od == null)
                return;

            ComputeCapacity(OutdoorTree);
            string gatherSeries = "";
            ODUseriesData series = MyAppConfig.deviceDataManager.ODUsSeries[od.SeriesID];
            if (series != null)
                gatherSeries = series.GatherRefPipeSeriesID;
            foreach (PipingNode n in GetAllNodes(OutdoorTree))
            {
                if (n.NodeType == PipingNode.OutdoorNode)
                {
                    OutdoorUnitData module = MyAppConfig.deviceDataManager.OutdoorUnits[n.ID];
                    n.Pipe.PipeDia = (module != null) ? CurrentDia(module.GasLiquidPipe) : "";
                }
                else if (n.NodeType == PipingNode.GatherPipeNode)
                {
                    if (n.ID.Length == 0)
                        n.ID = ChooseGatherPipe();
                    GatherRefPipeData gp = MyAppConfig.deviceDataManager.GatherRefPipes.GetSuitSuitableRefPipe(gatherSeries, n.Capacity);
                    n.Pipe.PipeDia = (gp != null && n.Parent != null) ? CurrentDia(gp.ToString()) : "";
                }
            }

            if (IndoorTree == null)
                return;
            ComputeCapacity(IndoorTree);
            string refSeries = FirstOf(od.RefPipeSeriesIDs);
            string branchSeries = FirstOf(od.BranchPipeSeriesIDs);
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (n.NodeType == PipingNode.BranchNode)
                {
                    BranchPipeData bp = MyAppConfig.deviceDataManager.BranchPipes.GetSuitableBranchPipe(branchSeries, n.Capacity, od.SeriesID);
                    if (bp != null)
                        n.ID = bp.ID;
                    n.Pipe.PipeDia = RefPipeDia(refSeries, n.Capacity);
                }
                else if (n.NodeType == PipingNode.IndoorNode)
                {
                    n.Pipe.PipeDia = IndoorPipeDia(n, od);
                }
                else if (n.NodeType == PipingNode.SuperMatchMS3)
                {
                    // The group's pipe runs from its box to the first unit, like each other
                    // member's.
                    foreach (PipingNode c in n.Child)
                        c.Pipe.PipeDia = IndoorPipeDia(c, od);
                    if (n.Child.Count > 0)
                        n.Pipe.PipeDia = n.Child[0].Pipe.PipeDia;
                    if (n.Child.Count > 0)
                        n.ID = n.Child[0].ID;
                }
            }
            // The main pipe from the outdoor unit: up to the critical length the normal size,
            // beyond it the larger one.
            string main = (IndoorTree.Pipe.Length == NotSet || IndoorTree.Pipe.Length <= od.CriticalPipeLength)
                ? od.GasLiquidPipe : od.LargerGasLiquidPipe;
            string mainDia = CurrentDia(main);
            if (mainDia.Length > 0)
                IndoorTree.Pipe.PipeDia = mainDia;
            foreach (PipingNode n in GetIndoorNodes())
            {
                CompareAndUpdateParentPipe(n);
            }
        }

        /// <summary>
        /// Walks from node towards the root and enlarges any pipe that is thinner than the pipe
        /// it feeds, stopping at the first one already large enough.
        /// </summary>
        public void CompareAndUpdateParentPipe(PipingNode node)
        {
            if (node == null)
                return;
            PipingNode child = node;
            PipingNode p = node.Parent;
            while (p != null)
            {
                // Members of a SuperMatch group hang on the group, whose pipe is the first
                // member's; there is nothing to compare there.
                if (p.NodeType != PipingNode.SuperMatchMS3)
                {
                    string up = p.Pipe.PipeDia;
                    string down = child.Pipe.PipeDia;
                    if (up == null || up.Trim().Length == 0 || down == null || down.Trim().Length == 0)
                        break;
                    if (PipeDiaCompare.Compare(up, down) == PipeDiaCompare.Lower)
                        p.Pipe.PipeDia = PipeDiaCompare.EnlargeUpstreamPipe(down, up);
                    else
                        break;
                }
                child = p;
                p = p.Parent;
            }
        }

        #endregion

        #region Tree queries

        /// <summary>
        /// Every node of the tree in pre-order (node, left, right). SuperMatch group members are
        /// not part of the binary tree and are not listed.
        /// </summary>
        public List<PipingNode> GetAllNodes(PipingNode root)
        {
            List<PipingNode> list = new List<PipingNode>();
            CollectPreOrder(root, list);
            return list;
        }

        private void CollectPreOrder(PipingNode node, List<PipingNode> list)
        {
            if (node == null)
                return;
            list.Add(node);
            CollectPreOrder(node.Lchild, list);
            CollectPreOrder(node.Rchild, list);
        }

        /// <summary>
        /// The indoor unit nodes from left to right (post-order of the tree), group members in
        /// their group's place.
        /// </summary>
        public List<PipingNode> GetIndoorNodes()
        {
            List<PipingNode> list = new List<PipingNode>();
            CollectIndoor(IndoorTree, list);
            return list;
        }

        private void CollectIndoor(PipingNode node, List<PipingNode> list)
        {
            if (node == null)
                return;
            CollectIndoor(node.Lchild, list);
            CollectIndoor(node.Rchild, list);
            if (node.NodeType == PipingNode.IndoorNode)
                list.Add(node);
            else if (node.NodeType == PipingNode.SuperMatchMS3)
                list.AddRange(node.Child);
        }

        /// <summary>
        /// The system's indoor units in piping order; units not (yet) in the tree are left out.
        /// </summary>
        public List<ProjectIDUsData> GetPostOrderIndoorList()
        {
            List<ProjectIDUsData> list = new List<ProjectIDUsData>();
            foreach (PipingNode n in GetIndoorNodes())
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(n.ID);
                if (idu != null && !list.Contains(idu))
                    list.Add(idu);
            }
            return list;
        }

        /// <summary>
        /// True when the tree holds exactly the system's indoor units, each once.
        /// </summary>
        public bool isComplete()
        {
            List<PipingNode> nodes = GetIndoorNodes();
            List<ProjectIDUsData> idus = CurrentOutdoor.GetIndoorList();
            if (nodes.Count != idus.Count || idus.Count == 0)
                return false;
            foreach (ProjectIDUsData idu in idus)
            {
                if (LocateIDU(IndoorTree, idu) == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The node of an indoor unit in the subtree of root, a SuperMatch group member
        /// included; null when it is not there.
        /// </summary>
        public PipingNode LocateIDU(PipingNode root, ProjectIDUsData idu)
        {
            if (root == null || idu == null)
                return null;
            if (root.NodeType == PipingNode.IndoorNode && root.ID == idu.ID)
                return root;
            if (root.NodeType == PipingNode.SuperMatchMS3)
            {
                foreach (PipingNode c in root.Child)
                {
                    if (c.ID == idu.ID)
                        return c;
                }
            }
            PipingNode found = LocateIDU(root.Lchild, idu);
            if (found != null)
                return found;
            return LocateIDU(root.Rchild, idu);
        }

        /// <summary>
        /// The node carrying the three-pipe valve box that serves node, itself included; null
        /// when no box is above it.
        /// </summary>
        private PipingNode GetVBroot(PipingNode node)
        {
            for (PipingNode n = node; n != null; n = n.Parent)
            {
                if (n.VBunit != null)
                    return n;
            }
            return null;
        }

        public bool isInVBtree(PipingNode node)
        {
            return GetVBroot(node) != null;
        }

        /// <summary>
        /// The first indoor unit (left to right) of the valve box's subtree that node is in.
        /// </summary>
        public PipingNode GetFirstNodeInVBtree(PipingNode node)
        {
            PipingNode vbRoot = GetVBroot(node);
            if (vbRoot == null)
                return null;
            List<PipingNode> list = new List<PipingNode>();
            CollectIndoor(vbRoot, list);
            return (list.Count > 0) ? list[0] : null;
        }

        public bool isFirstInVBtree(PipingNode node)
        {
            return node != null && isInVBtree(node) && GetFirstNodeInVBtree(node) == node;
        }

        /// <summary>
        /// The valve box serving node, or null.
        /// </summary>
        public ProjectValveBox GetVB(PipingNode node)
        {
            PipingNode vbRoot = GetVBroot(node);
            return (vbRoot != null) ? vbRoot.VBunit : null;
        }

        private bool isSuperMatchIDU(PipingNode node)
        {
            if (node == null || node.NodeType != PipingNode.IndoorNode || node.isTemp)
                return false;
            IndoorUnitData data = IndoorDataOf(node);
            OutdoorUnitData od = OutdoorData;
            return data != null && od != null && data.FamilyID.Contains("SuperMatch") && !od.SeriesID.Contains("SuperMatch");
        }

        /// <summary>
        /// Units behind one EasyMRV box: the members of a SuperMatch group, or a single
        /// SuperMatch unit with its own box (on an outdoor unit that is not SuperMatch itself).
        /// </summary>
        public bool isInSmSubTree(PipingNode node)
        {
            if (node == null)
                return false;
            if (node.Parent != null && node.Parent.NodeType == PipingNode.SuperMatchMS3 && node.Parent.Child.Contains(node))
                return true;
            return isSuperMatchIDU(node);
        }

        public bool isFirstInSmSubTree(PipingNode node)
        {
            if (!isInSmSubTree(node))
                return false;
            if (node.Parent != null && node.Parent.NodeType == PipingNode.SuperMatchMS3 && node.Parent.Child.Contains(node))
                return node.Parent.Child[0] == node;
            return true;
        }

        public List<PipingNode> GetVBnodes()
        {
            List<PipingNode> list = new List<PipingNode>();
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (n.VBunit != null)
                    list.Add(n);
            }
            return list;
        }

        /// <summary>
        /// Names of the three-pipe valve boxes, or with ahu of the AHU valve boxes; each kind is
        /// numbered on its own.
        /// </summary>
        public List<string> GetVBnames(bool ahu)
        {
            List<string> names = new List<string>();
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (!ahu && n.VBunit != null)
                    names.Add(n.VBunit.Name);
                if (ahu && n.AHUvbUnit != null)
                    names.Add(n.AHUvbUnit.Name);
            }
            return names;
        }

        public List<string> GetEasyMRVvbNames()
        {
            List<string> names = new List<string>();
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (n.EasyMRVvbUnit != null)
                    names.Add(n.EasyMRVvbUnit.Name);
            }
            return names;
        }

        /// <summary>
        /// Dip switches of the EasyMRV boxes: SW01 is the box's address (its order in the
        /// system), SW03 the number of indoor units it serves.
        /// </summary>
        public List<EasyMRVvbDipSwitch> GetEasyMRVvbDipSwitch()
        {
            List<EasyMRVvbDipSwitch> list = new List<EasyMRVvbDipSwitch>();
            int address = 0;
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (n.EasyMRVvbUnit == null)
                    continue;
                EasyMRVvbDipSwitch d = new EasyMRVvbDipSwitch();
                d.Name = n.EasyMRVvbUnit.Name;
                d.Model = n.EasyMRVvbUnit.Model;
                d.SW01 = NewPdfOnly.IntToBin.ConvertIntToBin(address, 4);
                int units = (n.NodeType == PipingNode.SuperMatchMS3) ? n.Child.Count : 1;
                d.SW03 = NewPdfOnly.IntToBin.ConvertIntToBin(units, 2);
                list.Add(d);
                address++;
            }
            return list;
        }

        #endregion

        #region Layout and drawing

        /// <summary>
        /// Places every node and gives every pipe the shape its place needs. Runs before each
        /// draw, because the valve box code straightens some pipes while drawing.
        /// </summary>
        private void LocationCompute()
        {
            Width = 0;
            Height = 0;
            int indoorX = LeftMargin;
            if (OutdoorTree != null)
            {
                if (OutdoorTree.NodeType == PipingNode.OutdoorNode)
                {
                    Place(OutdoorTree, LeftMargin, OutdoorY);
                }
                else
                {
                    // The indoor tree starts left of the first gather pipe, fed from its left
                    // side.
                    int x = LeftMargin + ColumnWidth;
                    PipingNode g = OutdoorTree;
                    while (g != null && g.NodeType == PipingNode.GatherPipeNode)
                    {
                        Place(g, x, OutdoorY + 190);
                        if (g.Lchild != null)
                        {
                            Place(g.Lchild, x, OutdoorY);
                            g.Lchild.Pipe.Direction = RefrigerantPipe.Vertical;
                        }
                        if (g.Rchild != null && g.Rchild.NodeType == PipingNode.GatherPipeNode)
                        {
                            g.Rchild.Pipe.Direction = RefrigerantPipe.Horizontal;
                        }
                        else if (g.Rchild != null)
                        {
                            Place(g.Rchild, x + ColumnWidth, OutdoorY);
                            g.Rchild.Pipe.Direction = RefrigerantPipe.LeftUp;
                        }
                        g = g.Rchild;
                        x += ColumnWidth;
                    }
                }
            }

            if (IndoorTree != null)
            {
                if (OutdoorTree == null || OutdoorTree.NodeType == PipingNode.OutdoorNode)
                    IndoorTree.Pipe.Direction = RefrigerantPipe.Vertical;
                else
                    IndoorTree.Pipe.Direction = RefrigerantPipe.RightDown;
                LayoutIndoor(IndoorTree, indoorX, IndoorY);
            }
            if (TitleText == null)
                TitleText = new TextUnit("", new Font("Arial", 12, FontStyle.Bold), Brushes.DarkBlue, LeftMargin, 2);
            TitleText.SetString(CurrentOutdoor.Name + "  " + CurrentOutdoor.Model, LeftMargin, 2);
            TitleText.Scale = Scale;

            Width += 250;
            Height += 250;
        }

        private void Place(PipingNode node, int x, int y)
        {
            node.X = x;
            node.Y = y;
            node.Scale = Scale;
            if (x > Width) Width = x;
            if (y > Height) Height = y;
        }

        /// <summary>
        /// A joint's left child goes one row down, its right child to the right, past the left
        /// subtree: on the same row when it is a joint (straight pipe), one row down when it is a
        /// unit (pipe across and down). Returns the columns the subtree takes.
        /// </summary>
        private int LayoutIndoor(PipingNode node, int x, int y)
        {
            Place(node, x, y);
            switch (node.NodeType)
            {
                case PipingNode.SuperMatchMS3:
                    for (int i = 0; i < node.Child.Count; i++)
                    {
                        Place(node.Child[i], x + i * ColumnWidth, y);
                        if (i > 0)
                            node.Child[i].Pipe.Direction = RefrigerantPipe.LeftDown;
                    }
                    return Math.Max(1, node.Child.Count);
                case PipingNode.BranchNode:
                    {
                        int wl = 1;
                        if (node.Lchild != null)
                        {
                            node.Lchild.Pipe.Direction = RefrigerantPipe.Vertical;
                            wl = Math.Max(1, LayoutIndoor(node.Lchild, x, y + RowHeight));
                        }
                        int wr = 0;
                        if (node.Rchild != null)
                        {
                            if (node.Rchild.NodeType == PipingNode.BranchNode)
                            {
                                node.Rchild.Pipe.Direction = RefrigerantPipe.Horizontal;
                                wr = LayoutIndoor(node.Rchild, x + wl * ColumnWidth, y);
                            }
                            else
                            {
                                node.Rchild.Pipe.Direction = RefrigerantPipe.LeftDown;
                                wr = LayoutIndoor(node.Rchild, x + wl * ColumnWidth, y + RowHeight);
                            }
                        }
                        return wl + wr;
                    }
                default:
                    return 1;
            }
        }

        /// <summary>
        /// The oil balance pipe joins the modules of a combination just under their pictures.
        /// </summary>
        private void OilPipeSet()
        {
            OilPipe = null;
            if (OutdoorTree == null || OutdoorTree.NodeType != PipingNode.GatherPipeNode)
                return;
            List<PipingNode> modules = new List<PipingNode>();
            foreach (PipingNode n in GetAllNodes(OutdoorTree))
            {
                if (n.NodeType == PipingNode.OutdoorNode)
                    modules.Add(n);
            }
            if (modules.Count < 2)
                return;
            modules.Sort((a, b) => a.X.CompareTo(b.X));
            Pen oilPen = new Pen(Color.DarkOrange, 1);
            oilPen.DashStyle = DashStyle.Dash;
            Pen oilSel = new Pen(Color.Red, 2);
            int y = OutdoorY + 185;
            OilPipe = new CableUnit();
            foreach (PipingNode m in modules)
            {
                OilPipe.AddLine(m.X + 20, OutdoorY + 180, m.X + 20, y, oilPen, oilSel);
            }
            OilPipe.AddLine(modules[0].X + 20, y, modules[modules.Count - 1].X + 20, y, oilPen, oilSel);
            OutdoorUnitData od = OutdoorData;
            string dia = "";
            try
            {
                if (od != null)
                    dia = CurrentDia(Convert.ToString(od.OilDia));
            }
            catch
            {
                dia = "";
            }
            OilPipe.ID = dia;
            OilPipe.Length = OilPepeLength;
            OilPipe.SetBrushAndFont(new Font("Arial", 7, FontStyle.Bold), Color.DarkOrange, Color.DarkRed);
            OilPipe.SetStrXY(modules[0].X + 24, y + 1);
            OilPipe.Scale = Scale;
            OilPipe.SetSelected(OilPipeSelected);
        }

        /// <summary>
        /// Lays the diagram out and draws it to a new bitmap. The outdoor tree goes first,
        /// because the indoor root's pipe starts on it.
        /// </summary>
        public Bitmap DrawPipingImage()
        {
            if (Scale <= 0)
                Scale = 1.0;
            LocationCompute();
            Bitmap bmp = new Bitmap(Math.Max(1, (int)(Width * Scale)), Math.Max(1, (int)(Height * Scale)));
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            TitleText.DrawMe(g);
            if (OutdoorTree != null)
                OutdoorTree.DrawMe(g);
            if (IndoorTree != null && OutdoorTree != null)
                IndoorTree.DrawMe(g);
            OilPipeSet();
            if (OilPipe != null)
                OilPipe.DrawMe(g);

            // The first member of a SuperMatch group shows the group's box in the wiring diagram.
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (n.NodeType == PipingNode.SuperMatchMS3 && n.Child.Count > 0)
                    n.Child[0].EasyMRVvbUnit = n.EasyMRVvbUnit;
            }
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Writes what the last DrawPipingImage laid out and built; DrawPipingImage must run
        /// first.
        /// </summary>
        public void DrawPipingDXF(MyDXF dxf)
        {
            // Nothing is written for a tree that has not been drawn (or was disposed since).
            if (TitleText != null)
                TitleText.DrawMeDXF(dxf);
            if (isDrawn(OutdoorTree))
                OutdoorTree.DrawMeDXF(dxf);
            if (isDrawn(IndoorTree))
                IndoorTree.DrawMeDXF(dxf);
            if (OilPipe != null)
                OilPipe.DrawMeDXF(dxf);
        }

        private bool isDrawn(PipingNode root)
        {
            if (root == null)
                return false;
            foreach (PipingNode n in GetAllNodes(root))
            {
                if (n.DeviceDraw == null)
                    return false;
                foreach (PipingNode c in n.Child)
                    if (c.DeviceDraw == null)
                        return false;
            }
            return true;
        }

        /// <summary>
        /// Releases the drawing objects (and the picture files they hold open).
        /// </summary>
        public void DisposeDrawUnit()
        {
            List<PipingNode> all = GetAllNodes(OutdoorTree);
            all.AddRange(GetAllNodes(IndoorTree));
            foreach (PipingNode n in all)
            {
                foreach (PipingNode c in n.Child)
                {
                    if (c.DeviceDraw != null)
                        c.DeviceDraw.Clear();
                    c.DeviceDraw = null;
                }
                if (n.DeviceDraw != null)
                    n.DeviceDraw.Clear();
                n.DeviceDraw = null;
            }
            GC.Collect();
        }

        public void ClearSelected()
        {
            if (OutdoorTree != null)
                OutdoorTree.Selected = false;
            if (IndoorTree != null)
                IndoorTree.Selected = false;
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (n.VBunit != null) n.VBunit.SetSelected(false);
                if (n.AHUvbUnit != null) n.AHUvbUnit.SetSelected(false);
                if (n.EasyMRVvbUnit != null) n.EasyMRVvbUnit.SetSelected(false);
                foreach (PipingNode c in n.Child)
                {
                    c.PipeSelected = false;
                }
            }
            OilPipeSelected = false;
        }

        #endregion

        #region Mouse

        public Panel PipingPanel;
        private Label PipingLabel;
        private PipingNode StartNode;
        private bool IsDraging;
        private int lastClickDownX;
        private int lastClickDownY;
        private Cursor oldCursor;

        /// <summary>
        /// Shows the diagram in the panel through a label that holds the bitmap and takes the
        /// mouse.
        /// </summary>
        public void ShowBinding(Panel panel)
        {
            PipingPanel = panel;
            PipingPanel.Controls.Clear();
            PipingLabel = new Label();
            PipingLabel.Parent = panel;
            PipingLabel.Location = new Point(0, 0);
            PipingLabel.Width = 16;
            PipingLabel.Height = 9;
            PipingLabel.MouseDown += new MouseEventHandler(PipingMouseDown);
            PipingLabel.MouseMove += new MouseEventHandler(PipingMouseMove);
            PipingLabel.MouseUp += new MouseEventHandler(PipingMouseUp);
            if (PipingPanel.Parent != null)
                PipingPanel.Parent.MouseWheel += new MouseEventHandler(PipingMouseWheel);

            StartNode = null;
            IsDraging = false;
            lastClickDownX = -1;
            lastClickDownY = -1;
            ClearSelected();
        }

        public void ShowPipingImage()
        {
            if (PipingPanel == null || PipingLabel == null || PipingLabel.Parent != PipingPanel)
                return;
            Image img = DrawPipingImage();
            Point pos = PipingPanel.AutoScrollPosition;
            PipingLabel.SetBounds(pos.X, pos.Y, img.Width, img.Height);
            if (PipingLabel.Image != null)
                PipingLabel.Image.Dispose();
            PipingLabel.Image = img;
            PipingLabel.Show();
        }

        /// <summary>
        /// The part under (x, y): the oil pipe, then the outdoor tree, then the indoor tree, each
        /// node's device before its pipe and boxes. node is the piping node the part belongs to
        /// (a group member for a SuperMatch unit).
        /// </summary>
        public ClickResult LocateNode(int x, int y, out PipingNode node)
        {
            node = null;
            if (OilPipe != null)
            {
                ClickResult oil = OilPipe.IsClickedMe(x, y);
                if (oil.ItsMe || OilPipe.IsClickedLength(x, y))
                {
                    oil = new ClickResult();
                    oil.ItsMe = true;
                    oil.ComponentsType = ClickResult.PipingOilPipe;
                    oil.ID = OilPipe.ID;
                    node = OutdoorTree;
                    return oil;
                }
            }
            List<PipingNode> all = GetAllNodes(OutdoorTree);
            all.AddRange(GetAllNodes(IndoorTree));
            foreach (PipingNode n in all)
            {
                ClickResult res = n.IsClickedMe(x, y);
                if (res.ItsMe)
                {
                    node = (res.ClickedObj is PipingNode) ? (PipingNode)res.ClickedObj : n;
                    return res;
                }
            }
            return new ClickResult();
        }

        private void PipingMouseDown(object sender, MouseEventArgs e)
        {
            Form form = PipingPanel.FindForm();
            if (form != null)
                form.TopMost = false;
            PipingPanel.Focus();
            lastClickDownX = e.X;
            lastClickDownY = e.Y;

            PipingNode node;
            ClickResult sel = LocateNode(e.X, e.Y, out node);
            ClearSelected();
            StartNode = null;
            if (!sel.ItsMe || node == null)
            {
                ShowPipingImage();
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                int type = sel.ComponentsType;
                // A single unit straight on the outdoor side is fed by the main pipe.
                if (node == IndoorTree && type == ClickResult.RefPipeWithIndoor)
                    type = ClickResult.MasterPipe;
                if (IsLengthType(type))
                {
                    // The part is highlighted while its dialog is open.
                    if (type == ClickResult.PipingOilPipe)
                        OilPipeSelected = true;
                    else if (type == ClickResult.PipingIndoorDrop || type == ClickResult.VBunitHeight || type == ClickResult.PipingAHUvbHeight)
                        node.Selected = true;
                    else
                        node.PipeSelected = true;
                    ShowPipingImage();
                    AirConditionSelection.UI.LengthAndDrop dlg = new AirConditionSelection.UI.LengthAndDrop(type, node, this);
                    dlg.ShowDialog();
                    // The main pipe's size depends on its length.
                    UpdatePipeDia();
                    CurrentProject.Saved = false;
                    ClearSelected();
                }
                else
                {
                    node.Selected = true;
                    if (node.NodeType == PipingNode.IndoorNode && node.Parent != null && node.Parent.NodeType != PipingNode.SuperMatchMS3)
                    {
                        StartNode = node;
                        oldCursor = PipingLabel.Cursor;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                ToggleValveBox(node, sel.ComponentsType);
            }
            ShowPipingImage();
        }

        /// <summary>
        /// Codes of the parts whose length or height the LengthAndDrop dialog edits.
        /// </summary>
        private static bool IsLengthType(int type)
        {
            switch (type)
            {
                case ClickResult.PipingRefPipeWithOutdoor:
                case ClickResult.PipingRefPipeInGatherPipes:
                case ClickResult.MasterPipe:
                case ClickResult.RefPipeWithBranchPipe:
                case ClickResult.RefPipeWithIndoor:
                case ClickResult.PipingVBunit3Pipe:
                case ClickResult.PipingIndoorDrop:
                case ClickResult.VBunitHeight:
                case ClickResult.PipingOilPipe:
                case ClickResult.PipingAHUvbBeforePipe:
                case ClickResult.PipingAHUvbAfterPipe:
                case ClickResult.PipingAHUvbHeight:
                case ClickResult.PipingEasyMRVvbBeforePipe:
                case ClickResult.PipingEasyMRVvbAfterPipe:
                case ClickResult.PipingMS3iduPipe:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// On a three-pipe system a right click on a joint or unit adds a valve box there (when
        /// PipingNode.MayAddVBunit allows) or removes the one it has.
        /// </summary>
        private void ToggleValveBox(PipingNode node, int type)
        {
            if (type != ClickResult.BranchPipe && type != ClickResult.PipingIndoor && type != ClickResult.VBunit)
                return;
            if (node.VBunit != null)
            {
                node.VBunit = null;
            }
            else if (node.MayAddVBunit())
            {
                node.VBunit = new ProjectValveBox(CurrentOutdoor, this, node);
            }
            else
            {
                return;
            }
            UpdatePipeDia();
            CurrentProject.Saved = false;
        }

        private void PipingMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || StartNode == null)
                return;
            if (Math.Abs(e.X - lastClickDownX) <= 5 && Math.Abs(e.Y - lastClickDownY) <= 5)
                return;
            IsDraging = true;
            PipingLabel.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Dropping a unit on another unit swaps the two units' places; the pipes stay where they
        /// are and are sized again for their new loads.
        /// </summary>
        private void PipingMouseUp(object sender, MouseEventArgs e)
        {
            if (!IsDraging)
                return;
            IsDraging = false;
            PipingLabel.Cursor = oldCursor;
            PipingNode target;
            LocateNode(e.X, e.Y, out target);
            if (target != null && StartNode != null && target != StartNode && SwapIndoor(StartNode, target))
            {
                UpdatePipeDia();
                CurrentProject.Saved = false;
            }
            StartNode = null;
            ClearSelected();
            ShowPipingImage();
        }

        public bool SwapIndoor(PipingNode a, PipingNode b)
        {
            if (a.NodeType != PipingNode.IndoorNode || b.NodeType != PipingNode.IndoorNode)
                return false;
            if ((a.Parent != null && a.Parent.NodeType == PipingNode.SuperMatchMS3)
                || (b.Parent != null && b.Parent.NodeType == PipingNode.SuperMatchMS3))
                return false;
            string id = a.ID; a.ID = b.ID; b.ID = id;
            bool temp = a.isTemp; a.isTemp = b.isTemp; b.isTemp = temp;
            // The boxes belong to the units, so they move with them.
            AHUvalveBox ahu = a.AHUvbUnit; a.AHUvbUnit = b.AHUvbUnit; b.AHUvbUnit = ahu;
            EasyMRVvalveBox emrv = a.EasyMRVvbUnit; a.EasyMRVvbUnit = b.EasyMRVvbUnit; b.EasyMRVvbUnit = emrv;
            return true;
        }

        private void PipingMouseWheel(object sender, MouseEventArgs e)
        {
            if (PipingPanel == null || PipingPanel.Parent == null)
                return;
            Point p = new Point(e.X, e.Y);
            p.Offset(PipingPanel.Parent.Location.X, PipingPanel.Parent.Location.Y);
            if (PipingPanel.RectangleToScreen(PipingPanel.DisplayRectangle).Contains(p))
                PipingPanel.AutoScrollPosition = new Point(0, PipingPanel.VerticalScroll.Value - e.Delta);
        }

        #endregion

        #region Copy, save and read

        /// <summary>
        /// Gives every node a unique number and makes the stored links (ParentID, LchildID,
        /// RchildID, ChildID) match the tree, which Write and the copy rely on.
        /// </summary>
        private void Renumber()
        {
            nextNodeID = 0;
            List<PipingNode> all = GetAllNodes(OutdoorTree);
            all.AddRange(GetAllNodes(IndoorTree));
            foreach (PipingNode n in all)
            {
                n.NodeID = nextNodeID++;
                foreach (PipingNode c in n.Child)
                    c.NodeID = nextNodeID++;
            }
            foreach (PipingNode n in all)
            {
                n.ParentID = (n.Parent != null) ? n.Parent.NodeID : -1;
                n.LchildID = (n.Lchild != null) ? n.Lchild.NodeID : -1;
                n.RchildID = (n.Rchild != null) ? n.Rchild.NodeID : -1;
            }
            SetCopyNum();
        }

        /// <summary>
        /// Records each unit's position in the system's unit list (idIndex, and ChildID for
        /// group members), by which a copy finds its own units.
        /// </summary>
        public void SetCopyNum()
        {
            List<string> ids = CurrentOutdoor.IndoorUnitIDs;
            foreach (PipingNode n in GetAllNodes(IndoorTree))
            {
                if (n.NodeType == PipingNode.IndoorNode)
                    n.idIndex = ids.IndexOf(n.ID);
                n.ChildID.Clear();
                foreach (PipingNode c in n.Child)
                {
                    c.idIndex = ids.IndexOf(c.ID);
                    n.ChildID.Add(c.idIndex);
                }
            }
        }

        /// <summary>
        /// Copies src's layout, lengths and boxes. Unless cloning, units are matched by their
        /// position in the system's unit list, so the copy points at this system's units.
        /// </summary>
        public void MyCopy(PipingGraph src, bool isColone = false)
        {
            src.Renumber();
            Scale = src.Scale;
            OilPepeLength = src.OilPepeLength;
            OutdoorTree = CopyTree(src.OutdoorTree, null, isColone);
            IndoorTree = CopyTree(src.IndoorTree, null, isColone);
            Renumber();
            ComputeCapacity(OutdoorTree);
            ComputeCapacity(IndoorTree);
        }

        private PipingNode CopyTree(PipingNode src, PipingNode parent, bool isColone)
        {
            if (src == null)
                return null;
            PipingNode n = new PipingNode(CurrentProject, this);
            n.MyCopy(src, isColone);
            n.isTemp = src.isTemp;
            if (src.AHUvbUnit != null)
            {
                n.AHUvbUnit = new AHUvalveBox(CurrentOutdoor, this, n);
                n.AHUvbUnit.MyCopy(src.AHUvbUnit);
            }
            if (src.EasyMRVvbUnit != null && src.Child.Count == 0)
            {
                n.EasyMRVvbUnit = new EasyMRVvalveBox(CurrentOutdoor, this, n);
                n.EasyMRVvbUnit.MyCopy(src.EasyMRVvbUnit);
            }
            n.Parent = parent;
            n.Lchild = CopyTree(src.Lchild, n, isColone);
            n.Rchild = CopyTree(src.Rchild, n, isColone);
            return n;
        }

        /// <summary>
        /// Field order is the file format and must match Read: scale, oil pipe length, then the
        /// outdoor and the indoor tree, each as a node count and the nodes in pre-order.
        /// </summary>
        public bool Write(BinaryWriter bw)
        {
            Renumber();
            bw.Write(Scale);
            bw.Write(OilPepeLength);
            WriteTree(bw, OutdoorTree);
            WriteTree(bw, IndoorTree);
            return true;
        }

        private void WriteTree(BinaryWriter bw, PipingNode root)
        {
            List<PipingNode> nodes = GetAllNodes(root);
            bw.Write(nodes.Count);
            foreach (PipingNode n in nodes)
            {
                n.Write(bw);
            }
        }

        public bool Read(BinaryReader br)
        {
            Scale = br.ReadDouble();
            OilPepeLength = br.ReadDouble();
            OutdoorTree = ReadTree(br);
            IndoorTree = ReadTree(br);
            int max = -1;
            List<PipingNode> all = GetAllNodes(OutdoorTree);
            all.AddRange(GetAllNodes(IndoorTree));
            foreach (PipingNode n in all)
            {
                if (n.NodeID > max) max = n.NodeID;
                foreach (PipingNode c in n.Child)
                    if (c.NodeID > max) max = c.NodeID;
            }
            nextNodeID = max + 1;
            // Temporary units are not marked in the file; the project's units say which they are.
            foreach (PipingNode n in GetIndoorNodes())
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(n.ID);
                n.isTemp = (idu != null && idu.isTemp);
            }
            ComputeCapacity(OutdoorTree);
            ComputeCapacity(IndoorTree);
            return true;
        }

        /// <summary>
        /// Reads the nodes and links them again through their stored IDs; the first node is the
        /// root.
        /// </summary>
        private PipingNode ReadTree(BinaryReader br)
        {
            int count = br.ReadInt32();
            List<PipingNode> nodes = new List<PipingNode>();
            Dictionary<int, PipingNode> byID = new Dictionary<int, PipingNode>();
            for (int i = 0; i < count; i++)
            {
                PipingNode n = new PipingNode(CurrentProject, this);
                n.Read(br);
                nodes.Add(n);
                if (!byID.ContainsKey(n.NodeID))
                    byID.Add(n.NodeID, n);
            }
            foreach (PipingNode n in nodes)
            {
                int l = n.LchildID;
                int r = n.RchildID;
                if (l >= 0 && byID.ContainsKey(l))
                {
                    n.Lchild = byID[l];
                    byID[l].Parent = n;
                }
                if (r >= 0 && byID.ContainsKey(r))
                {
                    n.Rchild = byID[r];
                    byID[r].Parent = n;
                }
            }
            return (nodes.Count > 0) ? nodes[0] : null;
        }

        #endregion
    }
}
