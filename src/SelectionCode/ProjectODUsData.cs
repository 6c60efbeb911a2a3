using System;
using System.Collections.Generic;
using System.IO;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// One outdoor system of the project: the outdoor unit (a catalogue model, possibly a
    /// combination of sub-units), the indoor units connected to it, and its piping and wiring
    /// diagrams. The indoor units are kept by ID; the project's indoor manager owns the objects.
    /// </summary>
    public class ProjectODUsData
    {
        /// <summary>
        /// Shared, incremented seed: systems made in the same millisecond still get different IDs.
        /// </summary>
        static private int seed = DateTime.Now.Millisecond;
        private Random rnum;
        private MyProject currentProject;
        private string id;
        private int copyid;
        public string Name;
        private string modelid;
        /// <summary>
        /// 0 means "not set": the series' largest allowed combination is used.
        /// </summary>
        private int maxCombination;
        public bool isTemp;
        private List<string> subUnitsIDs;
        private List<string> indoorUnitIDs;

        /// <summary>
        /// The diagrams are built on first use for the current model and indoor units and kept
        /// (with what the user entered in them) until either changes; graphsSignature records
        /// what they were built for.
        /// </summary>
        private PipingGraph piping;
        private WiringGraph wiring;
        private string graphsSignature;
        private bool building;

        /// <summary>
        /// A pipe length or drop not entered yet.
        /// </summary>
        private const double NotSet = ConstVal.InvalidPipingValue;

        /// <summary>
        /// Each branch joint on the longest run counts as this many metres of straight pipe in
        /// the equivalent length.
        /// </summary>
        private const double JointEquivalentLength = 0.5;

        public ProjectODUsData(MyProject curProj)
        {
            currentProject = curProj;
            rnum = new Random(seed++);
            id = "NewODU-" + DateTime.Now.ToShortDateString() + DateTime.Now.ToShortTimeString() + rnum.Next().ToString();
            copyid = 0;
            Name = "";
            modelid = "";
            maxCombination = 0;
            isTemp = false;
            subUnitsIDs = new List<string>();
            indoorUnitIDs = new List<string>();
            piping = null;
            wiring = null;
            graphsSignature = "";
            building = false;
        }

        #region Identity and model
        public MyProject CurrentProject
        {
            get { return currentProject; }
        }

        public string ID
        {
            get { return id; }
        }

        /// <summary>
        /// Setting a new model takes the catalogue's sub-unit combination with it and marks the
        /// project unsaved; the diagrams follow on their next use.
        /// </summary>
        public string ModelID
        {
            get { return modelid; }
            set
            {
                string newid = (value == null) ? "" : value.Trim();
                if (newid == modelid)
                {
                    return;
                }
                modelid = newid;
                subUnitsIDs = new List<string>();
                OutdoorUnitData od = GetOutdoorData();
                if (od != null && od.SubUnitsIDs != null)
                {
                    subUnitsIDs.AddRange(od.SubUnitsIDs);
                }
                if (currentProject != null)
                {
                    currentProject.Saved = false;
                }
            }
        }

        public string Model
        {
            get
            {
                OutdoorUnitData od = GetOutdoorData();
                return (od == null) ? "" : od.Model;
            }
        }

        /// <summary>
        /// Model IDs of the outdoor modules of this system's combination, in drawing order; empty
        /// or one entry for a single unit.
        /// </summary>
        public List<string> SubUnitsIDs
        {
            get { return subUnitsIDs; }
        }

        /// <summary>
        /// The catalogue data of the modules, parallel to SubUnitsIDs.
        /// </summary>
        public List<OutdoorUnitData> SubODUs
        {
            get
            {
                List<OutdoorUnitData> list = new List<OutdoorUnitData>();
                for (int i = 0; i < subUnitsIDs.Count; i++)
                {
                    list.Add(MyAppConfig.deviceDataManager.OutdoorUnits[subUnitsIDs[i]]);
                }
                return list;
            }
        }

        /// <summary>
        /// Largest allowed combination in percent (130 means the indoor units may add up to 130%
        /// of the outdoor unit). Until set, the largest combination of the series' capacity table.
        /// </summary>
        public int MaxCombination
        {
            get
            {
                if (maxCombination > 0)
                {
                    return maxCombination;
                }
                OutdoorUnitData od = GetOutdoorData();
                return MyProject.GetSeriesMaxCombination(od == null ? "" : od.SeriesID);
            }
            set
            {
                if (value == maxCombination)
                {
                    return;
                }
                maxCombination = value;
                if (currentProject != null)
                {
                    currentProject.Saved = false;
                }
            }
        }

        private OutdoorUnitData GetOutdoorData()
        {
            if (modelid.Length == 0)
            {
                return null;
            }
            return MyAppConfig.deviceDataManager.OutdoorUnits[modelid];
        }
        #endregion

        #region Indoor units
        public List<string> IndoorUnitIDs
        {
            get { return indoorUnitIDs; }
        }

        public int IDUsCount
        {
            get { return indoorUnitIDs.Count; }
        }

        public bool IsContainsIndoor(ProjectIDUsData ind)
        {
            if (ind == null)
            {
                return false;
            }
            return indoorUnitIDs.Contains(ind.ID);
        }

        /// <summary>
        /// "" for an index outside the list.
        /// </summary>
        public string GetIDUsIDbyIndex(int index)
        {
            if (index < 0 || index >= indoorUnitIDs.Count)
            {
                return "";
            }
            return indoorUnitIDs[index];
        }

        /// <summary>
        /// The connected units in connection order; IDs the project no longer has are skipped.
        /// </summary>
        public List<ProjectIDUsData> GetIndoorList()
        {
            List<ProjectIDUsData> list = new List<ProjectIDUsData>();
            if (currentProject == null)
            {
                return list;
            }
            for (int i = 0; i < indoorUnitIDs.Count; i++)
            {
                ProjectIDUsData idu = currentProject.projectIDUsManager.GetProjectIndoorByID(indoorUnitIDs[i]);
                if (idu != null)
                {
                    list.Add(idu);
                }
            }
            return list;
        }

        /// <summary>
        /// Connects an indoor unit. Refused when it belongs to another system, when the system has
        /// no model yet, or when the unit cannot be connected to this outdoor series; a unit
        /// already connected here is accepted again.
        /// </summary>
        public bool AddIndoorUnit(ProjectIDUsData ind)
        {
            if (ind == null)
            {
                return false;
            }
            if (indoorUnitIDs.Contains(ind.ID))
            {
                return true;
            }
            ProjectODUsData other = ind.ConnectedODU;
            if (other != null && other != this)
            {
                return false;
            }
            // The indoor and outdoor managers look the outdoor model up for every connected unit,
            // so a system without a catalogue model takes none.
            OutdoorUnitData od = GetOutdoorData();
            if (od == null)
            {
                return false;
            }
            IndoorUnitData iu = MyAppConfig.deviceDataManager.IndoorUnits[ind.ModelID];
            if (iu == null || iu.ConnectingODUseriesID == null || !iu.ConnectingODUseriesID.Contains(od.SeriesID))
            {
                return false;
            }
            indoorUnitIDs.Add(ind.ID);
            if (currentProject != null)
            {
                currentProject.Saved = false;
            }
            return true;
        }

        public void DelIndoorUnitByID(string iduid)
        {
            if (iduid == null || !indoorUnitIDs.Remove(iduid))
            {
                return;
            }
            if (currentProject != null)
            {
                currentProject.Saved = false;
            }
        }

        /// <summary>
        /// Called by the outdoor manager after the system was added, changed or deleted: drops the
        /// IDs of indoor units the project no longer has and brings the diagrams in line with
        /// the units.
        /// </summary>
        public void UpdateIDUsDataInList()
        {
            if (currentProject == null)
            {
                return;
            }
            for (int i = indoorUnitIDs.Count - 1; i >= 0; i--)
            {
                if (currentProject.projectIDUsManager.GetProjectIndoorByID(indoorUnitIDs[i]) == null)
                {
                    indoorUnitIDs.RemoveAt(i);
                }
            }
            // Only diagrams already in use are brought in line now; the others are built when
            // first asked for.
            if (wiring != null)
            {
                SyncGraphs(true);
            }
            else if (piping != null)
            {
                SyncGraphs(false);
            }
        }

        /// <summary>
        /// Indoor units in post-order of the piping tree (the order the wiring follows); units not
        /// placed in the tree follow in connection order.
        /// </summary>
        public List<ProjectIDUsData> GetPostOrderIndoorList()
        {
            List<ProjectIDUsData> result = new List<ProjectIDUsData>();
            PipingGraph graph = pipingGraph;
            if (graph != null)
            {
                List<ProjectIDUsData> ordered = graph.GetPostOrderIndoorList();
                for (int i = 0; i < ordered.Count; i++)
                {
                    if (indoorUnitIDs.Contains(ordered[i].ID) && !result.Contains(ordered[i]))
                    {
                        result.Add(ordered[i]);
                    }
                }
            }
            List<ProjectIDUsData> all = GetIndoorList();
            for (int i = 0; i < all.Count; i++)
            {
                if (!result.Contains(all[i]))
                {
                    result.Add(all[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// True when any connected unit is not of a SuperMatch series (those get dip-switch codes).
        /// </summary>
        public bool ConnectedMRVIDUs()
        {
            List<ProjectIDUsData> idus = GetIndoorList();
            for (int i = 0; i < idus.Count; i++)
            {
                IndoorUnitData iu = MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID];
                if (iu != null && !iu.SeriesID.Contains("SuperMatch"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when any connected unit is of a SuperMatch series (they hang on EasyMRV boxes).
        /// </summary>
        public bool ConnectedSuperMatchIDUs()
        {
            List<ProjectIDUsData> idus = GetIndoorList();
            for (int i = 0; i < idus.Count; i++)
            {
                IndoorUnitData iu = MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID];
                if (iu != null && iu.SeriesID.Contains("SuperMatch"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The lowest cooling indoor wet bulb of the connected units: the condition under which
        /// the system delivers least. The project default when nothing is connected.
        /// </summary>
        public double GetMinCoolingIndoorWB()
        {
            List<ProjectIDUsData> idus = GetIndoorList();
            if (idus.Count == 0)
            {
                return MyAppConfig.MyConfig.CoolingIndoorWB;
            }
            double wb = idus[0].CoolingIndoorWB;
            for (int i = 1; i < idus.Count; i++)
            {
                wb = Math.Min(wb, idus[i].CoolingIndoorWB);
            }
            return wb;
        }

        /// <summary>
        /// The highest heating indoor dry bulb of the connected units, for the same reason.
        /// </summary>
        public double GetMaxHeatingIndoorDB()
        {
            List<ProjectIDUsData> idus = GetIndoorList();
            if (idus.Count == 0)
            {
                return MyAppConfig.MyConfig.HeatingIndoorDB;
            }
            double db = idus[0].HeatingIndoorDB;
            for (int i = 1; i < idus.Count; i++)
            {
                db = Math.Max(db, idus[i].HeatingIndoorDB);
            }
            return db;
        }
        #endregion

        #region Capacities
        /// <summary>
        /// Sum of the indoor units' rated cooling capacity over the outdoor unit's, in percent to
        /// one decimal.
        /// </summary>
        public double CoolingCombination
        {
            get
            {
                OutdoorUnitData od = GetOutdoorData();
                if (od == null || od.StdCoolingCapacity <= 0)
                {
                    return 0;
                }
                return new AbstractIDUconnODU(od, GetIndoorList(), new List<double>()).GetActualCoolingCombination(false);
            }
        }

        private double HeatingCombination
        {
            get
            {
                OutdoorUnitData od = GetOutdoorData();
                if (od == null || od.StdHeatingCapacity <= 0)
                {
                    return 0;
                }
                return new AbstractIDUconnODU(od, GetIndoorList(), new List<double>()).GetActualHeatingCombination(false);
            }
        }

        /// <summary>
        /// What the system delivers in cooling: the outdoor unit's cooling table at the cooling
        /// combination, the project's outdoor dry bulb and the lowest indoor wet bulb, corrected
        /// for piping length and height, and limited by what the indoor units can take.
        /// </summary>
        public double ActualCoolingCapacity
        {
            get
            {
                OutdoorUnitData od = GetOutdoorData();
                List<ProjectIDUsData> idus = GetIndoorList();
                if (od == null || idus.Count == 0)
                {
                    return 0;
                }
                double sumActual = 0;
                for (int i = 0; i < idus.Count; i++)
                {
                    if (MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID] != null)
                    {
                        sumActual += idus[i].ActualCoolingCapacity;
                    }
                }
                DeviceDataManager dev = MyAppConfig.deviceDataManager;
                double capacity = dev.ODUcoolingCapacityTable.GetCapacity(modelid, CoolingCombination,
                    currentProject.CoolingOutdoorDB, GetMinCoolingIndoorWB());
                double length = EquivalentLength;
                if (length > 0)
                {
                    capacity *= GetPipingRatio(length, dev.CoolingPipeLength.GetCapacityRatio(modelid, length), dev.CoolingLengthDropAdjust);
                }
                // Below 100% combination the indoor units, not the outdoor unit, are the limit.
                if (sumActual > 0)
                {
                    capacity = Math.Min(capacity, sumActual);
                }
                return Math.Round(capacity, 3);
            }
        }

        /// <summary>
        /// What the system delivers in heating: the outdoor unit's heating table at the heating
        /// combination, the project's outdoor wet bulb and the highest indoor dry bulb, corrected
        /// for piping, height and defrosting, and limited by what the indoor units can give.
        /// </summary>
        public double ActualHeatingCapacity
        {
            get
            {
                OutdoorUnitData od = GetOutdoorData();
                List<ProjectIDUsData> idus = GetIndoorList();
                if (od == null || idus.Count == 0)
                {
                    return 0;
                }
                double sumStd = 0, sumActual = 0;
                for (int i = 0; i < idus.Count; i++)
                {
                    IndoorUnitData iu = MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID];
                    if (iu == null)
                    {
                        continue;
                    }
                    sumStd += iu.StdHeatingCapacity;
                    sumActual += idus[i].ActualHeatingCapacity;
                }
                if (sumStd <= 0)
                {
                    // Only units without heating (AHU) are connected.
                    return 0;
                }
                DeviceDataManager dev = MyAppConfig.deviceDataManager;
                double outdoorWB = currentProject.HeatingOutdoorWB;
                double capacity;
                try
                {
                    capacity = dev.ODUheatingCapacityTable.GetCapacity(modelid, HeatingCombination, outdoorWB, GetMaxHeatingIndoorDB());
                }
                catch
                {
                    capacity = 0;
                }
                if (capacity <= 0)
                {
                    // The heating table needs the series' header and the unit's rows; without
                    // them the rating, corrected like the indoor units, stands in.
                    capacity = od.StdHeatingCapacity * sumActual / sumStd;
                }
                double length = EquivalentLength;
                if (length > 0)
                {
                    capacity *= GetPipingRatio(length, dev.HeatingPipeLength.GetCapacityRatio(modelid, length), dev.HeatingLengthDropAdjust);
                }
                capacity *= NormalizeRatio(dev.HeatingDefrost.GetCapacityRatio(outdoorWB));
                capacity = Math.Min(capacity, sumActual);
                return Math.Round(capacity, 3);
            }
        }

        /// <summary>
        /// Piping correction at the equivalent length (only once lengths are entered): the
        /// model's own length table when it has a row for the unit, otherwise the general
        /// length-and-height table; and, when the outdoor unit stands below indoor units, the
        /// drop table for that.
        /// </summary>
        private double GetPipingRatio(double length, double modelLengthRatio, LengthDropAdjustData lengthDrop)
        {
            double drop = GetMaxDropAboveODU();
            double ratio;
            if (modelLengthRatio > 0)
            {
                ratio = NormalizeRatio(modelLengthRatio);
            }
            else
            {
                ratio = NormalizeRatio(lengthDrop.GetCapacityRatio(length, drop));
            }
            if (drop > 0)
            {
                ratio *= NormalizeRatio(MyAppConfig.deviceDataManager.ODUdropAdjust.GetCapacityRatio(drop));
            }
            return ratio;
        }

        /// <summary>
        /// How far the highest indoor unit stands above the outdoor unit (0 when none does).
        /// </summary>
        private double GetMaxDropAboveODU()
        {
            double max = 0;
            List<ProjectIDUsData> idus = GetIndoorList();
            for (int i = 0; i < idus.Count; i++)
            {
                if (idus[i].Drop != NotSet && idus[i].Drop > max)
                {
                    max = idus[i].Drop;
                }
            }
            return max;
        }

        /// <summary>
        /// The correction tables hold ratios; 0 means "no row for this unit" (or a length beyond
        /// the table), which leaves the capacity as it is, and values above 2 are read as
        /// percentages.
        /// </summary>
        private static double NormalizeRatio(double ratio)
        {
            if (ratio <= 0)
            {
                return 1;
            }
            if (ratio > 2)
            {
                return ratio / 100;
            }
            return ratio;
        }
        #endregion

        #region Piping lengths and drops
        private VerifyPipingPipeLength GetLengthVerifier(out PipingGraph graph)
        {
            graph = pipingGraph;
            if (graph == null || graph.IndoorTree == null)
            {
                return null;
            }
            return new VerifyPipingPipeLength(graph);
        }

        /// <summary>
        /// From the first branch to the farthest indoor unit.
        /// </summary>
        public double FirstToFar
        {
            get
            {
                PipingGraph graph;
                VerifyPipingPipeLength v = GetLengthVerifier(out graph);
                return (v == null) ? 0 : v.GetMaxLengthOfTree(graph.IndoorTree);
            }
        }

        /// <summary>
        /// From the farthest outdoor module to the farthest indoor unit.
        /// </summary>
        public double ActualMaxLengthBetweenODUandIDU
        {
            get
            {
                PipingGraph graph;
                VerifyPipingPipeLength v = GetLengthVerifier(out graph);
                if (v == null)
                {
                    return 0;
                }
                return v.GetMaxLengthOfOutdoorTree(graph.OutdoorTree) + v.GetMaxLengthOfIndoorTree();
            }
        }

        /// <summary>
        /// All pipes of the system, outdoor and indoor side.
        /// </summary>
        public double ActualTotalLength
        {
            get
            {
                PipingGraph graph;
                VerifyPipingPipeLength v = GetLengthVerifier(out graph);
                if (v == null)
                {
                    return 0;
                }
                return v.GetTotalPipeLengthOfSubtree(graph.OutdoorTree) + v.GetTotalPipeLengthOfSubtree(graph.IndoorTree);
            }
        }

        /// <summary>
        /// The longest run plus an allowance for each branch joint on it; the capacity correction
        /// for piping is read at this length.
        /// </summary>
        public double EquivalentLength
        {
            get
            {
                PipingGraph graph;
                VerifyPipingPipeLength v = GetLengthVerifier(out graph);
                if (v == null)
                {
                    return 0;
                }
                List<PipingNode> path = new List<PipingNode>();
                v.GetMaxLengthOfTree(graph.IndoorTree, path);
                int joints = IsJoint(graph.IndoorTree) ? 1 : 0;
                for (int i = 0; i < path.Count; i++)
                {
                    if (IsJoint(path[i]))
                    {
                        joints++;
                    }
                }
                double actual = ActualMaxLengthBetweenODUandIDU;
                if (actual <= 0)
                {
                    return 0;
                }
                return actual + joints * JointEquivalentLength;
            }
        }

        private static bool IsJoint(PipingNode node)
        {
            return node != null && node.Lchild != null && node.Rchild != null;
        }

        /// <summary>
        /// Largest height difference between the outdoor unit and an indoor unit (drops are
        /// entered per indoor unit relative to the outdoor unit).
        /// </summary>
        public double MaxDrop
        {
            get
            {
                double max = 0;
                List<ProjectIDUsData> idus = GetIndoorList();
                for (int i = 0; i < idus.Count; i++)
                {
                    if (idus[i].Drop != NotSet)
                    {
                        max = Math.Max(max, Math.Abs(idus[i].Drop));
                    }
                }
                return max;
            }
        }

        /// <summary>
        /// Largest height difference between two indoor units.
        /// </summary>
        public double ActualMaxDropBetweenIDUs
        {
            get
            {
                bool any = false;
                double low = 0, high = 0;
                List<ProjectIDUsData> idus = GetIndoorList();
                for (int i = 0; i < idus.Count; i++)
                {
                    if (idus[i].Drop == NotSet)
                    {
                        continue;
                    }
                    if (!any)
                    {
                        low = high = idus[i].Drop;
                        any = true;
                    }
                    else
                    {
                        low = Math.Min(low, idus[i].Drop);
                        high = Math.Max(high, idus[i].Drop);
                    }
                }
                return high - low;
            }
        }
        #endregion

        #region Refrigerant and cables
        /// <summary>
        /// Refrigerant to add on site in kg, rounded to 0.01, by the charge rule of the series.
        /// </summary>
        public double GetExtralRefCharge()
        {
            double value = CreateRefCharge().GetExtraRefrigerant();
            if (value < 0)
            {
                value = 0;
            }
            return (int)(value * 100 + 0.5) / 100.0;
        }

        /// <summary>
        /// The series may name its charge rule class in ExtraHandleClass; otherwise the rule is
        /// chosen from the model ID, most specific names first.
        /// </summary>
        private RefChargeCompute CreateRefCharge()
        {
            OutdoorUnitData od = GetOutdoorData();
            if (od != null)
            {
                ODUseriesData series = MyAppConfig.deviceDataManager.ODUsSeries[od.SeriesID];
                if (series != null && series.ExtraHandleClassName != null && series.ExtraHandleClassName.Trim().Length > 0)
                {
                    Type t = typeof(RefChargeCompute).Assembly.GetType("SelectionCode." + series.ExtraHandleClassName.Trim());
                    if (t != null && typeof(RefChargeCompute).IsAssignableFrom(t))
                    {
                        System.Reflection.ConstructorInfo ctor = t.GetConstructor(new Type[] { typeof(ProjectODUsData) });
                        if (ctor != null)
                        {
                            return (RefChargeCompute)ctor.Invoke(new object[] { this });
                        }
                    }
                }
            }

            string m = modelid;
            if (m.Contains("MRVSII")) return new RefChargeSII(this);
            if (m.Contains("MRVIIIS")) return new RefChargeMRVIIIS(this);
            if (m.Contains("MRVIIIRC")) return new RefChargeMRVIIIRC(this);
            if (m.Contains("MRVIIIPlus")) return new RefChargePlus(this);
            if (m.Contains("MRVIIIC220V")) return new RefChargeMRVIII220(this);
            if (m.Contains("MRVIIIC380V")) return new RefChargeMRVIII380(this);
            if (m.Contains("MRVIIIC460V")) return new RefChargeMRVIII460(this);
            if (m.Contains("MRVW220V")) return new RefChargeMRVW220(this);
            if (m.Contains("MX7")) return new RefChargeMX7(this);
            if (m.Contains("T3")) return new RefChargeT3(this);
            if (m.Contains("ODU-S-")) return new RefChargeMRVS(this);
            // Any other series: the pipe charge alone.
            RefChargeCompute rc = new RefChargeCompute();
            rc.projecctODU = this;
            return rc;
        }

        /// <summary>
        /// The power cable shared by the indoor units, chosen for their summed current from the
        /// series' indoor power cable range. When none carries that much, the strongest cable of
        /// the range is returned, so the wiring can still be drawn.
        /// </summary>
        public IndPowerCableData GetPowerCableOfIDUs()
        {
            double current = 0;
            List<ProjectIDUsData> idus = GetIndoorList();
            for (int i = 0; i < idus.Count; i++)
            {
                IndoorUnitData iu = MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID];
                if (iu != null)
                {
                    current += iu.Current;
                }
            }

            string cableSeries = "";
            OutdoorUnitData od = GetOutdoorData();
            if (od != null)
            {
                ODUseriesData series = MyAppConfig.deviceDataManager.ODUsSeries[od.SeriesID];
                if (series != null && series.IDUsPowerCableID != null)
                {
                    cableSeries = series.IDUsPowerCableID.Trim();
                }
            }
            if (cableSeries.Length == 0)
            {
                cableSeries = "IDUpowerCable-Normal";
            }

            IndPowerCableSet cables = MyAppConfig.deviceDataManager.IndPowerCables;
            IndPowerCableData cable = cables.GetSuitableCable(cableSeries, current);
            if (cable != null)
            {
                return cable;
            }
            for (int i = 0; i < cables.DataLists.Count; i++)
            {
                IndPowerCableData d = (IndPowerCableData)cables.DataLists[i];
                if (d.SeriesID == cableSeries && (cable == null || d.MaxCurrent > cable.MaxCurrent))
                {
                    cable = d;
                }
            }
            return cable;
        }
        #endregion

        #region Diagrams
        /// <summary>
        /// The piping diagram; null while the system has no valid model or no indoor unit.
        /// </summary>
        public PipingGraph pipingGraph
        {
            get
            {
                SyncGraphs(false);
                return piping;
            }
        }

        /// <summary>
        /// The wiring diagram; null while the system has no valid model or no indoor unit.
        /// </summary>
        public WiringGraph wiringGraph
        {
            get
            {
                SyncGraphs(true);
                return wiring;
            }
        }

        /// <summary>
        /// Model, modules and indoor units (with their models, which size the pipes) the diagrams
        /// stand for; "" when there is nothing to draw.
        /// </summary>
        private string GetGraphsSignature()
        {
            if (currentProject == null || GetOutdoorData() == null)
            {
                return "";
            }
            List<string> units = new List<string>();
            for (int i = 0; i < indoorUnitIDs.Count; i++)
            {
                ProjectIDUsData idu = currentProject.projectIDUsManager.GetProjectIndoorByID(indoorUnitIDs[i]);
                if (idu != null)
                {
                    units.Add(idu.ID + "=" + idu.ModelID);
                }
            }
            if (units.Count == 0)
            {
                return "";
            }
            units.Sort(StringComparer.Ordinal);
            return modelid + "|" + string.Join(",", subUnitsIDs.ToArray()) + "|" + string.Join(",", units.ToArray());
        }

        /// <summary>
        /// After a new model or indoor set the piping tree is brought in line, keeping the layout
        /// of what stays; the wiring keeps its nodes, groups and lengths and only loses or gains
        /// the changed units. The wiring is built only when asked for, after the piping, whose
        /// order it follows.
        /// </summary>
        private void SyncGraphs(bool withWiring)
        {
            // The graphs' constructors read this system (its lists and its piping); while one is
            // being built the fields are left as they are.
            if (building)
            {
                return;
            }
            // The wiring title reads a project unit, so an empty system has no diagrams.
            string signature = GetGraphsSignature();
            if (signature.Length == 0)
            {
                piping = null;
                wiring = null;
                graphsSignature = "";
                return;
            }
            building = true;
            try
            {
                bool changed = signature != graphsSignature;
                graphsSignature = signature;
                if (piping == null)
                {
                    piping = new PipingGraph(currentProject, this);
                }
                else if (changed)
                {
                    piping.UpdateTree();
                }
                if (changed && wiring != null)
                {
                    SyncWiringIndoorList();
                }
                if (withWiring && wiring == null)
                {
                    wiring = new WiringGraph(currentProject, this);
                }
            }
            finally
            {
                building = false;
            }
        }

        private void SyncWiringIndoorList()
        {
            for (int i = wiring.IndoorList.Count - 1; i >= 0; i--)
            {
                if (i >= wiring.IndoorList.Count)
                {
                    continue;
                }
                WiringNode node = wiring.IndoorList[i];
                if (!indoorUnitIDs.Contains(node.ID))
                {
                    wiring.DeleteIDU(node.CurrentIDU);
                }
            }
            List<ProjectIDUsData> idus = GetIndoorList();
            for (int i = 0; i < idus.Count; i++)
            {
                bool found = false;
                for (int j = 0; j < wiring.IndoorList.Count; j++)
                {
                    if (wiring.IndoorList[j].ID == idus[i].ID)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    wiring.AddNewIDU(idus[i]);
                }
            }
        }

        /// <summary>
        /// Every connected unit has its place in the piping tree and none is a temporary unit.
        /// Pipe lengths may still be missing.
        /// </summary>
        public bool isPipingOK()
        {
            PipingGraph graph = pipingGraph;
            if (graph == null || graph.IndoorTree == null || !graph.isComplete())
            {
                return false;
            }
            List<ProjectIDUsData> idus = GetIndoorList();
            if (idus.Count != indoorUnitIDs.Count)
            {
                return false;
            }
            for (int i = 0; i < idus.Count; i++)
            {
                if (idus[i].isTemp)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The wiring diagram holds exactly the connected units.
        /// </summary>
        public bool isWiringOK()
        {
            WiringGraph graph = wiringGraph;
            if (graph == null || graph.IndoorList == null || graph.IndoorList.Count != indoorUnitIDs.Count)
            {
                return false;
            }
            for (int i = 0; i < graph.IndoorList.Count; i++)
            {
                if (!indoorUnitIDs.Contains(graph.IndoorList[i].ID))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Controller groups of the system (what a central controller counts); each unit is its
        /// own group until the wiring groups them.
        /// </summary>
        public int GetWiringGroups()
        {
            WiringGraph graph = wiringGraph;
            if (graph == null)
            {
                return indoorUnitIDs.Count;
            }
            return graph.GetWiringGroups();
        }
        #endregion

        #region Copy and file
        /// <summary>
        /// A clone (undo history, isColone) keeps ID, name and indoor IDs. A plain copy gets a new
        /// ID and name; with copyIDUs its indoor units are copied as new project units, otherwise
        /// the caller has already connected the copied units in the source's order. The diagrams
        /// are copied when the indoor lists match position by position, else laid out afresh.
        /// </summary>
        public void MyCopy(ProjectODUsData src, bool isColone = false, bool copyIDUs = false)
        {
            if (isColone)
            {
                id = src.id;
                Name = src.Name;
                copyid = src.copyid;
            }
            else
            {
                src.copyid++;
                id = src.id + "-cp" + src.copyid.ToString();
                Name = NewNameGen.GetNewName(currentProject, PrefixNameType.Outdoor);
            }
            // src's diagrams may not have followed its latest changes yet.
            if (src.piping != null || src.wiring != null)
            {
                src.SyncGraphs(src.wiring != null);
            }
            modelid = src.modelid;
            subUnitsIDs = new List<string>(src.subUnitsIDs);
            maxCombination = src.maxCombination;
            isTemp = src.isTemp;

            if (isColone)
            {
                indoorUnitIDs = new List<string>(src.indoorUnitIDs);
            }
            else if (copyIDUs)
            {
                indoorUnitIDs = new List<string>();
                List<ProjectIDUsData> srcIDUs = src.GetIndoorList();
                for (int i = 0; i < srcIDUs.Count; i++)
                {
                    ProjectIDUsData idu = new ProjectIDUsData(currentProject);
                    // copyRoom false puts the copy into the source unit's room.
                    idu.MyCopy(srcIDUs[i], false, false);
                    currentProject.projectIDUsManager.AddProjectIndoor(idu);
                    indoorUnitIDs.Add(idu.ID);
                }
            }

            piping = null;
            wiring = null;
            graphsSignature = GetGraphsSignature();
            if (graphsSignature.Length == 0 || indoorUnitIDs.Count != src.indoorUnitIDs.Count)
            {
                graphsSignature = "";
                return;
            }
            building = true;
            try
            {
                if (src.piping != null)
                {
                    piping = new PipingGraph(currentProject, this);
                    piping.MyCopy(src.piping, isColone);
                }
                if (src.wiring != null && piping != null)
                {
                    wiring = new WiringGraph(currentProject, this);
                    wiring.MyCopy(src.wiring, isColone);
                }
            }
            finally
            {
                building = false;
            }
        }

        /// <summary>
        /// Field order must match Read. A diagram not built yet is stored as absent and is laid
        /// out afresh after reading.
        /// </summary>
        public bool Write(BinaryWriter bw)
        {
            // Diagrams in use are brought in line with the units first, so that the file and the
            // units agree when it is read.
            if (piping != null || wiring != null)
            {
                SyncGraphs(wiring != null);
            }
            bw.Write(id);
            bw.Write(Name);
            bw.Write(copyid);
            bw.Write(modelid);
            bw.Write(maxCombination);
            bw.Write(isTemp);
            bw.Write(subUnitsIDs.Count);
            for (int i = 0; i < subUnitsIDs.Count; i++)
            {
                bw.Write(subUnitsIDs[i]);
            }
            bw.Write(indoorUnitIDs.Count);
            for (int i = 0; i < indoorUnitIDs.Count; i++)
            {
                bw.Write(indoorUnitIDs[i]);
            }
            if (piping == null)
            {
                bw.Write(false);
            }
            else
            {
                bw.Write(true);
                piping.Write(bw);
            }
            if (wiring == null)
            {
                bw.Write(false);
            }
            else
            {
                bw.Write(true);
                wiring.Write(bw);
            }
            return true;
        }

        /// <summary>
        /// The project's indoor units must be read before: the diagrams look them up by ID.
        /// </summary>
        public bool Read(BinaryReader br)
        {
            id = br.ReadString();
            Name = br.ReadString();
            copyid = br.ReadInt32();
            modelid = br.ReadString();
            maxCombination = br.ReadInt32();
            isTemp = br.ReadBoolean();
            subUnitsIDs = new List<string>();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                subUnitsIDs.Add(br.ReadString());
            }
            indoorUnitIDs = new List<string>();
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                indoorUnitIDs.Add(br.ReadString());
            }

            graphsSignature = GetGraphsSignature();
            piping = null;
            wiring = null;
            building = true;
            try
            {
                if (br.ReadBoolean())
                {
                    piping = new PipingGraph(currentProject, this);
                    piping.Read(br);
                }
                if (br.ReadBoolean())
                {
                    wiring = new WiringGraph(currentProject, this);
                    wiring.Read(br);
                }
            }
            finally
            {
                building = false;
            }
            return true;
        }
        #endregion
    }
}
