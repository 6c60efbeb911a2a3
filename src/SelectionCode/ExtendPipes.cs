/*
 * Correction-ratio lookups over tables cached from the database. Each class's GetData runs one
 * query and keeps the DataSet; its getter then finds a row and reads it through
 * ExtractDataFromTable.GetData against fixed or loaded axis lists. GetData must be called first,
 * and until then the pipe-length and airflow getters return 0. The pipe-length lookup maps a model
 * ID to a category key, the airflow lookup matches a series ID, and the chiller lookup reads a
 * two-axis table ordered by leaving temperature.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using MyCommonTools;

namespace SelectionCode
{
    public class CoolingPipeLengthData
    {
        DataSet ds = null;
        MySQLiteDbHelper database = null;
        /// <summary>
        /// The pipe-length axis runs from 10 to 180 in steps of 10; GetCapacityRatio returns 0 for
        /// lengths above 180.
        /// </summary>
        List<double> PipesLength = new List<double> { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180 };

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            string strSql = "select * from [CoolingPipeLength]";
            ds = database.QuerySQL(strSql);

            // ds stays assigned even when an empty table returns false; the row search below then
            // finds nothing and the ratio is 0.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        public double GetCapacityRatio(string modelID, double pipeLength)
        {
            if (ds == null || pipeLength > 180)
                return 0;

            //parameters correction
            string category;
            // The checks run in this order so that a model containing T3MX7 gets MX7T3- rather
            // than the MX7- or T3- it would also match. A model matching none of them becomes T1-.
            if (modelID.Contains("ODU-S-"))
                category = "ODU-S-All";
            else if (modelID.Contains("MRVSII-"))
                category = "SII-";
            else if (modelID.Contains("T3MX7"))
                category = "MX7T3-";
            else if (modelID.Contains("MRVIIIPlus"))
                category = "Plus-";
            else if (modelID.Contains("MX7"))
                category = "MX7-";
            else if (modelID.Contains("T3"))
                category = "T3-";
            else
                category = "T1-";

            // A model that matches none of the series markers but has both of these gets T1-S-.
            if (modelID.Contains("MRVIIIS") && modelID.Contains("NMSETA"))//special for MRVIIIS
                category += "S-";

            // Models other than ODU-S append their capacity in HP from the outdoor-unit data, so
            // MX7- with CapacityHP 10 gives MX7-10HP; ODU-S models keep ODU-S-All.
            if (!modelID.Contains("ODU-S-"))
                category += MyAppConfig.deviceDataManager.OutdoorUnits[modelID].CapacityHP.ToString() + "HP";
                

            // A linear search finds the first row whose OutdModelID equals the category; no match
            // gives 0.
            int findSeriesIndex = 0;
            for (; findSeriesIndex < ds.Tables[0].Rows.Count; ++findSeriesIndex)
            {
                if (ExtractFromDataRow.GetString(ds.Tables[0].Rows[findSeriesIndex], "OutdModelID", "") == category)
                    break;
            }
            if (findSeriesIndex >= ds.Tables[0].Rows.Count)
                return 0;
            
            // A one-value second axis queried at 0 makes the lookup run along the pipe-length row
            // only.
            List<double> outdtemps = new List<double>{0};

            double val = ExtractDataFromTable.GetData(ds, findSeriesIndex, PipesLength, outdtemps, pipeLength, 0);
            return val;
            
        }

    }

    public class CoolingAirflowData
    {
        private DataSet ds = null;
        private MySQLiteDbHelper database = null;

        /// <summary>
        /// The airflow percentage axis runs from 80 to 120 in steps of 5.
        /// </summary>
        private List<double> Percents = new List<double> { 80, 85, 90, 95, 100, 105, 110, 115, 120 };

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            string strSql = "select * from [CoolingAirflow]";
            ds = database.QuerySQL(strSql);

            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        public double GetCapacityRatio(string seriesID, double percent)
        {
            if (ds == null || percent > 120)
                return 0;


            int findSeriesIndex = 0;

            for (findSeriesIndex = 0; findSeriesIndex < ds.Tables[0].Rows.Count;++findSeriesIndex)
                if (ExtractFromDataRow.GetString(ds.Tables[0].Rows[findSeriesIndex], "OutdSeriesID", "") == seriesID)
                      break;

            // An unknown series ID gives 0 here.
            if (findSeriesIndex >= ds.Tables[0].Rows.Count)
                return 0;

            List<double> outdtemps = new List<double>{0};

            return 1;

        }

    }

    public class ChillerWaterCooledOFCcorrected
    {

        private DataSet ds = null;
        private MySQLiteDbHelper database = null;

        /// <summary>
        /// The inlet-water axis runs from 20 to 36 in steps of 2; the outlet axis is filled from
        /// the table by GetData.
        /// </summary>
        private List<double> InletWaterTemps = new List<double> { 20, 22, 24, 26, 28, 30, 32, 34, 36 };
        private List<double> OutletWaterTemps = new List<double>();
        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            // Ordering by LeavingTemp makes OutletWaterTemps ascending, in the same order as the
            // table rows.
            string strSql = "select * from [ChillerOFCvarCapa] order by LeavingTemp asc";
            ds = database.QuerySQL(strSql);

            if (ds == null)
                return false;

            // Cleared first so a repeated GetData does not append the axis twice; rows missing the
            // column add 0.
            OutletWaterTemps.Clear();
            for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
            {
                OutletWaterTemps.Add(ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[i], "LeavingTemp", 0));
            }
            return true;
        }

        public double GetRatio(double waterTemp, double envTemp)
        {
            // The table starts at row 0; envTemp is looked up along the inlet-water axis and
            // waterTemp along the leaving-temperature axis.
            double val = ExtractDataFromTable.GetData(ds, 0, InletWaterTemps, OutletWaterTemps, envTemp, waterTemp);
            // Results outside (0, 3] are replaced by 1, so 0 or 3.2 both give a ratio of 1.
            if (val <= 0 || val > 3)
                val = 1;

            return val;
        }
    }
}
