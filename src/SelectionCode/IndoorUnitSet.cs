using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;
using AirConditionSelection.UI;

namespace SelectionCode
{
    /// <summary>
    /// All available indoor-unit models, keyed by ModelID. A unit is kept when its model row is
    /// available and its family is an available family of a known series.
    /// </summary>
    public class IndoorUnitSet : AbsSetData
    {
        // Detail ID -> family ID of every detail row, available or not: the capacity tables hold
        // blocks for all units and are walked with it.
        private Dictionary<string, string> detailFamily = new Dictionary<string, string>();

        public IndoorUnitSet() : base() { }

        /// <summary>
        /// Reads the four indoor tables once each and joins them here, because the family and
        /// series sets of the DeviceDataManager being built cannot be reached yet. An empty model
        /// table, a model whose detail row is missing or a repeated model ID ends the load with
        /// false.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            detailFamily.Clear();

            DataSet series = ak.QuerySQL("select * from [IDUsSeriesData]");
            DataSet families = ak.QuerySQL("select * from [IndFamily]");
            DataSet details = ak.QuerySQL("select * from [IndDetailData]");
            DataSet models = ak.QuerySQL("select * from [IndModelPower]");
            if (series == null || families == null || details == null || models == null)
                return false;
            if (models.Tables[0].Rows.Count == 0)
                return false;

            try
            {
                Dictionary<string, string> seriesNames = new Dictionary<string, string>();
                foreach (DataRow r in series.Tables[0].Rows)
                {
                    seriesNames[ExtractFromDataRow.GetString(r, "IDUsSeriesID", "")] =
                        MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(r, "IDUsSeriesName", ""));
                }

                Dictionary<string, IndFamilyData> familyRows = new Dictionary<string, IndFamilyData>();
                foreach (DataRow r in families.Tables[0].Rows)
                {
                    IndFamilyData f = new IndFamilyData(r);
                    familyRows[f.FamilyID] = f;
                }

                Dictionary<string, DataRow> detailRows = new Dictionary<string, DataRow>();
                foreach (DataRow r in details.Tables[0].Rows)
                {
                    string id = ExtractFromDataRow.GetString(r, "IndDataID", "");
                    detailRows[id] = r;
                    detailFamily[id] = ExtractFromDataRow.GetString(r, "IndFamilyID", "");
                }

