/*
 * Loads the regions from RegionTab, ordered by ShowOrder, into the base class's keyed list under
 * RegionID, each with a translated name. GetAllRegions copies them out by position, and the
 * indexer returns one by ID.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    public class RegionDataSet:AbsSetData
    {
        public RegionDataSet()
        {
            
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);

            mylist.Clear();

            DataSet ds = ak.QuerySQL("select * from [RegionTab] order by ShowOrder asc");
            // An empty table counts as a failed load, just as a null result does.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return false;

            RegionData currData;
            for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
            {
                // An exception while reading or adding a row returns false, and the rows added so
                // far are kept.
                try
                {
                    currData = new RegionData(ds.Tables[0].Rows[i]);
                    mylist.Add(currData.RegionID, currData);
                }
                catch
                {
                    return false;
                }
            }

            ds.Dispose();
            return true;
        }

        public List<RegionData> GetAllRegions()
        {
            // A new list is built on each call, so callers can change it without touching the set.
            List<RegionData> regions = new List<RegionData>();
            
            for (int i = 0; i < mylist.Count; ++i )
            {
                regions.Add((RegionData)mylist[i]);

            }
            return regions;
        }
        
        public new RegionData this[string id]
        {
            get
            {
                return (RegionData)mylist[id];
            }
        }

    }

    public class RegionData
    {
        public string RegionName;
        public string RegionID;
        public int ShowOrder;

        public RegionData(DataRow r)
        {
            RegionName = ExtractFromDataRow.GetString(r, "RegionName", "");
            // The column holds a key that the language manager translates; the translation is what
            // ToString returns.
            RegionName = MyAppConfig.LanguagesManager.GetLanguageString(RegionName);
            RegionID = ExtractFromDataRow.GetString(r, "RegionID", "");
            ShowOrder = ExtractFromDataRow.GetInt(r, "ShowOrder", 0);
        }

        public override string ToString()
        {
            return RegionName;
        }
    }
}
