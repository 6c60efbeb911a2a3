/*
 * Loads heating lookup tables through a SQLite helper and answers ratio queries against them.
 * HeatingDefrostData reads every row of DefrostTab. It keeps the DataSet and an OutdoorWB list in
 * row order, and hands both to ExtractDataFromTable when asked for a ratio. HeatingAirfolwData
 * reads HeatingAirflow and locates a row by outdoor series ID. In both classes GetData has to
 * succeed before GetCapacityRatio, which returns 0 while no DataSet is held.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Windows.Forms;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// 热泵机组数据
    /// </summary>
    public class HeatingDefrostData
    {
        private DataSet ds = null;			//数据表

        private MySQLiteDbHelper database;
        /// <summary>
        /// One OutdoorWB value per DefrostTab row, in the same order as the rows, passed as the
        /// lookup axis in GetCapacityRatio.
        /// </summary>
        private List<double> temp;			//辅助数据

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            string sql = "select * from [DefrostTab]";

            ds = database.QuerySQL(sql);
            // False when the query gives no table or no rows; the OutdoorWB list is then not
            // rebuilt.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            temp = new List<double>();

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                temp.Add(ExtractFromDataset.GetDouble(ds, i, "OutdoorWB", 0));
            }

            return true;
        }

        public double GetCapacityRatio(double OutdoorWB)
        {
            if (ds == null)
            {
                return 0;
            }

            List<double> face = new List<double> { 0 };

            // Passes a single face value, 0, together with the per-row OutdoorWB list; the lookup
            // itself is done by ExtractDataFromTable.
            return ExtractDataFromTable.GetData(ds, 0, face, temp, 0, OutdoorWB);
        }
    }

    /// <summary>
    /// 热泵机组数据
    /// </summary>
    public class HeatingAirfolwData
    {
        private DataSet ds = null;			//数据表

        private MySQLiteDbHelper database;
        private List<double> Percents = new List<double> { 80, 85, 90, 95, 100, 105, 110, 115, 120 };		//辅助数据

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            string sql = "select * from [HeatingAirflow]";

            ds = database.QuerySQL(sql);
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        public double GetCapacityRatio(string seriesID, double percent)
        {
            // Percentages above 120 give 0 without searching the table.
            if (ds == null || percent > 120.0)
            {
                return 0;
            }

            // Linear scan for the first row whose OutdSeriesID equals seriesID; j reaching the row
            // count means there was no match, which gives 0.
            int j = 0;
            for (j = 0; j < ds.Tables[0].Rows.Count; j++)
            {
                if (ExtractFromDataRow.GetString(ds.Tables[0].Rows[j], "OutdSeriesID", "") == seriesID)
                {
                    break;
                }
            }

            if (j >= ds.Tables[0].Rows.Count)
            {
                return 0;
            }

            List<double> face = new List<double> { 0 };

            return 1;
        }
    }
}
