using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The branch boxes that let SuperMatch indoor units hang on an MRV outdoor unit (EasyMRV
    /// boxes), keyed by ID in ascending capacity.
    /// </summary>
    public class EasyMRVvbDataSet : AbsSetData
    {
        public EasyMRVvbDataSet() : base() { }

        /// <summary>
        /// An empty table still loads; a row that fails to convert or repeats an ID ends the load
        /// with false.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [EasyMRVvbTab] order by MaxCapacity asc");
            if (ds == null || ds.Tables.Count == 0)
                return false;

            EasyMRVvbData d;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    d = new EasyMRVvbData(ds.Tables[0].Rows[i]);
                    mylist.Add(d.ID, d);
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
        /// Null for an unknown ID.
        /// </summary>
        public EasyMRVvbData this[string id]
        {
            get { return (EasyMRVvbData)mylist[id]; }
        }

        /// <summary>
        /// First box with this model name, or null.
        /// </summary>
        public EasyMRVvbData getGetDataByModel(string model)
        {
            EasyMRVvbData d;
            for (int i = 0; i < mylist.Count; i++)
            {
                d = (EasyMRVvbData)mylist[i];
                if (d.Model == model)
                    return d;
            }
            return null;
        }

        /// <summary>
        /// The box with the least spare capacity that carries the capacity, has a port for each of
        /// the qty indoor units and a port big enough for each unit in children (the units hung on
        /// the box). When none does, the largest box comes back; null only when there are none.
        /// </summary>
        public EasyMRVvbData GetSuitableVB(double capacity, int qty, List<PipingNode> children)
        {
            EasyMRVvbData best = null, largest = null;
            EasyMRVvbData d;
            double biggestUnit = 0;
            if (children != null)
            {
                foreach (PipingNode n in children)
                {
                    if (n != null && n.Capacity > biggestUnit)
                        biggestUnit = n.Capacity;
                }
            }

            for (int i = 0; i < mylist.Count; i++)
            {
                d = (EasyMRVvbData)mylist[i];
                if (largest == null || d.MaxCapacity > largest.MaxCapacity
                    || (d.MaxCapacity == largest.MaxCapacity && d.MaxIDUs > largest.MaxIDUs))
                    largest = d;
                // A port limit of 0 means the ports take any unit the box can carry.
                bool portsOK = d.MaxPortCapacity <= 0 || biggestUnit <= d.MaxPortCapacity;
                if (d.MaxCapacity >= capacity && d.MaxIDUs >= qty && portsOK
                    && (best == null || d.MaxCapacity < best.MaxCapacity))
                    best = d;
            }
            return best ?? largest;
        }
    }

    public class EasyMRVvbData
    {
        public string ID;
        public string Model;
        public string PictureFile;      // relative to Picture
        public double MaxCapacity;      // kW of indoor units it serves
        public int MaxIDUs;             // ports
        public double MaxPortCapacity;  // largest indoor unit one port takes, 0: no own limit
        public double GasDia;           // pipe from the box towards the outdoor unit
        public double LiquidDia;
        public double MaxLenToIDU;      // m from the box to an indoor unit
        public string PowerType;

        public EasyMRVvbData(DataRow r)
        {
            ID = ExtractFromDataRow.GetString(r, "VBid", "");
            Model = ExtractFromDataRow.GetString(r, "VBmodel", "");
            PictureFile = ExtractFromDataRow.GetString(r, "PictureFile", "");
            MaxCapacity = ExtractFromDataRow.GetDouble(r, "MaxCapacity", 0);
            MaxIDUs = ExtractFromDataRow.GetInt(r, "MaxIDUs", 0);
            MaxPortCapacity = ExtractFromDataRow.GetDouble(r, "MaxPortCapacity", 0);
            GasDia = ExtractFromDataRow.GetDouble(r, "GasDia", 0);
            LiquidDia = ExtractFromDataRow.GetDouble(r, "LiquidDia", 0);
            MaxLenToIDU = ExtractFromDataRow.GetDouble(r, "MaxLenToIDU", 0);
            PowerType = ExtractFromDataRow.GetString(r, "PowerType", "");
        }

        /// <summary>
        /// "gas x liquid" in mm, e.g. "15.88x9.52".
        /// </summary>
        public string GasLiquidDia
        {
            get { return GasDia.ToString() + "x" + LiquidDia.ToString(); }
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
