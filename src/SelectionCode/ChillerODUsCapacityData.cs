using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Chiller capacity matrix. Column 0 (Model) holds the chiller model on every row of its
    /// block; the block has one sub-block per entry of the series header's Combinations, in that
    /// order, each with one row per LeavingTemps entry; value columns 1..N follow the header's
    /// environment temperatures. An empty table loads; units without a block keep their rated
    /// capacity.
    /// </summary>
    public abstract class ChillerODUsCapacityData
    {
        private DataSet ds = null;
        private MySQLiteDbHelper database = null;
        private string tableName;

        protected ChillerODUsCapacityData(string table)
        {
            tableName = table;
        }

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            if (database == null) { return false; }
            ds = database.QuerySQL("select * from [" + tableName + "]");
            if (ds == null || ds.Tables.Count == 0) { return false; }
            return true;
        }

        /// <summary>
        /// Capacity of the model at the load ratio (%), leaving water and environment
        /// temperatures, interpolated on all three axes and held at the table edges.
        /// </summary>
        protected double Lookup(string model, double combination, double leavingTemp, double envirTemp,
                                List<int> combinations, List<double> leavingTemps, List<double> envirTemps, double rated)
        {
            if (ds == null || combinations.Count == 0 || leavingTemps.Count == 0 || envirTemps.Count == 0)
                return rated;
            int start = CapacityTableHelper.FindBlock(ds.Tables[0], "Model", model);
            if (start < 0)
                return rated;

            List<double> combs = combinations.ConvertAll(c => (double)c);
            double lo, hi;
            CapacityTableHelper.Bracket(combs, combination, out lo, out hi);
            int rows = leavingTemps.Count;
            int rowLo = start + rows * combs.IndexOf(lo);
            int rowHi = start + rows * combs.IndexOf(hi);
            if (Math.Max(rowLo, rowHi) + rows > ds.Tables[0].Rows.Count)
                return rated;

            double qLo = ExtractDataFromTable.GetData(ds, rowLo, envirTemps, leavingTemps, envirTemp, leavingTemp);
            double qHi = ExtractDataFromTable.GetData(ds, rowHi, envirTemps, leavingTemps, envirTemp, leavingTemp);
            double q = CapacityTableHelper.Between(combination, lo, qLo, hi, qHi);
            return (int)(q * 1000 + 0.5) / 1000.0;
        }
    }

    /// <summary>
    /// Chiller cooling capacity, table [ChillerCoolingCapacity], axes from
    /// ChillerODUsCoolingCapacityHeaders.
    /// </summary>
    public class ChillerODUsCoolingCapacityData : ChillerODUsCapacityData
    {
        public ChillerODUsCoolingCapacityData() : base("ChillerCoolingCapacity") { }

        /// <summary>
        /// 0 for an unknown model; the rated cooling capacity when its series has no header or
        /// the model no block.
        /// </summary>
        public double GetCapacity(string model, double combination, double leavingTemp, double envirTemp)
        {
            ChillerOutdoorData unit = MyAppConfig.deviceDataManager.ChillerOutdoorUnits[model];
            if (unit == null)
                return 0;
            ChillerODUsCoolingCapacityHeaderData header = MyAppConfig.deviceDataManager.ChillerODUsCoolingCapacityHeaders[unit.SeriesID];
            if (header == null)
                return unit.CoolingCapacity;
            return Lookup(model, combination, leavingTemp, envirTemp,
                          header.Combinations, header.LeavingTemps, header.EnviromentTemp, unit.CoolingCapacity);
        }
    }

    /// <summary>
    /// Chiller heating capacity, table [ChillerHeatingCapacity], axes from
    /// ChillerODUsHeatingCapacityHeaders.
    /// </summary>
    public class ChillerODUsHeatingCapacityData : ChillerODUsCapacityData
    {
        public ChillerODUsHeatingCapacityData() : base("ChillerHeatingCapacity") { }

        public double GetCapacity(string model, double combination, double leavingTemp, double envirTemp)
        {
            ChillerOutdoorData unit = MyAppConfig.deviceDataManager.ChillerOutdoorUnits[model];
            if (unit == null)
                return 0;
            ChillerODUsHeatingCapacityHeaderData header = MyAppConfig.deviceDataManager.ChillerODUsHeatingCapacityHeaders[unit.SeriesID];
            if (header == null)
                return unit.HeatingCapacity;
            return Lookup(model, combination, leavingTemp, envirTemp,
                          header.Combinations, header.LeavingTemps, header.EnviromentTemp, unit.HeatingCapacity);
        }
    }
}
