using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Wired-controller cables (table WiredCtrlCable), one row per cable model of a series.
    /// </summary>
    public class WiredCableSet : CableSet<WiredCableData>
    {
        public WiredCableSet() : base("WiredCtrlCable", r => new WiredCableData(r)) { }
    }

    /// <summary>
    /// A table of control cables, one row per cable model of a series. The drawings read the
    /// result's model without a null check, so an empty table fails the load, as the
    /// communication cables do.
    /// </summary>
    public class CableSet<T> : AbsSetData where T : WiredCableData
    {
        private string table;
        private Func<DataRow, T> newData;

        protected CableSet(string table, Func<DataRow, T> newData) : base()
        {
            this.table = table;
            this.newData = newData;
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [" + table + "] order by MaxLength asc");
            if (ds == null || ds.Tables[0].Rows.Count == 0) { return false; }
            T data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = newData(ds.Tables[0].Rows[i]);
                    // Same key as the communication cables: series + translated model.
                    mylist.Add(data.SeriesID + data.ToString(), data);
                }
                catch
                {
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }

        /// <summary>
        /// The cable of the series with the shortest MaxLength that still covers length (a
        /// negative length, i.e. none entered yet, counts as 0). When no cable is long enough the
        /// longest one of the series is returned, so the caller can show its limit; null only
        /// when the series has no cable.
        /// </summary>
        public T GetSuitableCable(string seriesID, double length)
        {
            if (length < 0) length = 0;
            T best = null;
            T longest = null;
            T d;
            for (int i = 0; i < mylist.Count; i++)
            {
                d = (T)mylist[i];
                if (d.SeriesID != seriesID) continue;
                if (longest == null || d.MaxLength > longest.MaxLength) longest = d;
                if (d.MaxLength >= length && (best == null || d.MaxLength < best.MaxLength)) best = d;
            }
            return best ?? longest;
        }
    }

    public class WiredCableData
    {
        public string SeriesID;
        public string CableID;          // the stored language key
        public string CableModel;       // its translated text
        public double MaxLength;

        public WiredCableData(DataRow r)
        {
            SeriesID = ExtractFromDataRow.GetString(r, "CableSeriesID", "");
            CableID = ExtractFromDataRow.GetString(r, "CableModel", "");
            CableModel = MyAppConfig.LanguagesManager.GetLanguageString(CableID);
            MaxLength = ExtractFromDataRow.GetDouble(r, "MaxLength", 0);
        }

        public override string ToString()
        {
            return CableModel;
        }
    }
}
