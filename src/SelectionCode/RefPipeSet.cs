using System;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Refrigerant pipe sizes per pipe series and the largest capacity each size carries, keyed
    /// by series ID plus the size text. The outdoor series name their pipe series in
    /// RefPipeSeriesID.
    /// </summary>
    public class RefPipeSet : AbsSetData
    {
        public RefPipeSet() : base() { }

        /// <summary>
        /// Rows are loaded by ascending capacity. An empty table still loads; a row that fails to
        /// convert or repeats a size of its series ends the load with false.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [RefPipeDiaTab] order by MaxCapacity asc");
            if (ds == null || ds.Tables.Count == 0)
                return false;

            RefPipeData d;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    d = new RefPipeData(ds.Tables[0].Rows[i]);
                    mylist.Add(d.SeriesID + d.ToString(), d);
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
        /// The size of the series with the smallest MaxCapacity not below capacity. A capacity
        /// above every size gets the series' largest; null only when the series has no sizes.
        /// </summary>
        public RefPipeData GetSuitSuitableRefPipe(string seriesID, double capacity)
        {
            RefPipeData best = null, largest = null;
            RefPipeData d;
            for (int i = 0; i < mylist.Count; i++)
            {
                d = (RefPipeData)mylist[i];
                if (d.SeriesID != seriesID)
                    continue;
                if (largest == null || d.MaxCapacity > largest.MaxCapacity)
                    largest = d;
                if (d.MaxCapacity >= capacity && (best == null || d.MaxCapacity < best.MaxCapacity))
                    best = d;
            }
            return best ?? largest;
        }
    }

    public class RefPipeData
    {
        public string SeriesID;
        public double GasDia;
        public double HighGasDia;       // discharge gas pipe of three-pipe systems, else 0
        public double LiquidDia;
        public double MaxCapacity;

        public static readonly string Separator = "x";

        public RefPipeData(DataRow r)
        {
            SeriesID = ExtractFromDataRow.GetString(r, "RefPipeSeriesID", "");
            GasDia = ExtractFromDataRow.GetDouble(r, "GasDia", 0);
            HighGasDia = ExtractFromDataRow.GetDouble(r, "HighGasDia", 0);
            LiquidDia = ExtractFromDataRow.GetDouble(r, "LiquidDia", 0);
            MaxCapacity = ExtractFromDataRow.GetDouble(r, "MaxCapacity", 0);
        }

        /// <summary>
        /// "gas x liquid", or "gas x high gas x liquid" for three pipes, e.g. "15.88x9.52"; the
        /// form UnitProcess.ToCurrentDia reads.
        /// </summary>
        public override string ToString()
        {
            string s = GasDia.ToString() + Separator;
            if (HighGasDia > 0)
                s += HighGasDia.ToString() + Separator;
            return s + LiquidDia.ToString();
        }
    }
}
