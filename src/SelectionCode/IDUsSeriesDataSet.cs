using System;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Indoor-unit series (for example the standard MRV indoor units), keyed by IDUsSeriesID and
    /// kept in ShowOrder.
    /// </summary>
    public class IDUsSeriesDataSet : AbsSetData
    {
        public IDUsSeriesDataSet() : base() { }

        /// <summary>
        /// An empty table counts as a failed load, as every indoor family needs its series. A row
        /// that fails to convert or repeats an ID also ends the load with false.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [IDUsSeriesData] order by ShowOrder asc");
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return false;

            IDUsSeriesData d;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    d = new IDUsSeriesData(ds.Tables[0].Rows[i]);
                    mylist.Add(d.IDUsSeriesID, d);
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
        /// Null for an unknown series ID.
        /// </summary>
        public IDUsSeriesData this[string seriesID]
        {
            get { return (IDUsSeriesData)mylist[seriesID]; }
        }
    }

    public class IDUsSeriesData
    {
        public string IDUsSeriesID;
        public string Series;           // translated series name
        public string MultiLangStr;     // the language key Series was translated from
        public int ShowOrder;

        public IDUsSeriesData(DataRow r)
        {
            IDUsSeriesID = ExtractFromDataRow.GetString(r, "IDUsSeriesID", "");
            MultiLangStr = ExtractFromDataRow.GetString(r, "IDUsSeriesName", "");
            Series = MyAppConfig.LanguagesManager.GetLanguageString(MultiLangStr);
            ShowOrder = ExtractFromDataRow.GetInt(r, "ShowOrder", 0);
        }

        /// <summary>
        /// List controls show the translated series name.
        /// </summary>
        public override string ToString()
        {
            return Series;
        }
    }
}
