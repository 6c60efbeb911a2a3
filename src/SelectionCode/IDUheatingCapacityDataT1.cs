/*
 * Loads indoor-unit heating header data, indoor cooling capacity tables and city climate data from
 * the SQLite database. The two set classes read a whole table at once, build one data object per
 * row and store each in the inherited mylist by its ID. IDUcoolingCapacityDataT1 instead keeps its
 * query result and looks capacities up in it by indoor unit model, using the cooling header data
 * of the unit's family held by the device data manager. Its GetData must succeed before a lookup
 * can return anything but 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    public class IDUheatingHeaderSet : AbsSetData
    {
        public IDUheatingHeaderSet() : base() { }

        public IDUheatingHeaderData this[string familyID]
        {
            get { return (IDUheatingHeaderData)mylist[familyID]; }
        }

        /// <summary>
        /// Clears mylist and rebuilds it from every header row. It returns false on an empty table,
        /// or as soon as a row cannot be built or added, leaving the earlier rows in mylist.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = mydb.QuerySQL("select * from [IndHeatingCapacityHeader]");
            if (ds == null || ds.Tables[0].Rows.Count == 0) { return false; }
            IDUheatingHeaderData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new IDUheatingHeaderData(ds.Tables[0].Rows[i]);
                    mylist.Add(data.FamilyID, data);
                }
                catch
                {
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }
    }

    public class IDUheatingHeaderData
    {
        public string FamilyID;
        public List<double> OutdoorWBs;
        public List<double> IndoorDBs;

        /// <summary>
        /// The WB and DB axes are stored as comma-separated numbers, so "-15,-7,2" becomes a
        /// three-item list.
        /// </summary>
        public IDUheatingHeaderData(DataRow r)
        {
            FamilyID = ExtractFromDataRow.GetString(r, "IndFamilyID", "");
            OutdoorWBs = ExtractFromDataRow.GetListDouble(r, "OutdoorWBs", ',');
            IndoorDBs = ExtractFromDataRow.GetListDouble(r, "IndoorDBs", ',');
        }
    }

    /// <summary>
    /// Indoor unit cooling capacity data, applicable to Temp range 1
    /// </summary>
    public class IDUcoolingCapacityDataT1
    {
        private DataSet ds;
        private MySQLiteDbHelper database;

        /// <summary>
        /// Keeps the whole query result for GetCapacity rather than building one object per row.
        /// </summary>
        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            string querysql = "select * from [IndCoolingCapacity]";
            ds = database.QuerySQL(querysql);
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) { return false; }

            return true;
        }

        /// <summary>
        /// Rows come in blocks, one per indoor unit detail ID, and each block is as long as that
        /// family's OutdoorDBs list. The loop jumps from block start to block start: a first block
        /// of 5 rows moves i from 0 to 4, and the loop step makes it 5. The walk relies on every
        /// block matching that length.
        /// </summary>
        public double GetCapacity(string IDUmodelID, double outdoorDB, double indoorWB)
        {
            if (ds == null) { return 0; }
            DataTable ondd = ds.Tables[0];

            int i = 0;
            string tempstr;
            IndoorUnitData ind = MyAppConfig.deviceDataManager.IndoorUnits[IDUmodelID];
            for (i = 0; i < ondd.Rows.Count; i++)
            {
                tempstr = ondd.Rows[i]["IndDataID"].ToString().Trim();
                if (tempstr == ind.ID)
                {
                    break;
                }
                else
                {

                    string tempfam = MyAppConfig.deviceDataManager.IndoorUnits.GetFamilyIDbyDetailID(tempstr);
                    int tmplen = MyAppConfig.deviceDataManager.IDUcoolingHeader[tempfam, false].OutdoorDBs.Count;
                    i = i + tmplen - 1;
                }


            }
            // No block was found for this unit, so capacity 0 is returned, the same as when no
            // data was loaded.
            if(i>= ondd.Rows.Count)
            { return 0.0;}

            // Here i is the first row of the unit's block; the family's IndoorWBs and OutdoorDBs
            // lists are passed as the axes for the given indoor WB and outdoor DB.
            return ExtractDataFromTable.GetData(ds, i, MyAppConfig.deviceDataManager.IDUcoolingHeader[ind.FamilyID, false].IndoorWBs, MyAppConfig.deviceDataManager.IDUcoolingHeader[ind.FamilyID, false].OutdoorDBs, indoorWB, outdoorDB);

        }
    }

    public class CitySet : AbsSetData
    {
        public CitySet() : base() { }

        public CityData this[string cityID]
        {
            get { return (CityData)mylist[cityID]; }
        }

        /// <summary>
        /// Follows the same loading pattern as the header set, but reads rows in ascending
        /// CityShowOrder, so mylist is filled in display order.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = mydb.QuerySQL("select * from [CityTab] order by CityShowOrder asc");
            if (ds == null || ds.Tables[0].Rows.Count == 0) { return false; }
            CityData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new CityData(ds.Tables[0].Rows[i]);
                    mylist.Add(data.CityID, data);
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
        /// Builds a new table holding only the cities whose CountryID matches exactly. It is empty
        /// when none match, and mylist itself is unchanged.
        /// </summary>
        public InitialOrderHashTable GetCitiesOfCountry(string countryID)
        {
            InitialOrderHashTable tmptab = new InitialOrderHashTable();
            CityData data = null;
            foreach (string id in mylist.Keys)
            {
                data = (CityData)mylist[id];
                if (data.CountryID == countryID)
                {
                    tmptab.Add(data.CityID, data);
                }
            }
            return tmptab;

        }
    }

    public class CityData
    {
        public string CityName;
        public string CityID;
        public string CountryID;
        public int ShowOrder;
        public string Latitude;
        public string Longitude;
        public double Height;
        public double CoolingOutdoorDB;
        public double CoolingOutdoorWB;
        public double CoolingIndoorDB;
        public double CoolingIndoorWB;
        public double HeatingOutdoorDB;
        public double HeatingOutdoorWB;
        public double HeatingIndoorDB;
        public double HeatingIndoorWB;

        public CityData(DataRow r)
        {
            // The row stores a language key, so CityName holds the localized text.
            CityName = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(r, "CityName", ""));
            CityID = ExtractFromDataRow.GetString(r, "CityID", "");
            CountryID = ExtractFromDataRow.GetString(r, "CountryID", "");
            ShowOrder = ExtractFromDataRow.GetInt(r, "CityShowOrder", 0);
            Latitude = ExtractFromDataRow.GetString(r, "Latitude", "");
            Longitude = ExtractFromDataRow.GetString(r, "Longitude", "");
            Height = ExtractFromDataRow.GetDouble(r, "Height", 0);
            CityID = ExtractFromDataRow.GetString(r, "CityID", "");
            CoolingOutdoorDB = ExtractFromDataRow.GetDouble(r, "CoolingOutDB", 0);
            CoolingOutdoorWB = ExtractFromDataRow.GetDouble(r, "CoolingOutWB", 0);
            CoolingIndoorDB = ExtractFromDataRow.GetDouble(r, "CoolingInDB", 0);
            CoolingIndoorWB = ExtractFromDataRow.GetDouble(r, "CoolingInWB", 0);
            HeatingOutdoorDB = ExtractFromDataRow.GetDouble(r, "HeatingOutDB", 0);
            HeatingOutdoorWB = ExtractFromDataRow.GetDouble(r, "HeatingOutWB", 0);
            HeatingIndoorDB = ExtractFromDataRow.GetDouble(r, "HeatingInDB", 0);
            HeatingIndoorWB = ExtractFromDataRow.GetDouble(r, "HeatingInWB", 0);
        }

        /// <summary>
        /// Controls that display items through ToString show the localized city name.
        /// </summary>
        public override string ToString()
        {
            return CityName;
        }
    }
}
