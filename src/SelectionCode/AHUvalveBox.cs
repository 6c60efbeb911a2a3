using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The valve box (AHU kit) in front of an air handling unit in the piping tree. It picks its
    /// model from the AHU's capacity, owns the pipe that feeds it and sizes the pipe from the box
    /// to the AHU (the node's own pipe).
    /// </summary>
    public class AHUvalveBox
    {
        public string Name;
        public int X;
        public int Y;
        public double Scale;
        public RefrigerantPipe Pipe;    // pipe from the upstream side into the box
        public double Height;           // height of the box, -999999 while not entered

        private string modelid;
        public string ModelID
        {
            get { return modelid; }
            set
            {
                // An ID the catalogue does not know keeps the previous model.
                AHUvbData data = MyAppConfig.deviceDataManager.AHUvbs[value];
                if (data != null)
                {
                    Model = data.Model;
                    modelid = value;
                }
            }
        }
        public string Model;

        private PipingNode rootNode;
        private PipingGraph curPipingGraph;
        private ProjectODUsData curOutd;
        private PipingAHUvbUnit valvebox;

        public AHUvalveBox(ProjectODUsData odu, PipingGraph pipingGraph, PipingNode node)
        {
            curPipingGraph = pipingGraph;
            rootNode = node;
            curOutd = odu;
            Name = NewNameGen.GetNewName(odu, PrefixNameType.AHUvalveBoxOfPiping, 0);
            modelid = "";
            Model = "";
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

        /// <summary>
        /// Chooses the box for the AHU's capacity and sizes both pipes: into the box like any
        /// pipe of that capacity (at the root, the outdoor unit's main pipe), out of it by the
        /// box's recommended diameters.
        /// </summary>
        public void ModelSet()
        {
            if (rootNode == null)
                return;

            AHUvbData vb = MyAppConfig.deviceDataManager.AHUvbs.GetSuitableVB(rootNode.Capacity, rootNode.GetIndoorCount());
            if (vb == null)
                return;
            ModelID = vb.ID;

            // A root or left child is fed straight from above, a right child across and down.
            if (rootNode.Parent == null || rootNode == rootNode.Parent.Lchild)
                Pipe.Direction = RefrigerantPipe.Vertical;
            else
                Pipe.Direction = RefrigerantPipe.LeftDown;

            OutdoorUnitData od = MyAppConfig.deviceDataManager.OutdoorUnits[curOutd.ModelID];
            string dia;
            if (rootNode.Parent == null)
            {
                // Up to the critical length the normal main pipe, beyond it the larger one.
                if (Pipe.Length == -999999 || Pipe.Length <= od.CriticalPipeLength)
                    dia = od.GasLiquidPipe;
                else
                    dia = od.LargerGasLiquidPipe;
            }
            else
            {
                object refPipe = MyAppConfig.deviceDataManager.RefPipes.GetSuitSuitableRefPipe(od.RefPipeSeriesIDs[0], rootNode.Capacity);
                dia = (refPipe != null) ? refPipe.ToString() : "";
            }
            if (dia != null && dia.Trim().Length > 0)
                Pipe.PipeDia = MyAppConfig.UnitConverter.ToCurrentDia(dia);

            AHUpipeDiaData outDia = MyAppConfig.deviceDataManager.AHUvbPipesData.GetSuitSuitableRefPipe(ModelID, rootNode.Capacity);
            if (outDia != null && outDia.AHUvbID == ModelID)
                rootNode.Pipe.PipeDia = MyAppConfig.UnitConverter.ToCurrentDia(outDia.ToString());
            else
                rootNode.Pipe.PipeDia = MyAppConfig.UnitConverter.ToCurrentDia(vb.GasLiquidDia);
        }

        /// <summary>
        /// Only the box is drawn here; PipingNode places and draws the pipe once the box's
        /// interface points are known.
        /// </summary>
        public void DrawMe(Graphics g)
        {
            if (valvebox != null)
                valvebox.Clear();
            valvebox = new PipingAHUvbUnit(X, Y, Scale, this);
            valvebox.DrawMe(g);
        }

        public void DrawMeDXF(MyDXF dxf)
        {
            Pipe.DrawMeDXF(dxf);
            if (valvebox != null)
                valvebox.DrawMeDXF(dxf);
        }

        public List<Point> GetInterfaceXY()
        {
            if (valvebox != null)
                return valvebox.GetInterfaceXY(true);
            return null;
        }

        /// <summary>
        /// The pipe is tested before the box. At the root the pipe is the main pipe from the
        /// outdoor side, elsewhere the pipe into the box.
        /// </summary>
        public ClickResult IsClickedMe(int x, int y)
        {
            ClickResult res = Pipe.IsClickedMe(x, y);
            if (res.ItsMe)
            {
                res.ID = Pipe.ToString();
                if (rootNode != null && rootNode.Parent == null)
                    res.ComponentsType = ClickResult.MasterPipe;
                else
                    res.ComponentsType = ClickResult.PipingAHUvbBeforePipe;
                res.ClickedObj = rootNode;
            }
            else if (valvebox != null)
            {
                res = valvebox.IsClickedMe(x, y);
                if (res.ItsMe)
                    res.ClickedObj = rootNode;
            }
            return res;
        }

        public void MyCopy(AHUvalveBox src)
        {
            Name = src.Name;
            ModelID = src.ModelID;
            Height = src.Height;
            Pipe.Length = src.Pipe.Length;
        }

        /// <summary>
        /// Field order is the file format; Read takes them back in the same order.
        /// </summary>
        public bool Write(BinaryWriter bw)
        {
            bw.Write(Name);
            bw.Write(ModelID ?? "");
            bw.Write(Height);
            bw.Write(Pipe.Length);
            return true;
        }

        public bool Read(BinaryReader br)
        {
            Name = br.ReadString();
            ModelID = br.ReadString();
            Height = br.ReadDouble();
            Pipe.Length = br.ReadDouble();
            return true;
        }
    }
}
