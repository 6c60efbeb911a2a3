/*
 * Loads every wireless controller from WirelessCtrlTab. The set reads all IDs, each
 * WirelessCtrlData then runs its own query for its ID, and the results are kept in mylist by ID.
 * Any ID that fails to load makes the whole load return false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    public class WirelessCtrlSet : AbsSetData
    {
        public WirelessCtrlSet() : base() { }

        public WirelessCtrlData this[string id]
        {
            get { return (WirelessCtrlData)mylist[id]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            List<string> idlist = mydb.GetKeyStrFromTable("WirelessCtrlTab", "WirelessCtrlID");
            mylist.Clear();
            WirelessCtrlData data = null;
            foreach (string id in idlist)
            {
                data = new WirelessCtrlData();
                if (!data.GetData(id, mydb)) { return false; }
                mylist.Add(id, data);
            }
            idlist.Clear();
            return true;
        }

        /// <summary>
        /// Scans mylist by position and returns the first controller whose model equals the given
        /// string exactly, case included, or null when none does.
        /// </summary>
        public WirelessCtrlData GetDataByModel(string model)
        {
            int i = 0;
            for (i = 0; i < mylist.Count; i++)
            {
                if (((WirelessCtrlData)mylist[i]).Model == model)
                {
                    return (WirelessCtrlData)mylist[i];
                }
            }
            return null;
        }
    }

    public class WirelessCtrlData
    {
        public string ID;
        public string Model;
        public string Picturefile;
        public string Memo;
        private MySQLiteDbHelper database;

        public WirelessCtrlData() { }

        /// <summary>
        /// Trims the ID, and returns false for an empty ID or a null helper. Single quotes are
        /// doubled in the SQL literal, so a'b is queried as 'a''b'. Only the first returned row is
        /// used, and Memo is the localized text for the stored language key.
        /// </summary>
        public bool GetData(string id, MySQLiteDbHelper db)
        {
            database = db;
            ID = id.Trim();
            if (database == null || ID.Length == 0) { return false; }
            string querysql = "select * from [WirelessCtrlTab] where WirelessCtrlID='" + ID.Replace("'", "''") + "'";
            DataSet ds = database.QuerySQL(querysql);
            if (ds == null || ds.Tables[0].Rows.Count == 0) { return false; }
            Model = ExtractFromDataset.GetString(ds, 0, "WirelessCtrlModel", "");
            Picturefile = ExtractFromDataset.GetString(ds, 0, "WirelessCtrlPic", "");
            Memo = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataset.GetString(ds, 0, "MultiLangStr", ""));
            ds.Dispose();
            return true;
        }
    }
}
