using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Room types of each city (environment database, table RoomTypeTab), keyed by CityID
    /// followed by RoomTypeID, e.g. "City-Beijing" + "RoomType-Office". An empty table still
    /// loads: a city may have no room types.
    /// </summary>
    public class RoomTypeSet : AbsSetData
    {
        public RoomTypeSet() : base() { }

        /// <summary>
        /// null when the city has no such room type.
        /// </summary>
        public RoomTypeData this[string cityAndTypeID]
        {
            get { return (RoomTypeData)mylist[cityAndTypeID]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [RoomTypeTab] order by ShowOrder asc");
            if (ds == null) { return false; }
            RoomTypeData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new RoomTypeData(ds.Tables[0].Rows[i]);
                    mylist.Add(data.CityID + data.RoomTypeID, data);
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
        /// The room types of one city in ShowOrder; a room keeps its type as an index into this
        /// list (ProjectRoomData.RoomTypeIndex).
        /// </summary>
        public List<RoomTypeData> GetCityData(string cityID)
        {
            List<RoomTypeData> types = new List<RoomTypeData>();
            RoomTypeData data;
            for (int i = 0; i < mylist.Count; i++)
            {
                data = (RoomTypeData)mylist[i];
                if (data.CityID == cityID)
                {
                    types.Add(data);
                }
            }
            return types;
        }
    }

    public class RoomTypeData
    {
        public string CityID;
        public string RoomTypeID;
        public string RoomType;
        public int ShowOrder;

        public RoomTypeData(DataRow r)
        {
            CityID = ExtractFromDataRow.GetString(r, "CityID", "");
            RoomTypeID = ExtractFromDataRow.GetString(r, "RoomTypeID", "");
            // The stored name is a language key; RoomType holds its text in the current language.
            RoomType = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(r, "RoomType", ""));
            ShowOrder = ExtractFromDataRow.GetInt(r, "ShowOrder", 0);
        }

        public override string ToString()
        {
            return RoomType;
        }
    }
}
