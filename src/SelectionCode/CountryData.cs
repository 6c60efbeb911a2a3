using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Countries (environment database, table CountryTab) in ShowOrder, keyed by CountryID; each
    /// belongs to a region (RegionTab) and holds cities (CityTab.CountryID). An empty table
    /// still loads.
    /// </summary>
    public class CountrySet : AbsSetData
    {
        public CountrySet() : base() { }

        public CountryData this[string countryID]
        {
            get { return (CountryData)mylist[countryID]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [CountryTab] order by ShowOrder asc");
            if (ds == null) { return false; }
            CountryData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new CountryData(ds.Tables[0].Rows[i]);
                    mylist.Add(data.CountryID, data);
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
        /// The countries of one region in ShowOrder; RegionID must match exactly.
        /// </summary>
        public List<CountryData> GetCountriesOfRegion(string regionID)
        {
            List<CountryData> countries = new List<CountryData>();
            for (int i = 0; i < mylist.Count; i++)
            {
                if (((CountryData)mylist[i]).RegionID == regionID)
                {
                    countries.Add((CountryData)mylist[i]);
                }
            }
            return countries;
        }
    }

    public class CountryData
    {
        public string CountryID;
        public string CountryName;
        public string RegionID;
        public int ShowOrder;

        public CountryData(DataRow r)
        {
            CountryID = ExtractFromDataRow.GetString(r, "CountryID", "");
            // The stored name is a language key, shown in the current language.
            CountryName = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(r, "CountryName", ""));
            RegionID = ExtractFromDataRow.GetString(r, "RegionID", "");
            ShowOrder = ExtractFromDataRow.GetInt(r, "ShowOrder", 0);
        }

        public override string ToString()
        {
            return CountryName;
        }
    }
}
