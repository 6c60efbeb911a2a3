/*
 * Reads the cooling capacity headers from ChillerCoolingCapaHeader into the shared AbsSetData
 * list, one per series keyed by SeriesID, for ChillerODUsCoolingCapacityData to take its three
 * axes from. GetData empties the list and must succeed before lookups. A row that fails to parse
 * or add ends the load with false.
 */
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Chiller cooling headers keyed by SeriesID ([ChillerCoolingCapaHeader]), the cooling twin
    /// of ChillerODUsHeatingCapacityHeaderDataSet. An empty table loads.
    /// </summary>
    public class ChillerODUsCoolingCapacityHeaderDataSet : AbsSetData
    {
        public ChillerODUsCoolingCapacityHeaderDataSet() { }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [ChillerCoolingCapaHeader]");
            if (ds == null)
                return false;

            ChillerODUsCoolingCapacityHeaderData currData;
            for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
            {
                try
                {
                    currData = new ChillerODUsCoolingCapacityHeaderData(ds.Tables[0].Rows[i]);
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

        public ChillerODUsCoolingCapacityHeaderData this[string seriesID]
        {
            // ChillerODUsCoolingCapacityData.GetCapacity treats a null result as no header and
            // returns the unit's rated cooling capacity.
            get { return seriesID == null ? null : (ChillerODUsCoolingCapacityHeaderData)mylist[seriesID]; }
        }
    }
}
