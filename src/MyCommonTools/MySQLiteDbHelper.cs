using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace MyCommonTools
{
    /// <summary>
    /// One SQLite database file. Queries come back as a DataSet (null on failure); changes made by
    /// ExecSQL wait in a transaction until UpdatedOK commits them. With a config workbook the
    /// database can be built from an Excel data workbook (ImportDatabase).
    /// </summary>
    public class MySQLiteDbHelper
    {
        private string dbFile;
        private string excelConfigFile;
        private SQLiteConnection conn;
        // The transaction that ExecSQL opened and UpdatedOK has not committed yet.
        private SQLiteTransaction pending;

        /// <summary>
        /// Opens an existing database; a missing file is not created, its queries just fail.
        /// </summary>
        public MySQLiteDbHelper(string dbFile)
        {
            this.dbFile = dbFile;
            this.excelConfigFile = "";
            Open(true);
        }

        /// <summary>
        /// A database to be built by ImportDatabase from the workbook that excelConfigFile
        /// describes; the file is created when it does not exist.
        /// </summary>
        public MySQLiteDbHelper(string dbFile, string excelConfigFile)
        {
            this.dbFile = dbFile;
            this.excelConfigFile = excelConfigFile ?? "";
            Open(false);
        }

        // The code builds paths with '\'; the native library gets them as they are, so on a '/'
        // system they are turned round here (MONO_IOMAP only mends the managed file calls).
        private static string NativePath(string file)
        {
            if (Path.DirectorySeparatorChar == '/')
            {
                return file.Replace('\\', '/');
            }
            return file;
        }

        private bool Open(bool failIfMissing)
        {
            try
            {
                SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
                sb.DataSource = NativePath(dbFile);
                sb.FailIfMissing = failIfMissing;
                conn = new SQLiteConnection(sb.ConnectionString);
                conn.Open();
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine("SQLite: cannot open " + dbFile + ": " + e.Message);
                if (conn != null)
                {
                    conn.Dispose();
                }
                conn = null;
                return false;
            }
        }

        /// <summary>
        /// The rows of the query in Tables[0] (one table per statement), or null when the database
        /// is not open or the SQL fails.
        /// </summary>
        public DataSet QuerySQL(string sql)
        {
            if (conn == null) { return null; }
            try
            {
                DataSet ds = new DataSet();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn, pending))
                using (SQLiteDataReader rd = cmd.ExecuteReader())
                {
                    do
                    {
                        ds.Tables.Add(ReadTable(rd, "Table" + (ds.Tables.Count == 0 ? "" : ds.Tables.Count.ToString())));
                    } while (rd.NextResult());
                }
                return ds;
            }
            catch (Exception e)
            {
                Trace.WriteLine("SQLite: " + sql + ": " + e.Message);
                return null;
            }
        }

        // Each value is kept as it is stored (long, double, string), in columns of type object.
        // SQLite types values per row, not per column, and the readers (ExtractFromDataRow) parse
        // text such as "1,5" or "True"; the provider's own conversion to the declared column type
        // would turn those into 1 and 0.
        private static DataTable ReadTable(SQLiteDataReader rd, string name)
        {
            DataTable t = new DataTable(name);
            for (int i = 0; i < rd.FieldCount; i++)
            {
                string col = rd.GetName(i);
                // Two result columns of one name get a number, as a DataAdapter does.
                string unique = col;
                for (int n = 1; t.Columns.Contains(unique); n++)
                {
                    unique = col + n.ToString();
                }
                t.Columns.Add(unique, typeof(object));
            }
            object[] values = new object[rd.FieldCount];
            while (rd.Read())
            {
                for (int i = 0; i < rd.FieldCount; i++)
                {
                    switch (rd.GetFieldAffinity(i))
                    {
                        case TypeAffinity.Null:
                            values[i] = DBNull.Value;
                            break;
                        case TypeAffinity.Int64:
                            values[i] = rd.GetInt64(i);
                            break;
                        case TypeAffinity.Double:
                            values[i] = rd.GetDouble(i);
                            break;
                        case TypeAffinity.Text:
                            values[i] = rd.GetString(i);
                            break;
                        default:
                            values[i] = rd.GetValue(i);
                            break;
                    }
                }
                t.Rows.Add(values);
            }
            return t;
        }

        /// <summary>
        /// Runs a statement inside the pending transaction (opened here when there is none); it
        /// is kept only once UpdatedOK commits it. values fill the parameters @p0, @p1, ... in
        /// order. Returns false when the statement fails.
        /// </summary>
        public bool ExecSQL(string sql, params object[] values)
        {
            if (conn == null) { return false; }
            try
            {
                if (pending == null)
                {
                    pending = conn.BeginTransaction();
                }
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn, pending))
                {
                    AddParameters(cmd, values);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine("SQLite: " + sql + ": " + e.Message);
                return false;
            }
        }

        private static void AddParameters(SQLiteCommand cmd, object[] values)
        {
            if (values == null) { return; }
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i.ToString(), values[i] ?? DBNull.Value);
            }
        }

        /// <summary>
        /// Commits what ExecSQL changed since the last commit.
        /// </summary>
        public void UpdatedOK()
        {
            if (pending == null) { return; }
            try
            {
                pending.Commit();
            }
            catch (Exception e)
            {
                Trace.WriteLine("SQLite: commit failed on " + dbFile + ": " + e.Message);
            }
            pending.Dispose();
            pending = null;
        }

        /// <summary>
        /// The values of keyColumn in the order the rows were stored, each once; empty when the
        /// table or column cannot be read.
        /// </summary>
        public List<string> GetKeyStrFromTable(string table, string keyColumn)
        {
            List<string> keys = new List<string>();
            if (!SafeName(table) || !SafeName(keyColumn)) { return keys; }
            // Ordered by rowid: an index on the key would otherwise return the keys sorted.
            DataSet ds = QuerySQL("select [" + keyColumn + "] from [" + table + "] order by rowid");
            if (ds == null)
            {
                ds = QuerySQL("select [" + keyColumn + "] from [" + table + "]");
            }
            if (ds == null) { return keys; }
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                if (r[0] == DBNull.Value) { continue; }
                string key = r[0].ToString();
                if (key.Length > 0 && !keys.Contains(key))
                {
                    keys.Add(key);
                }
            }
            ds.Dispose();
            return keys;
        }

        // Table and column names cannot be parameters; a name is used only when it cannot leave
        // its [brackets].
        private static bool SafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && name.IndexOf(']') < 0 && name.Trim().Length > 0;
        }

        /// <summary>
        /// Drops changes not committed by UpdatedOK and closes the file.
        /// </summary>
        public void CloseDatabase()
        {
            if (pending != null)
            {
                try { pending.Rollback(); } catch { }
                pending.Dispose();
                pending = null;
            }
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        #region Import from Excel

        // One table of the config workbook with the rows read for it from the data workbook.
        private class ImportTable
        {
            public TableData Config;
            public List<string> Columns = new List<string>();
            public List<string> Types = new List<string>();
            public List<object[]> Rows = new List<object[]>();
        }

        /// <summary>
        /// Builds the tables that the config workbook describes (one sheet per table, read by
        /// TableData) from the data workbook excelFile. The data sheet of a table is the sheet
        /// named like the table, else the sheet at the same position as its config sheet; its row
        /// 1 names the columns and the rows below it, down to the first blank one, are the data.
        /// With newDatabase every table already in the file is dropped first, so the database
        /// holds only what the workbook holds; otherwise only the tables named are replaced.
        /// Everything is read before the database is touched and written in one transaction, so
        /// on failure the database stays as it was.
        /// </summary>
        public bool ImportDatabase(string excelFile, bool newDatabase)
        {
            if (conn == null)
            {
                MessageBox.Show("Can not open the database " + dbFile + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            List<ImportTable> tables = ReadConfig();
            if (tables == null) { return false; }
            if (!ReadData(excelFile, tables)) { return false; }

            // Changes left by ExecSQL are committed first: the import runs in its own transaction.
            UpdatedOK();
            SQLiteTransaction tr = conn.BeginTransaction();
            string step = "";
            try
            {
                if (newDatabase)
                {
                    foreach (string old in ExistingTables(tr))
                    {
                        step = "drop table " + old;
                        Exec(tr, "drop table if exists [" + old + "]", null);
                    }
                }
                foreach (ImportTable t in tables)
                {
                    string name = t.Config.TableName;
                    step = "create table " + name;
                    Exec(tr, "drop table if exists [" + name + "]", null);
                    List<string> defs = new List<string>();
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        defs.Add("[" + t.Columns[i] + "] " + t.Types[i]);
                    }
                    Exec(tr, "create table [" + name + "] (" + string.Join(", ", defs.ToArray()) + ")", null);
                    // The key columns get an index, not a unique one: capacity tables repeat their
                    // key down a block of rows.
                    if (t.Config.TableKey.Count > 0)
                    {
                        Exec(tr, "create index [" + name + "_key] on [" + name + "] ([" + string.Join("], [", t.Config.TableKey.ToArray()) + "])", null);
                    }

                    List<string> places = new List<string>();
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        places.Add("@p" + i.ToString());
                    }
                    string insert = "insert into [" + name + "] ([" + string.Join("], [", t.Columns.ToArray()) + "]) values (" + string.Join(", ", places.ToArray()) + ")";
                    for (int r = 0; r < t.Rows.Count; r++)
                    {
                        step = "table " + name + ", data row " + (r + 2).ToString();
                        Exec(tr, insert, t.Rows[r]);
                    }
                }
                tr.Commit();
            }
            catch (Exception e)
            {
                try { tr.Rollback(); } catch { }
                MessageBox.Show("Error when building the database (" + step + "): " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                tr.Dispose();
            }
            return true;
        }

        private void Exec(SQLiteTransaction tr, string sql, object[] values)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn, tr))
            {
                AddParameters(cmd, values);
                cmd.ExecuteNonQuery();
            }
        }

        private List<string> ExistingTables(SQLiteTransaction tr)
        {
            List<string> names = new List<string>();
            using (SQLiteCommand cmd = new SQLiteCommand("select name from sqlite_master where type='table' and name not like 'sqlite_%'", conn, tr))
            using (SQLiteDataReader rd = cmd.ExecuteReader())
            {
                while (rd.Read())
                {
                    names.Add(rd.GetString(0));
                }
            }
            return names;
        }

        // Every sheet of the config workbook describes one table.
        private List<ImportTable> ReadConfig()
        {
            if (excelConfigFile.Length == 0 || !File.Exists(excelConfigFile))
            {
                MessageBox.Show("Not found the database config file: " + excelConfigFile + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            ExcelCommonOpt config = new ExcelCommonOpt(excelConfigFile);
            if (!config.ExcelWorkedOK())
            {
                MessageBox.Show("Can not open the database config file: " + excelConfigFile + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            List<ImportTable> tables = new List<ImportTable>();
            try
            {
                for (int s = 1; s <= config.GetSheetsCount(); s++)
                {
                    ImportTable t = new ImportTable();
                    t.Config = new TableData(config.GetSheet(s));
                    if (!t.Config.GetTableConfigData()) { return null; }
                    string name = (t.Config.TableName ?? "").Trim();
                    t.Config.TableName = name;
                    if (!SafeName(name))
                    {
                        MessageBox.Show("Wrong table name in sheet " + config.NameOfSheets(s) + " of " + excelConfigFile + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    foreach (string key in t.Config.Attributes.Keys)
                    {
                        AttribData a = (AttribData)t.Config.Attributes[key];
                        if (!SafeName(a.AttribName))
                        {
                            MessageBox.Show("Wrong column name in table " + name + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return null;
                        }
                        t.Columns.Add(a.AttribName);
                        t.Types.Add(SqlType(a.AttribType));
                    }
                    tables.Add(t);
                }
            }
            finally
            {
                config.ExitExcel();
            }
            return tables;
        }

        // The config names types as a person would (Text, String, Int, Double, Bool ...); they are
        // mapped onto SQLite's column affinities.
        private static string SqlType(string type)
        {
            string t = (type ?? "").Trim().ToLowerInvariant();
            if (t.Contains("int") || t.Contains("bool") || t == "bit" || t.Contains("long"))
            {
                return "INTEGER";
            }
            if (t.Contains("real") || t.Contains("double") || t.Contains("float") || t.Contains("single")
                || t.Contains("num") || t.Contains("dec") || t.Contains("money"))
            {
                return "REAL";
            }
            return "TEXT";
        }

        private bool ReadData(string excelFile, List<ImportTable> tables)
        {
            if (string.IsNullOrEmpty(excelFile) || !File.Exists(excelFile))
            {
                MessageBox.Show("Not found the data file: " + excelFile + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            ExcelCommonOpt data = new ExcelCommonOpt(excelFile);
            if (!data.ExcelWorkedOK())
            {
                MessageBox.Show("Can not open the data file: " + excelFile + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                int sheets = data.GetSheetsCount();
                for (int n = 0; n < tables.Count; n++)
                {
                    ImportTable t = tables[n];
                    int sheet = -1;
                    for (int s = 1; s <= sheets; s++)
                    {
                        if (string.Equals(data.NameOfSheets(s).Trim(), t.Config.TableName, StringComparison.OrdinalIgnoreCase))
                        {
                            sheet = s;
                            break;
                        }
                    }
                    if (sheet < 0 && n + 1 <= sheets) { sheet = n + 1; }
                    if (sheet < 0)
                    {
                        MessageBox.Show("Not found the data sheet of table " + t.Config.TableName + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Row 1 names the columns; they may stand in any order.
                    Dictionary<string, int> header = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                    int width = data.GetColumnsCount(sheet, 1);
                    for (int c = 1; c <= width; c++)
                    {
                        string h = data.GetCellContent(sheet, 1, c).ToString().Trim();
                        if (h.Length > 0 && !header.ContainsKey(h)) { header.Add(h, c); }
                    }
                    int[] cols = new int[t.Columns.Count];
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        if (!header.TryGetValue(t.Columns[i], out cols[i]))
                        {
                            MessageBox.Show("Not found the column " + t.Columns[i] + " of table " + t.Config.TableName + " in sheet " + data.NameOfSheets(sheet) + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    for (int row = 2; ; row++)
                    {
                        object[] values = new object[cols.Length];
                        bool blank = true;
                        for (int i = 0; i < cols.Length; i++)
                        {
                            values[i] = ToDbValue(data.GetCellContent(sheet, row, cols[i]), t.Types[i]);
                            if (values[i] != DBNull.Value) { blank = false; }
                        }
                        if (blank) { break; }
                        t.Rows.Add(values);
                    }
                }
            }
            finally
            {
                data.ExitExcel();
            }
            return true;
        }

        // A cell (double, string or bool from Excel) as the value stored in a column of that type.
        private static object ToDbValue(object cell, string sqlType)
        {
            if (cell == null) { return DBNull.Value; }
            if (cell is string)
            {
                string s = ((string)cell).Trim();
                if (s.Length == 0) { return DBNull.Value; }
                return s;
            }
            if (cell is bool)
            {
                if (sqlType == "TEXT") { return (bool)cell ? "True" : "False"; }
                return (bool)cell ? 1L : 0L;
            }
            if (cell is double)
            {
                double d = (double)cell;
                // Excel keeps every number as a double; an ID such as 50 must not become "50.0".
                if (sqlType == "TEXT") { return d.ToString("R", CultureInfo.InvariantCulture); }
                if (sqlType == "INTEGER" && d == Math.Floor(d) && Math.Abs(d) < 9e15) { return (long)d; }
                return d;
            }
            return Convert.ToString(cell, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
