/*
 * Holds a valve box placed on a piping node of an outdoor unit's piping graph, together with its
 * three-way refrigerant pipe. ModelSet picks the model from the node's capacity and indoor count
 * and sets the pipe's direction and diameter. It then re-sizes branch pipes and pipe diameters on
 * the ancestors up to the indoor tree root. DrawMe builds a new PipingVBunit on each call, and
 * DrawMeDXF and IsClickedMe use it, so DrawMe must run first; before that, SetSelected does
 * nothing and GetInterfaceXY returns null. Write and Read handle the name, model ID, height and
 * pipe length in the same order.
 */
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using MyCommonTools;

namespace SelectionCode
{
    public class ProjectValveBox
    {
        public string Name;
        public int X;
        public int Y;
        public double Scale;
        public RefrigerantPipe ThreePipe;
        public double Height;

        private string modelid;
 
        public string ModelID
        {
            get
            {
                return modelid;
            }
            set
            {
                // When the lookup returns null, the ID is ignored and both ModelID and Model stay
                // as they were.
                ValveBoxData data = MyAppConfig.deviceDataManager.ValveBoxes[value];

                if (data == null)
                {
                    return;
                }

                Model = data.Model;

                modelid = value;
            }
        }

        public string Model;
        private PipingNode rootNode;
        private PipingGraph curPipingGraph;
        private ProjectODUsData curOutd;

        private PipingVBunit valvebox;

        public ProjectValveBox(ProjectODUsData odu, PipingGraph pipingGraph, PipingNode node)
        {
            curPipingGraph = pipingGraph;
            rootNode = node;
            curOutd = odu;
            Name = NewNameGen.GetNewName(odu, 6, 0);

            X = Y = -1;
            Scale = 1;
            Height = -999999d;
            ThreePipe = new RefrigerantPipe();
        }

        public void SetStartXY(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }
        public void SetSelected(bool sel)
        {
            if (valvebox != null)
            {
                valvebox.SetSelected(sel);
            }
        }
        public void ModelSet()
        {
            #region 型号选择
            if (rootNode == null)
            {
                return;
            }

            ValveBoxData vb = MyAppConfig.deviceDataManager.ValveBoxes.GetSuitableVB(rootNode.Capacity,
                                                                                    rootNode.GetIndoorCount());

            ModelID = vb.ID;

            #endregion
            #region 配管选择
            // The direction is 1 (left) for the parent's left child, 3 (down) for a sub node and 2
            // (right) otherwise; the left-child test runs first and needs rootNode.Parent to be
            // set.
            if (rootNode == rootNode.Parent.Lchild)
            {

                  ThreePipe.Direction = 1;//Left
            }
            else if (rootNode.NodeType == PipingNode.NodeStyles.SubNode)
            {
                ThreePipe.Direction = 3;//Down
            }
            else
            {
                ThreePipe.Direction = 2;//Right
            }
            ThreePipe.PipeDia = MyAppConfig.UnitConverter.ToCurrentDia(
                MyAppConfig.deviceDataManager.ValveBoxes[ModelID].GasLiquidDia
                );
            // When the valve box pipe compares lower than the node's pipe, PipeDiaCompare picks a
            // larger diameter from the two.
            if (PipeDiaCompare.Compare(ThreePipe.PipeDia, rootNode.Pipe.PipeDia) == PipeDiaCompare.Lower)
            {
                ThreePipe.PipeDia = PipeDiaCompare.EnlargeUpstreamPipe(rootNode.Pipe.PipeDia, ThreePipe.PipeDia);
            }
            //配管管径连动(由于配管管径发生了变化，则递归修改管线的父管段直到不需要修改为止)
            PipingNode tempNode = rootNode.Parent;
            // Walks from the parent up to, but not including, IndoorTree, choosing each node's
            // branch pipe and pipe diameter by its capacity from series index 1 of the outdoor
            // unit; a null branch lookup keeps the node's current ID.
            while (tempNode != curPipingGraph.IndoorTree)
            {
                tempNode.ID = MyAppConfig.deviceDataManager.BranchPipes.GetSuitableBranchPipe(
                    MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID].BranchPipeSeriesIDs[1],
                    tempNode.Capacity,
                    MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID].SeriesID
                    )?.ID ?? tempNode.ID;
                tempNode.Pipe.PipeDia = MyAppConfig.UnitConverter.ToCurrentDia(
                    MyAppConfig.deviceDataManager.RefPipes.GetSuitSuitableRefPipe(
                    MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID].RefPipeSeriesIDs[1],
                    tempNode.Capacity).ToString());

                tempNode = tempNode.Parent;
            }
            // The loop stops on IndoorTree itself, so that node gets its branch pipe ID refreshed
            // but not its pipe diameter.
            tempNode.ID = MyAppConfig.deviceDataManager.BranchPipes.GetSuitableBranchPipe(
                    MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID].BranchPipeSeriesIDs[1],
                    tempNode.Capacity,
                    MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID].SeriesID
                    )?.ID ?? tempNode.ID;
            
            curPipingGraph.CompareAndUpdateParentPipe(rootNode);

            #endregion
        }

        public void DrawMe(Graphics g)
        {
            // The three-way pipe is drawn only once both of its start coordinates are positive.
            if ( (ThreePipe.StartX > 0) && (ThreePipe.StartY > 0) )
            {
                ThreePipe.DrawMe(g);
            }

            // A fresh unit is built on every draw so it picks up the current X, Y and Scale.
            valvebox = new PipingVBunit(X, Y, Scale, this);
            valvebox.DrawMe(g);
        }

        public void DrawMeDXF(MyDXF dxf)
        {
            ThreePipe.DrawMeDXF(dxf);
            valvebox.DrawMeDXF(dxf);
        }

        public List<Point> GetInterfaceXY()
        {
            if (valvebox != null)
            {
                return valvebox.GetInterfaceXY(true);
            }
            return null;
        }

        public ClickResult IsClickedMe(int x, int y)
        {
            // A hit on the three-way pipe takes priority over the valve box body and is tagged as
            // a valve box pipe.
            ClickResult res = ThreePipe.IsClickedMe(x, y);
            if (res.ItsMe)
            {
                res.ID = ThreePipe.ToString();
                res.ComponentsType = (int)ClickResult.PIPE_FLAG.VALVEBOX_PIPE;
            }
            else
            {
                res = valvebox.IsClickedMe(x, y);
            }
            return res;
        }
        #region 复制管理器
        public void MyCopy(ProjectValveBox src)
        {
            Name = src.Name;
            // ModelID goes through its setter, so an unknown model leaves this box's model
            // unchanged; position and pipe direction are not copied.
            ModelID = src.ModelID;
            Height = src.Height;
            ThreePipe.Length = src.ThreePipe.Length;
        }
        #endregion
        #region 存档管理器
        public bool Write(BinaryWriter bw)
        {
            bw.Write(Name);
            // A null ModelID is stored as an empty string so that a string is always written.
            bw.Write(ModelID ?? string.Empty);

            bw.Write(Height);
            bw.Write(ThreePipe.Length);

            return true;
        }

        public bool Read(BinaryReader br)
        {
            // Fields are read back in the order Write stores them.
            Name = br.ReadString();
            ModelID = br.ReadString();

            Height = br.ReadDouble();

            ThreePipe.Length = br.ReadDouble();

            return true;
        }
        #endregion
    }
}
