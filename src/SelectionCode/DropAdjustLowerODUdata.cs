using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Capacity ratio by height drop when the outdoor unit sits below the indoor units: table
    /// [DropAdjustLowerODU], column 0 HeightDrop (m, one row per axis point), column 1 Ratio, read
    /// the way HeatingDefrostData reads [DefrostTab]. An empty table loads and means no
    /// correction.
    /// </summary>
    public class DropAdjustLowerODUdata
    {
        private DataSet ds = null;
        private MySQLiteDbHelper database;
        private List<double> drops = new List<double>();

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            if (database == null) { return false; }
            // Rows in ascending HeightDrop so that the axis built from them ascends.
            ds = database.QuerySQL("select * from [DropAdjustLowerODU] order by HeightDrop asc");
            if (ds == null || ds.Tables.Count == 0) { return false; }

            drops.Clear();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                drops.Add(ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[i], "HeightDrop", 0));
            }
            return true;
        }

        /// <summary>
        /// Ratio at the given drop, interpolated between rows and held at the first or last row
        /// outside them; 1 when the table is empty.
        /// </summary>
        public double GetCapacityRatio(double drop)
        {
            if (ds == null || drops.Count == 0)
                return 1;
            return ExtractDataFromTable.GetData(ds, 0, new List<double> { 0 }, drops, 0, drop);
        }
    }
}
