using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Capacity ratio by equivalent pipe length and height drop together. Column 0 HeightDrop (m) is
    /// the vertical axis, one row per drop in ascending order; columns 1..18 are the ratios at
    /// 10..180 m, the length axis of CoolingPipeLengthData. An empty table loads and means no
    /// correction.
    /// </summary>
    public abstract class LengthDropAdjustData
    {
        private DataSet ds = null;
        private MySQLiteDbHelper database;
        private List<double> drops = new List<double>();
        private List<double> PipesLength = new List<double> { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180 };
        private string tableName;

        protected LengthDropAdjustData(string table)
        {
            tableName = table;
        }

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            if (database == null) { return false; }
            ds = database.QuerySQL("select * from [" + tableName + "] order by HeightDrop asc");
            if (ds == null || ds.Tables.Count == 0) { return false; }

            drops.Clear();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                drops.Add(ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[i], "HeightDrop", 0));
            }
            return true;
        }

        /// <summary>
        /// Ratio at the given length and drop, interpolated on both axes; 0 beyond 180 m (as the
        /// pipe-length tables answer), 1 when the table is empty.
        /// </summary>
        public double GetCapacityRatio(double pipeLength, double drop)
        {
            if (ds == null || drops.Count == 0)
                return 1;
            if (pipeLength > 180)
                return 0;
            return ExtractDataFromTable.GetData(ds, 0, PipesLength, drops, pipeLength, drop);
        }
    }

    /// <summary>
    /// Cooling: table [CoolingLengthDropAdjust].
    /// </summary>
    public class CoolingLengthDropAdjustData : LengthDropAdjustData
    {
        public CoolingLengthDropAdjustData() : base("CoolingLengthDropAdjust") { }
    }

    /// <summary>
    /// Heating: table [HeatingLengthDropAdjust].
    /// </summary>
    public class HeatingLengthDropAdjustData : LengthDropAdjustData
    {
        public HeatingLengthDropAdjustData() : base("HeatingLengthDropAdjust") { }
    }
}
