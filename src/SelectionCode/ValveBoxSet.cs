using System;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The valve boxes of the three-pipe systems, keyed by ID in ascending capacity.
    /// </summary>
    public class ValveBoxSet : AbsSetData
    {
        public ValveBoxSet() : base() { }

        /// <summary>
        /// An empty table still loads; a row that fails to convert or repeats an ID ends the load
        /// with false.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [ValveBoxTab] order by MaxCapacity asc");
            if (ds == null || ds.Tables.Count == 0)
                return false;

            ValveBoxData d;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    d = new ValveBoxData(ds.Tables[0].Rows[i]);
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
        public ValveBoxData this[string id]
        {
            get { return (ValveBoxData)mylist[id]; }
        }

        /// <summary>
        /// The box with the least spare capacity that carries the capacity and takes qty indoor
        /// units. When none does, the largest box comes back, which is what the piping asks for
        /// with oversized values to learn the limits; null only when there are no boxes.
        /// </summary>
        public ValveBoxData GetSuitableVB(double capacity, int qty)
        {
            ValveBoxData best = null, largest = null;
            ValveBoxData d;
            for (int i = 0; i < mylist.Count; i++)
            {
                d = (ValveBoxData)mylist[i];
                if (largest == null || d.MaxCapacity > largest.MaxCapacity
                    || (d.MaxCapacity == largest.MaxCapacity && d.MaxIDUs > largest.MaxIDUs))
                    largest = d;
                if (d.MaxCapacity >= capacity && d.MaxIDUs >= qty
                    && (best == null || d.MaxCapacity < best.MaxCapacity))
                    best = d;
            }
            return best ?? largest;
        }
    }
}
