/*
 * Each getter first asks GetRow for the DataRow. GetRow checks, in order, that the set has a
 * table, that the row number is in 0..Rows.Count-1, and that the column name is non-null and
 * present. On any failure the getter returns its own default; otherwise it passes the same column
 * and default on to the matching ExtractFromDataRow method.
 */
using System.Collections.Generic;
using System.Data;

namespace MyCommonTools
{
    /// <summary>
    /// ExtractFromDataRow for row number row of the first table of a DataSet. A missing table,
    /// row or column gives the default instead of throwing (GetString included, unlike
    /// ExtractFromDataRow.GetString).
    /// </summary>
    public static class ExtractFromDataset
    {
        /// <summary>
        /// Rows count from 0: a table of 3 rows accepts row 0 to 2, and row 3 gives null.
        /// </summary>
        private static DataRow GetRow(DataSet ds, int row, string colname)
        {
            if (ds == null || ds.Tables.Count == 0) { return null; }
            DataTable t = ds.Tables[0];
            if (row < 0 || row >= t.Rows.Count || colname == null || !t.Columns.Contains(colname)) { return null; }
            return t.Rows[row];
        }

        public static string GetString(DataSet ds, int row, string colname, string defaultval = "")
        {
            DataRow r = GetRow(ds, row, colname);
            if (r == null) { return defaultval; }
            return ExtractFromDataRow.GetString(r, colname, defaultval);
        }

        public static double GetDouble(DataSet ds, int row, string colname, double defaultval = 0.0)
        {
            DataRow r = GetRow(ds, row, colname);
            if (r == null) { return defaultval; }
            return ExtractFromDataRow.GetDouble(r, colname, defaultval);
        }

        /// <summary>
        /// The default here is true, not false, when nothing is passed.
        /// </summary>
        public static bool GetBoolean(DataSet ds, int row, string colname, bool defaultval = true)
        {
            DataRow r = GetRow(ds, row, colname);
            if (r == null) { return defaultval; }
            return ExtractFromDataRow.GetBoolean(r, colname, defaultval);
        }

        /// <summary>
        /// A missing row or column gives a new empty list, not null, so callers can iterate the
        /// result directly.
        /// </summary>
        public static List<string> GetListString(DataSet ds, int row, string colname, char separate = ',')
        {
            DataRow r = GetRow(ds, row, colname);
            if (r == null) { return new List<string>(); }
            return ExtractFromDataRow.GetListString(r, colname, separate);
        }
    }
}
