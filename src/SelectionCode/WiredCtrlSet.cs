using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Wired controllers keyed by WiredCtrlID. An empty table still loads: projects may use
    /// wireless controllers only.
    /// </summary>
    public class WiredCtrlSet : AbsSetData
    {
        public WiredCtrlSet() : base() { }

        // Null when the ID is not a wired controller (callers then try the wireless set), and
        // for a null ID, on which the hashtable would throw.
        public WiredCtrlData this[string id]
        {
            get { return id == null ? null : (WiredCtrlData)mylist[id]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [WiredCtrlTab]");
            if (ds == null) { return false; }
            WiredCtrlData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // A bad row or a duplicate ID fails the whole load, like the other sets.
                try
                {
                    data = new WiredCtrlData(ds.Tables[0].Rows[i]);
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

        /// <summary>
        /// First controller with this model, or null.
        /// </summary>
        public WiredCtrlData GetDataByModel(string model)
        {
            for (int i = 0; i < mylist.Count; i++)
            {
                if (((WiredCtrlData)mylist[i]).Model == model)
                {
                    return (WiredCtrlData)mylist[i];
                }
            }
            return null;
        }
    }

    public class WiredCtrlData
    {
        public string ID;
        public string Model;
        public string PictureFile;      // joined to StartupPath + "\Picture", so it starts with a separator
        public int MaxIDUs;             // indoor units one controller may drive as a group

        public WiredCtrlData(DataRow r)
        {
            ID = ExtractFromDataRow.GetString(r, "WiredCtrlID", "");
            Model = ExtractFromDataRow.GetString(r, "WiredCtrlModel", "");
            PictureFile = ExtractFromDataRow.GetString(r, "WiredCtrlPic", "");
            MaxIDUs = ExtractFromDataRow.GetInt(r, "MaxIDUs", 0);
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
