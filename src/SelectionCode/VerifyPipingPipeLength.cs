/*
 * Checks pipe lengths and height drops in a piping graph against limits from catalogue data,
 * reports each breached limit as a localized message, and returns the allowed range through ref
 * parameters. The graph holds an outdoor tree and an indoor tree of binary nodes. Recursive
 * helpers measure the longest or shortest route below a node, the longest outdoor branch and the
 * total pipe of a subtree, and VerifyValueOfNode combines them for each value type. Lengths equal
 * to MIN_VALUE count as absent. The MX7 check briefly overwrites a node's length and then restores
 * it, so the graph is mutated while the check runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelectionCode
{
    public class VerifyPipingPipeLength
    {
        /// <summary>
        /// Supplies the indoor and outdoor trees, the current outdoor unit and the project; only
        /// the constructor sets it.
        /// </summary>
        PipingGraph CurrentPipingGraph;

        /// <summary>
        /// Sentinel for a length or drop that was not entered: every sum skips it, and a tested
        /// value equal to it passes.
        /// </summary>
        private const double MIN_VALUE = -999999;

        public VerifyPipingPipeLength(PipingGraph graph)
        {
            // Only stores the graph; nothing is measured until a method is called.
            this.CurrentPipingGraph = graph;
        }

        /// <summary>
        /// 以root为根的树的双向路径中 最长的单向长度
        /// </summary>
        /// <param name="root">根节点</param>
        /// <param name="path">从链接树分支点到达目标节点的路径</param>
        /// <returns></returns>
        public double GetMaxLengthOfTree(PipingNode root, List<PipingNode> path = null)
        {

            // Returns the longest route below root, not counting a tee root's own pipe, which
            // callers add. Leaves (NODETYPENODE or NODETYPESUBTREE) return their own pipe plus
            // attached unit pipes. Tees return the larger child route.
            double max = 0;
            // A null or temporary child adds nothing, so a tee with only one real branch takes the
            // route of that branch.
            if (root == null || root.isTemp)
            {
                return max;
            }

            if (root.NodeType == PipingNode.NODETYPEDEF.NODETYPENODE || root.NodeType == PipingNode.NODETYPEDEF.NODETYPESUBTREE)
            {
                // The indoor tree root contributes 0 when it is reached as a leaf;
                // GetMaxLengthOfIndoorTree adds its pipe separately.
                if (root == this.CurrentPipingGraph.IndoorTree)
                {
                    return 0;
                }
                // When an AHU unit is attached, its pipe replaces the node pipe, and that pipe
                // counts only when the node has a parent.
                if (root.Pipe.Length != MIN_VALUE && root.AHUvbUnit == null)
                {
                    max = root.Pipe.Length;
                }
                if (root.VBunit != null && root.VBunit.ThreePipe.Length != MIN_VALUE)
                {
                    max += root.VBunit.ThreePipe.Length;
                }
                if (root.AHUvbUnit != null && root.AHUvbUnit.Pipe.Length != MIN_VALUE && root.Parent != null)
                {
                    max += root.AHUvbUnit.Pipe.Length;
                }
                if (root.EasyMRVvbUnit != null && root.EasyMRVvbUnit.Pipe.Length != MIN_VALUE && root.Parent != null)
                {
                    max += root.EasyMRVvbUnit.Pipe.Length;
                }
                // For a leaf with an EasyMRV unit and children, the longest of the node pipe and
                // the Child[1] and Child[2] pipes replaces the node pipe. Child[0] is never read,
                // and a non-empty Child must hold at least two entries. Example: node pipe 5,
                // Child[1] 8 and Child[2] 3 give temp 8, so max becomes max - 5 + 8.
                if (root.EasyMRVvbUnit != null && root.Child.Count > 0)
                {
                    double temp = root.Pipe.Length;
                    if (root.Child[1].Pipe.Length != MIN_VALUE && root.Child[1].Pipe.Length > temp)
                    {
                        temp = root.Child[1].Pipe.Length;
                    }
                    if (root.Child.Count == 3 && root.Child[2].Pipe.Length != MIN_VALUE && root.Child[2].Pipe.Length > temp)
                    {
                        temp = root.Child[2].Pipe.Length;
                    }
                    if (temp != root.Pipe.Length)
                    {
                        // A MIN_VALUE node pipe was never added above, so nothing is taken off
                        // before temp is added.
                        if (root.Pipe.Length != MIN_VALUE)
                        {
                            max -= root.Pipe.Length;
                        }

                        max += temp;
                    }
                }
                return max;
            }

            // Each side collects its route in its own list, so only the winning side is copied
            // into the caller's list.
            List<PipingNode> lpath = new List<PipingNode>();
            double left = GetMaxLengthOfTree(root.Lchild, lpath);
            // A tee child's own pipe and VB three-pipe are added here because the recursive call
            // on a tee leaves them out. A leaf child already counted its own pipe.
            if (root.Lchild != null && root.Lchild.NodeType == PipingNode.NODETYPEDEF.NODETYPETEE)
            {
                if (root.Lchild.Pipe.Length != MIN_VALUE)
                {
                    left += root.Lchild.Pipe.Length;
                }

                if (root.Lchild.VBunit != null && root.Lchild.VBunit.ThreePipe.Length != MIN_VALUE)
                {
                    left += root.Lchild.VBunit.ThreePipe.Length;
                }
            }

            List<PipingNode> rpath = new List<PipingNode>();
            double right = GetMaxLengthOfTree(root.Rchild, rpath);
            if (root.Rchild != null && root.Rchild.NodeType == PipingNode.NODETYPEDEF.NODETYPETEE)
            {
                if (root.Rchild.Pipe.Length != MIN_VALUE)
                {
                    right += root.Rchild.Pipe.Length;
                }

                if (root.Rchild.VBunit != null && root.Rchild.VBunit.ThreePipe.Length != MIN_VALUE)
                {
                    right += root.Rchild.VBunit.ThreePipe.Length;
                }
            }

            // A tie goes to the right branch. Example: left 12 and right 12 select Rchild and
            // rpath.
            if (left > right)
            {
                max = left;
                // path becomes the chosen child followed by that child's route, so it lists the
                // nodes from just below root down to the end of the longest route.
                if (path != null)
                {
                    path.Clear();
                    path.Add(root.Lchild);
                    for (int i = 0; i < lpath.Count; i++)
                    {
                        path.Add(lpath[i]);
                    }
                }
            }
            else
            {
                max = right;
                if (path != null)
                {
                    path.Clear();
                    path.Add(root.Rchild);
                    for (int i = 0; i < rpath.Count; i++)
                    {
                        path.Add(rpath[i]);
                    }
                }
            }

            return max;
        }

        /// <summary>
        /// 以root为根的树的双向路径中 最短的单向长度
        /// </summary>
        /// <param name="root">根节点</param>
        /// <param name="path">从链接树分支点到达目标节点的路径</param>
        /// <returns></returns>
        public double GetMinLengthOfTree(PipingNode root, List<PipingNode> path = null)
        {

            // Works like GetMaxLengthOfTree but keeps the shorter branch. Only NODETYPENODE counts
            // as a leaf, so a NODETYPESUBTREE node recurses into its children. There is no
            // indoor-root check and no Child comparison, and the node pipe is dropped when either
            // an AHU or an EasyMRV unit is attached.
            double MIN = 0;
            // An absent or temporary child returns 0, so it wins any comparison against a positive
            // route on the other side.
            if (root == null || root.isTemp)
            {
                return MIN;
            }
            if (root.NodeType == PipingNode.NODETYPEDEF.NODETYPENODE)
            {
                if (root.Pipe.Length != MIN_VALUE && root.AHUvbUnit == null && root.EasyMRVvbUnit == null)
                {
                    MIN = root.Pipe.Length;
                }
                if (root.VBunit != null && root.VBunit.ThreePipe.Length != MIN_VALUE)
                {
                    MIN += root.VBunit.ThreePipe.Length;
                }
                if (root.AHUvbUnit != null && root.AHUvbUnit.Pipe.Length != MIN_VALUE && root.Parent != null)
                {
                    MIN += root.AHUvbUnit.Pipe.Length;
                }
                if (root.EasyMRVvbUnit != null && root.EasyMRVvbUnit.Pipe.Length != MIN_VALUE && root.Parent != null)
                {
                    MIN += root.EasyMRVvbUnit.Pipe.Length;
                }
                return MIN;
            }

            List<PipingNode> lpath = new List<PipingNode>();
            double left = GetMinLengthOfTree(root.Lchild, lpath);
            if (root.Lchild != null && root.Lchild.NodeType == PipingNode.NODETYPEDEF.NODETYPETEE)
            {
                if (root.Lchild.Pipe.Length != MIN_VALUE)
                {
                    left += root.Lchild.Pipe.Length;
                }

                if (root.Lchild.VBunit != null && root.Lchild.VBunit.ThreePipe.Length != MIN_VALUE)
                {
                    left += root.Lchild.VBunit.ThreePipe.Length;
                }
            }

            List<PipingNode> rpath = new List<PipingNode>();
            double right = GetMinLengthOfTree(root.Rchild, rpath);
            if (root.Rchild != null && root.Rchild.NodeType == PipingNode.NODETYPEDEF.NODETYPETEE)
            {
                if (root.Rchild.Pipe.Length != MIN_VALUE)
                {
                    right += root.Rchild.Pipe.Length;
                }

                if (root.Rchild.VBunit != null && root.Rchild.VBunit.ThreePipe.Length != MIN_VALUE)
                {
                    right += root.Rchild.VBunit.ThreePipe.Length;
                }
            }

            // A tie goes to the right branch, as in the longest-route search.
            if (left < right)
            {
                MIN = left;
                if (path != null)
                {
                    path.Clear();
                    path.Add(root.Lchild);
                    for (int i = 0; i < lpath.Count; i++)
                    {
                        path.Add(lpath[i]);
                    }
                }
            }
            else
            {
                MIN = right;
                if (path != null)
                {
                    path.Clear();
                    path.Add(root.Rchild);
                    for (int i = 0; i < rpath.Count; i++)
                    {
                        path.Add(rpath[i]);
                    }
                }
            }

            return MIN;
        }

        /// <summary>
        /// 整个室内机树根节点到最远端室内机管长
        /// </summary>
        /// <returns></returns>
        public double GetMaxLengthOfIndoorTree()
        {
            // GetMaxLengthOfTree gives the route below the indoor root. The root's own pipe
            // (unless an AHU unit replaces it), VB three-pipe, EasyMRV pipe and AHU pipe are then
            // added. Unlike the leaf rule, the AHU and EasyMRV pipes count here without a parent
            // check.
            double max = 0;
            PipingNode root = this.CurrentPipingGraph.IndoorTree;
            max = GetMaxLengthOfTree(root);
            if (root.Pipe.Length != MIN_VALUE && root.AHUvbUnit == null)
            {
                max += root.Pipe.Length;

            }
            if (root.VBunit != null && root.VBunit.ThreePipe.Length != MIN_VALUE)
            {
                max += root.VBunit.ThreePipe.Length;
            }
            if (root.EasyMRVvbUnit != null && root.EasyMRVvbUnit.Pipe.Length != MIN_VALUE)
            {
                max += root.EasyMRVvbUnit.Pipe.Length;
            }
            if (root.AHUvbUnit != null && root.AHUvbUnit.Pipe.Length != MIN_VALUE)
            {
                max += root.AHUvbUnit.Pipe.Length;
            }
            return max;
        }

        /// <summary>
        /// 验证节点的值是否在允许的范围内
        /// </summary>
        /// <param name="ValType"></param>
        /// <param name="node"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool VerifyValueOfNode(int ValType, PipingNode node, ref double min, ref double max, ref string errorInfo)
        {

            // Builds the allowed [min, max] for the value that ValType selects on node and appends
            // a message for each breached limit. It then tightens max by the total-length
            // allowance and, for MX7 series, by the route-difference rule. It returns true when
            // the tested value is MIN_VALUE or lies within the final range. Cases 21 and 27 return
            // early with their own result.
            ProjectODUsData odu = CurrentPipingGraph.CurrentOutdoor;
            // The outdoor model's catalogue entry supplies most limits. Cases 58 and 64 read the
            // attached unit's entry instead.
            OutdoorUnitData data = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[odu.ModelID];
            bool isValidated = true;
            // errorInfo is cleared on entry; messages from this call are then appended in the
            // order the checks run.
            errorInfo = "";
            PipingNode temp;
            double modelToIndoorLength;
            // value stays 0 for cases 58 and 64 and for ValType values without a case, so the
            // final test checks 0 against the range.
            double value = 0, TempValue;
            bool isLongDistance = true;
            double length;
            double WithoutNodeLength;
            switch (ValType)
            {
                case 14:
                    // Sums the ancestor pipes up to, but not including, the outdoor tree root. max
                    // is the lesser of MaxLengthToFarthestSubunit minus that sum and ODUtoFarthest
                    // minus the longest indoor route minus that sum. Example:
                    // MaxLengthToFarthestSubunit 10, ODUtoFarthest 100, indoor route 60 and
                    // ancestors 3 give min(7, 37) = 7.
                    temp = node.Parent;
                    length = 0;
                    while (temp != null && temp != CurrentPipingGraph.OutdoorTree)
                    {
                        if (temp.Pipe.Length != MIN_VALUE)
                            length += temp.Pipe.Length;
                        temp = temp.Parent;
                    }
                    max = data.MaxLengthToFarthestSubunit - length;
                    modelToIndoorLength = GetMaxLengthOfIndoorTree();
                    if (max > data.ODUtoFarthest - modelToIndoorLength - length)
                    {
                        max = data.ODUtoFarthest - modelToIndoorLength - length;
                    }
                    min = 0;
                    value = node.Pipe.Length;
                    if (value < min || value > max)
                    {
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.FarthestODUtoFirstGather");
                    }
                    break;

                case 16:
                    // Same as case 14, but the longest outdoor branch below node is added to the
                    // ancestor sum. The loop has no null stop, so node must lie under the outdoor
                    // tree root.
                    temp = node.Parent;
                    length = 0;
                    while (temp != CurrentPipingGraph.OutdoorTree)
                    {
                        if (temp.Pipe.Length != MIN_VALUE)
                            length += temp.Pipe.Length;
                        temp = temp.Parent;
                    }
                    //单个室外机模块间的横管长度
                    length += GetMaxLengthOfOutdoorTree(node);
                    max = data.MaxLengthToFarthestSubunit - length;

                    modelToIndoorLength = GetMaxLengthOfIndoorTree();
                    if (max > data.ODUtoFarthest - modelToIndoorLength - length)
                    {
                        max = data.ODUtoFarthest - modelToIndoorLength - length;
                    }
                    min = 0;
                    value = node.Pipe.Length;
                    if (value < min || value > max)
                    {
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.FarthestODUtoFirstGather");
                    }
                    break;

                case 28:

                    // Tests the graph's oil pipe length, not node's pipe, against
                    // 0..MaxLengthToFarthestSubunit.
                    max = data.MaxLengthToFarthestSubunit;
                    min = 0;
                    value = CurrentPipingGraph.OilPepeLength;
                    if (value < min || value > max)
                    {
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.Oil");
                    }
                    break;

                case 18:
                    // The budget is ODUtoFarthest minus the longest indoor route below the root
                    // and minus the longest outdoor branch. For a root node, a positive AHU or
                    // EasyMRV pipe is added back to max, and any node other than a leaf is also
                    // capped at MaxToFirstBranch. Example: ODUtoFarthest 100, indoor route 40 and
                    // outdoor 5 give 55, capped to MaxToFirstBranch if that is smaller.
                    max = data.ODUtoFarthest - GetMaxLengthOfTree(CurrentPipingGraph.IndoorTree) - GetMaxLengthOfOutdoorTree(CurrentPipingGraph.OutdoorTree);

                    if (node.Parent == null && node.AHUvbUnit != null && node.AHUvbUnit.Pipe.Length > 0)
                    {
                        max = max + node.AHUvbUnit.Pipe.Length;
                    }
                    if (node.Parent == null && node.EasyMRVvbUnit != null && node.EasyMRVvbUnit.Pipe.Length > 0)
                    {
                        max = max + node.EasyMRVvbUnit.Pipe.Length;
                    }

                    if (node.NodeType != PipingNode.NODETYPEDEF.NODETYPENODE && max > data.MaxToFirstBranch)
                    {
                        max = data.MaxToFirstBranch;
                    }
                    min = 0;
                    // For a root node the tested value is the EasyMRV pipe if present, else the
                    // AHU pipe, else the node pipe. Any negative length, MIN_VALUE included, is
                    // tested as 0, so this case never passes through the MIN_VALUE shortcut.
                    if (node.Parent == null && node.EasyMRVvbUnit != null)
                    {
                        if (node.EasyMRVvbUnit.Pipe.Length >= 0)
                        {
                            value = node.EasyMRVvbUnit.Pipe.Length;
                        }
                        else
                        {
                            value = 0;
                        }
                    }
                    else if (node.Parent == null && node.AHUvbUnit != null)
                    {
                        if (node.AHUvbUnit.Pipe.Length >= 0)
                        {
                            value = node.AHUvbUnit.Pipe.Length;
                        }
                        else
                        {
                            value = 0;
                        }
                    }
                    else
                        if (node.Pipe.Length >= 0)
                    {
                        value = node.Pipe.Length;
                    }
                    else
                    {
                        value = 0;
                    }

                    if (value < min || value > max)
                    {
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.MasterPipe");
                    }
                    break;

                case 19:
                    //Total pipe length Round trip length between outdoor unit and the farthest indoor unit
                    temp = node.Parent;
                    // Sums ancestor pipes and VB three-pipes up to the indoor root, then adds
                    // node's own VB three-pipe and the longest route below node. node's own pipe
                    // is left out because it is the tested value. The loop has no null stop, so
                    // node must lie under the indoor root.
                    length = 0;
                    while (temp != CurrentPipingGraph.IndoorTree)
                    {
                        if (temp.Pipe.Length != MIN_VALUE)
                            length += temp.Pipe.Length;
                        if (temp.VBunit != null && temp.VBunit.ThreePipe.Length != MIN_VALUE)
                        {
                            length += temp.VBunit.ThreePipe.Length;
                        }
                        temp = temp.Parent;
                    }
                    if (node.VBunit != null && node.VBunit.ThreePipe.Length != MIN_VALUE)
                    {
                        length += node.VBunit.ThreePipe.Length;
                    }
                    length += GetMaxLengthOfTree(node);
                    // Indoor budget is ODUtoFarthest minus the longest outdoor branch and the
                    // indoor root pipe. If it exceeds FirstToFarthest, that limit applies and
                    // picks the first-branch message; otherwise the budget applies and picks the
                    // outdoor-to-farthest message. Example: 165 - 5 - 60 = 100 against
                    // FirstToFarthest 40 with length 15 gives max 25.
                    max = data.ODUtoFarthest - GetMaxLengthOfOutdoorTree(CurrentPipingGraph.OutdoorTree);
                    isLongDistance = true;
                    if (CurrentPipingGraph.IndoorTree.Pipe.Length != MIN_VALUE)
                    {
                        max = max - CurrentPipingGraph.IndoorTree.Pipe.Length;
                    }

                    if (max > data.FirstToFarthest)
                    {
                        max = data.FirstToFarthest - length;
                    }
                    else
                    {
                        max = max - length;
                        isLongDistance = false;
                    }
                    min = 0;
                    value = node.Pipe.Length;
                    if (value < min || value > max)
                    {
                        if (isLongDistance)
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.FirstBranchToFarthestIDU");
                        }
                        else
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.ODUtoFarthestIDU");
                        }
                    }
                    break;

                case 25:
                    // Same as case 19 but without the route below node, and the ancestor walk also
                    // stops at null.
                    temp = node.Parent;
                    length = 0;
                    while (temp != null && temp != CurrentPipingGraph.IndoorTree)
                    {
                        if (temp.Pipe.Length != MIN_VALUE)
                            length += temp.Pipe.Length;
                        if (temp.VBunit != null && temp.VBunit.ThreePipe.Length != MIN_VALUE)
                        {
                            length += temp.VBunit.ThreePipe.Length;
                        }
                        temp = temp.Parent;
                    }

                    if (node.VBunit != null && node.VBunit.ThreePipe.Length != MIN_VALUE)
                    {
                        length += node.VBunit.ThreePipe.Length;
                    }
                    max = data.ODUtoFarthest - GetMaxLengthOfOutdoorTree(CurrentPipingGraph.OutdoorTree);
                    isLongDistance = true;
                    if (CurrentPipingGraph.IndoorTree.Pipe.Length != MIN_VALUE)
                    {
                        max = max - CurrentPipingGraph.IndoorTree.Pipe.Length;
                    }

                    if (max > data.FirstToFarthest)
                    {
                        max = data.FirstToFarthest - length;
                    }
                    else
                    {
                        max = max - length;
                        isLongDistance = false;
                    }
                    min = 0;
                    value = node.Pipe.Length;
                    if (value < min || value > max)
                    {
                        if (isLongDistance)
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.FirstBranchToFarthestIDU");
                        }
                        else
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.ODUtoFarthestIDU");
                        }
                    }

                    ProjectIDUsData data2 = CurrentPipingGraph.CurrentProject.projectIDUsManager.GetProjectIndoorByID(node.ID);
                    IndoorUnitData data3 = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[data2.ModelID];
                    break;

                case 22:
                    //这个表示单独连接AUH单元的节点的类型  没有连接室内机
                    temp = node.Parent;
                    // Sums only ancestor pipes, without VB three-pipes; the budget and messages
                    // then follow case 19.
                    length = 0;
                    while (temp != CurrentPipingGraph.IndoorTree)
                    {
                        if (temp.Pipe.Length != MIN_VALUE)
                            length += temp.Pipe.Length;
                        temp = temp.Parent;
                    }

                    // The node's own pipe is the tested value, so it is not included in length.
                    length += GetMaxLengthOfTree(node);

                    max = data.ODUtoFarthest - GetMaxLengthOfOutdoorTree(CurrentPipingGraph.OutdoorTree);
                    isLongDistance = true;
                    if (CurrentPipingGraph.IndoorTree.Pipe.Length != MIN_VALUE)
                    {
                        max = max - CurrentPipingGraph.IndoorTree.Pipe.Length;
                    }

                    if (max > data.FirstToFarthest)
                    {
                        max = data.FirstToFarthest - length;
                    }
                    else
                    {
                        max = max - length;
                        isLongDistance = false;
                    }
                    min = 0;
                    value = node.Pipe.Length;
                    if (value < min || value > max)
                    {
                        if (isLongDistance)
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.FirstBranchToFarthestIDU");
                        }
                        else
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.ODUtoFarthestIDU");
                        }

                    }
                    break;

                case 57:
                    // Length is the ancestor pipes and VB three-pipes up to the indoor root. The
                    // tested value is the node's AHU pipe, so node.AHUvbUnit must be set.
                    temp = node.Parent;
                    length = 0;
                    while (temp != null && temp != CurrentPipingGraph.IndoorTree)
                    {
                        if (temp.Pipe.Length != MIN_VALUE)
                            length += temp.Pipe.Length;
                        if (temp.VBunit != null && temp.VBunit.ThreePipe.Length != MIN_VALUE)
                        {
                            length += temp.VBunit.ThreePipe.Length;
                        }
                        temp = temp.Parent;
                    }

                    max = data.ODUtoFarthest - GetMaxLengthOfOutdoorTree(CurrentPipingGraph.OutdoorTree);
                    isLongDistance = true;
                    if (CurrentPipingGraph.IndoorTree.Pipe.Length != MIN_VALUE)
                    {
                        max = max - CurrentPipingGraph.IndoorTree.Pipe.Length;
                    }

                    if (max > data.FirstToFarthest)
                    {
                        max = data.FirstToFarthest - length;
                    }
                    else
                    {
                        max = max - length;
                        isLongDistance = false;
                    }
                    min = 0;
                    value = node.AHUvbUnit.Pipe.Length;
                    if (value < min || value > max)
                    {
                        if (isLongDistance)
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.FirstBranchToFarthestIDU");
                        }
                        else
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.ODUtoFarthestIDU");
                        }
                    }

                    ProjectIDUsData data22 = CurrentPipingGraph.CurrentProject.projectIDUsManager.GetProjectIndoorByID(node.ID);
                    IndoorUnitData data33 = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[data22.ModelID];
                    break;

                case 58:
                    // Sets only the range, from the attached AHU model's MaxLenToAHU; value stays
                    // 0 for the final test.
                    min = 0;
                    max = MyCommonTools.MyAppConfig.deviceDataManager.AHUvbs[node.AHUvbUnit.ModelID].MaxLenToAHU;
                    break;
                case 63:
                    // Length is the ancestor pipes and VB three-pipes plus node's own pipe. If the
                    // Child[1] or Child[2] pipe is longer, the longest of them replaces the node
                    // pipe, as GetMaxLengthOfTree does for EasyMRV leaves.
                    temp = node.Parent;
                    length = 0;
                    while (temp != null && temp != CurrentPipingGraph.IndoorTree)
                    {
                        if (temp.Pipe.Length != MIN_VALUE)
                            length += temp.Pipe.Length;
                        if (temp.VBunit != null && temp.VBunit.ThreePipe.Length != MIN_VALUE)
                        {
                            length += temp.VBunit.ThreePipe.Length;
                        }
                        temp = temp.Parent;
                    }

                    if (node.Pipe.Length != MIN_VALUE)
                        length += node.Pipe.Length;

                    if (node.Child.Count > 0)
                    {
                        TempValue = node.Pipe.Length;
                        if (node.Child[1].Pipe.Length != MIN_VALUE && node.Child[1].Pipe.Length > TempValue)
                        {
                            TempValue = node.Child[1].Pipe.Length;
                        }
                        if (node.Child.Count == 3 && node.Child[2].Pipe.Length != MIN_VALUE && node.Child[2].Pipe.Length > TempValue)
                        {
                            TempValue = node.Child[2].Pipe.Length;
                        }
                        if (TempValue != node.Pipe.Length)
                        {
                            if (node.Pipe.Length != MIN_VALUE)
                            {
                                length -= node.Pipe.Length;
                            }

                            length += TempValue;
                        }
                    }

                    max = data.ODUtoFarthest - GetMaxLengthOfOutdoorTree(CurrentPipingGraph.OutdoorTree);
                    isLongDistance = true;
                    if (CurrentPipingGraph.IndoorTree.Pipe.Length != MIN_VALUE)
                    {
                        max = max - CurrentPipingGraph.IndoorTree.Pipe.Length;
                    }

                    if (max > data.FirstToFarthest)
                    {
                        max = data.FirstToFarthest - length;
                    }
                    else
                    {
                        max = max - length;
                        isLongDistance = false;
                    }
                    min = 0;
                    // The EasyMRV pipe is tested, and a MIN_VALUE there raises no message.
                    value = node.EasyMRVvbUnit.Pipe.Length;

                    if (value != MIN_VALUE && (value < min || value > max))
                    {
                        if (isLongDistance)
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.FirstBranchToFarthestIDU");
                        }
                        else
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.ODUtoFarthestIDU");
                        }
                    }
                    break;

                case 64:
                    // The range comes from node's EasyMRV model, or from its parent's when node
                    // has none; value stays 0.
                    min = 0;
                    if (node.EasyMRVvbUnit != null)
                    {
                        max = MyCommonTools.MyAppConfig.deviceDataManager.EasyMRVvbs[node.EasyMRVvbUnit.ModelID].MaxLenToIDU;
                    }
                    else
                    {
                        max = MyCommonTools.MyAppConfig.deviceDataManager.EasyMRVvbs[node.Parent.EasyMRVvbUnit.ModelID].MaxLenToIDU;
                    }
                    break;
                case 21:
                    // Returns VerifyHeightOfIDU's verdict directly and skips the total-length and
                    // MX7 checks. The message compares the project unit's Drop with the range that
                    // call set.
                    isValidated = VerifyHeightOfIDU(node, ref min, ref max);
                    value = CurrentPipingGraph.CurrentProject.projectIDUsManager.GetProjectIndoorByID(node.ID).Drop;
                    if (value < min || value > max)
                    {
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.IDUoduDrop");
                    }
                    return isValidated;

                case 27:
                    // Returns early like case 21, with the VB unit height tested against the range
                    // VerifyHeightOfVBunit sets.
                    isValidated = VerifyHeightOfVBunit(node, ref min, ref max);
                    value = node.VBunit.Height;
                    if (value < min || value > max)
                    {
                        errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.Vbheight");
                    }
                    return isValidated;
            }

            //Total Pipe length

            double totalPipeLength =
                GetTotalPipeLengthOfSubtree(CurrentPipingGraph.OutdoorTree)
                + GetTotalPipeLengthOfSubtree(CurrentPipingGraph.IndoorTree);
            // The allowance for node's pipe is MaxTotal minus the total of both trees, with node's
            // own pipe added back because the total already includes it. Example: MaxTotal 300,
            // total 280 and node pipe 10 give 30. It only lowers max; the total message depends on
            // the total alone.
            double maxValue;
            if (node.Pipe.Length != MIN_VALUE)
            {
                maxValue = data.MaxTotal - totalPipeLength + node.Pipe.Length;
            }
            else
            {
                maxValue = data.MaxTotal;
            }
            if (maxValue < max)
            {
                max = maxValue;
            }
            if (totalPipeLength > data.MaxTotal)
            {
                errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.TotalPipeLength");
            }

            // For MX7 series, leaves and non-root tees get bounds that keep the routes through
            // node within 40 of the shortest and longest indoor routes.
            if (data.SeriesID.Contains("MX7"))
            {
                //Restriction on MX7;

                if ((node.NodeType == PipingNode.NODETYPEDEF.NODETYPENODE)
                    || (node.NodeType == PipingNode.NODETYPEDEF.NODETYPETEE && node.Parent != null))
                {
                    // The node's length is blanked so the routes are measured as if it had no
                    // length, then its original length is restored.
                    double nodePipeLength = node.Pipe.Length;
                    node.Pipe.Length = MIN_VALUE;
                    List<PipingNode> path = new List<PipingNode>();
                    // Path membership records whether node lies on the longest route, the shortest
                    // route, both or neither; the branches below pick their bounds from that.
                    double RouteMaxLength = GetMaxLengthOfTree(CurrentPipingGraph.IndoorTree, path);
                    bool isInMaxPath = path.Contains(node);
                    path.Clear();
                    double RouteMinLength = GetMinLengthOfTree(CurrentPipingGraph.IndoorTree, path);
                    bool isInMinPath = path.Contains(node);
                    path.Clear();
                    path = null;
                    node.Pipe.Length = nodePipeLength;
                    // Sums the pipes from node's parent upward, skipping node and MIN_VALUE
                    // lengths. The topmost node reached is never added, because the loop ends once
                    // its parent is null. VB three-pipes are not counted.
                    WithoutNodeLength = 0;
                    temp = node.Parent;
                    PipingNode preNode = node;
                    while (temp != null)
                    {
                        if (preNode.Pipe.Length != MIN_VALUE && preNode != node)
                        {
                            WithoutNodeLength += preNode.Pipe.Length;
                        }
                        preNode = temp;
                        temp = temp.Parent;

                    }
                    // The route through node without its own pipe: on the max side it continues
                    // with the longest route below node, and on the min side with the shortest. A
                    // leaf adds nothing below.
                    double preNodeWithoutNodeLength = WithoutNodeLength;
                    if (node.NodeType != PipingNode.NODETYPEDEF.NODETYPENODE)
                    {
                        WithoutNodeLength += GetMaxLengthOfTree(node);
                    }

                    if (node.NodeType != PipingNode.NODETYPEDEF.NODETYPENODE)
                    {
                        preNodeWithoutNodeLength += GetMinLengthOfTree(node);

                    }
                    double range1 = 0;
                    double range2 = 0;
                    // On neither route, range1 caps max so the longest route through node stays
                    // within 40 of the shortest route, and range2 raises min so its shortest route
                    // stays within 40 of the longest. Example: WithoutNodeLength 30 and
                    // RouteMinLength 20 give range1 30; RouteMaxLength 80 and preNode 25 give
                    // range2 15, so node must lie in 15..30.
                    if (!isInMinPath && !isInMaxPath)
                    {
                        //本身在两者管长之间
                        range1 = 40 - (WithoutNodeLength - RouteMinLength);
                        range2 = RouteMaxLength - preNodeWithoutNodeLength - 40;
                        if (max > range1 && range1 < 40)
                        {
                            max = range1;
                        }
                        if (min < range2 && range2 > 0)
                        {
                            min = range2;
                        }
                    }
                    else if ((!isInMinPath && isInMaxPath == true))
                    {
                        //处于最大路径管长上
                        range1 = 40 - (WithoutNodeLength - RouteMinLength);
                        // On the longest route only the upper bound applies.
                        if (max > range1 && range1 < 40)
                        {
                            max = range1;
                        }
                    }
                    else if ((isInMinPath == true && !isInMaxPath))
                    {
                        //处于最小路径管长上
                        node.Pipe.Length = RouteMaxLength + 1;
                        double MinLengthWithoutNode = GetMinLengthOfTree(CurrentPipingGraph.IndoorTree);
                        node.Pipe.Length = nodePipeLength;
                        range1 = 40 - (WithoutNodeLength - MinLengthWithoutNode);
                        if (max > range1 && MinLengthWithoutNode > 0)
                        {
                            max = range1;
                        }
                        range2 = RouteMaxLength - preNodeWithoutNodeLength - 40;
                        if (min < range2 && range2 > 0)
                        {
                            min = range2;
                        }
                    }
                    else//(isInMinPath == true && isInMaxPath== true)
                    {
                        //处于最大路管长和最小路径管长上
                        node.Pipe.Length = RouteMaxLength + 1;
                        // On both routes only the upper bound applies, found with the same
                        // temporary-length step.
                        double MinLengthWithoutNode = GetMinLengthOfTree(CurrentPipingGraph.IndoorTree);
                        node.Pipe.Length = nodePipeLength;
                        range1 = 40 - (WithoutNodeLength - MinLengthWithoutNode);
                        if (max > range1 && MinLengthWithoutNode > 0)
                        {
                            max = range1;
                        }
                    }
                    // A MIN_VALUE value raises no MX7 message. The message ends with 40 converted
                    // to the current length unit and its unit label.
                    if (value != MIN_VALUE)
                    {
                        if (value < min || value > max)
                        {
                            errorInfo = errorInfo + MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.MX7-MaxMin")
                                + "(" + MyCommonTools.MyAppConfig.UnitConverter.ToCurrentLength(40) + MyCommonTools.MyAppConfig.UnitConverter.GetLengthStr() + ")";
                        }
                    }
                }
            }

            // The verdict uses the range after all tightening; messages already appended stay even
            // when this returns true.
            if (value == MIN_VALUE)
            {
                return true;
            }
            else if (value >= min && value <= max)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 以root为根的树的双向路径中 最长的单向长度
        /// </summary>
        /// <param name="root">根节点</param>
        /// <returns></returns>
        public double GetMaxLengthOfOutdoorTree(PipingNode root)
        {
            // A subunit returns its own pipe, or 0 for MIN_VALUE. Any other node returns the
            // larger child result, adding a child's pipe only when that child is NODETYPEPIPE, and
            // a tie returns the right side. Example: a pipe child of length 2 whose subtree gives
            // 3 yields 5 on that side.
            if (root == null)
                return 0;
            if (root.NodeType == PipingNode.NODETYPEDEF.NODETYPESUBUNIT)
            {
                if (root.Pipe.Length != MIN_VALUE)
                {
                    return root.Pipe.Length;
                }
                else
                {
                    return 0;
                }
            }

            double left = GetMaxLengthOfOutdoorTree(root.Lchild);
            if (root.Lchild != null && root.Lchild.NodeType == PipingNode.NODETYPEDEF.NODETYPEPIPE
                && root.Lchild.Pipe.Length != MIN_VALUE)
            {
                left += root.Lchild.Pipe.Length;
            }

            double right = GetMaxLengthOfOutdoorTree(root.Rchild);

            if (root.Rchild != null && root.Rchild.NodeType == PipingNode.NODETYPEDEF.NODETYPEPIPE
                && root.Rchild.Pipe.Length != MIN_VALUE)
            {
                right += root.Rchild.Pipe.Length;
            }
            if (left > right)
            {
                return left;
            }
            else
            {
                return right;
            }
        }

        /// <summary>
        /// 验证当前 室内机的下落值是否满足条件
        /// </summary>
        /// <param name="node"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public bool VerifyHeightOfIDU(PipingNode node, ref double min, ref double max)
        {
            // Only leaf nodes are checked; any other node passes and leaves min and max unchanged.
            if (node.NodeType != PipingNode.NODETYPEDEF.NODETYPENODE)
                return true;
            ProjectODUsData odu = CurrentPipingGraph.CurrentOutdoor;
            OutdoorUnitData data = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[odu.ModelID];
            ProjectIDUsData idu = CurrentPipingGraph.CurrentProject.projectIDUsManager.GetProjectIndoorByID(node.ID);
            // The first range comes from the outdoor limits, -DropODUdiffIDU to DropIDUdiffODU. A
            // set drop outside it fails at once, with min and max left at these values.
            min = -data.DropODUdiffIDU;
            max = data.DropIDUdiffODU;
            if (idu.Drop != MIN_VALUE && idu.Drop < min
                || idu.Drop != MIN_VALUE && idu.Drop > max)
            {
                return false;
            }
            // The node's drop is blanked while the extremes of the other drops are gathered, then
            // restored. max2 goes in as the callee's min and min2 as its max, so afterwards max2
            // holds the lowest other drop and min2 the highest. Example: other drops 2 and 6 with
            // DropIDUs 15 allow -9..17. With no other drops, 999 and -999 tighten nothing.
            double max2 = 999;
            double min2 = -999;
            double temp = idu.Drop;
            idu.Drop = MIN_VALUE;
            GetMaxMinHeightOfIndoorTree(CurrentPipingGraph.IndoorTree, ref max2, ref min2);
            idu.Drop = temp;
            if (min2 - data.DropIDUs > min)
            {
                min = min2 - data.DropIDUs;
            }
            if (data.DropIDUs + max2 < max)
            {
                max = data.DropIDUs + max2;
            }

            // An unset drop passes.
            if (idu.Drop == MIN_VALUE)
            {
                return true;
            }
            else if (idu.Drop >= min && idu.Drop <= max)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取室内机下落值的最大值和最小值
        /// </summary>
        /// <param name="root"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public void GetMaxMinHeightOfIndoorTree(PipingNode root, ref double min, ref double max)
        {
            // Walks the tree, lowering min and raising max with each leaf's project Drop and
            // skipping MIN_VALUE. A node with an empty ID ends the walk for its whole subtree.
            if (root == null || root.ID == "")
                return;

            ProjectIDUsData data = null;
            if (root.NodeType == PipingNode.NODETYPEDEF.NODETYPENODE)
            {
                data = CurrentPipingGraph.CurrentProject.projectIDUsManager.GetProjectIndoorByID(root.ID);
                if (data.Drop != MIN_VALUE && data.Drop < min)
                {
                    min = data.Drop;
                }
                if (data.Drop != MIN_VALUE && data.Drop > max)
                {
                    max = data.Drop;
                }
            }

            if (root.Lchild != null)
            {
                GetMaxMinHeightOfIndoorTree(root.Lchild, ref min, ref max);
            }
            if (root.Rchild != null)
            {
                GetMaxMinHeightOfIndoorTree(root.Rchild, ref min, ref max);
            }
        }

        /// <summary>
        /// 验证当前 换向箱 的下落值是否满足条件
        /// </summary>
        /// <param name="node"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        private bool VerifyHeightOfVBunit(PipingNode node, ref double min, ref double max)
        {
            // Sets the range to 0..999 and returns false without reading node.
            min = 0;
            max = 999;
            return false;
        }

        /// <summary>
        /// 递归获取换新箱之间的下落值的最大值和最小值
        /// </summary>
        /// <param name="root"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        private void GetMaxMinHeightOfCHunit(PipingNode root, ref double min, ref double max)
        {
            // Recursively widens min and max with the height of every VB unit in the subtree; root
            // must not be null.
            if (root.VBunit != null)
            {
                if (root.VBunit.Height < min)
                {
                    min = root.VBunit.Height;
                }
                if (root.VBunit.Height > max)
                {
                    max = root.VBunit.Height;
                }
            }
            if (root.Lchild != null)
            {
                GetMaxMinHeightOfCHunit(root.Lchild, ref min, ref max);
            }
            if (root.Rchild != null)
            {
                GetMaxMinHeightOfCHunit(root.Rchild, ref min, ref max);
            }
        }

        /// <summary>
        /// 获取总管长
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public double GetTotalPipeLengthOfSubtree(PipingNode node)
        {
            // Leaf-like nodes (NODETYPENODE, NODETYPESUBUNIT, NODETYPESUBTREE) return their own
            // pipe plus attached unit pipes. Other nodes add both subtrees, their own pipe and
            // their VB three-pipe. The AHU pipe counts here without a parent check.
            if (node == null)
            {
                return 0;
            }
            double total = 0;
            if (node.NodeType == PipingNode.NODETYPEDEF.NODETYPENODE
                || node.NodeType == PipingNode.NODETYPEDEF.NODETYPESUBUNIT
                || node.NodeType == PipingNode.NODETYPEDEF.NODETYPESUBTREE)
            {
                // Only this branch checks Pipe for null; an attached AHU unit again replaces the
                // node pipe.
                if (node.Pipe != null && node.Pipe.Length != MIN_VALUE && node.AHUvbUnit == null)
                {
                    total = node.Pipe.Length;
                }
                if (node.VBunit != null && node.VBunit.ThreePipe.Length != MIN_VALUE)
                {
                    total += node.VBunit.ThreePipe.Length;
                }
                if (node.AHUvbUnit != null && node.AHUvbUnit.Pipe.Length != MIN_VALUE)
                {
                    total += node.AHUvbUnit.Pipe.Length;
                }
                if (node.EasyMRVvbUnit != null && node.EasyMRVvbUnit.Pipe.Length != MIN_VALUE)
                {
                    total += node.EasyMRVvbUnit.Pipe.Length;
                }
                // Unlike the route functions, the Child[1] and Child[2] pipes are both added
                // rather than the longest taken, and Child[0] is skipped. Example: Child pipes 4
                // and 6 add 10.
                if (node.Child.Count > 0)
                {
                    if (node.Child[1].Pipe.Length != MIN_VALUE)
                    {
                        total += node.Child[1].Pipe.Length;
                    }
                    if (node.Child.Count == 3 && node.Child[2].Pipe.Length != MIN_VALUE)
                    {
                        total += node.Child[2].Pipe.Length;
                    }
                }
                return total;
            }
            double left = GetTotalPipeLengthOfSubtree(node.Lchild);
            double right = GetTotalPipeLengthOfSubtree(node.Rchild);
            if (node.Pipe.Length != MIN_VALUE)
            {
                total = left + right + node.Pipe.Length;
            }
            else
            {
                total = left + right;
            }
            if (node.VBunit != null && node.VBunit.ThreePipe.Length != MIN_VALUE)
            {
                total += node.VBunit.ThreePipe.Length;
            }
            return total;
        }
    }
}
