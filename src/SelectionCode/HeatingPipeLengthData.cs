using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Heating capacity ratio by equivalent pipe length, the heating twin of
    /// CoolingPipeLengthData: table [HeatingPipeLength], column 0 OutdModelID holds the same row
    /// keys ("T1-10HP", "T3-..", "MX7-..", "MX7T3-..", "Plus-..", "SII-..", "..-S-<HP>HP",
    /// "ODU-S-All"), columns 1..18 the ratios at 10..180 m.
    /// </summary>
    public class HeatingPipeLengthData
    {
        DataSet ds = null;
        MySQLiteDbHelper database = null;
        List<double> PipesLength = new List<double> { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180 };

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            if (database == null) { return false; }
            ds = database.QuerySQL("select * from [HeatingPipeLength]");
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ratio for the unit at the given length, interpolated between the 10 m steps; 0 beyond
        /// 180 m or when the unit's row is missing, as for cooling.
        /// </summary>
        public double GetCapacityRatio(string modelID, double pipeLength)
        {
            if (ds == null || pipeLength > 180)
                return 0;

            // Same row key as CoolingPipeLengthData: the more specific series names are tested
            // first.
            string category;
            if (modelID.Contains("ODU-S-"))
                category = "ODU-S-All";
            else if (modelID.Contains("MRVSII-"))
                category = "SII-";
            else if (modelID.Contains("T3MX7"))
                category = "MX7T3-";
            else if (modelID.Contains("MRVIIIPlus"))
                category = "Plus-";
            else if (modelID.Contains("MX7"))
                category = "MX7-";
            else if (modelID.Contains("T3"))
                category = "T3-";
            else
                category = "T1-";

            if (modelID.Contains("MRVIIIS") && modelID.Contains("NMSETA"))
                category += "S-";

            if (!modelID.Contains("ODU-S-"))
            {
                OutdoorUnitData unit = MyAppConfig.deviceDataManager.OutdoorUnits[modelID];
                if (unit == null)
                    return 0;
                category += unit.CapacityHP.ToString() + "HP";
            }

            int row = CapacityTableHelper.FindBlock(ds.Tables[0], "OutdModelID", category);
            if (row < 0)
                return 0;

            // One row: the vertical axis is the single value 0.
            return ExtractDataFromTable.GetData(ds, row, PipesLength, new List<double> { 0 }, pipeLength, 0);
        }
    }
}
