using System;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Indoor-unit heating capacity table [IndHeatingCapacity]. Column 0 (IndDataID) holds the
    /// unit's detail ID on every row of its block; a block has one row per outdoor WB of the
    /// family's heating header (IDUheatingHeader), and its value columns 1..N follow the header's
    /// indoor DBs. The same layout as the cooling table with the axes of heating.
    /// </summary>
    public class IDUheatingCapacityData
    {
        private DataSet ds;
        private MySQLiteDbHelper database;

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            if (database == null) { return false; }
            ds = database.QuerySQL("select * from [IndHeatingCapacity]");
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) { return false; }
            return true;
        }

        /// <summary>
        /// Heating capacity of the indoor model at the given outdoor WB and indoor DB,
        /// interpolated between the table points (values outside the axes take the edge); 0 when
        /// the model, its family header or its block is missing.
        /// </summary>
        public double GetCapacity(string IDUmodelID, double outdoorWB, double indoorDB)
        {
            if (ds == null) { return 0; }
            IndoorUnitData ind = MyAppConfig.deviceDataManager.IndoorUnits[IDUmodelID];
            if (ind == null) { return 0; }
            IDUheatingHeaderData header = MyAppConfig.deviceDataManager.IDUheatingHeader[ind.FamilyID];
            if (header == null || header.OutdoorWBs.Count == 0 || header.IndoorDBs.Count == 0) { return 0; }

            DataTable dt = ds.Tables[0];
            int start = 0;
            for (; start < dt.Rows.Count; start++)
            {
                if (ExtractFromDataRow.GetString(dt.Rows[start], "IndDataID", "") == ind.ID)
                    break;
            }
            // A block cut short at the end of the table cannot be read.
            if (start + header.OutdoorWBs.Count > dt.Rows.Count) { return 0; }

            return ExtractDataFromTable.GetData(ds, start, header.IndoorDBs, header.OutdoorWBs, indoorDB, outdoorWB);
        }
    }
}
