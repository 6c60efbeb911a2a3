/*
 * Loads gather-pipe records. GatherPipeSet reads every GatherID key from GatherTab and lets each
 * GatherPipeData query its own row for model, picture file and translated memo, then stores the
 * record in the base class's keyed list under that ID. The set's load stops with false at the
 * first ID whose record fails to load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{

    public class GatherPipeSet : AbsSetData
    {
        public GatherPipeSet()
        {

        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);

            string oduTableName = "GatherTab";
            string ODUkeyName = "GatherID";

            List<string> list = ak.GetKeyStrFromTable(oduTableName, ODUkeyName);
            GatherPipeData currData = null;

            mylist.Clear();

            foreach (string id in list)
            {
                currData = new GatherPipeData();
                // Entries added before a failing ID remain in the list.
                if (!currData.GetData(id, ak))
                    return false;

                // The key is the ID as the table returned it, while GatherPipeData keeps a trimmed
                // copy in ID.
                mylist.Add(id, currData);
            }

            list.Clear();
            return true;
        }

        public new GatherPipeData this[string gatherPipeID]
        {
            get
            {
                return (GatherPipeData)mylist[gatherPipeID];
            }
        }
    }

    public class GatherPipeData
    {
        public string Model;
        public string ID;
        public string PictureFile;
        public string Memo;

        private MySQLiteDbHelper database = null;

        public bool GetData(string gatherpipeid, MySQLiteDbHelper db)
        {
            database = db;
            ID = gatherpipeid.Trim();
            // A null helper, or an ID that is empty after trimming, fails before any query.
            if (database == null || ID.Length == 0)
                return false;

            // Single quotes are doubled for the SQL literal, so O'K becomes O''K.
            string strsql = "select * from [GatherTab] where GatherID='" + ID.Replace("'", "''") + "'";
            DataSet ds = database.QuerySQL(strsql);

            // Only the first matching row is read.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return false;

            Model = ExtractFromDataset.GetString(ds, 0, "GatherModel", "");
            PictureFile = ExtractFromDataset.GetString(ds, 0, "GatherPic", "");
            string Str = ExtractFromDataset.GetString(ds, 0, "MultiLangStr", "");
            // MultiLangStr holds a key that the language manager turns into the memo text.
            Memo = MyAppConfig.LanguagesManager.GetLanguageString(Str);

            ds.Dispose();

            return true;
        }

        public override string ToString()
        {
            // The model name is the text shown wherever the object is turned into a string.
            return Model;
        }
    }
}
