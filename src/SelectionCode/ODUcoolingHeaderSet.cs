using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Axes of the outdoor-unit cooling capacity table, one row per outdoor series
    /// ([OutdCoolingCapacityHeader], keyed by OutdSeriesID); the cooling twin of
    /// ODUheatingHeaderSet. An empty table fails the load, as the heating one does.
    /// </summary>
    public class ODUcoolingHeaderSet : AbsSetData
    {
        public ODUcoolingHeaderSet() : base() { }

        public ODUcoolingHeaderData this[string seriesID]
        {
            get { return seriesID == null ? null : (ODUcoolingHeaderData)mylist[seriesID]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [OutdCoolingCapacityHeader]");
            if (ds == null || ds.Tables[0].Rows.Count == 0) { return false; }
            ODUcoolingHeaderData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new ODUcoolingHeaderData(ds.Tables[0].Rows[i]);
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

    public class ODUcoolingHeaderData
    {
        public string SeriesID;
        public List<double> Combinations;       // capacity ratios (%) in the order of the table's blocks
        public List<double> OutdoorDBsInlet;    // rows of a block, ascending (inlet water temperature for water units)
        public List<double> IndoorWBs;          // value columns 1..N, ascending

        public ODUcoolingHeaderData(DataRow r)
        {
            SeriesID = ExtractFromDataRow.GetString(r, "OutdSeriesID", "");
            Combinations = ExtractFromDataRow.GetListDouble(r, "Combinations", ',');
            OutdoorDBsInlet = ExtractFromDataRow.GetListDouble(r, "OutdoorDBsInlet", ',');
            IndoorWBs = ExtractFromDataRow.GetListDouble(r, "IndoorWBs", ',');
        }
    }
}
