using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Axes of the outdoor-unit heating capacity table, one row per outdoor series
    /// ([OutdHeatingCapacityHeader], keyed by OutdSeriesID). Its Combinations also give the
    /// series' allowed indoor/outdoor capacity ratio, so an empty table fails the load.
    /// </summary>
    public class ODUheatingHeaderSet : AbsSetData
    {
        public ODUheatingHeaderSet() : base() { }

        public ODUheatingHeaderData this[string seriesID]
        {
            get { return seriesID == null ? null : (ODUheatingHeaderData)mylist[seriesID]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [OutdHeatingCapacityHeader]");
            if (ds == null || ds.Tables[0].Rows.Count == 0) { return false; }
            ODUheatingHeaderData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new ODUheatingHeaderData(ds.Tables[0].Rows[i]);
                    mylist.Add(data.SeriesID, data);
                }
                catch
                {
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }
    }

    public class ODUheatingHeaderData
    {
        public string SeriesID;
        // Capacity ratios (%) in the order of the table's blocks; the selection checks read the
        // first entry as the upper and the last as the lower limit, so they are stored largest
        // first, e.g. "130,120,...,50".
        public List<double> Combinations;
        public List<double> OutdoorWBsInlet;    // rows of a block, ascending (inlet water temperature for water units)
        public List<double> IndoorDBs;          // value columns 1..N, ascending

        public ODUheatingHeaderData(DataRow r)
        {
            SeriesID = ExtractFromDataRow.GetString(r, "OutdSeriesID", "");
            Combinations = ExtractFromDataRow.GetListDouble(r, "Combinations", ',');
            OutdoorWBsInlet = ExtractFromDataRow.GetListDouble(r, "OutdoorWBsInlet", ',');
            IndoorDBs = ExtractFromDataRow.GetListDouble(r, "IndoorDBs", ',');
        }
    }
}
