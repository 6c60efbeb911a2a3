/*
 * Loads central-controller interfaces from CentralCtrlIFTab into the shared AbsSetData list, keyed
 * by InterfaceID, and finds them either by that key through the indexer or by model name through a
 * scan. GetData has to succeed first. It empties the list before reading, and a failed row ends
 * the load with false, keeping the rows already added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Interfaces between a central controller and each outdoor unit, keyed by InterfaceID
    /// (CentralCtrlData.InterfaceID). An empty table still loads.
    /// </summary>
    public class CentralCtrlIFset : AbsSetData
    {
        public CentralCtrlIFset() : base() { }

        public CentralCtrlIFdata this[string id]
        {
            // A null id returns null rather than reaching the list.
            get { return id == null ? null : (CentralCtrlIFdata)mylist[id]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [CentralCtrlIFTab]");
            if (ds == null) { return false; }
            CentralCtrlIFdata data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new CentralCtrlIFdata(ds.Tables[0].Rows[i]);
                    mylist.Add(data.ID, data);
                }
                catch
                {
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }

        public CentralCtrlIFdata GetDataByModel(string model)
        {
            // Walks the entries by position and returns the first whose Model equals model exactly
            // (case-sensitive), so when two interfaces share a model the earlier-loaded one wins;
            // null when none match.
            for (int i = 0; i < mylist.Count; i++)
            {
                if (((CentralCtrlIFdata)mylist[i]).Model == model)
                {
                    return (CentralCtrlIFdata)mylist[i];
                }
            }
            return null;
        }
    }

    public class CentralCtrlIFdata
    {
        public string ID;
        public string Model;
        public string PictureFile;
        /// <summary>
        /// Read like the other columns, with an empty string as the fallback when the row gives
        /// none.
        /// </summary>
        public string PowerType;

        public CentralCtrlIFdata(DataRow r)
        {
            ID = ExtractFromDataRow.GetString(r, "InterfaceID", "");
            Model = ExtractFromDataRow.GetString(r, "InterfaceModel", "");
            PictureFile = ExtractFromDataRow.GetString(r, "InterfacePic", "");
            PowerType = ExtractFromDataRow.GetString(r, "PowerType", "");
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
