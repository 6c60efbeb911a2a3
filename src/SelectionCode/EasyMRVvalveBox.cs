/*
 * Models one Easy MRV valve box in a piping diagram, along with the refrigerant pipe that feeds
 * it. ModelSet picks the model from the capacity, indoor count and children of the node given to
 * the constructor, then sets the pipe's direction and diameter. DrawMe creates the
 * PipingEasyMRVvbUnit that DrawMeDXF, GetInterfaceXY, SetSelected and IsClickedMe work through, so
 * screen drawing has to come before DXF export. Write and Read store the name, model id, height
 * and pipe length in one fixed order.
 */
using System.Collections.Generic;
using System.Drawing;
using MyCommonTools;

namespace SelectionCode
{
    public class EasyMRVvalveBox 
    {
        public string Name;

        public int X;
        public int Y;
        public double Scale;

        public RefrigerantPipe Pipe;    //连接管参数  
        public double Height;

        string modelid;
        public string ModelID 
        {
            get { return modelid; }
            // A value is kept only when the valve box catalogue returns data for it; otherwise
            // ModelID and Model both keep their previous values.
            set 
            {
                EasyMRVvbData mydata = MyCommonTools.MyAppConfig.deviceDataManager.EasyMRVvbs[value];
                if (mydata != null)
                {
                    Model = mydata.Model;
                    modelid = value;
                }
            }
        }
        public string Model;                 

        PipingNode rootNode;
        PipingGraph curPipingGraph;
        ProjectODUsData curOutd;

        PipingEasyMRVvbUnit valvebox;

        public EasyMRVvalveBox(ProjectODUsData odu, PipingGraph pipingGraph, PipingNode node)
        {
            curPipingGraph = pipingGraph;
            rootNode = node;
            curOutd = odu;
            Name = NewNameGen.GetNewName(odu, 9, 0);

            // -1 for X and Y and -999999 for Height mark values that are not yet set.
            X = Y = -1;
            Scale = 1.0;
            Height = -999999.0;

            Pipe = new RefrigerantPipe();
        }
        public void SetStartXY(int x, int y)
        {
            X = x;
            Y = y;
        }
        public void SetSelected(bool sel)
        {
            if (valvebox != null)
                valvebox.SetSelected(sel);
        }

        public void ModelSet()
        {
            if (rootNode == null)
                return;

            ModelID = MyCommonTools.MyAppConfig.deviceDataManager.EasyMRVvbs.GetSuitableVB(rootNode.Capacity, rootNode.GetIndoorCount(), rootNode.Child).ID;

            // Root nodes and left children run their pipe to the left. A right child gets UP only
            // when it is itself a valve box node of either kind; otherwise it keeps its current
            // direction.
            if ((rootNode.Parent == null) || (rootNode == rootNode.Parent.Lchild))
                Pipe.Direction = (int)VRF_METHOD.LEFT;
            else
            {
                if((rootNode.NodeType == (int)NODE_TYPE.EASYMRV_VALVB) 
                   || (rootNode.NodeType == (int)NODE_TYPE.VALVB))
                    Pipe.Direction = (int)VRF_METHOD.UP;
            }

            if (rootNode.Parent == null)
            {
                // For the pipe leaving the outdoor unit, an unset length (-999999) or one up to
                // the unit's critical length uses the normal gas/liquid size, and a longer run
                // uses the larger size; both are converted to the current unit.
                if ((Pipe.Length == -999999) || (Pipe.Length <= MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID].CriticalPipeLength))
                    Pipe.PipeDia = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentDia(MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID].GasLiquidPipe);
                else
                    Pipe.PipeDia = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentDia(MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID].LargerGasLiquidPipe);
            }
            else
            {
                // Below the root, the size comes from the chosen valve box model.
                Pipe.PipeDia = MyCommonTools.MyAppConfig.UnitConverter.ToCurrentDia(MyCommonTools.MyAppConfig.deviceDataManager.EasyMRVvbs[ModelID].GasLiquidDia);
            }
        }

        /// <summary>
        /// Copies only the persisted values; position, scale and pipe geometry stay as they are.
        /// ModelID goes through the setter, so an id missing from the catalogue is not taken.
        /// </summary>
        public void MyCopy(EasyMRVvalveBox src)
        {
            Name = src.Name;
            ModelID = src.ModelID;
            Height = src.Height;
            Pipe.Length = src.Pipe.Length;
        }

        public void DrawMe(Graphics g)
        {
            // The pipe is drawn only when both of its start coordinates are positive. The unit is
            // rebuilt on each call from the current X, Y and Scale.
            if (Pipe.StartX > 0 && Pipe.StartY > 0)
                Pipe.DrawMe(g);
            valvebox = new PipingEasyMRVvbUnit(X, Y, Scale, this);           
            valvebox.DrawMe(g);
        }
        public void DrawMeDXF(MyDXF dxf)
        {
            Pipe.DrawMeDXF(dxf);

            valvebox.DrawMeDXF(dxf);
        }
        public List<Point> GetInterfaceXY() 
        {
            if (valvebox != null)
                return valvebox.GetInterfaceXY(true);
            else
                return null;
        }

        public ClickResult IsClickedMe(int x, int y)
        {
            // The pipe is tested first and takes priority over the unit. A pipe hit at the root
            // node is typed PIPE_ODU_IN and any other pipe hit PIPE_EASYVB. On a miss with no unit
            // built yet, the pipe's own result is returned.
            ClickResult res = Pipe.IsClickedMe(x, y);
            if (res.ItsMe)
            {
                res.ID = Pipe.ToString();
                if (rootNode.Parent == null)
                    res.ComponentsType = (int)PIPING_COMPONENT_TYPE.PIPE_ODU_IN;
                else
                    res.ComponentsType = (int)PIPING_COMPONENT_TYPE.PIPE_EASYVB;
            }
            else
            {
                if (valvebox != null)
                    res = valvebox.IsClickedMe(x, y);
            }
            return res;
        }

        public bool Write(System.IO.BinaryWriter bw)
        {
            // Always returns true; Read must take the same four values in this order.
            bw.Write(Name);
            bw.Write(ModelID);
            bw.Write(Height);
            bw.Write(Pipe.Length);
            return true;

        }
        public bool Read(System.IO.BinaryReader br)
        {
            Name = br.ReadString();
            // An id not found in the catalogue leaves ModelID unchanged, while the stream still
            // moves past it.
            ModelID = br.ReadString();
            Height = br.ReadDouble();
            Pipe.Length = br.ReadDouble();
            return true;
        }
    }
}
