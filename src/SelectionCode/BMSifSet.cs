/*
 * Loads the BMS interface rows of BMSinterfaceTab into the shared AbsSetData list, keyed by each
 * row's InterfaceID, and serves them back by that ID. GetData must run, with its base call
 * succeeding, before the indexer finds anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Interfaces between a BMS converter and each outdoor unit, keyed by InterfaceID
    /// (BMSconverterData.InterfaceID). An empty table still loads.
    /// </summary>
    public class BMSifSet : AbsSetData
    {
        public BMSifSet() : base() { }

        public BMSifData this[string id]
        {
            // A null id gives null without touching the list.
            get { return id == null ? null : (BMSifData)mylist[id]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            // Clearing before the query keeps a reload from mixing old rows with new ones.
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [BMSinterfaceTab]");
            if (ds == null) { return false; }
            BMSifData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new BMSifData(ds.Tables[0].Rows[i]);
                    mylist.Add(data.ID, data);
                }
                catch
                {
                    // A row that fails stops the load with false, and the entries added before it
                    // stay in the list.
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }
    }

    public class BMSifData
    {
        public string ID;
        public string Model;
        public string PictureFile;

        public BMSifData(DataRow r)
        {
            ID = ExtractFromDataRow.GetString(r, "InterfaceID", "");
            Model = ExtractFromDataRow.GetString(r, "InterfaceModel", "");
            PictureFile = ExtractFromDataRow.GetString(r, "InterfacePic", "");
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
