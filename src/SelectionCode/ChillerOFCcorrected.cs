using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Capacity ratio of an oil-free centrifugal chiller by leaving water temperature and
    /// environment (ambient or inlet water) temperature. The table holds one row per grid point
    /// (LeavingTemp, EnvirTemp, Ratio), so its axes come from the data; it is turned into the
    /// matrix layout ExtractDataFromTable reads (column 0 leaving temperature, columns 1..N the
    /// environment temperatures). An empty table loads and gives ratio 1.
    /// </summary>
    public abstract class ChillerOFCratioData
    {
        private DataSet matrix = null;
        private MySQLiteDbHelper database = null;
        private List<double> LeavingTemps = new List<double>();
        private List<double> EnvirTemps = new List<double>();
        private string tableName;

        protected ChillerOFCratioData(string table)
        {
            tableName = table;
        }

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            if (database == null) { return false; }
            DataSet ds = database.QuerySQL("select * from [" + tableName + "] order by LeavingTemp asc, EnvirTemp asc");
            if (ds == null || ds.Tables.Count == 0) { return false; }

            DataTable src = ds.Tables[0];
            LeavingTemps.Clear();
            EnvirTemps.Clear();
            foreach (DataRow r in src.Rows)
            {
                double lt = ExtractFromDataRow.GetDouble(r, "LeavingTemp", 0);
                double et = ExtractFromDataRow.GetDouble(r, "EnvirTemp", 0);
                if (!LeavingTemps.Contains(lt)) LeavingTemps.Add(lt);
                if (!EnvirTemps.Contains(et)) EnvirTemps.Add(et);
            }
            LeavingTemps.Sort();
            EnvirTemps.Sort();

            DataTable dt = new DataTable(tableName);
            dt.Columns.Add("LeavingTemp", typeof(double));
            for (int i = 0; i < EnvirTemps.Count; i++)
                dt.Columns.Add("E" + i.ToString(), typeof(double));
            foreach (double lt in LeavingTemps)
            {
                DataRow nr = dt.NewRow();
                nr[0] = lt;
                dt.Rows.Add(nr);
            }
            // A grid point left out of the table stays empty and reads as 0, which GetRatio
            // turns into 1.
            foreach (DataRow r in src.Rows)
            {
                int row = LeavingTemps.IndexOf(ExtractFromDataRow.GetDouble(r, "LeavingTemp", 0));
                int col = EnvirTemps.IndexOf(ExtractFromDataRow.GetDouble(r, "EnvirTemp", 0)) + 1;
                dt.Rows[row][col] = ExtractFromDataRow.GetDouble(r, "Ratio", 0);
            }
            ds.Dispose();

            matrix = new DataSet();
            matrix.Tables.Add(dt);
            return true;
        }

        /// <summary>
        /// Ratio at the leaving and environment temperatures, interpolated between grid points
        /// and held at the edge outside them. As for the water-cooled table, a ratio that is not
        /// positive or is above 3 is taken as 1.
        /// </summary>
        public double GetRatio(double leavingTemp, double envirTemp)
        {
            if (matrix == null || LeavingTemps.Count == 0)
                return 1;
            double val = ExtractDataFromTable.GetData(matrix, 0, EnvirTemps, LeavingTemps, envirTemp, leavingTemp);
            if (val <= 0 || val > 3)
                val = 1;
            return val;
        }
    }

    /// <summary>
    /// Air-cooled oil-free centrifugal chillers: table [ChillerAirOFCcorrect], EnvirTemp is the
    /// ambient temperature.
    /// </summary>
    public class ChillerAirCooledOFCcorrected : ChillerOFCratioData
    {
        public ChillerAirCooledOFCcorrected() : base("ChillerAirOFCcorrect") { }
    }

    /// <summary>
    /// Water-cooled modular oil-free centrifugal chillers: table [ChillerModulerOFCcorrect],
    /// EnvirTemp is the condenser inlet water temperature.
    /// </summary>
    public class ChillerModulerOFCcorrected : ChillerOFCratioData
    {
        public ChillerModulerOFCcorrected() : base("ChillerModulerOFCcorrect") { }
    }
}
