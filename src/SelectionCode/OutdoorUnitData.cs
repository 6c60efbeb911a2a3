using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// One outdoor-unit model: its power-supply row of ODUmodelPower, the detail row it points to
    /// (OutdDetailData, shared by the power versions of one unit), the data of its series
    /// (ODUseriesData) and the modules it is combined from (SubUnitsData).
    /// </summary>
    public class OutdoorUnitData
    {
        public string ModelID = "";
        public string Model = "";
        public string ID = "";                      // detail ID, the key of the capacity tables
        public bool IsAvailable;

        public string SeriesID = "";
        public string Series = "";                  // translated series name
        public string Refrigerant = "";
        public bool isT3;
        public bool isWater;
        public bool is3Pipe;
        public List<string> BranchPipeSeriesIDs = new List<string>();
        public List<string> RefPipeSeriesIDs = new List<string>();
        public string ComCable = "";                // series ID of the communication cable
        public string ComCableString = "";          // terminals drawn on that cable, e.g. "P,Q,E"
        public string SubUnitsComCable = "";        // text drawn on the cable between modules
        public string WiredCtrlCableSeriesID = "";
        public string CentralCtrlCableSeriesID = "";

        public string PowerType = "";               // "phase,voltage range,Hz"
        public string PowerVoltage = "";
        public List<string> PowerHz = new List<string>();
        public string PowerConnection = "";         // terminals, e.g. "L1,L2,L3,N,GND"
        public double PowerCableDia;
        public double PowerCableMaxLength;
        public double MCA;
        public double MFA;

        public double CapacityHP;
        public double StdCoolingCapacity;
        public double StdHeatingCapacity;
        public int MinIDUsLinked;
        public int MaxIDUsLinked;
        public bool AHUavailable;
        public string PictureFile = "";
        public string Size = "";                    // "width*depth*height" in mm
        private double weight;
        private double refCharged;

        public string GasLiquidPipe = "";           // main pipe, "gas x liquid" in mm
        public string LargerGasLiquidPipe = "";     // main pipe beyond CriticalPipeLength
        public double CriticalPipeLength;
        public double OilDia;

        // Piping limits in m.
        public double MaxToFirstBranch;
        public double FirstToFarthest;
        public double MaxTotal;
        public double ODUtoFarthest;
        public double MaxLengthToFarthestSubunit;
        public double DropODUdiffIDU;               // outdoor unit above the indoor units
        public double DropIDUdiffODU;               // outdoor unit below the indoor units
        public double DropIDUs;                     // between indoor units

        public List<string> SubUnitsIDs = new List<string>();

        public OutdoorUnitData() { }

        /// <summary>
        /// Loads one model. Returns false when the database is missing, or the model, its detail
        /// row or its series row is not there. The whole tables are read and searched here, so no
        /// value is pasted into the SQL text.
        /// </summary>
        public bool GetData(string modelid, MySQLiteDbHelper db, SubUnitsData subUnits)
        {
            ModelID = (modelid ?? "").Trim();
            if (db == null || ModelID.Length == 0)
                return false;

            DataRow model = FindRow(db, "ODUmodelPower", "ODUmodelID", ModelID);
            if (model == null)
                return false;
            ID = ExtractFromDataRow.GetString(model, "OutdDataID", "");
            DataRow detail = FindRow(db, "OutdDetailData", "OutdDataID", ID);
            if (detail == null)
                return false;
            SeriesID = ExtractFromDataRow.GetString(model, "ODUseriesID", "");
            DataRow series = FindRow(db, "ODUseriesData", "ODUseriesID", SeriesID);
            if (series == null)
                return false;

            try
            {
                Model = ExtractFromDataRow.GetString(model, "Model", "");
                PowerType = ExtractFromDataRow.GetString(model, "PowerType", "");
                PowerVoltage = ExtractFromDataRow.GetString(model, "PowerVoltage", "");
                PowerHz = ExtractFromDataRow.GetListString(model, "PowerHz", '|');
                PowerConnection = ExtractFromDataRow.GetString(model, "PowerConnection", "");
                PowerCableDia = ExtractFromDataRow.GetDouble(model, "PowerCableDia", 0);
                PowerCableMaxLength = ExtractFromDataRow.GetDouble(model, "PowerCableMaxLength", 0);
                MCA = ExtractFromDataRow.GetDouble(model, "MCA", 0);
                MFA = ExtractFromDataRow.GetDouble(model, "MFA", 0);
                // A switched-off series takes its units with it, so no unit points at a series
                // that ODUseriesDataSet does not hold.
                IsAvailable = ExtractFromDataRow.GetBoolean(model, "Available", true)
                    && ExtractFromDataRow.GetBoolean(series, "Available", true);

                CapacityHP = ExtractFromDataRow.GetDouble(detail, "CapacityHP", 0);
                StdCoolingCapacity = ExtractFromDataRow.GetDouble(detail, "StdCoolingCapacity", 0);
                StdHeatingCapacity = ExtractFromDataRow.GetDouble(detail, "StdHeatingCapacity", 0);
                MinIDUsLinked = ExtractFromDataRow.GetInt(detail, "MinIDUsLinked", 1);
                MaxIDUsLinked = ExtractFromDataRow.GetInt(detail, "MaxIDUsLinked", 0);
                AHUavailable = ExtractFromDataRow.GetBoolean(detail, "AHUavailable", false);
                PictureFile = ExtractFromDataRow.GetString(detail, "PictureFile", "");
                Size = ExtractFromDataRow.GetString(detail, "Size", "");
                weight = ExtractFromDataRow.GetDouble(detail, "Weight", 0);
                refCharged = ExtractFromDataRow.GetDouble(detail, "RefCharged", 0);
                GasLiquidPipe = ExtractFromDataRow.GetString(detail, "GasLiquidPipe", "");
                LargerGasLiquidPipe = ExtractFromDataRow.GetString(detail, "LargerGasLiquidPipe", "");
                // Without a larger size the main pipe stays the same at any length.
                if (LargerGasLiquidPipe.Length == 0)
                    LargerGasLiquidPipe = GasLiquidPipe;
                CriticalPipeLength = ExtractFromDataRow.GetDouble(detail, "CriticalPipeLength", 0);
                OilDia = ExtractFromDataRow.GetDouble(detail, "OilDia", 0);
                MaxToFirstBranch = ExtractFromDataRow.GetDouble(detail, "MaxToFirstBranch", 0);
                FirstToFarthest = ExtractFromDataRow.GetDouble(detail, "FirstToFarthest", 0);
                MaxTotal = ExtractFromDataRow.GetDouble(detail, "MaxTotal", 0);
                ODUtoFarthest = ExtractFromDataRow.GetDouble(detail, "ODUtoFarthest", 0);
                MaxLengthToFarthestSubunit = ExtractFromDataRow.GetDouble(detail, "MaxLengthToFarthestSubunit", 0);
                DropODUdiffIDU = ExtractFromDataRow.GetDouble(detail, "DropODUdiffIDU", 0);
                DropIDUdiffODU = ExtractFromDataRow.GetDouble(detail, "DropIDUdiffODU", 0);
                DropIDUs = ExtractFromDataRow.GetDouble(detail, "DropIDUs", 0);

                Series = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(series, "ODUSeriesName", ""));
                Refrigerant = ExtractFromDataRow.GetString(series, "Refrigerant", "");
                isT3 = ExtractFromDataRow.GetBoolean(series, "isT3", false);
                isWater = ExtractFromDataRow.GetBoolean(series, "isWater", false);
                is3Pipe = ExtractFromDataRow.GetBoolean(series, "is3Pipe", false);
                BranchPipeSeriesIDs = TrimmedList(ExtractFromDataRow.GetListString(series, "BranchPipeSeriesID", ','));
                RefPipeSeriesIDs = TrimmedList(ExtractFromDataRow.GetListString(series, "RefPipeSeriesID", ','));
                // The raw cable series ID: the wiring looks the cable up with it.
                ComCable = ExtractFromDataRow.GetString(series, "ComCable", "");
                ComCableString = ExtractFromDataRow.GetString(series, "ComCableStr", "");
                SubUnitsComCable = ExtractFromDataRow.GetString(series, "SubUnitsComCable", "");
                WiredCtrlCableSeriesID = ExtractFromDataRow.GetString(series, "WiredCtrlCableSeriesID", "");
                CentralCtrlCableSeriesID = ExtractFromDataRow.GetString(series, "CentralCtrlCableSeriesID", "");
            }
            catch
            {
                return false;
            }

            SubUnitsIDs = (subUnits == null) ? new List<string>() : subUnits.GetSubUnitsIDs(ModelID);
            return true;
        }

        // The row of the table whose key column holds the key, or null. The table is read whole
        // because the database helper takes SQL text only and no parameters.
        private static DataRow FindRow(MySQLiteDbHelper db, string table, string keyColumn, string key)
        {
            DataSet ds = db.QuerySQL("select * from [" + table + "]");
            if (ds == null || ds.Tables.Count == 0)
                return null;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                object o = r[keyColumn];
                if (o != DBNull.Value && o.ToString().Trim() == key)
                    return r;
            }
            return null;
        }

        private static List<string> TrimmedList(List<string> src)
        {
            List<string> ret = new List<string>();
            foreach (string s in src)
            {
                if (s.Trim().Length > 0)
                    ret.Add(s.Trim());
            }
            return ret;
        }

        /// <summary>
        /// Puts this model together from other modules, as a project's system chose them. The
        /// entry is shared, so the lookups after this see that combination.
        /// </summary>
        public void Setcombination(List<string> subUnitsIDs)
        {
            if (subUnitsIDs == null)
                return;
            SubUnitsIDs = new List<string>(subUnitsIDs);
        }

        /// <summary>
        /// Weight in kg; a combination weighs what its modules weigh together.
        /// </summary>
        public double Weight
        {
            get { return SumOverModules(weight, delegate (OutdoorUnitData m) { return m.weight; }); }
        }

        /// <summary>
        /// Factory refrigerant charge in kg, summed over the modules of a combination.
        /// </summary>
        public double RefCharged
        {
            get { return SumOverModules(refCharged, delegate (OutdoorUnitData m) { return m.refCharged; }); }
        }

        // For a combination of several modules, the sum of the modules' own values; a single unit,
        // or a combination with a module missing from the catalogue, gives the model's own value.
        private double SumOverModules(double own, Func<OutdoorUnitData, double> value)
        {
            if (SubUnitsIDs.Count <= 1 || MyAppConfig.deviceDataManager == null)
                return own;
            double sum = 0;
            foreach (string id in SubUnitsIDs)
            {
                OutdoorUnitData m = MyAppConfig.deviceDataManager.OutdoorUnits[id];
                if (m == null)
                    return own;
                sum += value(m);
            }
            return sum;
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
