/*
 * Loads pipe diameter rows from the AHUvbPipeDiaTab table into the inherited mylist collection.
 * For a given AHUvbID and required capacity, it picks the row with the smallest MaxCapacity that
 * still covers the need. Each row becomes an AHUpipeDiaData read through ExtractFromDataRow, with
 * missing values defaulting to empty text or 0. GetData must run first, because the lookup only
 * scans what GetData loaded.
 */
using System;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    public class AHUpipeDiaDataSet : AbsSetData
    {
        public AHUpipeDiaDataSet()
        {

        }
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            this.mylist.Clear();
            DataSet temp_ds = ak.QuerySQL("select * from [AHUvbPipeDiaTab]");
            if (temp_ds == null)
            {
                return false;
            }
            AHUpipeDiaData myc;
            for (int i = 0; i < temp_ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    myc = new AHUpipeDiaData(temp_ds.Tables[0].Rows[i]);
                    // The key joins the ID and the ToString text with nothing between them: ID "A"
                    // with diameters 12.7 and 6.35 gives "A12.7x6.35".
                    this.mylist.Add(myc.AHUvbID + myc.ToString(), myc);
                }
                catch
                {
                    // A failing row stops loading and returns false; rows added before it stay in
                    // mylist.
                    return false;
                }
            }
            temp_ds.Dispose();
            return true;
        }
        // Get suitable ref pipe dia item.
        public AHUpipeDiaData GetSuitSuitableRefPipe(string AHUvbID, double capacity)
        {
            // Tracks the smallest spare, MaxCapacity minus capacity, among rows of this ID that
            // cover the need. Capacities 10, 14 and 20 with a need of 12 give no spare, 2 and 8,
            // so the 14 row wins. Only a strictly smaller spare replaces the current pick, so ties
            // keep the earlier row, and a spare of 99999999 or more is never chosen.
            double min_diff = 99999999;
            // Starts at -1 and stays there when no row qualifies, so null comes back in that case.
            int index = -1;
            for (int i = 0; i < mylist.Count; i++)
            {
                AHUpipeDiaData temp = (AHUpipeDiaData)mylist[i];
                if (temp.AHUvbID != AHUvbID)
                {
                    continue;
                }
                if (temp.MaxCapacity < capacity)
                {
                    continue;
                }
                if (min_diff > (temp.MaxCapacity - capacity))
                {
                    min_diff = (temp.MaxCapacity - capacity);
                    index = i;
                }
            }
            if (index < 0 || index >= mylist.Count)
            {
                return null;
            }
            return (AHUpipeDiaData)mylist[index];
        }
    }
    public class AHUpipeDiaData
    {
        public string AHUvbID;                          // Type
        public double GasDia;                          // Gas Pipe Dia
        public double LiquidDia;                        // Liquid Pipe Dia
        public double MaxCapacity;                      // Max capacity
        /// <summary>
        /// Sits between the gas and liquid diameters in ToString, and so inside the keys GetData
        /// builds.
        /// </summary>
        public static readonly string Separator = "x";

        public AHUpipeDiaData(DataRow r)
        {
            this.AHUvbID = ExtractFromDataRow.GetString(r, "VBid", "");
            this.GasDia = ExtractFromDataRow.GetDouble(r, "GasDia", 0);
            this.LiquidDia = ExtractFromDataRow.GetDouble(r, "LiquidDia", 0);
            this.MaxCapacity = ExtractFromDataRow.GetDouble(r, "MaxCapacity", 0);           
        }

        /// <summary>
        /// Numbers use the current culture's format: 15.88 and 9.52 give "15.88x9.52" on a '.'
        /// culture.
        /// </summary>
        public override string ToString()
        {
            string s = this.GasDia.ToString() + AHUpipeDiaData.Separator;
            s += this.LiquidDia.ToString();
            return s;
        }
    }
}
