using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Central-control (LAN) cables (table CentralCtrlCable), one row per cable model of a series.
    /// The drawings read the result's model without a null check, so an empty table fails the
    /// load, as the communication cables do.
    /// </summary>
    public class CentralCtrlCableSet : AbsSetData
    {
        public CentralCtrlCableSet() : base() { }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [CentralCtrlCable] order by MaxLength asc");
            if (ds == null || ds.Tables[0].Rows.Count == 0) { return false; }
            CentralCtrlCableData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new CentralCtrlCableData(ds.Tables[0].Rows[i]);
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
        public CentralCtrlCableData GetSuitableCable(string seriesID, double length)
        {
            if (length < 0) length = 0;
            CentralCtrlCableData best = null;
            CentralCtrlCableData longest = null;
            CentralCtrlCableData d;
            for (int i = 0; i < mylist.Count; i++)
            {
                d = (CentralCtrlCableData)mylist[i];
                if (d.SeriesID != seriesID) continue;
                if (longest == null || d.MaxLength > longest.MaxLength) longest = d;
                if (d.MaxLength >= length && (best == null || d.MaxLength < best.MaxLength)) best = d;
            }
            return best ?? longest;
        }
    }

    public class CentralCtrlCableData
    {
        public string SeriesID;
        public string CableID;          // the stored language key
        public string CableModel;       // its translated text
        public double MaxLength;

        public CentralCtrlCableData(DataRow r)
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
