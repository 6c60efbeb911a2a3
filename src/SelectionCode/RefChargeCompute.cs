using System;
using System.Collections.Generic;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Refrigerant to add on site for one outdoor system, on top of the factory charge: W3, the
    /// charge of the liquid pipes drawn in the system's piping diagram, plus a fixed amount per
    /// outdoor module taken from the series' table (Models/ExtraAdded, set by the RefCharge*
    /// subclasses). Series whose rule is W3 alone override GetExtraRefrigerant.
    /// </summary>
    public class RefChargeCompute
    {
        /// <summary>
        /// Models[i] is charged ExtraAdded[i] kg per module; both lists keep the same order.
        /// </summary>
        public List<string> Models { get; set; }
        public List<double> ExtraAdded { get; set; }
        public ProjectODUsData projecctODU { get; set; }

        /// <summary>
        /// Charge of one metre of liquid pipe (kg/m, R410A) by the pipe's outer diameter (mm).
        /// </summary>
        private static readonly double[] LiquidDiameters = { 6.35, 9.52, 12.7, 15.88, 19.05, 22.22, 25.4, 28.58 };
        private static readonly double[] ChargePerMetre = { 0.022, 0.057, 0.11, 0.17, 0.26, 0.36, 0.52, 0.68 };

        /// <summary>
        /// Marker of a pipe length not entered yet.
        /// </summary>
        private const double NotSet = ConstVal.InvalidPipingValue;

        public RefChargeCompute()
        {
            Models = new List<string>();
            ExtraAdded = new List<double>();
            projecctODU = null;
        }

        /// <summary>
        /// Extra refrigerant in kg: the pipe charge plus the per-module amounts.
        /// </summary>
        public virtual double GetExtraRefrigerant()
        {
            return GetW3() + GetModulesAddition();
        }

        /// <summary>
        /// Sum over every liquid pipe of the piping diagram of length x charge per metre. Pipes
        /// without a length or a diameter add nothing, so the value grows as the diagram is filled
        /// in.
        /// </summary>
        protected double GetW3()
        {
            if (projecctODU == null || projecctODU.pipingGraph == null)
            {
                return 0;
            }
            double w3 = 0;
            List<PipingNode> visited = new List<PipingNode>();
            AddPipesOfTree(projecctODU.pipingGraph.OutdoorTree, visited, ref w3);
            AddPipesOfTree(projecctODU.pipingGraph.IndoorTree, visited, ref w3);
            return w3;
        }

        /// <summary>
        /// One amount per outdoor module: the sub-units of a combination, or the unit itself.
        /// </summary>
        private double GetModulesAddition()
        {
            if (projecctODU == null || Models == null || ExtraAdded == null)
            {
                return 0;
            }
            List<string> modules = new List<string>();
            if (projecctODU.SubUnitsIDs.Count > 0)
            {
                modules.AddRange(projecctODU.SubUnitsIDs);
            }
            else if (projecctODU.ModelID.Length > 0)
            {
                modules.Add(projecctODU.ModelID);
            }

            double sum = 0;
            foreach (string id in modules)
            {
                int index = Models.IndexOf(id);
                if (index < 0)
                {
                    // The tables may name a module by its model instead of its model ID.
                    OutdoorUnitData data = MyAppConfig.deviceDataManager.OutdoorUnits[id];
                    if (data != null)
                    {
                        index = Models.IndexOf(data.Model);
                    }
                }
                if (index >= 0 && index < ExtraAdded.Count)
                {
                    sum += ExtraAdded[index];
                }
            }
            return sum;
        }

        /// <summary>
        /// The walk follows the binary branches and the grouped children. A node's own pipe is
        /// replaced by its AHU box pipe when it has one, as in VerifyPipingPipeLength.
        /// </summary>
        private void AddPipesOfTree(PipingNode node, List<PipingNode> visited, ref double w3)
        {
            if (node == null || node.isTemp || visited.Contains(node))
            {
                return;
            }
            visited.Add(node);

            if (node.AHUvbUnit == null)
            {
                w3 += GetPipeCharge(node.Pipe);
            }
            else
            {
                w3 += GetPipeCharge(node.AHUvbUnit.Pipe);
            }
            if (node.VBunit != null)
            {
                w3 += GetPipeCharge(node.VBunit.ThreePipe);
            }
            if (node.EasyMRVvbUnit != null)
            {
                w3 += GetPipeCharge(node.EasyMRVvbUnit.Pipe);
            }
            for (int i = 0; i < node.Child.Count; i++)
            {
                AddPipesOfTree(node.Child[i], visited, ref w3);
            }
            AddPipesOfTree(node.Lchild, visited, ref w3);
            AddPipesOfTree(node.Rchild, visited, ref w3);
        }

        private double GetPipeCharge(RefrigerantPipe pipe)
        {
            if (pipe == null || pipe.Length == NotSet || pipe.Length <= 0 || pipe.PipeDia == null || pipe.PipeDia.Trim().Length == 0)
            {
                return 0;
            }
            double liquid = GetLiquidDiameter(pipe.PipeDia);
            if (liquid <= 0)
            {
                return 0;
            }
            // The nearest listed diameter is taken, so 9.53 counts as 9.52.
            int best = 0;
            for (int i = 1; i < LiquidDiameters.Length; i++)
            {
                if (Math.Abs(LiquidDiameters[i] - liquid) < Math.Abs(LiquidDiameters[best] - liquid))
                {
                    best = i;
                }
            }
            return pipe.Length * ChargePerMetre[best];
        }

        /// <summary>
        /// PipeDia holds the diameters of one run in the current unit, "gas x liquid" or "low gas
        /// x high gas x liquid"; the liquid pipe is the thinnest of them.
        /// </summary>
        private double GetLiquidDiameter(string pipeDia)
        {
            string standard;
            try
            {
                standard = MyAppConfig.UnitConverter.ToStandardDia(pipeDia.Trim());
            }
            catch
            {
                return 0;
            }
            double liquid = 0;
            foreach (string part in standard.Split('x'))
            {
                double dia;
                string digits = part.Trim().TrimStart('Φ', 'φ');
                // ToStandardDia gives the separator of the current culture (UnitProcess.ConvertComma).
                if (double.TryParse(digits, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out dia) && dia > 0)
                {
                    if (liquid == 0 || dia < liquid)
                    {
                        liquid = dia;
                    }
                }
            }
            return liquid;
        }
    }
}
