using System;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Outdoor-unit cooling capacity table [OutdCoolingCapacity], the cooling twin of
    /// ODUheatingCapacityData. Column 0 (OutdDataID) holds the unit's ID on every row of its
    /// block. A block has one sub-block per entry of the series header's Combinations, in that
    /// order, each with one row per OutdoorDBsInlet; value columns 1..N follow IndoorWBs.
    /// </summary>
    public class ODUcoolingCapacityData
    {
        DataSet ds = null;
        MySQLiteDbHelper database = null;

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            if (database == null) { return false; }
            ds = database.QuerySQL("select * from [OutdCoolingCapacity]");
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cooling capacity of the outdoor unit at the given capacity ratio (%), outdoor DB (or
        /// inlet water) and indoor WB, interpolated on all three axes. A combined unit is the sum
        /// of its sub-units; a unit without a block falls back to its rated cooling capacity.
        /// </summary>
        public double GetCapacity(string ODUdataID, double combination, double outdoorDB, double indoorWB)
        {
            OutdoorUnitData unit = FindUnit(ODUdataID);
            if (unit == null) { return 0; }

            if (unit.SubUnitsIDs != null && unit.SubUnitsIDs.Count > 1)
            {
                double sumCapa = 0;
                for (int i = 0; i < unit.SubUnitsIDs.Count; i++)
                {
                    // A combination listing itself would never end.
                    if (unit.SubUnitsIDs[i] != ODUdataID)
                        sumCapa += GetCapacity(unit.SubUnitsIDs[i], combination, outdoorDB, indoorWB);
                }
                return sumCapa;
            }

            if (ds == null) { return unit.StdCoolingCapacity; }
            ODUcoolingHeaderData header = MyAppConfig.deviceDataManager.ODUcoolingHeader[unit.SeriesID];
            if (header == null || header.Combinations.Count == 0 || header.OutdoorDBsInlet.Count == 0 || header.IndoorWBs.Count == 0)
            {
                return unit.StdCoolingCapacity;
            }

            int start = CapacityTableHelper.FindBlock(ds.Tables[0], "OutdDataID", ODUdataID);
            if (start < 0) { return unit.StdCoolingCapacity; }

            double lo, hi;
            CapacityTableHelper.Bracket(header.Combinations, combination, out lo, out hi);
            int rows = header.OutdoorDBsInlet.Count;
            int rowLo = start + rows * header.Combinations.IndexOf(lo);
            int rowHi = start + rows * header.Combinations.IndexOf(hi);
            if (Math.Max(rowLo, rowHi) + rows > ds.Tables[0].Rows.Count) { return unit.StdCoolingCapacity; }

            double qLo = ExtractDataFromTable.GetData(ds, rowLo, header.IndoorWBs, header.OutdoorDBsInlet, indoorWB, outdoorDB);
            double qHi = ExtractDataFromTable.GetData(ds, rowHi, header.IndoorWBs, header.OutdoorDBsInlet, indoorWB, outdoorDB);
            double q = CapacityTableHelper.Between(combination, lo, qLo, hi, qHi);

            // Three decimals, as the heating table rounds.
            return (int)(q * 1000 + 0.5) / 1000.0;
        }

        // Sub-unit IDs are looked up like model IDs; a detail ID is accepted too.
        private OutdoorUnitData FindUnit(string id)
        {
            OutdoorUnitSet units = MyAppConfig.deviceDataManager.OutdoorUnits;
            OutdoorUnitData unit = units[id];
            if (unit == null)
            {
                unit = units.GetDataByDetailIDonly(id);
            }
            return unit;
        }
    }
}
