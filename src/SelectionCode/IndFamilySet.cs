using System;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Indoor-unit families (wall mounted, cassette, duct ...), keyed by FamilyID in FamilyOrder.
    /// Only available families are kept, like the outdoor series; DeviceDataManager adds the AHU
    /// family to DataLists itself.
    /// </summary>
    public class IndFamilySet : AbsSetData
    {
        public IndFamilySet() : base() { }

        /// <summary>
        /// An empty table counts as a failed load. A row that fails to convert or repeats an ID
        /// ends the load with false, keeping the families added before it.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [IndFamily] order by FamilyOrder asc");
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return false;

            IndFamilyData d;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    d = new IndFamilyData(ds.Tables[0].Rows[i]);
                    if (d.Available)
                        mylist.Add(d.FamilyID, d);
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
        /// Null for an unknown or unavailable family.
        /// </summary>
        public IndFamilyData this[string familyID]
        {
            get { return (IndFamilyData)mylist[familyID]; }
        }
    }

    public class IndFamilyData
    {
        public string FamilyID;
        public string IDUsSeriesID;
        public string PicFile;              // small picture, relative to Picture
        public string LargePicFile;         // large picture, relative to Picture
        public int FamilyOrder;
        public string MultiLangStr;         // language key of the family name
        public string ExtraHandleClassName;
        public string NickName;             // short name, used by the Excel import/export
        public bool Available;

        /// <summary>
        /// The AHU family is built in code with these fields set one by one.
        /// </summary>
        public IndFamilyData()
        {
            FamilyID = "";
            IDUsSeriesID = "";
            PicFile = "";
            LargePicFile = "";
            FamilyOrder = 0;
            MultiLangStr = "";
            ExtraHandleClassName = "";
            NickName = "";
            Available = true;
        }

        public IndFamilyData(DataRow r)
        {
            FamilyID = ExtractFromDataRow.GetString(r, "IndFamilyID", "");
            IDUsSeriesID = ExtractFromDataRow.GetString(r, "IDUsSeriesID", "");
            PicFile = ExtractFromDataRow.GetString(r, "PicFile", "");
            LargePicFile = ExtractFromDataRow.GetString(r, "LargePicFile", "");
            FamilyOrder = ExtractFromDataRow.GetInt(r, "FamilyOrder", 0);
            MultiLangStr = ExtractFromDataRow.GetString(r, "MultiLangStr", "");
            ExtraHandleClassName = ExtractFromDataRow.GetString(r, "ExtraHandleClass", "");
            NickName = ExtractFromDataRow.GetString(r, "NickName", "");
            Available = ExtractFromDataRow.GetBoolean(r, "Available", true);
        }

        /// <summary>
        /// The family name in the current language; worked out on each read, so it follows a
        /// language change without reloading.
        /// </summary>
        public string FamilyStr
        {
            get { return MyAppConfig.LanguagesManager.GetLanguageString(MultiLangStr); }
        }

        public override string ToString()
        {
            return FamilyStr;
        }
    }
}
