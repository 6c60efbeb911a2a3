/*
 * Loads indoor-unit cooling capacity table headers from IndCoolingCapacityHeader, keyed by
 * IndFamilyID. Each header holds the outdoor dry-bulb and indoor wet-bulb lists read with ',' as
 * the separator. IDUcoolingHeaderSet wraps the loader: GetData fills it, and its indexer returns
 * headers by family ID.
 */
using System.Collections.Generic;

namespace SelectionCode
{
    public class IDUcoolingHeaderSetT1 : MyCommonTools.AbsSetData
    {
        public IDUcoolingHeaderSetT1() { }
        /// <summary>
        /// Clears mylist, then adds one entry per row.
        /// </summary>
        public override bool GetData(MyCommonTools.MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            System.Data.DataSet ds = ak.QuerySQL("select * from [IndCoolingCapacityHeader]");
            // An empty table counts as a failure here, so callers see false rather than an empty
            // set.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return false;
            IDUcoolingHeaderData d;
            try
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
                {
                    d = new IDUcoolingHeaderData(ds.Tables[0].Rows[i]);
                    mylist.Add(d.FamilyID, d);
                }
            }
            catch { return false; }
            ds.Dispose();
            return true;
        }

        public IDUcoolingHeaderData this[string familyID]
        {
            get { return (IDUcoolingHeaderData)mylist[familyID]; }
        }
    }
    public class IDUcoolingHeaderData
    {
        public string FamilyID;
        public List<double> OutdoorDBs;
        public List<double> IndoorWBs;


        public IDUcoolingHeaderData(System.Data.DataRow r)
        {
            FamilyID = MyCommonTools.ExtractFromDataRow.GetString(r, "IndFamilyID", "");
            OutdoorDBs = MyCommonTools.ExtractFromDataRow.GetListDouble(r, "OutdoorDBs", ',');
            IndoorWBs = MyCommonTools.ExtractFromDataRow.GetListDouble(r, "IndoorWBs", ',');
        }
    }


    public class IDUcoolingHeaderSet
    {
        IDUcoolingHeaderSetT1 t1;
        IDUcoolingHeaderDataT3 t3;
        public IDUcoolingHeaderSet()
        {
            t1 = new IDUcoolingHeaderSetT1();
            t3 = new IDUcoolingHeaderDataT3();
        }
        /// <summary>
        /// Succeeds only when the IndCoolingCapacityHeader load succeeds.
        /// </summary>
        public bool GetData(MyCommonTools.MySQLiteDbHelper db)
        {
            if (!t1.GetData(db))
                return false;
            
            return true;
        }

        public IDUcoolingHeaderData this[string familyID, bool isT3]
        {
            get
            {
                return t1[familyID];
            }
        }

    }
}
