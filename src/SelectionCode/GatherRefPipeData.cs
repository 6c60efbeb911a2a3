/*
 * Holds refrigerant pipe diameter sets for gather pipes, per series. GatherRefPipeDataSet loads
 * every row of GatherRefPipeDiaTab, keyed by series ID plus the diameter string.
 * GetSuitSuitableRefPipe picks, within one series, the entry whose MaxCapacity is the smallest
 * value still at or above the requested capacity.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    public class GatherRefPipeDataSet:AbsSetData
    {
        public GatherRefPipeDataSet()
        {
            
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);

            mylist.Clear();


            DataSet ds = ak.QuerySQL("select * from [GatherRefPipeDiaTab]");
            if (ds == null)
                return false;

            GatherRefPipeData currData;
            for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
            {
                // An exception while reading or adding a row returns false, and the rows added so
                // far are kept.
                try
                {
                    currData = new GatherRefPipeData(ds.Tables[0].Rows[i]);
                    // Keys join SeriesID and ToString with nothing between them, so series S1 with
                    // diameters 15.88, 0 and 9.52 gives S115.88x9.52.
                    mylist.Add(currData.SeriesID + currData.ToString(), currData);
                }
                catch
                {
                    return false;
                }
            }

            ds.Dispose();
            return true;
        }

        public GatherRefPipeData GetSuitSuitableRefPipe(string seriesID, double capacity)
        {
            // An entry replaces the current best only when its gap is strictly smaller, so among
            // equal gaps the first one by list position wins.
            double mincapa = 99999999.0;
            int pos = -1;

            //the most close,but be > capacity
            for (int i = 0; i < mylist.Count; ++i)
            {
                GatherRefPipeData curr = (GatherRefPipeData)mylist[i];

                if (curr.SeriesID != seriesID)
                    continue; //not belongs to this series

                // Entries below the capacity are skipped, while an exact match leaves a gap of 0.
                // For a need of 25 with capacities 20, 28 and 40, 20 is skipped, 28 leaves 3 and
                // 40 leaves 15, so 28 is chosen.
                if (curr.MaxCapacity < capacity)
                    continue; //keep away from the limited
                
                if (mincapa > (curr.MaxCapacity - capacity))
                {
                    mincapa = (curr.MaxCapacity - capacity);
                    pos = i;
                }
            }

            // pos stays -1 when no entry of the series covers the capacity.
            // When nothing matches, null is returned.
            if (pos < 0 || pos >= mylist.Count)
                return null;

            GatherRefPipeData best = (GatherRefPipeData)mylist[pos];

            return best;
        }
    }

    public class GatherRefPipeData
    {
        public double LowGasDia;
        public double HighGasDia;
        public double LiquidDia;
        public double MaxCapacity;
        public string SeriesID;

        /// <summary>
        /// Missing columns read as 0 or an empty string.
        /// </summary>
        public GatherRefPipeData(DataRow r)
        {
            LowGasDia = ExtractFromDataRow.GetDouble(r, "LowGas", 0.0);
            HighGasDia = ExtractFromDataRow.GetDouble(r, "HighGas", 0.0);
            LiquidDia = ExtractFromDataRow.GetDouble(r, "LiquidDia", 0.0);
            MaxCapacity = ExtractFromDataRow.GetDouble(r, "MaxCapacity", 0.0);
            SeriesID = ExtractFromDataRow.GetString(r, "RefPipeSeriesID","");
        }

        public static readonly string Separator = "x";
        public override string ToString()
        {
            // The high-gas diameter appears only when it is above 0, giving 15.88x12.7x9.52 with
            // it and 15.88x9.52 without.
            string str = LowGasDia.ToString() + Separator;
            if (HighGasDia > 0) str += HighGasDia.ToString() + Separator;
            str += LiquidDia.ToString();
            return str;
        }
    }
}
