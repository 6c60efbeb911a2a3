using System.Drawing;
using System.IO;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// One indoor unit of a wiring diagram: where it is drawn, how it is controlled (own
    /// controller, group control, group controller model) and the lengths of its controller
    /// cables. The drawing itself (wiringIDU) is rebuilt on every DrawMe.
    /// </summary>
    public class WiringNode
    {
        public string ID;
        public int idIndex;
        public int X;
        public int Y;
        public double Scale;
        public bool Selected;

        public ProjectIDUsData curIDU;
        public WiringGraph WholeGraph;
        public WiringIDU wiringIDU;

        // Fields, not properties: WiringGraph passes them by ref to build the cables.
        public CableUnit ControllingCable;
        public CableUnit GroupControllingCable;

        public double WiredCableLen;
        public bool WiredCableSelected;
        public double GroupCtrlCableLen;
        public bool GroupCtrlCableSelected;

        public int GroupCtrlNum;
        public bool IsGroupFirst;
        public string GroupCtrlModelID;

        private bool isGroupCtrl;
        private MyProject CurrentProject;

        public WiringNode(MyProject proj, ProjectIDUsData idu, WiringGraph graph)
        {
            CurrentProject = proj;
            WholeGraph = graph;
            ID = "";
            idIndex = -1;
            X = -1;
            Y = -1;
            Scale = 1.0;
            Selected = false;
            wiringIDU = null;
            ControllingCable = null;
            GroupControllingCable = null;
            WiredCableLen = -999999;
            WiredCableSelected = false;
            GroupCtrlCableLen = -999999;
            GroupCtrlCableSelected = false;
            GroupCtrlNum = -1;
            IsGroupFirst = false;
            GroupCtrlModelID = "";
            isGroupCtrl = false;
            // A new node is not in any group, so the unit's own flag is cleared to match.
            CurrentIDU = idu;
            if (curIDU != null)
            {
                curIDU.IsGroupControl = false;
            }
        }

        /// <summary>
        /// Setting the unit also takes its ID; null leaves the ID as it is (Read and MyCopy set
        /// the ID first and the unit after).
        /// </summary>
        public ProjectIDUsData CurrentIDU
        {
            get { return curIDU; }
            set
            {
                curIDU = value;
                if (curIDU != null)
                {
                    ID = curIDU.ID;
                }
            }
        }

        /// <summary>
        /// The unit's own group-control flag follows the node's.
        /// </summary>
        public bool IsGroupCtrl
        {
            get { return isGroupCtrl; }
            set
            {
                isGroupCtrl = value;
                if (curIDU != null)
                {
                    curIDU.IsGroupControl = value;
                }
            }
        }

        public string GroupCtrlModel
        {
            get
            {
                if (GroupCtrlModelID == null || GroupCtrlModelID.Trim().Length == 0)
                    return "";
                WiredCtrlData wc = MyAppConfig.deviceDataManager.WiredCtrls[GroupCtrlModelID];
                return (wc != null) ? wc.Model : "";
            }
        }

        /// <summary>
        /// Rebuilds the unit's drawing at (X, Y) from the current control settings and draws it.
        /// The cables are drawn by WiringGraph, after it has routed them.
        /// </summary>
        public void DrawMe(Graphics g)
        {
            if (curIDU == null)
            {
                return;
            }
            if (wiringIDU != null)
            {
                wiringIDU.Clear();
            }
            wiringIDU = new WiringIDU(X, Y, Scale, this);
            wiringIDU.SetSelected(Selected);
            wiringIDU.DrawMe(g);
        }

        public void DrawMeDXF(MyDXF dxf)
        {
            if (wiringIDU != null)
            {
                wiringIDU.DrawMeDXF(dxf);
            }
            if (ControllingCable != null)
            {
                ControllingCable.DrawMeDXF(dxf);
            }
            if (GroupControllingCable != null)
            {
                GroupControllingCable.DrawMeDXF(dxf);
            }
        }

        /// <summary>
        /// The unit and its controllers first (31, 32, 40), then its own wired controller cable
        /// (38) and the group cable it leads (39). A wireless controller's dotted line has no
        /// length to enter, so it is not reported.
        /// </summary>
        public ClickResult IsClickedMe(int x, int y)
        {
            ClickResult cr = new ClickResult();
            if (wiringIDU == null)
            {
                return cr;
            }
            cr = wiringIDU.IsClickedMe(x, y);
            if (cr.ItsMe)
            {
                return cr;
            }
            if (ControllingCable != null && curIDU != null && curIDU.IsWiredControl
                && ControllingCable.IsClickedMe(x, y).ItsMe)
            {
                cr = new ClickResult();
                cr.ItsMe = true;
                cr.ID = ControllingCable.ID;
                cr.ComponentsType = ClickResult.WiringWiredCable;
                return cr;
            }
            if (GroupControllingCable != null && GroupControllingCable.IsClickedMe(x, y).ItsMe)
            {
                cr = new ClickResult();
                cr.ItsMe = true;
                cr.ID = GroupControllingCable.ID;
                cr.ComponentsType = ClickResult.WiringGroupCtrlCable;
                return cr;
            }
            return new ClickResult();
        }

        /// <summary>
        /// Copies what Write stores. Unless cloning, the unit is found again through its index in
        /// the outdoor unit's list (set by WiringGraph.SetCopyNum), so a copied system points at
        /// its own units.
        /// </summary>
        public void MyCopy(WiringNode src, bool isColone = false)
        {
            if (!isColone && src.idIndex >= 0 && WholeGraph != null && WholeGraph.CurrentOutdoor != null)
            {
                ID = WholeGraph.CurrentOutdoor.GetIDUsIDbyIndex(src.idIndex);
            }
            else
            {
                ID = src.ID;
            }
            isGroupCtrl = src.isGroupCtrl;
            IsGroupFirst = src.IsGroupFirst;
            GroupCtrlNum = src.GroupCtrlNum;
            GroupCtrlModelID = src.GroupCtrlModelID;
            WiredCableLen = src.WiredCableLen;
            GroupCtrlCableLen = src.GroupCtrlCableLen;
        }

        /// <summary>
        /// Field order is the file format and must match Read.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(ID ?? "");
            bw.Write(isGroupCtrl);
            bw.Write(IsGroupFirst);
            bw.Write(GroupCtrlNum);
            bw.Write(GroupCtrlModelID ?? "");
            bw.Write(WiredCableLen);
            bw.Write(GroupCtrlCableLen);
        }

        /// <summary>
        /// The unit itself is linked afterwards by WiringGraph through ID.
        /// </summary>
        public void Read(BinaryReader br)
        {
            ID = br.ReadString();
            isGroupCtrl = br.ReadBoolean();
            IsGroupFirst = br.ReadBoolean();
            GroupCtrlNum = br.ReadInt32();
            GroupCtrlModelID = br.ReadString();
            WiredCableLen = br.ReadDouble();
            GroupCtrlCableLen = br.ReadDouble();
        }
    }
}