                IndoorUnitData u;
                DataRow detail;
                IndFamilyData fam;
                string seriesName;
                foreach (DataRow r in models.Tables[0].Rows)
                {
                    if (!detailRows.TryGetValue(ExtractFromDataRow.GetString(r, "IndDataID", ""), out detail))
                        return false;
                    string familyID = ExtractFromDataRow.GetString(detail, "IndFamilyID", "");
                    // A unit of an unknown or switched-off family, or of an unknown series, is not
                    // offered, just like an unavailable model.
                    if (!familyRows.TryGetValue(familyID, out fam) || !fam.Available
                        || !seriesNames.TryGetValue(fam.IDUsSeriesID, out seriesName))
                        continue;

                    u = new IndoorUnitData();
                    if (!u.GetData(r, detail, fam.FamilyStr, fam.IDUsSeriesID, seriesName))
                        return false;
                    if (u.IsAvailable)
                        mylist.Add(u.ModelID, u);
                }
            }
            catch
            {
                return false;
            }
            series.Dispose();
            families.Dispose();
            details.Dispose();
            models.Dispose();
            return true;
        }

        /// <summary>
        /// Null for an unknown or unavailable model ID.
        /// </summary>
        public IndoorUnitData this[string modelID]
        {
            get { return (IndoorUnitData)mylist[modelID]; }
        }

        /// <summary>
        /// First unit with this model name, ignoring case (the Excel import upper-cases it); null
        /// when none has it.
        /// </summary>
        public IndoorUnitData GetDataByModel(string model)
        {
            if (model == null)
                return null;
            IndoorUnitData u;
            for (int i = 0; i < mylist.Count; i++)
            {
                u = (IndoorUnitData)mylist[i];
                if (string.Equals(u.Model, model.Trim(), StringComparison.OrdinalIgnoreCase))
                    return u;
            }
            return null;
        }

        /// <summary>
        /// Family of the unit with this detail ID, also for units that are not available; "" when
        /// the ID is unknown. Loaded units are checked too, for the AHUs added in code.
        /// </summary>
        public string GetFamilyIDbyDetailID(string detailID)
        {
            string fam;
            if (detailID != null && detailFamily.TryGetValue(detailID.Trim(), out fam))
                return fam;
            IndoorUnitData u;
            for (int i = 0; i < mylist.Count; i++)
            {
                u = (IndoorUnitData)mylist[i];
                if (u.ID == detailID)
                    return u.FamilyID;
            }
            return "";
        }

        /// <summary>
        /// Fewest units of one family that cover the loads (kW) together. The family is given as
        /// "series name-family name", the text the Excel import builds. Each load counts only when
        /// it is above 0 and the project selects for it; marginPercent asks that much extra
        /// capacity (0: the load itself). Returns int.MaxValue when no number of units of the
        /// family can do it.
        /// </summary>
        public int GetMinQtyOfIDUs(MyProject project, string family, double coolingLoad, double heatingLoad, int marginPercent)
        {
            string familyID = FindFamilyID(family);
            if (familyID.Length == 0)
                return int.MaxValue;

            double needC, needH;
            GetNeeds(project, coolingLoad, heatingLoad, marginPercent, out needC, out needH);

            int best = int.MaxValue;
            foreach (IndoorUnitData u in GetUsableUnits(project, familyID))
            {
                int n = QtyToCover(u, project, needC, needH);
                if (n < best)
                    best = n;
            }
            return best;
        }

        /// <summary>
        /// Model IDs for the given families and counts, one entry per unit, so that together they
        /// cover the loads. The load still to cover is shared out over the units still to choose,
        /// and each family takes its smallest model that carries its share (or its largest when
        /// none does). Returns an empty list when a family has no usable unit or the chosen units
        /// fall short.
        /// </summary>
        public List<string> GetIDUsIDbyFamilyAndQty(MyProject project, List<SelectingFamilyQtyData> families, double coolingLoad, double heatingLoad, int marginPercent)
        {
            List<string> ids = new List<string>();
            if (families == null)
                return ids;

            double needC, needH;
            GetNeeds(project, coolingLoad, heatingLoad, marginPercent, out needC, out needH);

            int unitsLeft = 0;
            foreach (SelectingFamilyQtyData f in families)
            {
                if (f != null && f.Family != null && f.Qty > 0)
                    unitsLeft += f.Qty;
            }
            if (unitsLeft == 0)
                return ids;

            double leftC = needC, leftH = needH;
            foreach (SelectingFamilyQtyData f in families)
            {
                if (f == null || f.Family == null || f.Qty <= 0)
                    continue;

                List<IndoorUnitData> units = GetUsableUnits(project, f.Family.FamilyID);
                if (units.Count == 0)
                    return new List<string>();

                double shareC = Math.Max(leftC, 0) / unitsLeft;
                double shareH = Math.Max(leftH, 0) / unitsLeft;
                IndoorUnitData pick = null, largest = null;
                double pickCap = double.MaxValue, largestCap = -1;
                foreach (IndoorUnitData u in units)
                {
                    double c = CoolingOf(u, project), h = HeatingOf(u, project);
                    if (c > largestCap)
                    {
                        largestCap = c;
                        largest = u;
                    }
                    if (c + 0.0001 >= shareC && h + 0.0001 >= shareH && c < pickCap)
                    {
                        pickCap = c;
                        pick = u;
                    }
                }
                if (pick == null)
                    pick = largest;

                for (int i = 0; i < f.Qty; i++)
                    ids.Add(pick.ModelID);
                leftC -= CoolingOf(pick, project) * f.Qty;
                leftH -= HeatingOf(pick, project) * f.Qty;
                unitsLeft -= f.Qty;
            }

            if (leftC > 0.0001 || leftH > 0.0001)
                return new List<string>();
            return ids;
        }

        // The family whose "series name-family name" is the given text, as ImportProject writes
        // it; "" when none is.
        private string FindFamilyID(string family)
        {
            if (family == null)
                return "";
            DeviceDataManager dm = MyAppConfig.deviceDataManager;
            foreach (string key in dm.IDUsFamily.DataLists.Keys)
            {
                IndFamilyData f = dm.IDUsFamily[key];
                IDUsSeriesData s = dm.IDUsSeries[f.IDUsSeriesID];
                string seriesName = (s == null) ? "" : s.Series;
                if (seriesName + "-" + f.FamilyStr == family.Trim())
                    return f.FamilyID;
            }
            return "";
        }

        // SelectingCondition: 1 cooling, 2 heating, 3 both (ImportProject sets it so).
        private static void GetNeeds(MyProject project, double coolingLoad, double heatingLoad, int marginPercent, out double needC, out double needH)
        {
            double factor = 1 + marginPercent / 100.0;
            needC = (project.SelectingCondition != 2 && coolingLoad > 0) ? coolingLoad * factor : 0;
            needH = (project.SelectingCondition != 1 && heatingLoad > 0) ? heatingLoad * factor : 0;
        }

        // Units of the family that some outdoor unit fitting the project can take.
        private List<IndoorUnitData> GetUsableUnits(MyProject project, string familyID)
        {
            List<IndoorUnitData> ret = new List<IndoorUnitData>();
            DeviceDataManager dm = MyAppConfig.deviceDataManager;
            List<string> fittingSeries = new List<string>();
            OutdoorUnitData odu;
            for (int i = 0; i < dm.OutdoorUnits.DataLists.Count; i++)
            {
                odu = (OutdoorUnitData)dm.OutdoorUnits.DataLists[i];
                if (!fittingSeries.Contains(odu.SeriesID) && dm.isODUdataMatched(project, odu))
                    fittingSeries.Add(odu.SeriesID);
            }

            IndoorUnitData u;
            for (int i = 0; i < mylist.Count; i++)
            {
                u = (IndoorUnitData)mylist[i];
                if (u.FamilyID != familyID)
                    continue;
                foreach (string s in u.ConnectingODUseriesID)
                {
                    if (fittingSeries.Contains(s))
                    {
                        ret.Add(u);
                        break;
                    }
                }
            }
            return ret;
        }

        // Capacities at the project's outdoor design temperatures and the indoor ones a new room
        // of the project takes: its city's when the city is found, else the configured ones (as
        // in the import, which has no city).
        private static double CoolingOf(IndoorUnitData u, MyProject project)
        {
            CityData city = MyAppConfig.environmentManager.Cities[project.CityID];
            return u.GetCorrectedCoolingCapacity(project.CoolingOutdoorDB, city != null ? city.CoolingIndoorWB : MyAppConfig.MyConfig.CoolingIndoorWB, project.isT3);
        }

        private static double HeatingOf(IndoorUnitData u, MyProject project)
        {
            CityData city = MyAppConfig.environmentManager.Cities[project.CityID];
            return u.GetCorrectedHeatingCapacity(project.HeatingOutdoorWB, city != null ? city.HeatingIndoorDB : MyAppConfig.MyConfig.HeatingIndoorDB);
        }

        private static int QtyToCover(IndoorUnitData u, MyProject project, double needC, double needH)
        {
            int n = 1;
            if (needC > 0)
            {
                double c = CoolingOf(u, project);
                if (c <= 0)
                    return int.MaxValue;
                n = Math.Max(n, (int)Math.Ceiling(needC / c - 0.0001));
            }
            if (needH > 0)
            {
                double h = HeatingOf(u, project);
                if (h <= 0)
                    return int.MaxValue;
                n = Math.Max(n, (int)Math.Ceiling(needH / h - 0.0001));
            }
            return n;
        }
    }
}
