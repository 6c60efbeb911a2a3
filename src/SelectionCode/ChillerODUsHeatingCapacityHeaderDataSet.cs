/*
 * Loads every row of the ChillerHeatingCapaHeader table into the base class's keyed list, one
 * ChillerODUsHeatingCapacityHeaderData per row keyed by its SeriesID. The indexer casts an entry
 * back by series ID, so GetData must run before the indexer is used.
 */
using System.Data.SQLite;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    public class ChillerODUsHeatingCapacityHeaderDataSet : AbsSetData
    {
        public ChillerODUsHeatingCapacityHeaderDataSet()
        {

        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);

            // Clearing first lets GetData be called again to reload without keeping old entries.
            mylist.Clear();

            DataSet ds = ak.QuerySQL("select * from [ChillerHeatingCapaHeader]");
            if (ds == null)
                return false;

            ChillerODUsHeatingCapacityHeaderData currData;
            for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
            {
                // An exception while building or adding any row makes the whole load return false,
                // and the rows added so far stay in the list.
                try
                {
                    currData = new ChillerODUsHeatingCapacityHeaderData(ds.Tables[0].Rows[i]);
                    mylist.Add(currData.SeriesID, currData);
                }
                catch
                {
                    return false;
                }
            }

            ds.Dispose();
            return true;
        }

        public new ChillerODUsHeatingCapacityHeaderData this[string seriesID]
        {
            get
            {
                return (ChillerODUsHeatingCapacityHeaderData)mylist[seriesID];
            }
        }
    }
}
