/*
 * Loads the IndPowerCable table into the inherited list, keyed by series ID plus cable diameter,
 * then picks a cable for a required current. GetData must run first; GetSuitableCable scans the
 * list by position for the cable of a series whose rated current exceeds the demand by the least.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MyCommonTools;
namespace SelectionCode
{
    /// <summary>
    /// 内机电源线表
    /// </summary>
    public class IndPowerCableSet : AbsSetData
    {
        public IndPowerCableSet() : base() { }
        /// <summary>
        /// 读数据集
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            // Clearing after the base call keeps rows from an earlier load out of the list.
            mylist.Clear();
            DataSet ids = ak.QuerySQL("select * from [IndPowerCable]");
            // A missing result or empty table counts as failure and leaves the list empty.
            if (ids == null || ids.Tables[0].Rows.Count == 0) { return false; }
            IndPowerCableData d;
            for (int i = 0; i < ids.Tables[0].Rows.Count; i++)
            {
                // A row that fails to convert stops the load with false, keeping the rows already
                // added.
                try
                {
                    d = new IndPowerCableData(ids.Tables[0].Rows[i]);
                    mylist.Add(d.SeriesID + d.ToString(), d);
                }
                catch { return false; }
            }
            ids.Dispose();
            return true;
        }
        /// <summary>
        /// 得到合适的电线
        /// </summary>
        /// <param name="seriesID"></param>
        /// <param name="current"></param>
        /// <returns></returns>
        public IndPowerCableData GetSuitableCable(string seriesID, double current)
        {
            IndPowerCableData d = null;
            // m holds the smallest margin so far, and its large start value lets the first fitting
            // cable win.
            double m = 99999999;
            int i, index = -1;
            for (i = 0; i < mylist.Count; i++)
            {
                d = (IndPowerCableData)mylist[i];
                // Equal margins are skipped, so on a tie the earliest cable stays: for current 10
                // and ratings 16, 13 and 20, margins 6, 3 and 10 select the 13 cable.
                if (d.SeriesID != seriesID || d.MaxCurrent < current || m <= (d.MaxCurrent - current)) { continue; }
                m = d.MaxCurrent - current;
                index = i;
            }
            // index stays -1 when no cable of the series carries the current.
            if (index < 0 || index >= mylist.Count) { return null; }
            return (IndPowerCableData)mylist[index];
        }
    }
    /// <summary>
    /// 电线数据
    /// </summary>
    public class IndPowerCableData
    {
        public double MaxCurrent;
        public double CableDia;
        public double MaxLength;
        public double Breaker;
        public string SeriesID;
        public IndPowerCableData(DataRow r)
        {
            MaxCurrent = ExtractFromDataRow.GetDouble(r, "MaxCurrent");
            CableDia = ExtractFromDataRow.GetDouble(r, "CableDia");
            MaxLength = ExtractFromDataRow.GetDouble(r, "MaxLength");
            Breaker = ExtractFromDataRow.GetDouble(r, "Breaker");
            SeriesID = ExtractFromDataRow.GetString(r, "IndPowerCableSeries");
        }
        public override string ToString()
        {
            return CableDia.ToString();
        }
    }
}
